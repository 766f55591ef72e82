/*
 * Converts guild raid and guild ranking message objects to and from the protobuf wire format, with
 * one static Write and one static Read overload per message type. Each Write first rejects
 * subclasses, then emits the fields in ascending field-number order. Scalars are written only when
 * they are non-zero or true, and nested messages are written through other overloads of this
 * partial class, framed as length-delimited sub-items. Each Read loops over field headers, creates
 * its target object on the first header it sees, dispatches on the field number, and skips any
 * number it does not know. Both sides must agree on each field's number and integer width, because
 * nothing but the number identifies a field on the wire.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : global::ProtoBuf.Meta.TypeModel {

    /// <summary>
    /// Writes raidInfo as field 1 and every raidRewardInfos element as field 2. The caller must
    /// pass a non-null obj, because GetType is called on it straight away.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidDataResult obj, global::ProtoBuf.ProtoWriter writer) {
        // The field layout below covers only this exact type, so a derived instance is refused
        // rather than written with its extra data silently dropped.
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidDataResult))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidDataResult), obj.GetType());
        // A null raidInfo writes nothing at all, so on read the field is simply absent and the
        // receiving object's raidInfo is left untouched.
        global::WelriMex.Logic.GuildRaidInfo val2 = obj.raidInfo;
        if (val2 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // The header uses WireType.String, meaning a length-prefixed block; StartSubItem and
            // EndSubItem bracket the nested Write so its byte length can be recorded. The token
            // from StartSubItem must go back to the matching EndSubItem, so these calls must stay
            // in nested order.
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem((object)val2, writer);
            Write(val2, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token1, writer);
        }
        // Each element gets its own field-2 header, not a packed block. A null list and an empty
        // list both write nothing, so a reader cannot tell the two apart.
        System.Collections.Generic.List<global::WelriMex.Logic.GuildRaidRewardInfo> list1 = obj.raidRewardInfos;
        if (list1 != null) {
            foreach (global::WelriMex.Logic.GuildRaidRewardInfo j in (global::System.Collections.Generic.IEnumerable<global::WelriMex.Logic.GuildRaidRewardInfo>)list1) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)j, writer);
                Write(j, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token2, writer);
            }
        }
    }

    /// <summary>
    /// Reads one GuildRaidDataResult body. When value is non-null, fields are merged into that
    /// instance; when it is null, an instance is created. The method never returns null.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidDataResult Read(global::WelriMex.Logic.GuildRaidDataResult value, global::ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader yields zero or less at the end of the current sub-item or stream, and
        // that ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1: {
                        // The object is created lazily on the first header and is at once
                        // registered with the reader through NoteObject, before any of its fields
                        // are filled in.
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidDataResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // Passing the current raidInfo into the nested Read makes a repeated field
                        // 1 merge into the same object instead of replacing it.
                        global::WelriMex.Logic.GuildRaidInfo val2 = value.raidInfo;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::WelriMex.Logic.GuildRaidInfo val3 = Read(val2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem((global::ProtoBuf.SubItemToken)token1, source);
                        // The field is assigned only when the nested Read returns something, so an
                        // existing raidInfo is not overwritten with null.
                        if (val3 != null)
                            value.raidInfo = val3;
                        continue;
                    }
                case 2: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidDataResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // list2 keeps the original reference so that, after reading, the code can
                        // tell whether a new list had to be created.
                        global::System.Collections.Generic.List<global::WelriMex.Logic.GuildRaidRewardInfo> list1 = value.raidRewardInfos;
                        global::System.Collections.Generic.List<global::WelriMex.Logic.GuildRaidRewardInfo> list2 = list1;
                        if (list1 == null)
                            list1 = new global::System.Collections.Generic.List<global::WelriMex.Logic.GuildRaidRewardInfo>();
                        // The field number is saved so that the loop below keeps consuming headers
                        // only while they repeat this same number.
                        int key1 = source.FieldNumber;
                        // The outer loop has already consumed the first element's header, hence
                        // do-while. Example: headers 2, 2, 2, 1 run this body three times;
                        // TryReadFieldHeader then sees 1, does not match, and leaves that header
                        // for the outer loop to read.
                        do {
                            global::System.Collections.Generic.List<global::WelriMex.Logic.GuildRaidRewardInfo> list3 = list1;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Null is passed, so every element is a new instance; elements are
                            // appended after any the list already held.
                            global::WelriMex.Logic.GuildRaidRewardInfo val4 = Read((global::WelriMex.Logic.GuildRaidRewardInfo)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem((global::ProtoBuf.SubItemToken)token2, source);
                            list3.Add(val4);
                        }
                        while (source.TryReadFieldHeader(key1));
                        // If the existing list was reused, the items were already added to it in
                        // place and no assignment is needed. Example: raidRewardInfos is null on
                        // entry, so a new list is made, ReferenceEquals(null, new list) is false,
                        // and the new list is stored.
                        list2 = global::System.Object.ReferenceEquals(list2, list1) ? null : list1;
                        if (list2 != null)
                            value.raidRewardInfos = list2;
                        continue;
                    }
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidDataResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // Unknown field numbers are skipped, so data with extra fields still
                        // reads, and even a body holding only unknown fields yields an instance.
                        source.SkipField();
                        continue;
                    }
            }
        // An empty body, with no headers at all, still produces an instance here, which is what
        // keeps the result non-null.
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidDataResult();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes chapter, stage and deckId as 32-bit varints with field numbers 1 to 3, and helper as
    /// a 64-bit varint with field number 4.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidEnterRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidEnterRequest))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidEnterRequest), obj.GetType());
        uint num1 = obj.chapter;
        // Zero is omitted from the output. On read, an absent field keeps whatever the receiving
        // instance already holds, so zero comes back as zero only when that value is zero.
        if (num1 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num1, writer);
        }
        
        uint num2 = obj.stage;
        if (num2 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num2, writer);
        }
        
        uint num3 = obj.deckId;
        if (num3 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num3, writer);
        }
        
        // helper is a ulong and goes through WriteUInt64; the reader must use ReadUInt64 for field
        // 4 to keep the full 64-bit value.
        ulong num4 = obj.helper;
        if (num4 != 0UL) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt64(num4, writer);
        }
    }

    /// <summary>
    /// Reads a GuildRaidEnterRequest by merging into value, or into a new instance when value is
    /// null. If a field number appears more than once, the last value read wins, because each case
    /// just overwrites its field.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidEnterRequest Read(global::WelriMex.Logic.GuildRaidEnterRequest value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // The value is read as a 32-bit unsigned integer, matching the WriteUInt32
                        // used for chapter.
                        uint num2 = source.ReadUInt32();
                        value.chapter = num2;
                        continue;
                    }
                case 2: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num2 = source.ReadUInt32();
                        value.stage = num2;
                        continue;
                    }
                case 3: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num2 = source.ReadUInt32();
                        value.deckId = num2;
                        continue;
                    }
                case 4: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // Field 4 is read as 64 bits, matching the writer, so helper values above
                        // uint.MaxValue survive the round trip.
                        ulong num3 = source.ReadUInt64();
                        value.helper = num3;
                        continue;
                    }
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // An unrecognised field is consumed in full so that the next
                        // ReadFieldHeader starts at the following field.
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidEnterRequest();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes dungeonInfo as a nested message in field 1, then clearWave and lastWaveDamage as
    /// 32-bit varints in fields 2 and 3; each is skipped when null or zero.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidEnterResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidEnterResult))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidEnterResult), obj.GetType());
        global::WelriMex.Logic.DungeonInfo val2 = obj.dungeonInfo;
        if (val2 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // The nested DungeonInfo bytes are framed as a length-prefixed sub-item so the reader
            // can find where they end.
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem((object)val2, writer);
            Write(val2, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token1, writer);
        }
        
        uint num1 = obj.clearWave;
        if (num1 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num1, writer);
        }
        
        uint num2 = obj.lastWaveDamage;
        if (num2 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num2, writer);
        }
    }

    /// <summary>
    /// Reads a GuildRaidEnterResult, merging into value when it is given. Fields 2 and 3 overwrite,
    /// while field 1 merges into any existing dungeonInfo.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidEnterResult Read(global::WelriMex.Logic.GuildRaidEnterResult value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // The existing dungeonInfo, possibly null, is handed to the nested Read;
                        // StartSubItem limits that nested read to the length-prefixed block.
                        global::WelriMex.Logic.DungeonInfo val2 = value.dungeonInfo;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::WelriMex.Logic.DungeonInfo val3 = Read(val2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem((global::ProtoBuf.SubItemToken)token1, source);
                        // dungeonInfo is replaced only when the nested Read returns an object.
                        if (val3 != null)
                            value.dungeonInfo = val3;
                        continue;
                    }
                case 2: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num2 = source.ReadUInt32();
                        value.clearWave = num2;
                        continue;
                    }
                case 3: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num2 = source.ReadUInt32();
                        value.lastWaveDamage = num2;
                        continue;
                    }
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidEnterResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidEnterResult();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes six fields: instanceId as a 64-bit varint, clearWave, lastWaveDamage and allDamage as
    /// 32-bit varints, isSucess as a boolean, and validationInfo as a nested message. Zero, false
    /// and null are omitted.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidClearRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidClearRequest))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidClearRequest), obj.GetType());
        // instanceId is the only 64-bit scalar here; the matching read in case 1 uses ReadUInt64.
        ulong num1 = obj.instanceId;
        if (num1 != 0UL) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt64(num1, writer);
        }
        
        uint num2 = obj.clearWave;
        if (num2 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num2, writer);
        }
        
        uint num3 = obj.lastWaveDamage;
        if (num3 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num3, writer);
        }
        
        uint num4 = obj.allDamage;
        if (num4 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num4, writer);
        }
        
        bool flag1 = obj.isSucess;
        // Only true is written. A false flag leaves no trace, so on read the field keeps its prior
        // value in the receiving instance.
        if (flag1) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(flag1, writer);
        }
        
        global::WelriMex.Logic.DungeonValidationInfo val2 = obj.validationInfo;
        // validationInfo is field 6 and is written as a length-prefixed sub-message through the
        // DungeonValidationInfo overload.
        if (val2 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem((object)val2, writer);
            Write(val2, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token1, writer);
        }
    }

    /// <summary>
    /// Reads a GuildRaidClearRequest by merging into value, or into a new instance. Scalar cases
    /// overwrite their field, and case 6 merges into any existing validationInfo.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidClearRequest Read(global::WelriMex.Logic.GuildRaidClearRequest value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // The 64-bit read matches the WriteUInt64 used for instanceId.
                        ulong num2 = source.ReadUInt64();
                        value.instanceId = num2;
                        continue;
                    }
                case 2: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num3 = source.ReadUInt32();
                        value.clearWave = num3;
                        continue;
                    }
                case 3: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num3 = source.ReadUInt32();
                        value.lastWaveDamage = num3;
                        continue;
                    }
                case 4: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num3 = source.ReadUInt32();
                        value.allDamage = num3;
                        continue;
                    }
                case 5: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // The boolean arrives as a varint; the value is assigned whether it reads
                        // as true or false.
                        bool flag2 = source.ReadBoolean();
                        value.isSucess = flag2;
                        continue;
                    }
                case 6: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // The current validationInfo is passed in, so a repeated field 6 merges
                        // into the same object.
                        global::WelriMex.Logic.DungeonValidationInfo val2 = value.validationInfo;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::WelriMex.Logic.DungeonValidationInfo val3 = Read(val2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem((global::ProtoBuf.SubItemToken)token1, source);
                        // The result is stored only if non-null, which keeps an existing
                        // validationInfo from being cleared.
                        if (val3 != null)
                            value.validationInfo = val3;
                        continue;
                    }
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidClearRequest();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes two RewardResultInfo sub-messages: rewardResult as field 1 and eventRewardResult as
    /// field 2. Since both have the same type, only the field number tells them apart on the wire.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidClearResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidClearResult))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidClearResult), obj.GetType());
        global::WelriMex.Logic.RewardResultInfo val2 = obj.rewardResult;
        if (val2 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem((object)val2, writer);
            Write(val2, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token1, writer);
        }
        // eventRewardResult is written after rewardResult because fields are emitted in ascending
        // number order; each gets its own sub-item token.
        global::WelriMex.Logic.RewardResultInfo val3 = obj.eventRewardResult;
        if (val3 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)val3, writer);
            Write(val3, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token2, writer);
        }
    }

    /// <summary>
    /// Reads a GuildRaidClearResult. Each of the two cases merges into its own existing
    /// RewardResultInfo, so the field number alone decides which member a block fills.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidClearResult Read(global::WelriMex.Logic.GuildRaidClearResult value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        global::WelriMex.Logic.RewardResultInfo val2 = value.rewardResult;
                        global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::WelriMex.Logic.RewardResultInfo val3 = Read(val2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem((global::ProtoBuf.SubItemToken)token1, source);
                        if (val3 != null)
                            value.rewardResult = val3;
                        continue;
                    }
                case 2: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // Field 2 reads into eventRewardResult, not rewardResult, even though both
                        // use the same nested Read overload.
                        global::WelriMex.Logic.RewardResultInfo val2 = value.eventRewardResult;
                        global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::WelriMex.Logic.RewardResultInfo val4 = Read(val2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem((global::ProtoBuf.SubItemToken)token2, source);
                        if (val4 != null)
                            value.eventRewardResult = val4;
                        continue;
                    }
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidClearResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidClearResult();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// The message has no fields, so after the subtype check nothing is written and the encoded
    /// body is empty.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidAllRewardRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidAllRewardRequest))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidAllRewardRequest), obj.GetType());
    }

    /// <summary>
    /// With no known fields, every header falls to the default case and is skipped. The result is
    /// the given value, or a new instance when value is null.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidAllRewardRequest Read(global::WelriMex.Logic.GuildRaidAllRewardRequest value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidAllRewardRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidAllRewardRequest();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// No fields are written; the body is empty and only the exact-type check runs.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidAllRewardResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidAllRewardResult))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidAllRewardResult), obj.GetType());
    }

    /// <summary>
    /// Every field is skipped, and a new instance is returned when value is null, including for an
    /// empty body.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidAllRewardResult Read(global::WelriMex.Logic.GuildRaidAllRewardResult value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidAllRewardResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidAllRewardResult();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes chapter and stage as 32-bit varints in fields 1 and 2, omitting zeros.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidRewardRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidRewardRequest))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidRewardRequest), obj.GetType());
        uint num1 = obj.chapter;
        if (num1 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num1, writer);
        }
        
        uint num2 = obj.stage;
        if (num2 != 0U) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num2, writer);
        }
    }

    /// <summary>
    /// Reads chapter and stage by overwriting; any other field number is skipped.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidRewardRequest Read(global::WelriMex.Logic.GuildRaidRewardRequest value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidRewardRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num2 = source.ReadUInt32();
                        value.chapter = num2;
                        continue;
                    }
                case 2: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidRewardRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        uint num2 = source.ReadUInt32();
                        value.stage = num2;
                        continue;
                    }
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidRewardRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidRewardRequest();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// This message carries no fields; only the subtype check runs.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRaidRewardResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRaidRewardResult))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRaidRewardResult), obj.GetType());
    }

    /// <summary>
    /// Skips every field and returns value, or a new instance when value is null.
    /// </summary>
    private static global::WelriMex.Logic.GuildRaidRewardResult Read(global::WelriMex.Logic.GuildRaidRewardResult value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRaidRewardResult();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRaidRewardResult();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes guildIds unpacked: each id gets its own field-1 varint header. Example: [5, 7]
    /// becomes header 1, 5, header 1, 7. A null or empty list writes nothing.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRankingRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRankingRequest))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRankingRequest), obj.GetType());
        System.Collections.Generic.List<ulong> list1 = obj.guildIds;
        if (list1 != null) {
            foreach (ulong i in (global::System.Collections.Generic.IEnumerable<ulong>)list1) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt64(i, writer);
            }
        }
    }

    /// <summary>
    /// Reads guildIds in either packed or unpacked form, appending to the existing list when there
    /// is one.
    /// </summary>
    private static global::WelriMex.Logic.GuildRankingRequest Read(global::WelriMex.Logic.GuildRankingRequest value, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num) {
                case 1: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRankingRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        System.Collections.Generic.List<ulong> list1 = value.guildIds;
                        System.Collections.Generic.List<ulong> list2 = list1;
                        if (list1 == null)
                            list1 = new global::System.Collections.Generic.List<ulong>();
                        // Packed form: field 1 arrives as one length-prefixed block of
                        // back-to-back varints, and HasSubValue keeps returning true until that
                        // block is used up.
                        if (source.WireType == global::ProtoBuf.WireType.String) {
                            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                list1.Add(source.ReadUInt64());
                            global::ProtoBuf.ProtoReader.EndSubItem((global::ProtoBuf.SubItemToken)token1, source);
                        } else {
                            // Unpacked form: the first value's header is already consumed, and
                            // TryReadFieldHeader picks up any directly following field-1 headers.
                            int key1 = source.FieldNumber;
                            do {
                                list1.Add(source.ReadUInt64());
                            }
                            while (source.TryReadFieldHeader(key1));
                        }
                        // As in the other list reads, the list is stored only when a new one was
                        // created; a reused list already holds the appended ids.
                        list2 = global::System.Object.ReferenceEquals(list2, list1) ? null : list1;
                        if (list2 != null)
                            value.guildIds = list2;
                        continue;
                    }
                default: {
                        if (value == null) {
                            value = new global::WelriMex.Logic.GuildRankingRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        if (value == null) {
            value = new global::WelriMex.Logic.GuildRankingRequest();
            global::ProtoBuf.ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Writes every weekly entry as field 1, then every alltime entry as field 2, each RankingInfo
    /// as its own length-prefixed sub-message. Null or empty lists add nothing.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GuildRankingResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GuildRankingResult))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GuildRankingResult), obj.GetType());
        System.Collections.Generic.List<global::WelriMex.Logic.RankingInfo> list1 = obj.weekly;
        if (list1 != null) {
            foreach (global::WelriMex.Logic.RankingInfo j in (global::System.Collections.Generic.IEnumerable<global::WelriMex.Logic.RankingInfo>)list1) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem((object)j, writer);
                Write(j, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token1, writer);
            }
        }
        System.Collections.Generic.List<global::WelriMex.Logic.RankingInfo> list2 = obj.alltime;
        if (list2 != null) {
            // The alltime entries use field 2 and a separate token; a reader must use this number
            // to keep them apart from the weekly entries.
            foreach (global::WelriMex.Logic.RankingInfo k in (global::System.Collections.Generic.IEnumerable<global::WelriMex.Logic.RankingInfo>)list2) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)k, writer);
                Write(k, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem((global::ProtoBuf.SubItemToken)token2, writer);
            }
        }
    }
}
