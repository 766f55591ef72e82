public sealed partial class ProtobufSerializer : global::ProtoBuf.Meta.TypeModel
{

    /// <summary>
    /// Builds or fills a DungeonHelperRequest from the current message. Fields are read until
    /// ReadFieldHeader returns zero at the end of the message or sub-message. A non-null instance
    /// passed in is updated in place, so fields absent from the stream keep the value it already
    /// held. A null instance is created on the first field, or after the loop when no fields
    /// arrive, so the result is never null.
    /// </summary>
    private static global::WelriMex.Logic.DungeonHelperRequest Read(global::WelriMex.Logic.DungeonHelperRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // The loop condition both reads the next header and tests it. The switch picks a case by
        // field number, and every case ends with continue, so control comes back here for the next
        // field.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                // The object is created inside each case rather than before the loop, so a caller
                // can pass an existing instance to merge into. NoteObject registers the new object
                // with the reader right after creation, before any of its fields are set.
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.DungeonHelperRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                {
                    // Field 1 is read as a boolean. If field 1 appears twice in the same stream,
                    // the later value overwrites the earlier one, so the last occurrence wins.
                    bool value = source.ReadBoolean();
                    instance.isRefresh = value;
                }
                continue;
            case 2:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.DungeonHelperRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                {
                    // Field 2 is an unsigned 32-bit varint. For example, the bytes 0x10 0x05 are
                    // the header for field 2 with varint wire type followed by the value 5, and
                    // they set playType to 5.
                    uint value = source.ReadUInt32();
                    instance.playType = value;
                }
                continue;
            // Unknown field numbers are skipped, not rejected, so a message carrying extra fields
            // can still be read. The instance is still created here, so a message holding only
            // unknown fields also yields an object.
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.DungeonHelperRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // SkipField uses the wire type from the header just read to consume exactly that
                // field's bytes. If they were left unread, the next ReadFieldHeader would start in
                // the middle of a value.
                source.SkipField();
                continue;
        }
        // This is reached when the message held no fields at all. An empty message therefore still
        // returns a fresh, registered object.
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.DungeonHelperRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a DungeonHelperResult as a repeated field 1, with one length-delimited HelperInfo
    /// record per list item.
    /// </summary>
    private static void Write(global::WelriMex.Logic.DungeonHelperResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only an object whose runtime type is exactly DungeonHelperResult passes. A subclass goes
        // to ThrowUnexpectedSubtype because this writer only knows the base type's fields and
        // would drop the extra ones. The instance must be non-null, since GetType is called on it
        // directly.
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.DungeonHelperResult)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.DungeonHelperResult), instance.GetType());
        }
        global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo> helpers = instance.helpers;
        // A null list and an empty list both produce no bytes, so the wire format cannot tell them
        // apart.
        if (helpers != null)
        {
            // The list's struct enumerator is disposed in the finally block. Changing helpers
            // while this loop runs makes MoveNext throw InvalidOperationException.
            global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo>.Enumerator enumerator = helpers.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    global::WelriMex.Logic.HelperInfo info = enumerator.Current;
                    // Each element gets its own header byte, 0x0A (field 1, length-delimited).
                    // Three helpers therefore become three separate field-1 records, written in
                    // list order.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem opens a length-prefixed nested message, the HelperInfo overload
                    // of Write fills its body, and EndSubItem closes it with the token from
                    // StartSubItem. The three calls must stay paired in this order.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(info, dest);
                    Write(info, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                ((global::System.IDisposable)enumerator).Dispose();
            }
        }
    }

    /// <summary>
    /// Reads a DungeonHelperResult, appending every field-1 HelperInfo record to its helpers list.
    /// If the instance already has a list, entries are added to it instead of replacing it, so
    /// merging into an existing instance concatenates the lists.
    /// </summary>
    private static global::WelriMex.Logic.DungeonHelperResult Read(global::WelriMex.Logic.DungeonHelperResult instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.DungeonHelperResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                {
                    // __builder keeps the list the instance held before reading. Comparing it with
                    // helpers afterwards shows whether a new list was made that must be stored
                    // back on the instance.
                    global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo> helpers = instance.helpers;
                    global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo> __builder = helpers;
                    if (helpers == null) helpers = new global::System.Collections.Generic.List<global::WelriMex.Logic.HelperInfo>();
                    // read_field records the current field number. The do-while can then consume a
                    // run of consecutive field-1 records in one pass. TryReadFieldHeader only
                    // advances when the next header carries that same number; any other field is
                    // left for the outer loop.
                    int read_field = source.FieldNumber;
                    do
                    {
                        // Each element is a length-delimited sub-message. StartSubItem confines
                        // the reader to that element's bytes, so the nested Read stops at the
                        // element's end, and EndSubItem returns the reader to the enclosing
                        // message.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing default, which is null, makes every element a new HelperInfo
                        // rather than a merge into an existing object.
                        global::WelriMex.Logic.HelperInfo info = Read(default(global::WelriMex.Logic.HelperInfo), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        helpers.Add(info);
                    }
                    while (source.TryReadFieldHeader(read_field));
                    // Example: if instance.helpers was null, a new list was made here, __builder
                    // (null) differs from it, and the new list is assigned. If a list already
                    // existed, items were appended to it in place, __builder becomes null, and no
                    // assignment happens.
                    __builder = ((object)(__builder)) == ((object)(helpers)) ? null : helpers;
                    if (__builder != null) instance.helpers = __builder;
                }
                continue;
            // Any field other than 1 is skipped after the instance exists, as in the request
            // reader.
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.DungeonHelperResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.DungeonHelperResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes EpisodeClearRewardRequest's two unsigned fields. A zero value is treated as the
    /// default and produces no bytes. Example: episode 3 and mode 0 encode as just 0x08 0x03.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EpisodeClearRewardRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EpisodeClearRewardRequest)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EpisodeClearRewardRequest), instance.GetType());
        }
        {
            uint value = instance.episode;
            // The empty else branch means a zero episode is omitted. A reader merging into an
            // existing instance then keeps that instance's previous episode value.
            if (value != (uint)0U)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
            }
            else
            {
            }
        }
        {
            // mode goes to field 2. For example, mode 1 is written as 0x10 0x01.
            uint value = instance.mode;
            if (value != (uint)0U)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads the two unsigned fields of EpisodeClearRewardRequest. In each case the instance is
    /// created and registered if needed, then the varint is read, then the field is assigned.
    /// </summary>
    private static global::WelriMex.Logic.EpisodeClearRewardRequest Read(global::WelriMex.Logic.EpisodeClearRewardRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                {
                    uint value;
                    if (instance == null)
                    {
                        instance = new global::WelriMex.Logic.EpisodeClearRewardRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // ReadUInt32 decodes the varint for field 1. As with the other scalar fields,
                    // a repeated field 1 leaves the last value read.
                    value = source.ReadUInt32();
                    instance.episode = value;
                }
                continue;
            case 2:
                {
                    uint value;
                    if (instance == null)
                    {
                        instance = new global::WelriMex.Logic.EpisodeClearRewardRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Field 2 fills mode the same way. The order of fields 1 and 2 in the stream
                    // does not matter, because each case only touches its own field.
                    value = source.ReadUInt32();
                    instance.mode = value;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EpisodeClearRewardRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EpisodeClearRewardRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the reward as nested message field 1 when it is present. A null reward produces no
    /// bytes.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EpisodeClearRewardResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EpisodeClearRewardResult)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EpisodeClearRewardResult), instance.GetType());
        }
        {
            global::WelriMex.Logic.RewardResultInfo value = instance.reward;
            if (value != null)
            {
                // The header is 0x0A (field 1, length-delimited). The body comes from the
                // RewardResultInfo overload of Write, placed between StartSubItem and EndSubItem
                // so that its length prefix is recorded.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads an EpisodeClearRewardResult. An existing reward object, if any, is handed to the
    /// nested reader so the incoming fields merge into it.
    /// </summary>
    private static global::WelriMex.Logic.EpisodeClearRewardResult Read(global::WelriMex.Logic.EpisodeClearRewardResult instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EpisodeClearRewardResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                {
                    // Passing the current reward lets the RewardResultInfo overload update that
                    // object in place. If reward was null, that overload decides what to return.
                    global::WelriMex.Logic.RewardResultInfo reward = instance.reward;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::WelriMex.Logic.RewardResultInfo value = Read(reward, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // Assignment happens only for a non-null result, so an existing reward is
                    // never replaced with null.
                    if (value != null) instance.reward = value;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EpisodeClearRewardResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EpisodeClearRewardResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes equipId as a 64-bit varint in field 1 and omits it when it is zero. Example: equipId
    /// 300 encodes as 0x08 0xAC 0x02.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentEnhanceRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentEnhanceRequest)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentEnhanceRequest), instance.GetType());
        }
        {
            ulong value = instance.equipId;
            if (value != (ulong)0UL)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads an EquipmentEnhanceRequest. Only field 1 is recognised; every other field is skipped.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentEnhanceRequest Read(global::WelriMex.Logic.EquipmentEnhanceRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                {
                    ulong value;
                    if (instance == null)
                    {
                        instance = new global::WelriMex.Logic.EquipmentEnhanceRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // ReadUInt64 decodes the full 64-bit varint, so identifiers above the 32-bit
                    // range survive the round trip.
                    value = source.ReadUInt64();
                    instance.equipId = value;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentEnhanceRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentEnhanceRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the enhanced equipment as nested message field 1 through the EquipmentInfo overload.
    /// A null enhancedEquip writes nothing.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentEnhanceResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentEnhanceResult)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentEnhanceResult), instance.GetType());
        }
        {
            global::WelriMex.Logic.EquipmentInfo value = instance.enhancedEquip;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads an EquipmentEnhanceResult. The nested EquipmentInfo is merged into any object already
    /// held by the instance.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentEnhanceResult Read(global::WelriMex.Logic.EquipmentEnhanceResult instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentEnhanceResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                {
                    // The current enhancedEquip is passed to the nested reader so that the nested
                    // reader can update it, rather than build a separate object, when it already
                    // exists.
                    global::WelriMex.Logic.EquipmentInfo enhancedEquip = instance.enhancedEquip;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::WelriMex.Logic.EquipmentInfo value = Read(enhancedEquip, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // A null result from the nested reader leaves the existing field untouched.
                    if (value != null) instance.enhancedEquip = value;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentEnhanceResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentEnhanceResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes equipId as field 1 and monsterCardId as field 2, both as 64-bit varints. Each one is
    /// left out independently when it is zero.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentEquipRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentEquipRequest)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentEquipRequest), instance.GetType());
        }
        {
            ulong value = instance.equipId;
            if (value != (ulong)0UL)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
            }
            else
            {
            }
        }
        {
            // monsterCardId uses header 0x10. Example: a value of 2 is written as 0x10 0x02.
            ulong value = instance.monsterCardId;
            if (value != (ulong)0UL)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads an EquipmentEquipRequest. Fields 1 and 2 map to equipId and monsterCardId in either
    /// order, and all other fields are skipped.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentEquipRequest Read(global::WelriMex.Logic.EquipmentEquipRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                {
                    ulong value;
                    if (instance == null)
                    {
                        instance = new global::WelriMex.Logic.EquipmentEquipRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // If the stream repeats field 1, the later equipId overwrites the earlier one.
                    value = source.ReadUInt64();
                    instance.equipId = value;
                }
                continue;
            case 2:
                {
                    ulong value;
                    if (instance == null)
                    {
                        instance = new global::WelriMex.Logic.EquipmentEquipRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    value = source.ReadUInt64();
                    instance.monsterCardId = value;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentEquipRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentEquipRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// EquipmentEquipResult has no serialized members. After the exact-type check nothing is
    /// written, and the encoded message is zero bytes long.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentEquipResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentEquipResult)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentEquipResult), instance.GetType());
        }
    }

    /// <summary>
    /// Every field is consumed and discarded. The result is the passed-in instance, or a new one if
    /// none was given.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentEquipResult Read(global::WelriMex.Logic.EquipmentEquipResult instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentEquipResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentEquipResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes equipIds unpacked, with a separate field-1 varint record for each id, in list order
    /// and including any duplicates.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentSellRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentSellRequest)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentSellRequest), instance.GetType());
        }
        global::System.Collections.Generic.List<ulong> equipIds = instance.equipIds;
        if (equipIds != null)
        {
            global::System.Collections.Generic.List<ulong>.Enumerator enumerator = equipIds.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ulong value = enumerator.Current;
                    // Example: the list [3, 270] is written as 0x08 0x03 0x08 0x8E 0x02. A null or
                    // empty list writes nothing.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
                }
            }
            finally
            {
                ((global::System.IDisposable)enumerator).Dispose();
            }
        }
    }

    /// <summary>
    /// Reads the equipIds of an EquipmentSellRequest, appending to any list the instance already
    /// holds. Both the unpacked and the packed encoding of field 1 are accepted.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentSellRequest Read(global::WelriMex.Logic.EquipmentSellRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentSellRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                {
                    global::System.Collections.Generic.List<ulong> equipIds = instance.equipIds;
                    global::System.Collections.Generic.List<ulong> __builder = equipIds;
                    if (equipIds == null) equipIds = new global::System.Collections.Generic.List<ulong>();
                    // The wire type of the header just read picks the layout. A varint header
                    // means an unpacked run of records. A length-delimited (String) header means
                    // one packed block of varints.
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        int read_field = source.FieldNumber;
                        // In the unpacked case, the first value is read, then further values while
                        // the next header is also field 1.
                        do equipIds.Add(source.ReadUInt64());
                        while (source.TryReadFieldHeader(read_field));
                    }
                    else
                    {
                        // Packed example: 0x0A 0x03 0x03 0x8E 0x02 is a 3-byte block holding two
                        // varints, which adds 3 and 270. HasSubValue returns false once the
                        // block's bytes are used up.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            equipIds.Add(source.ReadUInt64());
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }

                    // The new list is stored on the instance only if it was created here. An
                    // existing list was already extended in place.
                    __builder = ((object)(__builder)) == ((object)(equipIds)) ? null : equipIds;
                    if (__builder != null) instance.equipIds = __builder;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentSellRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentSellRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes rewardResult as nested message field 1 through the RewardResultInfo overload, the
    /// same layout as EpisodeClearRewardResult. A null rewardResult writes nothing.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentSellResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentSellResult)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentSellResult), instance.GetType());
        }
        {
            global::WelriMex.Logic.RewardResultInfo value = instance.rewardResult;
            if (value != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads an EquipmentSellResult, merging field 1 into any rewardResult the instance already
    /// holds.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentSellResult Read(global::WelriMex.Logic.EquipmentSellResult instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentSellResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                {
                    global::WelriMex.Logic.RewardResultInfo rewardResult = instance.rewardResult;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::WelriMex.Logic.RewardResultInfo value = Read(rewardResult, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // A non-null result from the nested reader replaces the field; otherwise the
                    // field keeps its prior value.
                    if (value != null) instance.rewardResult = value;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentSellResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentSellResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// EquipmentSlotAddRequest carries no fields. Only the exact-type check runs, and the message
    /// encodes as zero bytes.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentSlotAddRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentSlotAddRequest)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentSlotAddRequest), instance.GetType());
        }
    }

    /// <summary>
    /// An empty stream or unknown fields both yield an EquipmentSlotAddRequest. Each field is
    /// skipped so the reader stays aligned.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentSlotAddRequest Read(global::WelriMex.Logic.EquipmentSlotAddRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentSlotAddRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentSlotAddRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// EquipmentSlotAddResult has nothing to encode beyond passing the exact-type check.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EquipmentSlotAddResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EquipmentSlotAddResult)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EquipmentSlotAddResult), instance.GetType());
        }
    }

    /// <summary>
    /// Reads an EquipmentSlotAddResult, which has no recognised fields. Every header leads to
    /// SkipField, and the instance is created on first need.
    /// </summary>
    private static global::WelriMex.Logic.EquipmentSlotAddResult Read(global::WelriMex.Logic.EquipmentSlotAddResult instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EquipmentSlotAddResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EquipmentSlotAddResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes eventId as field 1 and word as field 2, both as signed 32-bit varints, omitting each
    /// when it is zero. Example: eventId 7 and word 0 encode as 0x08 0x07.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EventWordCollectRewardRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EventWordCollectRewardRequest)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EventWordCollectRewardRequest), instance.GetType());
        }
        {
            int value = instance.eventId;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // WriteInt32 with the varint wire type sign-extends negative numbers to 64 bits,
                // so a value such as -1 takes ten bytes after its header.
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
            else
            {
            }
        }
        {
            int value = instance.word;
            if (value != (int)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Reads an EventWordCollectRewardRequest. Fields 1 and 2 are read with ReadInt32, which
    /// matches the signed varint encoding used by the writer.
    /// </summary>
    private static global::WelriMex.Logic.EventWordCollectRewardRequest Read(global::WelriMex.Logic.EventWordCollectRewardRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            case 1:
                {
                    int value;
                    if (instance == null)
                    {
                        instance = new global::WelriMex.Logic.EventWordCollectRewardRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    value = source.ReadInt32();
                    instance.eventId = value;
                }
                continue;
            case 2:
                {
                    int value;
                    if (instance == null)
                    {
                        instance = new global::WelriMex.Logic.EventWordCollectRewardRequest();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    value = source.ReadInt32();
                    instance.word = value;
                }
                continue;
            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EventWordCollectRewardRequest();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EventWordCollectRewardRequest();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// EventWordCollectRewardResult has no serialized members, so only the exact-type check runs.
    /// </summary>
    private static void Write(global::WelriMex.Logic.EventWordCollectRewardResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.EventWordCollectRewardResult)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.EventWordCollectRewardResult), instance.GetType());
        }
    }

    /// <summary>
    /// Every field of the incoming message is skipped. The method exists so the type can be read
    /// back as an empty message.
    /// </summary>
    private static global::WelriMex.Logic.EventWordCollectRewardResult Read(global::WelriMex.Logic.EventWordCollectRewardResult instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.EventWordCollectRewardResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.EventWordCollectRewardResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// ExploreDataRequestMessage has no fields. A valid instance of the exact type produces an
    /// empty message.
    /// </summary>
    private static void Write(global::WelriMex.Logic.ExploreDataRequestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.ExploreDataRequestMessage)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.ExploreDataRequestMessage), instance.GetType());
        }
    }

    /// <summary>
    /// Reads an ExploreDataRequestMessage by skipping all fields. The returned object is never
    /// null.
    /// </summary>
    private static global::WelriMex.Logic.ExploreDataRequestMessage Read(global::WelriMex.Logic.ExploreDataRequestMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {

            default:
                if (instance == null)
                {
                    instance = new global::WelriMex.Logic.ExploreDataRequestMessage();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                continue;
        }
        if (instance == null)
        {
            instance = new global::WelriMex.Logic.ExploreDataRequestMessage();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes exploreList as a repeated field 1, with each ExploreInfo as its own length-delimited
    /// sub-message. This is the same layout as the helpers list of DungeonHelperResult.
    /// </summary>
    private static void Write(global::WelriMex.Logic.ExploreDataResultMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (object.ReferenceEquals(instance.GetType(), typeof(global::WelriMex.Logic.ExploreDataResultMessage)))
        {
        }
        else
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.ExploreDataResultMessage), instance.GetType());
        }
        global::System.Collections.Generic.List<global::WelriMex.Logic.ExploreInfo> exploreList = instance.exploreList;
        if (exploreList != null)
        {
            global::System.Collections.Generic.List<global::WelriMex.Logic.ExploreInfo>.Enumerator enumerator = exploreList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    global::WelriMex.Logic.ExploreInfo info = enumerator.Current;
                    // Each entry gets header 0x0A and a nested body written by the ExploreInfo
                    // overload of Write. Entries keep the list's order, and a null or empty list
                    // writes nothing.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(info, dest);
                    Write(info, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                ((global::System.IDisposable)enumerator).Dispose();
            }
        }
    }
}
