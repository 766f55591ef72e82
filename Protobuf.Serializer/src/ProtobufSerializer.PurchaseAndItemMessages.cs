/*
 * Reads and writes protobuf wire data for guild ranking, purchase and item messages on a shared
 * ProtoReader or ProtoWriter. Each Write overload first rejects any subtype of its exact type. It
 * then emits the non-default fields in ascending field-number order and returns early after the
 * last one. Nested messages and list elements are written as length-delimited sub-items, with
 * StartSubItem and EndSubItem wrapped around a call to the matching Write overload. Each Read
 * overload loops over field headers until the reader reports 0, creating its instance only when
 * needed, merging into an instance passed in, appending repeated elements and skipping unknown
 * field numbers. Nested data is read through the RankingInfo, ItemInfo, RewardResultInfo and
 * BuffInfo overloads inside StartSubItem/EndSubItem pairs.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using WelriMex.Logic;

public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fields 1 and 2 are repeated RankingInfo sub-messages, stored in weekly and alltime. When an
    /// existing instance is passed in, new data merges into it, so elements are appended to its
    /// lists rather than replacing them.
    /// </summary>
    private static WelriMex.Logic.GuildRankingResult Read(WelriMex.Logic.GuildRankingResult instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. When
        // this method runs inside a caller's StartSubItem, that end is the sub-item's length
        // boundary, not the end of the stream.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The instance is created only once a field actually arrives. NoteObject
                        // registers the new object with the reader before any of its fields are
                        // filled.
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingResult(), source);
                        // list is the working list. newList keeps the original reference so the
                        // code can tell afterwards whether a fresh list had to be created.
                        List<WelriMex.Logic.RankingInfo> list = instance.weekly, newList = list;
                        if (list == null)
                            list = new List<WelriMex.Logic.RankingInfo>();
                        // Remembers this header's field number so the do-while can consume a whole
                        // run of consecutive elements of the same field in one pass.
                        int num = source.FieldNumber;
                        do
                        {
                            List<WelriMex.Logic.RankingInfo> obj = list;
                            // Each element is a length-delimited sub-message. StartSubItem limits
                            // reading to its length, and EndSubItem must follow before the next
                            // header is read, so the parent resumes at the right position.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the RankingInfo reader build a fresh object for
                            // every element, so consecutive elements are never merged into one
                            // another.
                            WelriMex.Logic.RankingInfo element = ProtobufSerializer.Read((WelriMex.Logic.RankingInfo)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            obj.Add(element);
                        }
                        while (source.TryReadFieldHeader(num));
                        // If the instance already had a list, elements were appended to it in
                        // place and no assignment is needed; only a list created above is stored.
                        // Example: weekly null and three elements arrive gives a new three-item
                        // list; weekly holding two gives five.
                        newList = (newList == list ? (List<WelriMex.Logic.RankingInfo>)null : list);
                        if (newList != null)
                            instance.weekly = newList;
                        // If field 1 elements are interleaved with field 2 elements on the wire,
                        // the outer loop returns here and appends the later run to the same list.
                        continue;
                    }
                // Same repeated-element handling as field 1, but the elements go to alltime.
                case 2:
                    {
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingResult(), source);
                        List<WelriMex.Logic.RankingInfo> list = instance.alltime, newList = list;
                        if (list == null)
                            list = new List<WelriMex.Logic.RankingInfo>();
                        int num = source.FieldNumber;
                        do
                        {
                            List<WelriMex.Logic.RankingInfo> obj = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            WelriMex.Logic.RankingInfo element = ProtobufSerializer.Read((WelriMex.Logic.RankingInfo)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            obj.Add(element);
                        }
                        while (source.TryReadFieldHeader(num));
                        newList = (newList == list ? (List<WelriMex.Logic.RankingInfo>)null : list);
                        if (newList != null)
                            instance.alltime = newList;
                        continue;
                    }
                // Unknown field numbers are skipped according to their wire type, so messages
                // carrying extra fields still parse. The instance is still created, so the caller
                // gets an object back.
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingResult(), source);
                    source.SkipField();
                    continue;
            }
        }
        // A message with no fields at all, and no instance passed in, still yields a new default
        // object rather than null.
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingResult(), source);
        return instance;
    }

    /// <summary>
    /// The three range values are written as varint fields, and a value of 0 is omitted from the
    /// output entirely.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildRankingRangeRequest instance,
        ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived instance throws through
        // ThrowUnexpectedSubtype, because this writer knows only this type's own fields.
        if (instance.GetType() != typeof(WelriMex.Logic.GuildRankingRangeRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildRankingRangeRequest), instance.GetType());
        long num1 = instance.start;
        // Example: start = 5 is written as header byte 0x08 (field 1 shifted left 3, wire type 0)
        // followed by 0x05. A negative start such as -1 takes ten bytes as a 64-bit varint.
        if (num1 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num1, dest);
        }
        long num2 = instance.stop;
        if (num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        // rankingType is written as an unsigned 32-bit varint. Field 3 with wire type 0 gives
        // header byte 0x18.
        uint rankingType = instance.rankingType;
        if (rankingType != 0U)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(rankingType, dest);
        }
    }

    /// <summary>
    /// Fields are read in whatever order they appear. If a field repeats on the wire, the later
    /// value overwrites the earlier one, so the last one wins.
    /// </summary>
    private static WelriMex.Logic.GuildRankingRangeRequest Read(WelriMex.Logic.GuildRankingRangeRequest instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeRequest(), source);
                    // ReadInt64 decodes the varint written by WriteInt64, including the ten-byte
                    // form used for negative values.
                    long int64_1 = source.ReadInt64();
                    instance.start = int64_1;
                    continue;
                case 2:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeRequest(), source);
                    long int64_2 = source.ReadInt64();
                    instance.stop = int64_2;
                    continue;
                case 3:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeRequest(), source);
                    uint uint32 = source.ReadUInt32();
                    instance.rankingType = uint32;
                    continue;
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeRequest(), source);
                    source.SkipField();
                    continue;
            }
        }
        // Fields absent from the message leave the values the new or passed-in instance already
        // had.
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeRequest(), source);
        return instance;
    }

    /// <summary>
    /// Each RankingInfo in rankingInfos becomes its own field 1 record. A null list and an empty
    /// list both write nothing, so they read back identically as an absent field.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildRankingRangeResult instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.GuildRankingRangeResult))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildRankingRangeResult), instance.GetType());
        List<WelriMex.Logic.RankingInfo> rankingInfos = instance.rankingInfos;
        if (rankingInfos == null)
            return;
        List<WelriMex.Logic.RankingInfo> list = rankingInfos;
        // Each element gets header byte 0x0A (field 1, wire type 2) followed by a length prefix.
        // EndSubItem completes that prefix once the element's bytes are known.
        using (List<WelriMex.Logic.RankingInfo>.Enumerator enumerator = list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                WelriMex.Logic.RankingInfo element = enumerator.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem must stay paired in this order. Between them, only
                // the element's own fields may be written to dest, otherwise the length prefix
                // covers the wrong bytes.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)element, dest);

                ProtobufSerializer.Write(element, dest);

                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Mirrors the writer above: every field 1 record becomes one RankingInfo appended to
    /// rankingInfos. When no field 1 arrives, rankingInfos is left as the instance had it.
    /// </summary>
    private static WelriMex.Logic.GuildRankingRangeResult Read(WelriMex.Logic.GuildRankingRangeResult instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeResult(), source);
                        // As in the GuildRankingResult reader, an existing list is extended in
                        // place, and only a newly created list is assigned back.
                        List<WelriMex.Logic.RankingInfo> list = instance.rankingInfos, newList = list;
                        if (list == null)
                            list = new List<WelriMex.Logic.RankingInfo>();
                        int num = source.FieldNumber;
                        do
                        {
                            List<WelriMex.Logic.RankingInfo> obj = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // A null seed means each record produces a separate RankingInfo.
                            WelriMex.Logic.RankingInfo element = ProtobufSerializer.Read((WelriMex.Logic.RankingInfo)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            obj.Add(element);
                        }
                        while (source.TryReadFieldHeader(num));
                        newList = (newList == list ? (List<WelriMex.Logic.RankingInfo>)null : list);
                        if (newList != null)
                            instance.rankingInfos = newList;
                        continue;
                    }
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeResult(), source);
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.GuildRankingRangeResult(), source);
        return instance;
    }

    /// <summary>
    /// Fields 1 and 2 are unsigned varints, omitted when 0. Field 3, region, is a string tested
    /// only for null, not for length.
    /// </summary>
    private static void Write(WelriMex.Logic.PurchaseReadyRequest instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.PurchaseReadyRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseReadyRequest), instance.GetType());
        uint iapId = instance.iapId;
        if (iapId != 0U)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(iapId, dest);
        }
        uint iapPlatformType = instance.iapPlatformType;
        if (iapPlatformType != 0U)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(iapPlatformType, dest);
        }
        string region = instance.region;
        // Returning early here is the same as skipping the last field. A field added after region
        // would need this turned into an if block like the ones above.
        if (region == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(region, dest);
    }

    /// <summary>
    /// Each scalar field simply overwrites the instance's value. An unknown field is skipped
    /// instead of causing a failure.
    /// </summary>
    private static WelriMex.Logic.PurchaseReadyRequest Read(WelriMex.Logic.PurchaseReadyRequest instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyRequest(), source);
                    uint uint32_1 = source.ReadUInt32();
                    instance.iapId = uint32_1;
                    continue;
                case 2:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyRequest(), source);
                    uint uint32_2 = source.ReadUInt32();
                    instance.iapPlatformType = uint32_2;
                    continue;
                case 3:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyRequest(), source);
                    string str = source.ReadString();
                    // The string is assigned only when ReadString gives a non-null value, so
                    // otherwise the passed-in instance keeps its existing region.
                    if (str != null)
                        instance.region = str;
                    continue;
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyRequest(), source);
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyRequest(), source);
        return instance;
    }

    /// <summary>
    /// The only field is the developerPayload string at field 1. When it is null, nothing is
    /// written and the message body is empty.
    /// </summary>
    private static void Write(WelriMex.Logic.PurchaseReadyResult instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.PurchaseReadyResult))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseReadyResult), instance.GetType());
        string developerPayload = instance.developerPayload;
        if (developerPayload == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(developerPayload, dest);
    }

    /// <summary>
    /// An empty body still returns a new instance whose developerPayload is left at its default.
    /// </summary>
    private static WelriMex.Logic.PurchaseReadyResult Read(WelriMex.Logic.PurchaseReadyResult instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyResult(), source);
                    string str = source.ReadString();
                    if (str != null)
                        instance.developerPayload = str;
                    continue;
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyResult(), source);
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseReadyResult(), source);
        return instance;
    }

    /// <summary>
    /// Writes four fields in ascending order: developerPayload and receipt as strings at fields 1
    /// and 2, iapPlatformType as a varint at field 3, and region as a string at field 4. Strings
    /// are omitted only when null; the integer is omitted only when 0.
    /// </summary>
    private static void Write(WelriMex.Logic.PurchaseValidationRequest instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.PurchaseValidationRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseValidationRequest), instance.GetType());
        string developerPayload = instance.developerPayload;
        if (developerPayload != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(developerPayload, dest);
        }
        string receipt = instance.receipt;
        if (receipt != null)
        {
            // Field 2 with wire type 2 gives header byte 0x12, followed by the UTF-8 length and
            // bytes of receipt.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(receipt, dest);
        }
        uint iapPlatformType = instance.iapPlatformType;
        if (iapPlatformType != 0U)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(iapPlatformType, dest);
        }
        string region = instance.region;
        // As in PurchaseReadyRequest, region is last, so a null value ends the method. Any new
        // field would have to be written before this return.
        if (region == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(region, dest);
    }

    /// <summary>
    /// Three string fields and one unsigned field are read by number. The braces around the string
    /// cases scope each local str to its own case.
    /// </summary>
    private static WelriMex.Logic.PurchaseValidationRequest Read(WelriMex.Logic.PurchaseValidationRequest instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationRequest(), source);
                        string str = source.ReadString();
                        // A null read result leaves developerPayload untouched.
                        if (str != null)
                            instance.developerPayload = str;
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationRequest(), source);
                        string str = source.ReadString();
                        if (str != null)
                            instance.receipt = str;
                        continue;
                    }
                case 3:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationRequest(), source);
                    // The value is stored as read, including 0 if a sender wrote it explicitly.
                    uint uint32 = source.ReadUInt32();
                    instance.iapPlatformType = uint32;
                    continue;
                case 4:
                    {
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationRequest(), source);
                        string str = source.ReadString();
                        if (str != null)
                            instance.region = str;
                        continue;
                    }
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationRequest(), source);
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationRequest(), source);
        return instance;
    }

    /// <summary>
    /// The single nested RewardResultInfo is written at field 1. The nested Write runs between
    /// StartSubItem and EndSubItem, so its bytes are counted in the length prefix.
    /// </summary>
    private static void Write(WelriMex.Logic.PurchaseValidationResult instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.PurchaseValidationResult))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseValidationResult), instance.GetType());
        WelriMex.Logic.RewardResultInfo rewardResult = instance.rewardResult;
        if (rewardResult == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)rewardResult, dest);

        ProtobufSerializer.Write(rewardResult, dest);

        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// For field 1, the current rewardResult is handed to the nested reader, so a second field 1
    /// record on the wire merges into the first instead of replacing it.
    /// </summary>
    private static WelriMex.Logic.PurchaseValidationResult Read(WelriMex.Logic.PurchaseValidationResult instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationResult(), source);
                    WelriMex.Logic.RewardResultInfo rewardResult = instance.rewardResult;

                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The nested reader receives the current value, which may be null. Its result
                    // is stored only when non-null, so a reused nested object is kept rather than
                    // reassigned.
                    WelriMex.Logic.RewardResultInfo r3 = ProtobufSerializer.Read(rewardResult, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);

                    WelriMex.Logic.RewardResultInfo r1 = r3;
                    if (r1 != null)
                        instance.rewardResult = r1;
                    continue;
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationResult(), source);
                    source.SkipField();
                    continue;
            }
        }
        // With no field 1 present, rewardResult keeps whatever value the instance already had.
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.PurchaseValidationResult(), source);
        return instance;
    }

    /// <summary>
    /// Every ItemInfo in targetItemList is written as a separate field 1 sub-message, in list
    /// order. A null list writes nothing.
    /// </summary>
    private static void Write(WelriMex.Logic.ItemSellRequest instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.ItemSellRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ItemSellRequest), instance.GetType());
        List<WelriMex.Logic.ItemInfo> targetItemList = instance.targetItemList;
        if (targetItemList == null)
            return;
        List<WelriMex.Logic.ItemInfo> list = targetItemList;
        using (List<WelriMex.Logic.ItemInfo>.Enumerator enumerator = list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                WelriMex.Logic.ItemInfo element = enumerator.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)element, dest);

                // The ItemInfo writer fills the sub-item that StartSubItem opened above;
                // EndSubItem then closes it before the next element.
                ProtobufSerializer.Write(element, dest);

                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Each field 1 record becomes one ItemInfo appended to targetItemList, in wire order.
    /// </summary>
    private static WelriMex.Logic.ItemSellRequest Read(WelriMex.Logic.ItemSellRequest instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemSellRequest(), source);
                        List<WelriMex.Logic.ItemInfo> list = instance.targetItemList, newList = list;
                        if (list == null)
                            list = new List<WelriMex.Logic.ItemInfo>();
                        int num = source.FieldNumber;
                        do
                        {
                            List<WelriMex.Logic.ItemInfo> obj = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // A null seed gives every record its own ItemInfo object.
                            WelriMex.Logic.ItemInfo element = ProtobufSerializer.Read((WelriMex.Logic.ItemInfo)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            obj.Add(element);
                        }
                        while (source.TryReadFieldHeader(num));
                        // Only a list created in this call is assigned back; an existing list was
                        // already extended in place.
                        newList = (newList == list ? (List<WelriMex.Logic.ItemInfo>)null : list);
                        if (newList != null)
                            instance.targetItemList = newList;
                        continue;
                    }
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemSellRequest(), source);
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemSellRequest(), source);
        return instance;
    }

    /// <summary>
    /// The single field is earnedGold, written as a signed 32-bit varint and omitted when 0.
    /// Example: 300 is written as header 0x08 then 0xAC 0x02; a negative amount takes ten bytes.
    /// </summary>
    private static void Write(WelriMex.Logic.ItemSellResult instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.ItemSellResult))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ItemSellResult), instance.GetType());
        int earnedGold = instance.earnedGold;
        if (earnedGold == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(earnedGold, dest);
    }

    /// <summary>
    /// The last field 1 on the wire decides earnedGold. With no field 1, earnedGold keeps its
    /// existing value.
    /// </summary>
    private static WelriMex.Logic.ItemSellResult Read(WelriMex.Logic.ItemSellResult instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemSellResult(), source);
                    int int32 = source.ReadInt32();
                    instance.earnedGold = int32;
                    continue;
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemSellResult(), source);
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemSellResult(), source);
        return instance;
    }

    /// <summary>
    /// itemUseInfo is a nested message at field 1, and target is an unsigned 64-bit varint at field
    /// 2.
    /// </summary>
    private static void Write(WelriMex.Logic.ItemUseRequest instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.ItemUseRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ItemUseRequest), instance.GetType());
        WelriMex.Logic.ItemInfo itemUseInfo = instance.itemUseInfo;
        // An if block is used here instead of an early return, because target still has to be
        // written after the nested message.
        if (itemUseInfo != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)itemUseInfo, dest);

            ProtobufSerializer.Write(itemUseInfo, dest);

            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // A target of 0 is omitted, while the largest ulong takes ten bytes as an unsigned varint.
        ulong target = instance.target;
        if (target == 0UL)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt64(target, dest);
    }

    /// <summary>
    /// Reads the nested item and the target by field number, in any order.
    /// </summary>
    private static WelriMex.Logic.ItemUseRequest Read(WelriMex.Logic.ItemUseRequest instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseRequest(), source);
                    WelriMex.Logic.ItemInfo itemUseInfo = instance.itemUseInfo;

                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing itemUseInfo is passed in so that repeated field 1 records merge
                    // into one object. The result is stored only when non-null.
                    WelriMex.Logic.ItemInfo r3 = ProtobufSerializer.Read(itemUseInfo, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);

                    WelriMex.Logic.ItemInfo r1 = r3;
                    if (r1 != null)
                        instance.itemUseInfo = r1;
                    continue;
                case 2:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseRequest(), source);
                    ulong uint64 = source.ReadUInt64();
                    // A repeated field 2 overwrites the earlier target.
                    instance.target = uint64;
                    continue;
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseRequest(), source);
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseRequest(), source);
        return instance;
    }

    /// <summary>
    /// Writes an optional nested rewardResult at field 1, then each BuffInfo in buffs as a field 2
    /// sub-message with header byte 0x12.
    /// </summary>
    private static void Write(WelriMex.Logic.ItemUseResult instance,
        ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(WelriMex.Logic.ItemUseResult))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ItemUseResult), instance.GetType());
        WelriMex.Logic.RewardResultInfo rewardResult = instance.rewardResult;
        // This is an if block rather than an early return, because the buff list is written after
        // the reward.
        if (rewardResult != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)rewardResult, dest);

            ProtobufSerializer.Write(rewardResult, dest);

            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        List<WelriMex.Logic.BuffInfo> buffs = instance.buffs;
        // The list is last, so a null list ends the method; an empty list writes no field 2 at
        // all.
        if (buffs == null)
            return;
        List<WelriMex.Logic.BuffInfo> list = buffs;
        using (List<WelriMex.Logic.BuffInfo>.Enumerator enumerator = list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                WelriMex.Logic.BuffInfo element = enumerator.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)element, dest);

                ProtobufSerializer.Write(element, dest);

                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Field 1 merges into the existing rewardResult, and field 2 records are appended to buffs.
    /// The two fields may arrive in any order or interleaved.
    /// </summary>
    private static WelriMex.Logic.ItemUseResult Read(WelriMex.Logic.ItemUseResult instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseResult(), source);
                    WelriMex.Logic.RewardResultInfo rewardResult = instance.rewardResult;

                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    WelriMex.Logic.RewardResultInfo r3 = ProtobufSerializer.Read(rewardResult, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);

                    WelriMex.Logic.RewardResultInfo r1 = r3;
                    if (r1 != null)
                        instance.rewardResult = r1;
                    continue;
                case 2:
                    {
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseResult(), source);
                        List<WelriMex.Logic.BuffInfo> list = instance.buffs, newList = list;
                        if (list == null)
                            list = new List<WelriMex.Logic.BuffInfo>();
                        int num = source.FieldNumber;
                        do
                        {
                            List<WelriMex.Logic.BuffInfo> obj = list;
                            // A second token name is used because token is already declared in the
                            // same switch scope by case 1.
                            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                            // A null seed means each buff record becomes a separate BuffInfo.
                            WelriMex.Logic.BuffInfo element = ProtobufSerializer.Read((WelriMex.Logic.BuffInfo)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(element);
                        }
                        while (source.TryReadFieldHeader(num));
                        // A pre-existing buffs list was extended in place. A list created in this
                        // call is assigned to the instance only here.
                        newList = (newList == list ? (List<WelriMex.Logic.BuffInfo>)null : list);
                        if (newList != null)
                            instance.buffs = newList;
                        continue;
                    }
                default:
                    if (instance == null)
                        ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseResult(), source);
                    source.SkipField();
                    continue;
            }
        }
        // Even with no fields at all, a new ItemUseResult is returned, with rewardResult and buffs
        // left at their defaults.
        if (instance == null)
            ProtoBuf.ProtoReader.NoteObject(instance = new WelriMex.Logic.ItemUseResult(), source);
        return instance;
    }
}
