/*
 * Converts a set of battle request and result messages to and from the protocol buffers wire
 * format, using pairs of private static Write and Read overloads on a TypeModel partial class.
 * Each Write walks an object's members in field-number order and skips members that hold their
 * type's default. For every other member it writes a field header and a value, and message-typed
 * members recurse into the matching Write inside a length-prefixed sub-item. Each Read loops over
 * field headers until its current message or sub-item ends, dispatches on the field number,
 * creates its target object lazily and skips numbers it does not know. The Write and Read for one
 * type must agree on each member's field number and wire type, or encoded values land in the wrong
 * member or fail to decode.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes the day-of-week clear request as up to five fields. An object whose members all hold
    /// defaults produces zero bytes, and Read turns that back into a fresh default instance.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleDayOfWeekClearRequest obj, ProtoWriter writer)
    {
        // The exact type test rejects derived instances, because only the members listed below
        // have field numbers. A subclass would lose its own state on the wire, so it throws
        // instead.
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleDayOfWeekClearRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleDayOfWeekClearRequest), obj.GetType());
        {
            ulong val = obj.instanceId;
            // Zero is not written because a reader leaves an absent field at its default. Omitting
            // it saves bytes without changing the decoded value.
            if(val != (ulong) default(ulong))
            {
                // The header packs field number and wire type as (number << 3) | type, so field 1
                // with varint wire type 0 becomes the single byte 0x08.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt64(val, writer);
            }
        }
        {
            uint val = obj.clearTurn;
            // Example: clearTurn 300 encodes as header 0x10 followed by the varint bytes 0xAC
            // 0x02, three bytes in all. A clearTurn of 0 adds nothing.
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            bool val = obj.isSuccess;
            // False is the default and is never sent. True goes out as header 0x18 followed by the
            // byte 0x01.
            if(val)
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteBoolean(val, writer);
            }
        }
        {
            uint val = obj.freeRespin;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            global::WelriMex.Logic.DungeonValidationInfo val = obj.validationInfo;
            // A null nested object is omitted entirely, which Read treats the same as never having
            // set it.
            if(val != null)
            {
                // Length-delimited wire type 2 with field 5 gives the header byte 0x2A. The nested
                // body follows, preceded by its byte length.
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                // The token from StartSubItem must be passed to EndSubItem after the nested Write,
                // so the writer can set a length prefix covering exactly the bytes written in
                // between. Sub-items must close in the reverse order they were opened.
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// When the caller passes an existing instance, fields present in the data overwrite its values
    /// and absent fields keep theirs. With null, a new instance is built. The method never returns
    /// null.
    /// </summary>
    private static global::WelriMex.Logic.BattleDayOfWeekClearRequest Read(global::WelriMex.Logic.BattleDayOfWeekClearRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends the
        // loop. Fields may arrive in any order, and each case handles one field number.
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The instance is created inside each case so that a caller-supplied
                        // object is filled in place. NoteObject registers a new instance with the
                        // reader right after construction, before any member is read into it.
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        ulong val = reader.ReadUInt64();
                        // A field number that appears twice overwrites the earlier value, so the
                        // last occurrence wins.
                        obj.instanceId = val;
                        break;
                    }
                case 2:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.clearTurn = val;
                        break;
                    }
                case 3:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        bool val = reader.ReadBoolean();
                        obj.isSuccess = val;
                        break;
                    }
                case 4:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.freeRespin = val;
                        break;
                    }
                case 5:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        // Starting from the current nested instance lets incoming nested fields
                        // merge into it instead of replacing it.
                        global::WelriMex.Logic.DungeonValidationInfo val = obj.validationInfo;
                        // StartSubItem reads the length prefix and limits the reader to it. The
                        // nested Read's loop then stops at the sub-item's end instead of consuming
                        // the outer message's remaining fields.
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Only a non-null result is assigned, so the nested read never clears a
                        // member that was already set.
                        if(val != null) obj.validationInfo = val;
                        break;
                    }
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        // Unknown field numbers are skipped according to their wire type rather
                        // than rejected. Data carrying extra fields therefore still decodes the
                        // known ones.
                        reader.SkipField();
                        break;
                    }
            }
        }
        // Covers input with no fields at all, such as a zero-length body. The result is then a new
        // default instance instead of null.
        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes two nested reward records and one integer. The two records share a type and are told
    /// apart on the wire only by field numbers 1 and 3.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleDayOfWeekClearResult obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleDayOfWeekClearResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleDayOfWeekClearResult), obj.GetType());
        {
            global::WelriMex.Logic.RewardResultInfo val = obj.rewardResult;
            if(val != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            int val = obj.earnedExp;
            // earnedExp is signed and goes through WriteInt32. As a plain varint, a negative value
            // is sign-extended to 64 bits and takes ten bytes, while small positive values take
            // one.
            if(val != (int) default(int))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            global::WelriMex.Logic.RewardResultInfo val = obj.eventRewardResult;
            if(val != null)
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Decodes the day-of-week clear result under the same merge, lazy-creation and skip rules as
    /// the request Read above.
    /// </summary>
    private static global::WelriMex.Logic.BattleDayOfWeekClearResult Read(global::WelriMex.Logic.BattleDayOfWeekClearResult obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearResult(); ProtoReader.NoteObject(obj, reader); }
                        global::WelriMex.Logic.RewardResultInfo val = obj.rewardResult;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each reward field recurses into the same Read overload, seeded with the
                        // member's current value so that nested fields merge.
                        val = Read(val, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.rewardResult = val;
                        break;
                    }
                case 2:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearResult(); ProtoReader.NoteObject(obj, reader); }
                        int val = reader.ReadInt32();
                        obj.earnedExp = val;
                        break;
                    }
                case 3:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearResult(); ProtoReader.NoteObject(obj, reader); }
                        global::WelriMex.Logic.RewardResultInfo val = obj.eventRewardResult;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Kept separate from field 1, so an event reward never overwrites the
                        // regular reward record.
                        if(val != null) obj.eventRewardResult = val;
                        break;
                    }
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if(obj == null) { obj = new global::WelriMex.Logic.BattleDayOfWeekClearResult(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// All four members are plain varints, so the encoded request holds only headers and numbers.
    /// Example: fieldRaidId 1 and stage 2, with the rest zero, encode as the four bytes 08 01 10
    /// 02.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleFieldRaidEnterRequest obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleFieldRaidEnterRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleFieldRaidEnterRequest), obj.GetType());
        {
            uint val = obj.fieldRaidId;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            uint val = obj.stage;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            uint val = obj.deckId;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            // helper is 64-bit and goes through WriteUInt64. Values above uint.MaxValue need more
            // than five varint bytes, up to ten.
            ulong val = obj.helper;
            if(val != (ulong) default(ulong))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt64(val, writer);
            }
        }
    }
    /// <summary>
    /// Reads each member with the same width Write used. Reading helper as 32-bit would not match
    /// the 64-bit values Write can produce.
    /// </summary>
    private static global::WelriMex.Logic.BattleFieldRaidEnterRequest Read(global::WelriMex.Logic.BattleFieldRaidEnterRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.fieldRaidId = val;
                        break;
                    }
                case 2:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.stage = val;
                        break;
                    }
                case 3:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.deckId = val;
                        break;
                    }
                case 4:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterRequest(); ProtoReader.NoteObject(obj, reader); }
                        // Read as 64-bit to match WriteUInt64, so large helper values come back
                        // whole.
                        ulong val = reader.ReadUInt64();
                        obj.helper = val;
                        break;
                    }
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the nested dungeon record first, as field 1, and then damage as field 2 when it is
    /// nonzero.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleFieldRaidEnterResult obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleFieldRaidEnterResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleFieldRaidEnterResult), obj.GetType());
        {
            global::WelriMex.Logic.DungeonInfo val = obj.dungeonInfo;
            if(val != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            uint val = obj.damage;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
    }
    /// <summary>
    /// Decodes the field raid enter result. dungeonInfo merges into any existing instance, and
    /// damage is a plain overwrite.
    /// </summary>
    private static global::WelriMex.Logic.BattleFieldRaidEnterResult Read(global::WelriMex.Logic.BattleFieldRaidEnterResult obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterResult(); ProtoReader.NoteObject(obj, reader); }
                        global::WelriMex.Logic.DungeonInfo val = obj.dungeonInfo;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // If the data has no field 1, any dungeonInfo already on a caller-supplied
                        // object is left untouched.
                        if(val != null) obj.dungeonInfo = val;
                        break;
                    }
                case 2:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterResult(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.damage = val;
                        break;
                    }
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidEnterResult(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Fields 1 to 3 match the day-of-week clear request, but magSum and damage take numbers 4 and
    /// 5. This moves freeRespin to 6 and validationInfo to 7, so bytes from one request type decode
    /// wrongly as the other.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleFieldRaidClearRequest obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleFieldRaidClearRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleFieldRaidClearRequest), obj.GetType());
        {
            ulong val = obj.instanceId;
            if(val != (ulong) default(ulong))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt64(val, writer);
            }
        }
        {
            uint val = obj.clearTurn;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            bool val = obj.isSuccess;
            if(val)
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteBoolean(val, writer);
            }
        }
        {
            uint val = obj.magSum;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            uint val = obj.damage;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            uint val = obj.freeRespin;
            if(val != (uint) default(uint))
            {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        {
            global::WelriMex.Logic.DungeonValidationInfo val = obj.validationInfo;
            if(val != null)
            {
                // Field 7 with length-delimited wire type gives the header byte 0x3A.
                ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Field numbers here follow the field raid layout. Case 4 is magSum here, while in the
    /// day-of-week Read above it is freeRespin.
    /// </summary>
    private static global::WelriMex.Logic.BattleFieldRaidClearRequest Read(global::WelriMex.Logic.BattleFieldRaidClearRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        ulong val = reader.ReadUInt64();
                        obj.instanceId = val;
                        break;
                    }
                case 2:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.clearTurn = val;
                        break;
                    }
                case 3:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        bool val = reader.ReadBoolean();
                        obj.isSuccess = val;
                        break;
                    }
                case 4:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.magSum = val;
                        break;
                    }
                case 5:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.damage = val;
                        break;
                    }
                case 6:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        uint val = reader.ReadUInt32();
                        obj.freeRespin = val;
                        break;
                    }
                case 7:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        global::WelriMex.Logic.DungeonValidationInfo val = obj.validationInfo;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The same nested overload the day-of-week request uses, reached by field
                        // 7 instead of 5.
                        val = Read(val, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.validationInfo = val;
                        break;
                    }
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes both reward records as length-delimited fields 1 and 2, each omitted when null.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleFieldRaidClearResult obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleFieldRaidClearResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleFieldRaidClearResult), obj.GetType());
        {
            global::WelriMex.Logic.RewardResultInfo val = obj.rewardResult;
            if(val != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            global::WelriMex.Logic.RewardResultInfo val = obj.eventRewardResult;
            if(val != null)
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Decodes the field raid clear result with the same merge-then-assign pattern for both reward
    /// members.
    /// </summary>
    private static global::WelriMex.Logic.BattleFieldRaidClearResult Read(global::WelriMex.Logic.BattleFieldRaidClearResult obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearResult(); ProtoReader.NoteObject(obj, reader); }
                        global::WelriMex.Logic.RewardResultInfo val = obj.rewardResult;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.rewardResult = val;
                        break;
                    }
                case 2:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearResult(); ProtoReader.NoteObject(obj, reader); }
                        global::WelriMex.Logic.RewardResultInfo val = obj.eventRewardResult;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(val != null) obj.eventRewardResult = val;
                        break;
                    }
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidClearResult(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// No members are serialized, so Write only performs the exact-type check and emits nothing,
    /// giving an empty message body.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleFieldRaidDataRequest obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleFieldRaidDataRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleFieldRaidDataRequest), obj.GetType());
    }
    /// <summary>
    /// With no known field numbers, every field present is skipped, and the result is always an
    /// instance with its constructor defaults or the caller's object unchanged.
    /// </summary>
    private static global::WelriMex.Logic.BattleFieldRaidDataRequest Read(global::WelriMex.Logic.BattleFieldRaidDataRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidDataRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidDataRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    private static void Write(global::WelriMex.Logic.BattleFieldRaidDataResult obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleFieldRaidDataResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleFieldRaidDataResult), obj.GetType());
        {
            // Each element is written as its own field 1 entry with its own length prefix, in list
            // order. A null list and an empty list both produce no bytes, so Read cannot tell them
            // apart.
            var arr = obj.raidInfos;
            if(arr != null)
            {
                foreach (var item in arr)
                {
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // Elements use the non-packed repeated form: one header per element rather
                    // than one header for the whole list.
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds raidInfos by appending every decoded element. A caller-supplied object with an
    /// existing list keeps that list's earlier entries ahead of the new ones.
    /// </summary>
    private static global::WelriMex.Logic.BattleFieldRaidDataResult Read(global::WelriMex.Logic.BattleFieldRaidDataResult obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidDataResult(); ProtoReader.NoteObject(obj, reader); }
                        global::System.Collections.Generic.List<global::WelriMex.Logic.BattleFieldRaidInfo> list = obj.raidInfos;
                        global::System.Collections.Generic.List<global::WelriMex.Logic.BattleFieldRaidInfo> original = list;
                        // A list is created only when at least one field 1 entry arrives and the
                        // object has none yet.
                        if(list == null) list = new global::System.Collections.Generic.List<global::WelriMex.Logic.BattleFieldRaidInfo>();
                        // The current field number is remembered so the loop below can keep
                        // consuming consecutive entries with the same number.
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                            // The typed null selects the BattleFieldRaidInfo overload and makes
                            // every element a new instance instead of a merge into a previous
                            // element.
                            global::WelriMex.Logic.BattleFieldRaidInfo newPart = Read((global::WelriMex.Logic.BattleFieldRaidInfo)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(newPart);
                        } while (reader.TryReadFieldHeader(field));
                        // An existing list was appended to in place, so only a newly created list
                        // needs storing. If field 1 entries are interleaved with other fields,
                        // later runs re-enter this case and append to the same list.
                        if(!ReferenceEquals(original, list)) obj.raidInfos = list;
                        break;
                    }
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidDataResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if(obj == null) { obj = new global::WelriMex.Logic.BattleFieldRaidDataResult(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Has no serialized members, so it emits nothing after the type check, the same as the raid
    /// data request.
    /// </summary>
    private static void Write(global::WelriMex.Logic.BattleInfiniteDataRequest obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::WelriMex.Logic.BattleInfiniteDataRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleInfiniteDataRequest), obj.GetType());
    }
    /// <summary>
    /// Skips every field, since this type defines no field numbers.
    /// </summary>
    private static global::WelriMex.Logic.BattleInfiniteDataRequest Read(global::WelriMex.Logic.BattleInfiniteDataRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                default:
                    {
                        if(obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteDataRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
            }
        }
        // An empty body yields a new default instance, so callers always receive a non-null
        // request.
        if(obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteDataRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
}
