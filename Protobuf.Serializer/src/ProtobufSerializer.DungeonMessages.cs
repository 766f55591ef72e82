/*
 * Converts the dungeon request and result message objects to and from the protobuf wire format,
 * using paired static Write and Read overloads on the partial serializer model. Each Write checks
 * the exact runtime type, then emits fields in ascending field-number order. It skips scalars at
 * their default and null references, and recurses into other Write overloads for nested messages
 * inside length-prefixed sub-items. Each Read loops over field headers until the current message
 * or sub-item ends, dispatching on field number, merging nested messages into an existing instance
 * and appending repeated elements to a reused list. A Write and its matching Read must keep
 * identical field numbers and wire types, because that pairing is the only contract between sender
 * and receiver.
 */
#pragma warning disable CS0108, CS1591, CS0612, CS3021, IDE1006
using ProtoBuf;

public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
{

    /// <summary>
    /// Serializes a clear request as up to five fields; every scalar at its default and a null
    /// validationInfo produce no bytes, so an all-default request writes an empty body.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonClearRequest obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type passes the reference comparison; a derived instance goes to
        // ThrowUnexpectedSubtype instead of being written as if it were the base type.
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonClearRequest))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonClearRequest), obj.GetType()); }
        {
            var val = (System.UInt64)obj.instanceId;
            // Zero is the implicit default, so it is omitted and the reader leaves instanceId
            // untouched, which on a fresh object is also zero. Example: instanceId 5 emits header
            // byte 0x08 (field 1 shifted left 3, wire type Variant 0) followed by varint 0x05.
            if (val != (System.UInt64)default) // => (instanceId != (uint64)0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt64(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.Int32)obj.treasureBoxKey;
            // Int32 is written as a plain varint, not zigzag, so a negative key such as -1 is
            // sign-extended to ten bytes on the wire, while keys 1 to 127 take one byte.
            if (val != (System.Int32)default) // => (treasureBoxKey != 0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.Boolean)obj.isSuccess;
            // Only true is emitted, as header 0x18 (field 3, Variant) and value byte 0x01; false
            // is the default and produces nothing.
            if (val) // => isSuccess
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.UInt32)obj.freeRespin;
            if (val != (System.UInt32)default) // => (freeRespin != 0)
            {
                ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            WelriMex.Logic.DungeonValidationInfo val;
            // When present, validationInfo becomes length-delimited field 5 (header 0x2A), whose
            // body comes from the DungeonValidationInfo overload of Write.
            if ((val = obj.validationInfo) != default) // => (validationInfo != null)
            {
                ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the nested Write so the writer can place the
                // body's byte length ahead of it; the token must go back to the matching
                // EndSubItem, with sub-items closed in reverse order of opening.
                var tok = ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }

    }
    /// <summary>
    /// Deserializes into obj when one is passed, otherwise into a new instance; the loop ends when
    /// ReadFieldHeader returns zero, at the end of the stream or of the enclosing sub-item.
    /// </summary>
    private static WelriMex.Logic.DungeonClearRequest Read(WelriMex.Logic.DungeonClearRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            // The instance is created lazily on the first field and registered with the reader
            // through NoteObject before any of its fields are assigned.
            if (obj is null) { obj = new WelriMex.Logic.DungeonClearRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    // A scalar field may occur more than once on the wire; each occurrence
                    // overwrites the previous one, so the last value wins.
                    obj.instanceId = source.ReadUInt64();
                    break;
                case 2:
                    obj.treasureBoxKey = source.ReadInt32();
                    break;
                case 3:
                    obj.isSuccess = source.ReadBoolean();
                    break;
                case 4:
                    obj.freeRespin = source.ReadUInt32();
                    break;
                case 5:
                    {
                        var oldVal = obj.validationInfo;
                        var tmp = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing the current value lets a repeated field 5 merge into the same
                        // nested object instead of replacing it, which matches protobuf's merge
                        // rule for embedded messages.
                        var newVal = Read(oldVal, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        // The existing reference is kept unless the nested Read returned an
                        // object.
                        if (newVal is object) obj.validationInfo = newVal;
                        break;
                    }
                default:
                    // Unknown field numbers are skipped according to their wire type, so input
                    // carrying extra fields still parses and those fields are discarded.
                    source.SkipField();
                    break;
            }
        }
        // Reached when the input had no fields, as for an all-default request; the caller still
        // gets a non-null object holding default values.
        if (obj is null) { obj = new WelriMex.Logic.DungeonClearRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// The result has two single nested results and two repeated lists. Each list element is
    /// written as a separate length-delimited occurrence rather than packed, because packed
    /// encoding applies only to scalar types.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonClearResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonClearResult))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonClearResult), obj.GetType()); }
        {
            WelriMex.Logic.RewardResultInfo val;
            if ((val = obj.rewardResult) != default) // => (rewardResult != null)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok = ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
        {
            System.Collections.Generic.List<WelriMex.Logic.RewardBoxInfo> val;
            // Each element repeats field 2 with its own header 0x12 and length prefix, in list
            // order. A null list and an empty list both write nothing, so the reader cannot tell
            // them apart.
            if ((val = obj.treasureBoxList) != default) // => treasureBoxList
            {
                foreach (var item in val)
                {
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    var tok = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(tok, dest);
                }
            }
            else
            {
                /* nothing */
            }
        }
        {
            var val = (System.Int32)obj.earnedExp;
            if (val != (System.Int32)default) // => (earnedExp != 0)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            System.Collections.Generic.List<WelriMex.Logic.TimeEventInfo> val;
            if ((val = obj.appliedEventInfos) != default) // => appliedEventInfos
            {
                foreach (var item in val)
                {
                    ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                    var tok = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(tok, dest);
                }
            }
            else
            {
                /* nothing */
            }
        }
        {
            WelriMex.Logic.RewardResultInfo val;
            if ((val = obj.eventRewardResult) != default) // => (eventRewardResult != null)
            {
                ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                var tok = ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }

    }
    /// <summary>
    /// Mirrors the Write above. Single nested results merge into existing instances, while repeated
    /// fields append to lists.
    /// </summary>
    private static WelriMex.Logic.DungeonClearResult Read(WelriMex.Logic.DungeonClearResult obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonClearResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    {
                        var oldVal = obj.rewardResult;
                        var tmp = ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        if (newVal is object) obj.rewardResult = newVal;
                        break;
                    }
                case 2:
                    {
                        var oldVal = obj.treasureBoxList;
                        // An existing list is reused and appended to, so reading into an object
                        // that already holds boxes adds to them instead of replacing them; a list
                        // is created only when the field is null.
                        var newVal = oldVal ?? new System.Collections.Generic.List<WelriMex.Logic.RewardBoxInfo>();
                        do
                        {
                            var tmp = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Elements are read with a null starting value so each occurrence
                            // yields a fresh instance, unlike the single nested fields, which
                            // merge.
                            var item = Read(default(WelriMex.Logic.RewardBoxInfo), source);
                            ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                            newVal.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNum));
                        // Assignment is needed only when a new list was created above; a reused
                        // list is already referenced by obj.
                        if (!ReferenceEquals(oldVal, newVal)) obj.treasureBoxList = newVal;
                        break;
                    }
                case 3:
                    obj.earnedExp = source.ReadInt32();
                    break;
                case 4:
                    {
                        var oldVal = obj.appliedEventInfos;
                        var newVal = oldVal ?? new System.Collections.Generic.List<WelriMex.Logic.TimeEventInfo>();
                        do
                        {
                            var tmp = ProtoBuf.ProtoReader.StartSubItem(source);
                            var item = Read(default(WelriMex.Logic.TimeEventInfo), source);
                            ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                            newVal.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNum));
                        // Same reuse rule as the box list: events already present on obj stay, and
                        // newly read ones follow them.
                        if (!ReferenceEquals(oldVal, newVal)) obj.appliedEventInfos = newVal;
                        break;
                    }
                case 5:
                    {
                        var oldVal = obj.eventRewardResult;
                        var tmp = ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read(oldVal, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        if (newVal is object) obj.eventRewardResult = newVal;
                        break;
                    }
                default:
                    source.SkipField();
                    break;
            }
        }
        // An empty input, for example a result whose nested results are null and whose lists are
        // null or empty, ends here with a freshly constructed result.
        if (obj is null) { obj = new WelriMex.Logic.DungeonClearResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Carries only instanceId as field 1, so an id of zero serializes to an empty message.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonClaimTresureBoxRewardRequest obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonClaimTresureBoxRewardRequest))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonClaimTresureBoxRewardRequest), obj.GetType()); }
        {
            var val = (System.UInt64)obj.instanceId;
            if (val != (System.UInt64)default) // => (instanceId != (uint64)0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt64(val, dest);
            }
            else { /* write nothing */ }
        }

    }
    /// <summary>
    /// Reads field 1 as an unsigned varint and skips every other field number.
    /// </summary>
    private static WelriMex.Logic.DungeonClaimTresureBoxRewardRequest Read(WelriMex.Logic.DungeonClaimTresureBoxRewardRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonClaimTresureBoxRewardRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    obj.instanceId = source.ReadUInt64();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonClaimTresureBoxRewardRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Wraps a single optional nested reward result in field 1; a null rewardResult gives an empty
    /// body.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonClaimTresureBoxRewardResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonClaimTresureBoxRewardResult))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonClaimTresureBoxRewardResult), obj.GetType()); }
        {
            WelriMex.Logic.RewardResultInfo val;
            if ((val = obj.rewardResult) != default) // => (rewardResult != null)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok = ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }

    }
    private static WelriMex.Logic.DungeonClaimTresureBoxRewardResult Read(WelriMex.Logic.DungeonClaimTresureBoxRewardResult obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonClaimTresureBoxRewardResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    {
                        var oldVal = obj.rewardResult;
                        var tmp = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Merges into any rewardResult already on obj, so reading the same bytes
                        // twice into one instance reuses that nested object.
                        var newVal = Read(oldVal, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        if (newVal is object) obj.rewardResult = newVal;
                        break;
                    }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonClaimTresureBoxRewardResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Three varint fields. respinCount is signed and turn unsigned, so their encodings match for
    /// non-negative values and differ only for a negative count, which takes ten bytes.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonRespinRequest obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonRespinRequest))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonRespinRequest), obj.GetType()); }
        {
            var val = (System.UInt64)obj.instanceId;
            if (val != (System.UInt64)default) // => (instanceId != (uint64)0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt64(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.Int32)obj.respinCount;
            if (val != (System.Int32)default) // => (respinCount != 0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.UInt32)obj.turn;
            if (val != (System.UInt32)default) // => (turn != 0)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
            else { /* write nothing */ }
        }

    }
    /// <summary>
    /// Each recognised field overwrites the member directly; fields absent from the input keep
    /// whatever obj already held.
    /// </summary>
    private static WelriMex.Logic.DungeonRespinRequest Read(WelriMex.Logic.DungeonRespinRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonRespinRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    obj.instanceId = source.ReadUInt64();
                    break;
                case 2:
                    obj.respinCount = source.ReadInt32();
                    break;
                case 3:
                    obj.turn = source.ReadUInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonRespinRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// The respin result has no serialized fields. Write only performs the exact-type check, and
    /// any instance encodes to zero bytes.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonRespinResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonRespinResult))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonRespinResult), obj.GetType()); }

    }
    private static WelriMex.Logic.DungeonRespinResult Read(WelriMex.Logic.DungeonRespinResult obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonRespinResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            // Every field is skipped because this message defines none; the object is still
            // created, so non-empty input gives the same result as empty input.
            source.SkipField();
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonRespinResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Chapter, stage and count are sent as unsigned varints in fields 1 to 3, each omitted when
    /// zero; for example chapter 2, stage 0, count 3 writes only fields 1 and 3.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonUseClearTicketRequest obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonUseClearTicketRequest))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonUseClearTicketRequest), obj.GetType()); }
        {
            var val = (System.UInt32)obj.chapter;
            if (val != (System.UInt32)default) // => (chapter != 0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.UInt32)obj.stage;
            if (val != (System.UInt32)default) // => (stage != 0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.UInt32)obj.count;
            if (val != (System.UInt32)default) // => (count != 0)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
            else { /* write nothing */ }
        }

    }
    /// <summary>
    /// Missing fields are simply not assigned, so a zero that Write omitted reads back as the
    /// member's existing value.
    /// </summary>
    private static WelriMex.Logic.DungeonUseClearTicketRequest Read(WelriMex.Logic.DungeonUseClearTicketRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonUseClearTicketRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    obj.chapter = source.ReadUInt32();
                    break;
                case 2:
                    obj.stage = source.ReadUInt32();
                    break;
                case 3:
                    obj.count = source.ReadUInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonUseClearTicketRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    private static void Write(WelriMex.Logic.DungeonUseClearTicketResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonUseClearTicketResult))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonUseClearTicketResult), obj.GetType()); }
        {
            System.Collections.Generic.List<WelriMex.Logic.RewardResultInfo> val;
            // Each reward result becomes its own field-1 sub-item. Null and empty lists are both
            // absent on the wire, so Read leaves rewardResults as the object already had it.
            if ((val = obj.rewardResults) != default) // => rewardResults
            {
                foreach (var item in val)
                {
                    ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    var tok = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(tok, dest);
                }
            }
            else
            {
                /* nothing */
            }
        }

    }
    private static WelriMex.Logic.DungeonUseClearTicketResult Read(WelriMex.Logic.DungeonUseClearTicketResult obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonUseClearTicketResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    {
                        var oldVal = obj.rewardResults;
                        // Appends to an existing list rather than replacing it, and creates a list
                        // only when rewardResults is null.
                        var newVal = oldVal ?? new System.Collections.Generic.List<WelriMex.Logic.RewardResultInfo>();
                        do
                        {
                            var tmp = ProtoBuf.ProtoReader.StartSubItem(source);
                            var item = Read(default(WelriMex.Logic.RewardResultInfo), source);
                            ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                            newVal.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNum));
                        if (!ReferenceEquals(oldVal, newVal)) obj.rewardResults = newVal;
                        break;
                    }
                default:
                    source.SkipField();
                    break;
            }
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonUseClearTicketResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Sends instanceId as field 1, and isVip as field 2 only when it is true.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonContinueRequest obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonContinueRequest))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonContinueRequest), obj.GetType()); }
        {
            var val = (System.UInt64)obj.instanceId;
            if (val != (System.UInt64)default) // => (instanceId != (uint64)0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt64(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            var val = (System.Boolean)obj.isVip;
            if (val) // => isVip
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
            else { /* write nothing */ }
        }

    }
    private static WelriMex.Logic.DungeonContinueRequest Read(WelriMex.Logic.DungeonContinueRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonContinueRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            switch (fieldNum)
            {
                case 1:
                    obj.instanceId = source.ReadUInt64();
                    break;
                case 2:
                    // An explicit false from another writer is stored as read; the Write above
                    // never emits one.
                    obj.isVip = source.ReadBoolean();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonContinueRequest(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Like the respin result, the continue result has no fields and serializes to an empty body
    /// after the type check.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonContinueResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonContinueResult))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonContinueResult), obj.GetType()); }

    }
    private static WelriMex.Logic.DungeonContinueResult Read(WelriMex.Logic.DungeonContinueResult obj, ProtoBuf.ProtoReader source)
    {
        int fieldNum;
        while ((fieldNum = source.ReadFieldHeader()) > 0)
        {
            if (obj is null) { obj = new WelriMex.Logic.DungeonContinueResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            // All incoming fields are discarded, but a fresh instance is still created and
            // returned.
            source.SkipField();
        }
        if (obj is null) { obj = new WelriMex.Logic.DungeonContinueResult(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes isRefresh as field 1 only when true, and playType as field 2 only when non-zero; a
    /// refresh-false, zero-type request serializes to nothing.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonHelperRequest obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(WelriMex.Logic.DungeonHelperRequest))) { } else { ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonHelperRequest), obj.GetType()); }
        {
            var val = (System.Boolean)obj.isRefresh;
            if (val) // => isRefresh
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
            else { /* write nothing */ }
        }
        {
            // playType is cast to UInt32 before the default test, so both the zero check and the
            // varint encoding use that numeric value.
            var val = (System.UInt32)obj.playType;
            if (val != (System.UInt32)default) // => (playType != 0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
            else { /* write nothing */ }
        }

    }
}
#pragma warning restore CS0108, CS1591, CS0612, CS3021, IDE1006
