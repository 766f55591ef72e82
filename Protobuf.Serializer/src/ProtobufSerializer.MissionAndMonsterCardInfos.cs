/*
 * Converts a set of data types between objects and the protobuf wire format by hand, inside a
 * class derived from protobuf-net's TypeModel. Each type has a static Read that pulls field
 * headers from a ProtoReader until the reader returns zero, creating the target object when first
 * needed and filling members by field number. The matching Write emits only members whose value
 * differs from zero, false or null. For a round trip to restore an object, the field numbers and
 * wire types in each Read must match those in its Write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : TypeModel {
    /// <summary>
    /// Fills obj from the reader, or creates one if obj is null, and returns it. Fields 1–13 are
    /// scalars or strings assigned directly; field 14 appends to the dayOfWeeks list. Fields absent
    /// from the stream leave obj's current values as they were. So if a caller passes an object
    /// whose eventId is 5 and the stream omits field 1, because the writer skipped a zero, the
    /// result keeps 5 rather than 0.
    /// </summary>
    private static global::WelriMex.Logic.LoginEventInfo Read(global::WelriMex.Logic.LoginEventInfo obj, ProtoReader reader) {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Any positive value is a field number. Each case ends in continue, so control
        // always comes back here for the next header.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                // The object is created lazily inside each case and also after the loop, so the
                // reader's NoteObject call happens before any member is filled. The same block is
                // repeated in every branch because any field may be the first one seen.
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                // Plain assignment means that when field 1 appears twice in one stream, the last
                // value read wins.
                obj.eventId = reader.ReadUInt64();
                continue;
            case 2:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                string str;
                // Only a non-null result replaces title, so a null from the reader keeps any title
                // already on obj. An empty string is non-null and is assigned: a title of ""
                // written by Write comes back as "", not null.
                if ((str = reader.ReadString()) != null)
                {
                    obj.title = str;
                    continue;
                }
                continue;
            case 3:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                string str2;
                if ((str2 = reader.ReadString()) != null)
                {
                    obj.message = str2;
                    continue;
                }
                continue;
            case 4:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                string str3;
                if ((str3 = reader.ReadString()) != null)
                {
                    obj.popup = str3;
                    continue;
                }
                continue;
            case 5:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                // Fields 5, 6, 7, 10, 11 and 13 are read as unsigned 32-bit varints, matching the
                // WriteUInt32 calls for the same numbers in Write.
                obj.rewardType = reader.ReadUInt32();
                continue;
            case 6:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                obj.rewardId = reader.ReadUInt32();
                continue;
            case 7:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                obj.rewardAmount = reader.ReadUInt32();
                continue;
            case 8:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                // Fields 8 and 9 use signed 64-bit varints, paired with WriteInt64 in Write. The
                // reader and writer must agree on signedness for negative values to survive.
                obj.startTimestamp = reader.ReadInt64();
                continue;
            case 9:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                obj.endTimestamp = reader.ReadInt64();
                continue;
            case 10:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                obj.startTime = reader.ReadUInt32();
                continue;
            case 11:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                obj.endTime = reader.ReadUInt32();
                continue;
            case 12:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                string str4;
                if ((str4 = reader.ReadString()) != null)
                {
                    obj.processId = str4;
                    continue;
                }
                continue;
            case 13:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj3;
                }
                obj.mailLimit = reader.ReadUInt32();
                continue;
            case 14:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj2;
                }
                // collection keeps the list reference obj held on entry, so the step below can
                // tell whether a new list had to be made. If dayOfWeeks already exists, new values
                // are appended to it in place rather than replacing it.
                List<int> list1 = obj.dayOfWeeks;
                List<int> collection = list1;
                if (list1 == null)
                    list1 = new List<int>();
                // A length-delimited wire type means the values arrive packed in one block. Any
                // other wire type means one value per field header. Both forms are accepted, so
                // packed and unpacked writers can both be read.
                if (reader.WireType != WireType.String)
                {
                    // The field number is captured so TryReadFieldHeader consumes further headers
                    // only while they repeat field 14. Consecutive entries of 2, 4 and 6 under
                    // separate headers are gathered in this one pass, and the first header with a
                    // different number is left for the outer loop.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        list1.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    // The packed block is read as a sub-item: values are read as varints until its
                    // length is used up, and EndSubItem then restores the outer message's bounds.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        list1.Add(reader.ReadInt32());
                    ProtoReader.EndSubItem(token, reader);
                }
                // If the list was created here, it is assigned to obj. If it was obj's existing
                // list, it was already changed in place and no assignment is needed. Example: a
                // packed block [1,3,5] arrives while dayOfWeeks is null, so a new list is made and
                // assigned. A later unpacked 6 then appends to that same list, giving [1,3,5,6]
                // with no reassignment.
                collection = ReferenceEquals(collection, list1) ? null : list1;
                if (collection != null)
                {
                    obj.dayOfWeeks = collection;
                    continue;
                }
                continue;
            // Unknown field numbers are skipped, which keeps the loop in step with the stream. The
            // object is still created, so a message holding only unknown fields yields an empty
            // instance rather than null.
            default:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventInfo obj4;
                    ProtoReader.NoteObject(obj4 = new global::WelriMex.Logic.LoginEventInfo(), reader);
                    obj = obj4;
                }
                reader.SkipField();
                continue;
            }
        }
        // Reached for an empty message, or for a null obj when the loop ran zero times. The method
        // therefore never returns null.
        if (obj == null)
        {
            global::WelriMex.Logic.LoginEventInfo obj4;
            ProtoReader.NoteObject(obj4 = new global::WelriMex.Logic.LoginEventInfo(), reader);
            obj = obj4;
        }
        return obj;
    }

    /// <summary>
    /// Writes obj's members as protobuf fields in ascending field-number order, 1 through 14,
    /// skipping defaults. Since zeros and nulls are omitted, an object with every member at its
    /// default produces no bytes at all.
    /// </summary>
    private static void Write(global::WelriMex.Logic.LoginEventInfo obj, ProtoWriter writer) {
        // Only the exact type is written this way. A subclass instance is passed to
        // ThrowUnexpectedSubtype instead of being silently written as its base type and losing its
        // extra members.
        if (obj.GetType() != typeof (global::WelriMex.Logic.LoginEventInfo))
        {
            ThrowUnexpectedSubtype(typeof (global::WelriMex.Logic.LoginEventInfo), obj.GetType());
        }
        ulong eventId = obj.eventId;
        // Zero is treated as the default and is not written. A reader therefore cannot tell a zero
        // eventId from an absent one, and when merging into an existing object the object's old
        // value is kept.
        if (eventId != 0UL)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(eventId, writer);
        }
        var title = obj.title;
        // The check is for null, not for empty: "" is written as field 2 with zero length, whose
        // tag byte is (2 << 3) | 2 = 18.
        if (title != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(title, writer);
        }
        var message = obj.message;
        if (message != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(message, writer);
        }
        var popup = obj.popup;
        if (popup != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(popup, writer);
        }
        uint rewardType = obj.rewardType;
        if (rewardType != 0U)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rewardType, writer);
        }
        uint rewardId = obj.rewardId;
        if (rewardId != 0U)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rewardId, writer);
        }
        uint rewardAmount = obj.rewardAmount;
        if (rewardAmount != 0U)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rewardAmount, writer);
        }
        long startTimestamp = obj.startTimestamp;
        // A negative timestamp is non-zero and is written. As a plain signed varint, a negative
        // 64-bit value takes ten bytes on the wire.
        if (startTimestamp != 0L)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt64(startTimestamp, writer);
        }
        long endTimestamp = obj.endTimestamp;
        if (endTimestamp != 0L)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt64(endTimestamp, writer);
        }
        uint startTime = obj.startTime;
        if (startTime != 0U)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(startTime, writer);
        }
        uint endTime = obj.endTime;
        if (endTime != 0U)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(endTime, writer);
        }
        var processId = obj.processId;
        if (processId != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoWriter.WriteString(processId, writer);
        }
        uint mailLimit = obj.mailLimit;
        if (mailLimit != 0U)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(mailLimit, writer);
        }
        // A null list writes nothing, and an empty list also writes nothing, so both read back as
        // whatever dayOfWeeks the target already holds. Read accepts both this unpacked form and a
        // packed form.
        var dayOfWeeks = obj.dayOfWeeks;
        if (dayOfWeeks != null)
        {
            var list5 = dayOfWeeks;
            using (var enumerator = list5.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int current = enumerator.Current;
                    // Each element gets its own header, with tag (14 << 3) | 0 = 112, so a list of
                    // three days costs three tag bytes plus the values. A negative Int32 is
                    // sign-extended to a ten-byte varint.
                    ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(current, writer);
                }
            }
        }
    }

    /// <summary>
    /// Same lazy-create, read-until-zero-header pattern as the other Read methods, with two known
    /// fields: 1 as an unsigned 64-bit varint and 2 as a signed 64-bit varint. Any other field is
    /// skipped.
    /// </summary>
    private static global::WelriMex.Logic.LoginEventReceiveInfo Read(global::WelriMex.Logic.LoginEventReceiveInfo obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventReceiveInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.LoginEventReceiveInfo(), reader);
                    obj = obj2;
                }
                obj.eventId = reader.ReadUInt64();
                continue;
            case 2:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventReceiveInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.LoginEventReceiveInfo(), reader);
                    obj = obj2;
                }
                // A repeated field 2 overwrites the previous value, so only the last one in the
                // stream is kept.
                obj.lastCheck = reader.ReadInt64();
                continue;
            default:
                if (obj == null)
                {
                    global::WelriMex.Logic.LoginEventReceiveInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventReceiveInfo(), reader);
                    obj = obj3;
                }
                reader.SkipField();
                continue;
            }
        }
        if (obj == null)
        {
            global::WelriMex.Logic.LoginEventReceiveInfo obj3;
            ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.LoginEventReceiveInfo(), reader);
            obj = obj3;
        }
        return obj;
    }

    /// <summary>
    /// Mirrors the Read above: field 1 is written only when eventId is non-zero, and field 2 only
    /// when lastCheck is non-zero. A negative lastCheck is still written.
    /// </summary>
    private static void Write(global::WelriMex.Logic.LoginEventReceiveInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof (global::WelriMex.Logic.LoginEventReceiveInfo))
        {
            ThrowUnexpectedSubtype(typeof (global::WelriMex.Logic.LoginEventReceiveInfo), obj.GetType());
        }
        ulong eventId = obj.eventId;
        if (eventId != 0UL)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(eventId, writer);
        }
        long lastCheck = obj.lastCheck;
        if (lastCheck != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(lastCheck, writer);
        }
    }

    /// <summary>
    /// Reads fields 1–9 into a MissionInfo, creating it on first need. Fields 1–7 are unsigned
    /// 32-bit, 8 is a boolean and 9 is a signed 64-bit varint. Unknown fields are skipped, and
    /// missing fields keep the target's current values.
    /// </summary>
    private static global::WelriMex.Logic.MissionInfo Read(global::WelriMex.Logic.MissionInfo obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.missionId = reader.ReadUInt32();
                continue;
            case 2:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.missionType = reader.ReadUInt32();
                continue;
            case 3:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.missionClearType = reader.ReadUInt32();
                continue;
            case 4:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.targetId1 = reader.ReadUInt32();
                continue;
            case 5:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.targetId2 = reader.ReadUInt32();
                continue;
            case 6:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.clearValue = reader.ReadUInt32();
                continue;
            case 7:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.currentValue = reader.ReadUInt32();
                continue;
            case 8:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                // The boolean arrives as a varint. Because Write omits false, an absent field 8
                // leaves isCleared as it already was on obj rather than setting it to false.
                obj.isCleared = reader.ReadBoolean();
                continue;
            case 9:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj2;
                }
                obj.expireTimestamp = reader.ReadInt64();
                continue;
            default:
                if (obj == null)
                {
                    global::WelriMex.Logic.MissionInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MissionInfo(), reader);
                    obj = obj3;
                }
                reader.SkipField();
                continue;
            }
        }
        if (obj == null)
        {
            global::WelriMex.Logic.MissionInfo obj3;
            ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MissionInfo(), reader);
            obj = obj3;
        }
        return obj;
    }

    /// <summary>
    /// Emits fields 1–9 in order, skipping any that hold zero or false. The field numbers and
    /// encodings must stay aligned with the MissionInfo Read above.
    /// </summary>
    private static void Write(global::WelriMex.Logic.MissionInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof (global::WelriMex.Logic.MissionInfo))
        {
            ThrowUnexpectedSubtype(typeof (global::WelriMex.Logic.MissionInfo), obj.GetType());
        }
        uint missionId = obj.missionId;
        if (missionId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(missionId, writer);
        }
        uint missionType = obj.missionType;
        if (missionType != 0U)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(missionType, writer);
        }
        uint missionClearType = obj.missionClearType;
        if (missionClearType != 0U)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(missionClearType, writer);
        }
        uint targetId1 = obj.targetId1;
        if (targetId1 != 0U)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(targetId1, writer);
        }
        uint targetId2 = obj.targetId2;
        if (targetId2 != 0U)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(targetId2, writer);
        }
        uint clearValue = obj.clearValue;
        if (clearValue != 0U)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(clearValue, writer);
        }
        uint currentValue = obj.currentValue;
        if (currentValue != 0U)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(currentValue, writer);
        }
        // false is never written, so only a true value reaches the wire, as field 8 with a varint
        // of 1.
        bool isCleared = obj.isCleared;
        if (isCleared)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isCleared, writer);
        }
        long expireTimestamp = obj.expireTimestamp;
        if (expireTimestamp != 0L)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt64(expireTimestamp, writer);
        }
    }

    /// <summary>
    /// Reads a single known field, 1, as an unsigned 32-bit varint into dataId. Everything else is
    /// skipped. An empty or all-unknown message still returns a new instance.
    /// </summary>
    private static global::WelriMex.Logic.MonsterCardCollectionInfo Read(global::WelriMex.Logic.MonsterCardCollectionInfo obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardCollectionInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MonsterCardCollectionInfo(), reader);
                    obj = obj2;
                }
                obj.dataId = reader.ReadUInt32();
                continue;
            default:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardCollectionInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MonsterCardCollectionInfo(), reader);
                    obj = obj3;
                }
                reader.SkipField();
                continue;
            }
        }
        if (obj == null)
        {
            global::WelriMex.Logic.MonsterCardCollectionInfo obj3;
            ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MonsterCardCollectionInfo(), reader);
            obj = obj3;
        }
        return obj;
    }

    /// <summary>
    /// Writes dataId as field 1 only when it is non-zero. An instance with dataId 0 serialises to
    /// zero bytes, and reading those bytes yields a new object with dataId left at its default.
    /// </summary>
    private static void Write(global::WelriMex.Logic.MonsterCardCollectionInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof (global::WelriMex.Logic.MonsterCardCollectionInfo))
        {
            ThrowUnexpectedSubtype(typeof (global::WelriMex.Logic.MonsterCardCollectionInfo), obj.GetType());
        }
        uint dataId = obj.dataId;
        if (dataId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(dataId, writer);
        }
    }

    /// <summary>
    /// Reads field 1 into dataId and field 2 into grade, both as unsigned 32-bit varints. Other
    /// fields are skipped, and a repeated field keeps its last value.
    /// </summary>
    private static global::WelriMex.Logic.MonsterCardCollectionLevelInfo Read(global::WelriMex.Logic.MonsterCardCollectionLevelInfo obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardCollectionLevelInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MonsterCardCollectionLevelInfo(), reader);
                    obj = obj2;
                }
                obj.dataId = reader.ReadUInt32();
                continue;
            case 2:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardCollectionLevelInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MonsterCardCollectionLevelInfo(), reader);
                    obj = obj2;
                }
                obj.grade = reader.ReadUInt32();
                continue;
            default:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardCollectionLevelInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MonsterCardCollectionLevelInfo(), reader);
                    obj = obj3;
                }
                reader.SkipField();
                continue;
            }
        }
        if (obj == null)
        {
            global::WelriMex.Logic.MonsterCardCollectionLevelInfo obj3;
            ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MonsterCardCollectionLevelInfo(), reader);
            obj = obj3;
        }
        return obj;
    }

    /// <summary>
    /// Writes dataId as field 1 and grade as field 2, each only when non-zero, in that order,
    /// matching the Read above.
    /// </summary>
    private static void Write(global::WelriMex.Logic.MonsterCardCollectionLevelInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof (global::WelriMex.Logic.MonsterCardCollectionLevelInfo))
        {
            ThrowUnexpectedSubtype(typeof (global::WelriMex.Logic.MonsterCardCollectionLevelInfo), obj.GetType());
        }
        uint dataId = obj.dataId;
        if (dataId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(dataId, writer);
        }
        uint grade = obj.grade;
        if (grade != 0U)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(grade, writer);
        }
    }

    /// <summary>
    /// Reads four fields: 1 and 2 as unsigned 32-bit, 3 as unsigned 64-bit and 4 as signed 64-bit
    /// varints. The object is created on the first field seen, or after the loop if none arrive.
    /// </summary>
    private static global::WelriMex.Logic.MonsterCardDeckInfo Read(global::WelriMex.Logic.MonsterCardDeckInfo obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardDeckInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MonsterCardDeckInfo(), reader);
                    obj = obj2;
                }
                obj.deckId = reader.ReadUInt32();
                continue;
            case 2:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardDeckInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MonsterCardDeckInfo(), reader);
                    obj = obj2;
                }
                obj.symbol = reader.ReadUInt32();
                continue;
            case 3:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardDeckInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MonsterCardDeckInfo(), reader);
                    obj = obj2;
                }
                // cardId is 64-bit here, and Write sends it with WriteUInt64. Reading it with a
                // 32-bit call would not match values above the 32-bit range.
                obj.cardId = reader.ReadUInt64();
                continue;
            case 4:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardDeckInfo obj2;
                    ProtoReader.NoteObject(obj2 = new global::WelriMex.Logic.MonsterCardDeckInfo(), reader);
                    obj = obj2;
                }
                obj.equipTimestamp = reader.ReadInt64();
                continue;
            default:
                if (obj == null)
                {
                    global::WelriMex.Logic.MonsterCardDeckInfo obj3;
                    ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MonsterCardDeckInfo(), reader);
                    obj = obj3;
                }
                reader.SkipField();
                continue;
            }
        }
        if (obj == null)
        {
            global::WelriMex.Logic.MonsterCardDeckInfo obj3;
            ProtoReader.NoteObject(obj3 = new global::WelriMex.Logic.MonsterCardDeckInfo(), reader);
            obj = obj3;
        }
        return obj;
    }

    /// <summary>
    /// Emits fields 1 through 4 in order, each only when non-zero. The encodings match the
    /// MonsterCardDeckInfo Read above field by field.
    /// </summary>
    private static void Write(global::WelriMex.Logic.MonsterCardDeckInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof (global::WelriMex.Logic.MonsterCardDeckInfo))
        {
            ThrowUnexpectedSubtype(typeof (global::WelriMex.Logic.MonsterCardDeckInfo), obj.GetType());
        }
        uint deckId = obj.deckId;
        if (deckId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(deckId, writer);
        }
        uint symbol = obj.symbol;
        if (symbol != 0U)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(symbol, writer);
        }
        // Zero is skipped like every other numeric default, so a deck entry whose cardId is 0
        // carries no field 3 at all.
        ulong cardId = obj.cardId;
        if (cardId != 0UL)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(cardId, writer);
        }
        long equipTimestamp = obj.equipTimestamp;
        if (equipTimestamp != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(equipTimestamp, writer);
        }
    }

    /// <summary>
    /// Writes up to nine fields for a MonsterCardInfo, skipping each one that holds zero or false.
    /// Fields 1, 6 and 7 use unsigned 64-bit varints and the others use unsigned 32-bit varints,
    /// except field 9, which is a boolean. Any Read for this type must use these same numbers and
    /// widths.
    /// </summary>
    private static void Write(global::WelriMex.Logic.MonsterCardInfo obj, ProtoWriter writer) {
        if (obj.GetType() != typeof (global::WelriMex.Logic.MonsterCardInfo))
        {
            ThrowUnexpectedSubtype(typeof (global::WelriMex.Logic.MonsterCardInfo), obj.GetType());
        }
        // The exact-type check above runs first, so a subclass instance is rejected before any
        // field is written.
        ulong cardId = obj.cardId;
        if (cardId != 0UL)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(cardId, writer);
        }
        uint dataId = obj.dataId;
        if (dataId != 0U)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(dataId, writer);
        }
        uint grade = obj.grade;
        if (grade != 0U)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(grade, writer);
        }
        uint level = obj.level;
        if (level != 0U)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(level, writer);
        }
        uint exp = obj.exp;
        if (exp != 0U)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(exp, writer);
        }
        // explore and equip are 64-bit values written with WriteUInt64. A reader must take fields
        // 6 and 7 at that width to avoid truncation.
        ulong explore = obj.explore;
        if (explore != 0UL)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(explore, writer);
        }
        ulong equip = obj.equip;
        if (equip != 0UL)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(equip, writer);
        }
        uint activeSkillLevel = obj.activeSkillLevel;
        if (activeSkillLevel != 0U)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(activeSkillLevel, writer);
        }
        // Only a true cardLock is written, as field 9 with a varint of 1. An unlocked card adds no
        // bytes for this field.
        bool cardLock = obj.cardLock;
        if (cardLock)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(cardLock, writer);
        }
    }
}
