/*
 * Converts five message types between objects and the protobuf wire format using protobuf-net's
 * ProtoReader and ProtoWriter, and also reads a sixth type. Each Write first rejects derived
 * types, then emits the fields in ascending field-number order and leaves out any field that is
 * zero or null. Each Read loops over field headers, creates the target object only when one is
 * needed, assigns values by field number and skips numbers it does not know. The field numbers and
 * read calls in each Read mirror those in the matching Write, so the two must be changed together.
 */
using ProtoBuf;

using ProtoBuf.Meta;

using System;






public sealed partial class ProtobufSerializer : TypeModel
{
    /// <summary>
    /// Reads fields 1 to 10 into the given instance, or into a new one, and returns it. A non-null
    /// instance keeps any field the stream does not contain, so calling this on an existing object
    /// merges the stream into it.
    /// </summary>
    private static WelriMex.Logic.BuffInfo Read(WelriMex.Logic.BuffInfo instance, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the message or its enclosing group is used up, which ends
        // the loop.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The object is created inside the loop, only on the first header, so a
            // caller-supplied instance is reused. NoteObject records the new object with the
            // reader before any field is assigned.
            if (instance == null)
            {
                instance = new WelriMex.Logic.BuffInfo();
                ProtoReader.NoteObject(instance, reader);
            }

            // These numbers must match the headers the writing side emits for this type; a
            // mismatch lands in SkipField or puts a value into the wrong member.
            if (fieldNumber == 1)
            {
                instance.buffId = reader.ReadUInt64();
                continue;
            }
            if (fieldNumber == 2)
            {
                instance.groupType = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 3)
            {
                instance.groupId = reader.ReadUInt64();
                continue;
            }
            if (fieldNumber == 4)
            {
                instance.targetType = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 5)
            {
                instance.targetId = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 6)
            {
                // The value is read as a plain signed varint, not zigzag, so a negative timestamp
                // arrives as a 10-byte varint but still decodes correctly.
                instance.expireDateTimestamp = reader.ReadInt64();
                continue;
            }
            if (fieldNumber == 7)
            {
                instance.effectType = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 8)
            {
                instance.valueType = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 9)
            {
                instance.value = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 10)
            {
                string icon = reader.ReadString();
                // When ReadString yields null, icon keeps its previous value instead of being
                // cleared.
                if (icon != null)
                {
                    instance.icon = icon;
                }
                continue;
            }

            // Unknown field numbers are consumed and dropped. This lets data that carries extra
            // fields still parse, but those fields are lost on a later write.
            reader.SkipField();
        }

        // An empty message never enters the loop, yet a non-null object is still returned. For
        // example, a zero-length payload with a null instance gives a new BuffInfo holding only
        // its constructor defaults.
        if (instance == null)
        {
            instance = new WelriMex.Logic.BuffInfo();
            ProtoReader.NoteObject(instance, reader);
        }

        return instance;
    }

    private static void Write(WelriMex.Logic.CharacterComboInfo value, ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance throws here rather than being
        // written without its extra members.
        if (value.GetType() != typeof(WelriMex.Logic.CharacterComboInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.CharacterComboInfo), value.GetType());
        }

        ulong characterId = value.characterId;
        // A zero value writes nothing at all. On Read the field then keeps whatever the newly
        // constructed object holds, so zero and "absent" cannot be told apart.
        if (characterId != 0ul)
        {
            // A Variant header for field 1 is the single byte 0x08, that is (1 << 3) | 0. A
            // characterId of 300 then follows as the varint bytes 0xAC 0x02.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(characterId, writer);
        }

        uint combo = value.combo;
        if (combo != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(combo, writer);
        }

        uint level = value.level;
        if (level != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(level, writer);
        }

        uint dataId = value.dataId;
        if (dataId != 0u)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(dataId, writer);
        }
    }

    /// <summary>
    /// Mirrors the Write above for fields 1 to 4. characterId is read as 64-bit, and combo, level
    /// and dataId as 32-bit.
    /// </summary>
    private static WelriMex.Logic.CharacterComboInfo Read(WelriMex.Logic.CharacterComboInfo instance, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new WelriMex.Logic.CharacterComboInfo();
                ProtoReader.NoteObject(instance, reader);
            }

            if (fieldNumber == 1)
            {
                instance.characterId = reader.ReadUInt64();
                continue;
            }
            if (fieldNumber == 2)
            {
                instance.combo = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 3)
            {
                instance.level = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 4)
            {
                instance.dataId = reader.ReadUInt32();
                continue;
            }

            reader.SkipField();
        }

        if (instance == null)
        {
            instance = new WelriMex.Logic.CharacterComboInfo();
            ProtoReader.NoteObject(instance, reader);
        }

        return instance;
    }

    /// <summary>
    /// Writes owner_uid, characterId and dataId as fields 1 to 3. Zero values are omitted, as in
    /// the other writers.
    /// </summary>
    private static void Write(WelriMex.Logic.CharacterInfo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(WelriMex.Logic.CharacterInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.CharacterInfo), value.GetType());
        }

        ulong ownerUid = value.owner_uid;
        if (ownerUid != 0ul)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(ownerUid, writer);
        }

        ulong characterId = value.characterId;
        if (characterId != 0ul)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(characterId, writer);
        }

        uint dataId = value.dataId;
        if (dataId != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(dataId, writer);
        }
    }

    /// <summary>
    /// Reads fields 1 to 3 of CharacterInfo with the same lazy-create and skip-unknown pattern. The
    /// field widths match Write: owner_uid and characterId are 64-bit and dataId is 32-bit.
    /// </summary>
    private static WelriMex.Logic.CharacterInfo Read(WelriMex.Logic.CharacterInfo instance, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new WelriMex.Logic.CharacterInfo();
                ProtoReader.NoteObject(instance, reader);
            }

            if (fieldNumber == 1)
            {
                instance.owner_uid = reader.ReadUInt64();
                continue;
            }
            if (fieldNumber == 2)
            {
                instance.characterId = reader.ReadUInt64();
                continue;
            }
            if (fieldNumber == 3)
            {
                instance.dataId = reader.ReadUInt32();
                continue;
            }

            reader.SkipField();
        }

        if (instance == null)
        {
            instance = new WelriMex.Logic.CharacterInfo();
            ProtoReader.NoteObject(instance, reader);
        }

        return instance;
    }

    /// <summary>
    /// Writes group as a varint in field 1 and key as a length-delimited string in field 2.
    /// </summary>
    private static void Write(WelriMex.Logic.CouponGroupUsedInfo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(WelriMex.Logic.CouponGroupUsedInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.CouponGroupUsedInfo), value.GetType());
        }

        uint group = value.group;
        if (group != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(group, writer);
        }

        string key = value.key;
        // Only null is left out. An empty key is not null, so it is still written as a header
        // followed by a zero length.
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
    }

    /// <summary>
    /// Reads group and key back by field number. Any other field number in the stream is skipped.
    /// </summary>
    private static WelriMex.Logic.CouponGroupUsedInfo Read(WelriMex.Logic.CouponGroupUsedInfo instance, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new WelriMex.Logic.CouponGroupUsedInfo();
                ProtoReader.NoteObject(instance, reader);
            }

            if (fieldNumber == 1)
            {
                instance.group = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 2)
            {
                string key = reader.ReadString();
                // A null result leaves any existing key untouched rather than overwriting it.
                if (key != null)
                {
                    instance.key = key;
                }
                continue;
            }

            reader.SkipField();
        }

        if (instance == null)
        {
            instance = new WelriMex.Logic.CouponGroupUsedInfo();
            ProtoReader.NoteObject(instance, reader);
        }

        return instance;
    }

    /// <summary>
    /// Writes the 13 CouponInfo members as fields 1 to 13 in order. The strings key and processId
    /// use the String wire type, and all other members use Variant.
    /// </summary>
    private static void Write(WelriMex.Logic.CouponInfo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(WelriMex.Logic.CouponInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.CouponInfo), value.GetType());
        }

        string key = value.key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }

        uint mailId = value.mailId;
        if (mailId != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(mailId, writer);
        }

        long generateDate = value.generateDate;
        // A signed long written with Variant is not zigzag-encoded. A negative date therefore
        // takes 10 bytes, while a small positive one takes few.
        if (generateDate != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(generateDate, writer);
        }

        // expireData is field 4. Read assigns field 4 back to the same member, so the two sides
        // stay aligned.
        long expireData = value.expireData;
        if (expireData != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(expireData, writer);
        }

        uint rewardType = value.rewardType;
        if (rewardType != 0u)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rewardType, writer);
        }

        uint rewardId = value.rewardId;
        if (rewardId != 0u)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rewardId, writer);
        }

        uint rewardAmount = value.rewardAmount;
        if (rewardAmount != 0u)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rewardAmount, writer);
        }

        string processId = value.processId;
        if (processId != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(processId, writer);
        }

        ulong used = value.used;
        // used is a 64-bit unsigned value, so it is written with WriteUInt64. Read uses ReadUInt64
        // for field 9 to match.
        if (used != 0ul)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(used, writer);
        }

        long useDate = value.useDate;
        if (useDate != 0L)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt64(useDate, writer);
        }

        uint couponGroupId = value.couponGroupId;
        if (couponGroupId != 0u)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(couponGroupId, writer);
        }

        uint reusable = value.reusable;
        if (reusable != 0u)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(reusable, writer);
        }

        long activateDate = value.activateDate;
        if (activateDate != 0L)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt64(activateDate, writer);
        }
    }

    /// <summary>
    /// Reverses the Write above: each of fields 1 to 13 is read with the call that matches how it
    /// was written. The strings only replace existing values when they are non-null.
    /// </summary>
    private static WelriMex.Logic.CouponInfo Read(WelriMex.Logic.CouponInfo instance, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new WelriMex.Logic.CouponInfo();
                ProtoReader.NoteObject(instance, reader);
            }

            // One local holds the string read for field 1 or field 8. Each branch assigns it
            // before testing it, so the sharing carries no value between the two fields.
            string text;
            if (fieldNumber == 1)
            {
                text = reader.ReadString();
                if (text != null)
                {
                    instance.key = text;
                }
                continue;
            }
            if (fieldNumber == 2)
            {
                instance.mailId = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 3)
            {
                instance.generateDate = reader.ReadInt64();
                continue;
            }
            if (fieldNumber == 4)
            {
                instance.expireData = reader.ReadInt64();
                continue;
            }
            if (fieldNumber == 5)
            {
                instance.rewardType = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 6)
            {
                instance.rewardId = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 7)
            {
                instance.rewardAmount = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 8)
            {
                text = reader.ReadString();
                if (text != null)
                {
                    instance.processId = text;
                }
                continue;
            }
            if (fieldNumber == 9)
            {
                instance.used = reader.ReadUInt64();
                continue;
            }
            if (fieldNumber == 10)
            {
                instance.useDate = reader.ReadInt64();
                continue;
            }
            if (fieldNumber == 11)
            {
                instance.couponGroupId = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 12)
            {
                instance.reusable = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 13)
            {
                instance.activateDate = reader.ReadInt64();
                continue;
            }

            // Skipping rather than throwing keeps parsing going when the stream carries CouponInfo
            // fields beyond 13.
            reader.SkipField();
        }

        // Guarantees a non-null result even when the message has no fields.
        if (instance == null)
        {
            instance = new WelriMex.Logic.CouponInfo();
            ProtoReader.NoteObject(instance, reader);
        }

        return instance;
    }

    /// <summary>
    /// Writes chapter, stage, clearCount, playType and index as varint fields 1 to 5. A member
    /// equal to zero is left out.
    /// </summary>
    private static void Write(WelriMex.Logic.DungeonClearInfo value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(WelriMex.Logic.DungeonClearInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.DungeonClearInfo), value.GetType());
        }

        uint chapter = value.chapter;
        if (chapter != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(chapter, writer);
        }

        uint stage = value.stage;
        if (stage != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(stage, writer);
        }

        uint clearCount = value.clearCount;
        if (clearCount != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(clearCount, writer);
        }

        uint playType = value.playType;
        if (playType != 0u)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playType, writer);
        }

        uint index = value.index;
        // An index of 0 is omitted like any other zero. On Read it becomes the constructed
        // default, so code relying on index 0 must treat "absent" as 0.
        if (index != 0u)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(index, writer);
        }
    }

    /// <summary>
    /// Reads fields 1 to 5 back into the same members that Write takes them from, all as 32-bit
    /// unsigned values.
    /// </summary>
    private static WelriMex.Logic.DungeonClearInfo Read(WelriMex.Logic.DungeonClearInfo instance, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if (instance == null)
            {
                instance = new WelriMex.Logic.DungeonClearInfo();
                ProtoReader.NoteObject(instance, reader);
            }

            if (fieldNumber == 1)
            {
                instance.chapter = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 2)
            {
                instance.stage = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 3)
            {
                instance.clearCount = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 4)
            {
                instance.playType = reader.ReadUInt32();
                continue;
            }
            if (fieldNumber == 5)
            {
                instance.index = reader.ReadUInt32();
                continue;
            }

            // Consumes any field with a number other than 1 to 5, whatever its wire type, so the
            // reader stays positioned at the next header.
            reader.SkipField();
        }

        // An empty DungeonClearInfo message still returns a fresh object rather than null.
        if (instance == null)
        {
            instance = new WelriMex.Logic.DungeonClearInfo();
            ProtoReader.NoteObject(instance, reader);
        }

        return instance;
    }
}
