/*
 * Writes and reads store summon, tutorial, profile monster card, skill level-up and VIP request
 * and result messages in the protobuf wire format, using protobuf-net's ProtoWriter and
 * ProtoReader through paired static Write and Read overloads chosen by message type. Each Write
 * first rejects any runtime subtype of its declared type, then emits only fields holding
 * non-default values. It nests child messages and list elements as length-delimited sub-items
 * framed by StartSubItem and EndSubItem. Each Read loops over field headers until none remain,
 * creating its target object lazily and registering it with NoteObject, assigning known fields and
 * skipping unknown ones. Nested messages are decoded by the child type's overload between
 * StartSubItem and EndSubItem, so those calls must stay balanced and in order. Every Read returns
 * a non-null object, even for an empty payload.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

using WelriMex.Logic;

public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// This message has no fields, so an instance encodes as zero bytes and the exact-type check is
    /// the only work. The check dereferences obj, so a null argument fails with
    /// NullReferenceException before anything is written.
    /// </summary>
    private static void Write(WelriMex.Logic.StoreSummonDataRequest obj, ProtoWriter writer)
    {

        // Comparing runtime types with != instead of a type test means a derived instance throws
        // through ThrowUnexpectedSubtype. Without it, the instance would be written as its base
        // type and anything the subclass adds would never reach the wire.
        if (((object)obj).GetType() != typeof(WelriMex.Logic.StoreSummonDataRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreSummonDataRequest), ((object)obj).GetType()); }
    }

    /// <summary>
    /// Every incoming field is unknown to this message and is skipped. The instance is still
    /// created on the first header, or after the loop when the payload is empty.
    /// </summary>
    private static WelriMex.Logic.StoreSummonDataRequest Read(WelriMex.Logic.StoreSummonDataRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Creating the instance inside the loop keeps creation lazy, and NoteObject registers
            // it with the reader as soon as it exists, before the field is consumed.
            if (obj == null) { WelriMex.Logic.StoreSummonDataRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonDataRequest(), reader); obj = tmp; }
            reader.SkipField();
        }

        // Reached with obj still null only when the caller passed null and no field header was
        // read. Creating it here is what guarantees a non-null return.
        if (obj == null) { WelriMex.Logic.StoreSummonDataRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonDataRequest(), reader); obj = tmp; }

        return obj;
    }

    /// <summary>
    /// Writes storeSummonList as repeated field 1, one length-delimited sub-item per element in
    /// list order. A null list and an empty list both produce no output, so a reader cannot tell
    /// them apart.
    /// </summary>
    private static void Write(WelriMex.Logic.StoreSummonDataResult obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.StoreSummonDataResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreSummonDataResult), ((object)obj).GetType()); }
        List<WelriMex.Logic.StoreSummonInfo> tmp;
        // For each element the header goes first, StartSubItem opens the length-delimited body,
        // the StoreSummonInfo overload writes it, and EndSubItem closes it; reordering these calls
        // corrupts the framing. Field 1 with WireType.String gives the one-byte header 0x0A per
        // element.
        if ((tmp = obj.storeSummonList) != null) { global::System.Collections.Generic.List<WelriMex.Logic.StoreSummonInfo> list = tmp; global::System.Collections.Generic.List<WelriMex.Logic.StoreSummonInfo>.Enumerator enumerator = list.GetEnumerator(); while (enumerator.MoveNext()) { WelriMex.Logic.StoreSummonInfo tmp2 = enumerator.Current; ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(tmp2, writer); Write(tmp2, writer); ProtoWriter.EndSubItem(token, writer); } }
    }

    /// <summary>
    /// Fields other than 1 are skipped, so payloads carrying field numbers this message does not
    /// know still decode.
    /// </summary>
    private static WelriMex.Logic.StoreSummonDataResult Read(WelriMex.Logic.StoreSummonDataResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.StoreSummonDataResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonDataResult(), reader); obj = tmp; }
                    // Decoded entries are appended to whatever list obj already holds, so reading
                    // into a populated object merges with its existing elements instead of
                    // replacing them.
                    List<WelriMex.Logic.StoreSummonInfo> oldVal = obj.storeSummonList;
                    List<WelriMex.Logic.StoreSummonInfo> newVal = oldVal;
                    if (oldVal == null)
                    {
                        oldVal = new List<WelriMex.Logic.StoreSummonInfo>();
                    }
                    // Saving the current field number lets the do-while consume a run of
                    // consecutive field-1 entries in one pass. TryReadFieldHeader advances only
                    // when the next header carries that same number; any other header is left for
                    // the outer loop.
                    int num = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing null makes the element overload build a fresh StoreSummonInfo
                        // for each entry instead of reusing one instance.
                        WelriMex.Logic.StoreSummonInfo item = Read((WelriMex.Logic.StoreSummonInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        oldVal.Add(item);
                    }
                    while (reader.TryReadFieldHeader(num));
                    // newVal still holds the original reference, so it equals oldVal only when a
                    // list already existed and was filled in place, and then nothing is
                    // reassigned. Example: with storeSummonList null and three consecutive field-1
                    // entries, a new three-element list is created and stored on obj.
                    newVal = ((newVal == oldVal) ? null : oldVal);
                    if (newVal != null) { obj.storeSummonList = newVal; }
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.StoreSummonDataResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonDataResult(), reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.StoreSummonDataResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonDataResult(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.StoreSummonStockBuyRequest obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.StoreSummonStockBuyRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreSummonStockBuyRequest), ((object)obj).GetType()); }
        // Zero and false values are omitted, so a reader treats them as absent and leaves the
        // target's members untouched. For example, storeSummonId 5, button 0 and isFree true
        // encode as 0x08 0x05 0x18 0x01, with no bytes for button.
        uint tmp; if ((tmp = obj.storeSummonId) != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteUInt32(tmp, writer); }
        uint tmp2; if ((tmp2 = obj.button) != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteUInt32(tmp2, writer); }
        bool tmp3; if ((tmp3 = obj.isFree) != false) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteBoolean(tmp3, writer); }
    }

    /// <summary>
    /// Each known field overwrites its member as soon as it is read, so if a field number appears
    /// twice in one payload the later value wins.
    /// </summary>
    private static WelriMex.Logic.StoreSummonStockBuyRequest Read(WelriMex.Logic.StoreSummonStockBuyRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The one uint local serves both uint cases because each case assigns it before use.
            uint tmp;
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.StoreSummonStockBuyRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.StoreSummonStockBuyRequest(), reader); obj = tmp2; }
                    tmp = reader.ReadUInt32();
                    obj.storeSummonId = tmp;
                    continue;
                case 2:
                    if (obj == null) { WelriMex.Logic.StoreSummonStockBuyRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.StoreSummonStockBuyRequest(), reader); obj = tmp2; }
                    tmp = reader.ReadUInt32();
                    obj.button = tmp;
                    continue;
                case 3:
                    if (obj == null) { WelriMex.Logic.StoreSummonStockBuyRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.StoreSummonStockBuyRequest(), reader); obj = tmp2; }
                    bool tmp3 = reader.ReadBoolean();
                    obj.isFree = tmp3;
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.StoreSummonStockBuyRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.StoreSummonStockBuyRequest(), reader); obj = tmp2; }
                    // Unknown numbers are skipped after the object exists, so even a payload with
                    // only unrecognised fields yields an instance.
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.StoreSummonStockBuyRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.StoreSummonStockBuyRequest(), reader); obj = tmp2; }

        return obj;
    }

    private static void Write(WelriMex.Logic.StoreSummonStockBuyResult obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.StoreSummonStockBuyResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreSummonStockBuyResult), ((object)obj).GetType()); }
        // rewardResult is nested as length-delimited field 1 only when non-null. coolTime is a
        // signed 64-bit varint in field 2: zero is not written, and a negative value takes ten
        // bytes on the wire.
        WelriMex.Logic.RewardResultInfo tmp; if ((tmp = obj.rewardResult) != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(tmp, writer); Write(tmp, writer); ProtoWriter.EndSubItem(token, writer); }
        long tmp2; if ((tmp2 = obj.coolTime) != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt64(tmp2, writer); }
    }

    /// <summary>
    /// Decodes the nested reward in field 1 and the signed 64-bit coolTime in field 2; other field
    /// numbers are skipped.
    /// </summary>
    private static WelriMex.Logic.StoreSummonStockBuyResult Read(WelriMex.Logic.StoreSummonStockBuyResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.StoreSummonStockBuyResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonStockBuyResult(), reader); obj = tmp; }
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The current rewardResult is passed in so the child overload can fill the
                    // existing instance, merging repeated field-1 occurrences into one object. The
                    // result is assigned back only when non-null.
                    WelriMex.Logic.RewardResultInfo rewardResult = Read(obj.rewardResult, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (rewardResult != null) { obj.rewardResult = rewardResult; }
                    continue;
                case 2:
                    if (obj == null) { WelriMex.Logic.StoreSummonStockBuyResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonStockBuyResult(), reader); obj = tmp; }
                    long tmp2 = reader.ReadInt64();
                    obj.coolTime = tmp2;
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.StoreSummonStockBuyResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonStockBuyResult(), reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.StoreSummonStockBuyResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.StoreSummonStockBuyResult(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.TutorialStartRequest obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.TutorialStartRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.TutorialStartRequest), ((object)obj).GetType()); }
        // A tutorialId of zero is omitted, so id zero and an absent id look the same on the wire.
        // Id 300 encodes as 0x08 0xAC 0x02, the value split into 7-bit groups with the low group
        // first.
        uint tmp; if ((tmp = obj.tutorialId) != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteUInt32(tmp, writer); }
    }

    /// <summary>
    /// Decodes only field 1 into tutorialId, storing the value as read with no range check.
    /// </summary>
    private static WelriMex.Logic.TutorialStartRequest Read(WelriMex.Logic.TutorialStartRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.TutorialStartRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialStartRequest(), reader); obj = tmp; }
                    uint tmp2 = reader.ReadUInt32();
                    obj.tutorialId = tmp2;
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.TutorialStartRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialStartRequest(), reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.TutorialStartRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialStartRequest(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.TutorialStartResult obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.TutorialStartResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.TutorialStartResult), ((object)obj).GetType()); }
        // Two optional nested messages, tutorial in field 1 and material in field 2, are each
        // written only when non-null. Each has its own StartSubItem and EndSubItem pair, and one
        // pair must close before the next opens.
        WelriMex.Logic.TutorialInfo tmp; if ((tmp = obj.tutorial) != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(tmp, writer); Write(tmp, writer); ProtoWriter.EndSubItem(token, writer); }
        WelriMex.Logic.RewardResultInfo tmp2; if ((tmp2 = obj.material) != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(tmp2, writer); Write(tmp2, writer); ProtoWriter.EndSubItem(token, writer); }
    }

    /// <summary>
    /// Each nested field is decoded into the instance already on obj, if any, so a repeated
    /// occurrence merges into it instead of replacing it.
    /// </summary>
    private static WelriMex.Logic.TutorialStartResult Read(WelriMex.Logic.TutorialStartResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // One token variable serves both cases, because each sub-item is opened and closed
            // within its own case before the next header is read.
            SubItemToken token;
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.TutorialStartResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialStartResult(), reader); obj = tmp; }
                    token = ProtoReader.StartSubItem(reader);
                    WelriMex.Logic.TutorialInfo tutorial = Read(obj.tutorial, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (tutorial != null) { obj.tutorial = tutorial; }
                    continue;
                case 2:
                    if (obj == null) { WelriMex.Logic.TutorialStartResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialStartResult(), reader); obj = tmp; }
                    token = ProtoReader.StartSubItem(reader);
                    WelriMex.Logic.RewardResultInfo material = Read(obj.material, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // A null result leaves the existing material member unchanged.
                    if (material != null) { obj.material = material; }
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.TutorialStartResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialStartResult(), reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.TutorialStartResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialStartResult(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.TutorialClearRequest obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.TutorialClearRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.TutorialClearRequest), ((object)obj).GetType()); }
        // Same layout as the tutorial start request, field 1 holding tutorialId as an unsigned
        // varint. A payload of either type therefore decodes as the other.
        uint tmp; if ((tmp = obj.tutorialId) != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteUInt32(tmp, writer); }
    }

    /// <summary>
    /// Mirrors the tutorial start request reader: field 1 sets tutorialId and other field numbers
    /// are skipped.
    /// </summary>
    private static WelriMex.Logic.TutorialClearRequest Read(WelriMex.Logic.TutorialClearRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.TutorialClearRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialClearRequest(), reader); obj = tmp; }
                    uint tmp2 = reader.ReadUInt32();
                    obj.tutorialId = tmp2;
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.TutorialClearRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialClearRequest(), reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.TutorialClearRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialClearRequest(), reader); obj = tmp; }

        return obj;
    }

    /// <summary>
    /// Carries no fields. Only the exact-type check runs, and nothing is written.
    /// </summary>
    private static void Write(WelriMex.Logic.TutorialClearResult obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.TutorialClearResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.TutorialClearResult), ((object)obj).GetType()); }
    }

    /// <summary>
    /// All incoming fields are skipped. A new instance is returned when the caller passed null, or
    /// the caller's own object otherwise.
    /// </summary>
    private static WelriMex.Logic.TutorialClearResult Read(WelriMex.Logic.TutorialClearResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null) { WelriMex.Logic.TutorialClearResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialClearResult(), reader); obj = tmp; }
            reader.SkipField();
        }

        if (obj == null) { WelriMex.Logic.TutorialClearResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialClearResult(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.TutorialSkipRequest obj, ProtoWriter writer)
    {

        // No fields are written for this request, so it travels as an empty payload.
        if (((object)obj).GetType() != typeof(WelriMex.Logic.TutorialSkipRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.TutorialSkipRequest), ((object)obj).GetType()); }
    }

    /// <summary>
    /// Any bytes received for this message are consumed by SkipField and discarded; the returned
    /// object carries no decoded data.
    /// </summary>
    private static WelriMex.Logic.TutorialSkipRequest Read(WelriMex.Logic.TutorialSkipRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null) { WelriMex.Logic.TutorialSkipRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialSkipRequest(), reader); obj = tmp; }
            reader.SkipField();
        }

        if (obj == null) { WelriMex.Logic.TutorialSkipRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialSkipRequest(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.TutorialSkipResult obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.TutorialSkipResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.TutorialSkipResult), ((object)obj).GetType()); }
        List<WelriMex.Logic.TutorialInfo> tmp;
        // Writes clearTutorialInfos as repeated field 1, one length-delimited TutorialInfo
        // sub-item per element in list order. A null list and an empty list both emit nothing.
        if ((tmp = obj.clearTutorialInfos) != null) { global::System.Collections.Generic.List<WelriMex.Logic.TutorialInfo> list = tmp; global::System.Collections.Generic.List<WelriMex.Logic.TutorialInfo>.Enumerator enumerator = list.GetEnumerator(); while (enumerator.MoveNext()) { WelriMex.Logic.TutorialInfo tmp2 = enumerator.Current; ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(tmp2, writer); Write(tmp2, writer); ProtoWriter.EndSubItem(token, writer); } }
    }

    /// <summary>
    /// Uses the same append-and-merge scheme as the store summon list. Entries go onto any existing
    /// clearTutorialInfos list, and a new list is assigned only when the member was null.
    /// </summary>
    private static WelriMex.Logic.TutorialSkipResult Read(WelriMex.Logic.TutorialSkipResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.TutorialSkipResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialSkipResult(), reader); obj = tmp; }
                    List<WelriMex.Logic.TutorialInfo> oldVal = obj.clearTutorialInfos;
                    List<WelriMex.Logic.TutorialInfo> newVal = oldVal;
                    if (oldVal == null)
                    {
                        oldVal = new List<WelriMex.Logic.TutorialInfo>();
                    }
                    // The do-while below keeps reading while the next header is also field 1, so a
                    // contiguous run of entries is handled without returning to the switch.
                    int num = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each entry gets a freshly created TutorialInfo, because null is passed
                        // instead of an existing instance.
                        WelriMex.Logic.TutorialInfo item = Read((WelriMex.Logic.TutorialInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        oldVal.Add(item);
                    }
                    while (reader.TryReadFieldHeader(num));
                    // The new list is assigned only when one had to be created. An existing list
                    // has already been appended to in place, so reassigning it would change
                    // nothing.
                    newVal = ((newVal == oldVal) ? null : oldVal);
                    if (newVal != null) { obj.clearTutorialInfos = newVal; }
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.TutorialSkipResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialSkipResult(), reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.TutorialSkipResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.TutorialSkipResult(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.UserChangeProfileMonsterCardRequest obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.UserChangeProfileMonsterCardRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.UserChangeProfileMonsterCardRequest), ((object)obj).GetType()); }
        // monsterCardId is an unsigned 64-bit varint, so ids above uint.MaxValue are kept intact.
        // Zero is omitted, and values at or above 2^63 take ten bytes.
        ulong tmp; if ((tmp = obj.monsterCardId) != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteUInt64(tmp, writer); }
    }

    /// <summary>
    /// Field 1 is read with ReadUInt64, matching the writer's 64-bit encoding. Reading it as 32
    /// bits would lose the high part of large ids.
    /// </summary>
    private static WelriMex.Logic.UserChangeProfileMonsterCardRequest Read(WelriMex.Logic.UserChangeProfileMonsterCardRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.UserChangeProfileMonsterCardRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.UserChangeProfileMonsterCardRequest(), reader); obj = tmp; }
                    ulong tmp2 = reader.ReadUInt64();
                    obj.monsterCardId = tmp2;
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.UserChangeProfileMonsterCardRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.UserChangeProfileMonsterCardRequest(), reader); obj = tmp; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.UserChangeProfileMonsterCardRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.UserChangeProfileMonsterCardRequest(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.UserChangeProfileMonsterCardResult obj, ProtoWriter writer)
    {

        // This result has no fields, so a written instance is an empty payload.
        if (((object)obj).GetType() != typeof(WelriMex.Logic.UserChangeProfileMonsterCardResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.UserChangeProfileMonsterCardResult), ((object)obj).GetType()); }
    }

    /// <summary>
    /// Every field is skipped, so this returns an instance with no decoded data.
    /// </summary>
    private static WelriMex.Logic.UserChangeProfileMonsterCardResult Read(WelriMex.Logic.UserChangeProfileMonsterCardResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null) { WelriMex.Logic.UserChangeProfileMonsterCardResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.UserChangeProfileMonsterCardResult(), reader); obj = tmp; }
            reader.SkipField();
        }

        if (obj == null) { WelriMex.Logic.UserChangeProfileMonsterCardResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.UserChangeProfileMonsterCardResult(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.UserSkillLevelUpRequest obj, ProtoWriter writer)
    {

        if (((object)obj).GetType() != typeof(WelriMex.Logic.UserSkillLevelUpRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.UserSkillLevelUpRequest), ((object)obj).GetType()); }
        // skillId goes in field 1 and level in field 2, each omitted at zero. skillId 7 with level
        // 0 encodes as 0x08 0x07 only, and the reader then never assigns level on the target.
        uint tmp; if ((tmp = obj.skillId) != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteUInt32(tmp, writer); }
        uint tmp2; if ((tmp2 = obj.level) != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteUInt32(tmp2, writer); }
    }

    /// <summary>
    /// Fields 1 and 2 are both unsigned varints and are assigned directly. A field missing from the
    /// payload leaves that member as it was on the passed-in or newly created object.
    /// </summary>
    private static WelriMex.Logic.UserSkillLevelUpRequest Read(WelriMex.Logic.UserSkillLevelUpRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            uint tmp;
            switch (field)
            {
                case 1:
                    if (obj == null) { WelriMex.Logic.UserSkillLevelUpRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.UserSkillLevelUpRequest(), reader); obj = tmp2; }
                    tmp = reader.ReadUInt32();
                    obj.skillId = tmp;
                    continue;
                case 2:
                    if (obj == null) { WelriMex.Logic.UserSkillLevelUpRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.UserSkillLevelUpRequest(), reader); obj = tmp2; }
                    tmp = reader.ReadUInt32();
                    obj.level = tmp;
                    continue;
                default:
                    if (obj == null) { WelriMex.Logic.UserSkillLevelUpRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.UserSkillLevelUpRequest(), reader); obj = tmp2; }
                    reader.SkipField();
                    break;
            }
        }

        if (obj == null) { WelriMex.Logic.UserSkillLevelUpRequest tmp2; ProtoReader.NoteObject(tmp2 = new WelriMex.Logic.UserSkillLevelUpRequest(), reader); obj = tmp2; }

        return obj;
    }

    private static void Write(WelriMex.Logic.UserSkillLevelUpResult obj, ProtoWriter writer)
    {

        // No fields are written, so a written instance is an empty payload.
        if (((object)obj).GetType() != typeof(WelriMex.Logic.UserSkillLevelUpResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.UserSkillLevelUpResult), ((object)obj).GetType()); }
    }

    /// <summary>
    /// All incoming fields are skipped, and a new instance is created when the caller passed null.
    /// </summary>
    private static WelriMex.Logic.UserSkillLevelUpResult Read(WelriMex.Logic.UserSkillLevelUpResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null) { WelriMex.Logic.UserSkillLevelUpResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.UserSkillLevelUpResult(), reader); obj = tmp; }
            reader.SkipField();
        }

        if (obj == null) { WelriMex.Logic.UserSkillLevelUpResult tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.UserSkillLevelUpResult(), reader); obj = tmp; }

        return obj;
    }

    private static void Write(WelriMex.Logic.VipDataRequest obj, ProtoWriter writer)
    {

        // No fields are written for this request, so it encodes as zero bytes.
        if (((object)obj).GetType() != typeof(WelriMex.Logic.VipDataRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.VipDataRequest), ((object)obj).GetType()); }
    }

    /// <summary>
    /// Whatever bytes arrive are skipped field by field, so the result depends only on whether the
    /// caller supplied an object.
    /// </summary>
    private static WelriMex.Logic.VipDataRequest Read(WelriMex.Logic.VipDataRequest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null) { WelriMex.Logic.VipDataRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.VipDataRequest(), reader); obj = tmp; }
            reader.SkipField();
        }

        // An empty payload never enters the loop, so the instance is created here when the caller
        // passed null.
        if (obj == null) { WelriMex.Logic.VipDataRequest tmp; ProtoReader.NoteObject(tmp = new WelriMex.Logic.VipDataRequest(), reader); obj = tmp; }

        return obj;
    }
}
