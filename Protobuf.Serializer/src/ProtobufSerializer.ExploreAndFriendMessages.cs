/*
 * Converts a set of explore and friend message types to and from the protobuf wire format using a
 * static Write and Read pair per type on a TypeModel subclass. Each Write first rejects any
 * runtime subtype, then emits fields in ascending field-number order and leaves out fields at
 * their default value (zero, false or null). Each Read loops over field headers until the reader
 * reports the end of the current message, creates the target object when the first field arrives,
 * fills members by field number and skips unknown fields. Nested messages are framed with
 * StartSubItem/EndSubItem on both sides and handed to the Read or Write overload for the nested
 * type, so each StartSubItem must be closed by its EndSubItem before the next one starts.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
public sealed partial class ProtobufSerializer : TypeModel {
    /// <summary>
    /// Reads an ExploreDataResultMessage whose only known field, 1, is a repeated nested
    /// ExploreInfo. Passing an existing obj merges into it, so incoming items are appended to its
    /// current list rather than replacing it.
    /// </summary>
    private static WelriMex.Logic.ExploreDataResultMessage Read(WelriMex.Logic.ExploreDataResultMessage obj, ProtoBuf.ProtoReader reader) {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. Any positive value is a field number.
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                // The object is created only when a field actually arrives, and NoteObject is
                // called right after construction, before any member is filled.
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreDataResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // The list is held in two locals. exploreList may be replaced by a new list just
                // below, while exploreList2 keeps the original reference for the comparison after
                // the loop.
                List<WelriMex.Logic.ExploreInfo> exploreList = obj.exploreList;
                List<WelriMex.Logic.ExploreInfo> exploreList2 = exploreList;
                // A missing list is replaced by a fresh one, which is attached to obj only after
                // all consecutive items have been read.
                if (exploreList == null)
                {
                    exploreList = new List<WelriMex.Logic.ExploreInfo>();
                }
                // Captured before the loop so that TryReadFieldHeader consumes the next header
                // only when it repeats this field number. A different number is left for the outer
                // while loop.
                int fieldNumber = reader.FieldNumber;
                // Each iteration reads one length-delimited element, so three consecutive field-1
                // entries add three items. If other fields sit between them, the outer loop
                // re-enters case 1, and because obj.exploreList is then already set, the new items
                // are appended to the same list.
                do
                {
                    List<WelriMex.Logic.ExploreInfo> obj2 = exploreList;
                    // The token marks where this element's bytes end, so the nested Read stops at
                    // the element boundary. EndSubItem must follow with the same token.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The cast selects the ExploreInfo overload among the many Read methods, since
                    // a bare null would be ambiguous. Passing null makes every element a new
                    // instance.
                    WelriMex.Logic.ExploreInfo value = Read((WelriMex.Logic.ExploreInfo)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    obj2.Add(value);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // This is a reference comparison. The member is assigned only when a new list was
                // created because obj.exploreList was null. An existing list was filled in place
                // and needs no assignment.
                if ((object)exploreList2 != exploreList)
                {
                    obj.exploreList = exploreList;
                    break;
                }
                break;
            // Unknown field numbers are skipped rather than rejected, but they still force
            // creation of obj, so a message carrying only unknown fields yields an empty instance.
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreDataResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        // Reached when the input held no fields at all, so an empty message still yields a
        // non-null, default-valued instance instead of null.
        if (obj == null)
        {
            obj = new WelriMex.Logic.ExploreDataResultMessage();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes the five ulong members of ExploreStartRequestMessage as varints on fields 1 to 5, in
    /// that order, each only when it is non-zero.
    /// </summary>
    private static void Write(WelriMex.Logic.ExploreStartRequestMessage obj, ProtoBuf.ProtoWriter writer) {
        // An exact type match is required. A derived instance throws instead of being written with
        // only the base fields.
        if (obj.GetType() != typeof(WelriMex.Logic.ExploreStartRequestMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ExploreStartRequestMessage), obj.GetType());
        }
        ulong exploreId = obj.exploreId;
        // Zero is omitted, so a reader sees an absent field and keeps its default of 0. For
        // exploreId 300 the bytes are the header 0x08 (field 1 shifted left by three, wire type 0)
        // followed by the varint 0xAC 0x02.
        if (exploreId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(exploreId, writer);
        }
        // member1 to member4 follow the same rule on fields 2 to 5, so a zero in any of them
        // produces no bytes at all.
        ulong member = obj.member1;
        if (member != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(member, writer);
        }
        ulong member2 = obj.member2;
        if (member2 != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(member2, writer);
        }
        ulong member3 = obj.member3;
        if (member3 != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(member3, writer);
        }
        ulong member4 = obj.member4;
        if (member4 != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(member4, writer);
        }
    }
    /// <summary>
    /// Reads ExploreStartRequestMessage, mapping fields 1 to 5 back onto exploreId and member1 to
    /// member4. Fields missing from the input leave those members unchanged, which for a new
    /// instance means 0.
    /// </summary>
    private static WelriMex.Logic.ExploreStartRequestMessage Read(WelriMex.Logic.ExploreStartRequestMessage obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Each case assigns directly, so when a field number repeats, the last occurrence
                // wins.
                obj.exploreId = reader.ReadUInt64() ;
                break;
            case 2:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
               obj.member1 = reader.ReadUInt64();
                break;

            case 3:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.member2 = reader.ReadUInt64();
                break;
            case 4:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.member3 = reader.ReadUInt64();
                break;
            case 5:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.member4 = reader.ReadUInt64();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.ExploreStartRequestMessage();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes ExploreStartResultMessage. Its single field 1 is a nested ExploreInfo, and a null
    /// explore writes nothing, which leaves an empty message.
    /// </summary>
    private static void Write(WelriMex.Logic.ExploreStartResultMessage obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.ExploreStartResultMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ExploreStartResultMessage), obj.GetType());
        }
        WelriMex.Logic.ExploreInfo explore = obj.explore;
        if (explore == null)
        {
            return;
        }
        // Wire type String marks a length-delimited field. For field 1 the header byte is 0x0A.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // StartSubItem opens a length-prefixed region, the nested Write emits the ExploreInfo
        // fields into it, and EndSubItem settles the length of what was written. The three calls
        // must stay in this order.
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(explore, writer);
        Write(explore, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    /// <summary>
    /// Reads ExploreStartResultMessage. When obj already has an explore, field 1 is merged into it
    /// rather than replacing it.
    /// </summary>
    private static WelriMex.Logic.ExploreStartResultMessage Read(WelriMex.Logic.ExploreStartResultMessage obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // obj is non-null by this point, so its current explore can be read and passed on.
                WelriMex.Logic.ExploreInfo obj2 = obj.explore;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Passing the existing explore lets the ExploreInfo reader fill that instance.
                // When it is null, a new instance comes back.
                WelriMex.Logic.ExploreInfo value = Read(obj2, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                WelriMex.Logic.ExploreInfo value2 = value;
                // Only a non-null result replaces the member, and both branches leave the switch.
                if (value2 != null)
                {
                    obj.explore = value2;
                    break;
                }
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreStartResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.ExploreStartResultMessage();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
	
    /// <summary>
    /// Writes ExploreFinishRequestMessage: exploreId as a ulong varint on field 1 and isCash as a
    /// boolean on field 2.
    /// </summary>
    private static void Write(WelriMex.Logic.ExploreFinishRequestMessage obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.ExploreFinishRequestMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ExploreFinishRequestMessage), obj.GetType());
        }
        ulong exploreId = obj.exploreId;
        if (exploreId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(exploreId, writer);
        }
        bool isCash = obj.isCash;
        // Only true is written, as header 0x10 followed by varint 1. False produces no bytes, so a
        // reader keeps whatever isCash it already holds, which is false for a new instance.
        if (isCash)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isCash, writer);
        }
    }
    /// <summary>
    /// Reads ExploreFinishRequestMessage back into exploreId and isCash. Fields absent from the
    /// input keep the object's current values.
    /// </summary>
    private static WelriMex.Logic.ExploreFinishRequestMessage Read(WelriMex.Logic.ExploreFinishRequestMessage obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreFinishRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.exploreId = reader.ReadUInt64();
                break;
            case 2:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreFinishRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // ReadBoolean decodes the varint emitted by WriteBoolean on the writing side.
                obj.isCash = reader.ReadBoolean();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreFinishRequestMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.ExploreFinishRequestMessage();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes ExploreFinishResultMessage: two optional nested messages on fields 1 and 2, each
    /// framed as its own sub-item, then earnedExp as an int32 varint on field 3.
    /// </summary>
    private static void Write(WelriMex.Logic.ExploreFinishResultMessage obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.ExploreFinishResultMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ExploreFinishResultMessage), obj.GetType());
        }
        WelriMex.Logic.RewardResultInfo rewardResult = obj.rewardResult;
        // One token variable serves both sub-items. This works because each StartSubItem is closed
        // by its EndSubItem before the next one begins.
        ProtoBuf.SubItemToken token;
        if (rewardResult != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(rewardResult, writer);
            Write(rewardResult, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        WelriMex.Logic.ExploreInfo newExplore = obj.newExplore;
        if (newExplore != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(newExplore, writer);
            Write(newExplore, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Zero is omitted, but a negative earnedExp is still written. As an int32 varint, a
        // negative value takes ten bytes on the wire.
        int earnedExp = obj.earnedExp;
        if (earnedExp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(earnedExp, writer);
        }
    }
    /// <summary>
    /// Reads ExploreFinishResultMessage. Nested fields 1 and 2 merge into any existing rewardResult
    /// and newExplore, while field 3 overwrites earnedExp.
    /// </summary>
    private static WelriMex.Logic.ExploreFinishResultMessage Read(WelriMex.Logic.ExploreFinishResultMessage obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            // The braces give each case its own scope, so cases 1 and 2 can both declare token,
            // value and value2.
            case 1:
            {
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreFinishResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // RewardResultInfo follows the same merge rule as ExploreInfo in case 2: the
                // current member is handed to its Read overload and replaced only by a non-null
                // result.
                WelriMex.Logic.RewardResultInfo obj3 = obj.rewardResult;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                WelriMex.Logic.RewardResultInfo value = Read(obj3, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                WelriMex.Logic.RewardResultInfo value2 = value;
                if (value2 != null)
                {
                    obj.rewardResult = value2;
                    break;
                }
                break;
            }
            case 2:
            {
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreFinishResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                WelriMex.Logic.ExploreInfo obj2 = obj.newExplore;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                WelriMex.Logic.ExploreInfo value = Read(obj2, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                WelriMex.Logic.ExploreInfo value2 = value;
                if (value2 != null)
                {
                    obj.newExplore = value2;
                    break;
                }
                break;
            }
            case 3:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreFinishResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // ReadInt32 matches the WriteInt32 used on the writing side, so negative values
                // survive a round trip.
                obj.earnedExp = reader.ReadInt32();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.ExploreFinishResultMessage();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.ExploreFinishResultMessage();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes FriendSearchRequest. Its single string field, nickname, goes on field 1, and a null
    /// nickname leaves the message empty.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendSearchRequest obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendSearchRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendSearchRequest), obj.GetType());
        }
        string nickname = obj.nickname;
        if (nickname == null)
        {
            return;
        }
        // Protobuf strings are written length-delimited as UTF-8 bytes behind header byte 0x0A
        // (field 1, wire type String).
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(nickname, writer);
    }
    /// <summary>
    /// Reads FriendSearchRequest. A non-null string from field 1 replaces nickname; otherwise the
    /// current value stays.
    /// </summary>
    private static WelriMex.Logic.FriendSearchRequest Read(WelriMex.Logic.FriendSearchRequest obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendSearchRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                string nickname = reader.ReadString();
                if (nickname != null)
                {
                    obj.nickname = nickname;
                }
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendSearchRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.FriendSearchRequest();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes FriendSearchResult, whose only field is uid on field 1. A uid of 0 yields an empty
    /// message, which reads back as 0.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendSearchResult obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendSearchResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendSearchResult), obj.GetType());
        }
        ulong uid = obj.uid;
        if (uid != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(uid, writer);
        }
    }
    /// <summary>
    /// Reads FriendSearchResult. The last field-1 value read becomes uid.
    /// </summary>
    private static WelriMex.Logic.FriendSearchResult Read(WelriMex.Logic.FriendSearchResult obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendSearchResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.uid = reader.ReadUInt64();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendSearchResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.FriendSearchResult();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes FriendRequestRequest with friendUid on field 1, omitted when it is 0.
    /// FriendDeleteRequest and FriendSendPointRequest below use the same single-field layout.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendRequestRequest obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendRequestRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendRequestRequest), obj.GetType());
        }
        ulong friendUid = obj.friendUid;
        if (friendUid != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(friendUid, writer);
        }
    }
    /// <summary>
    /// Reads FriendRequestRequest. Field 1 sets friendUid and every other field number is skipped.
    /// </summary>
    private static WelriMex.Logic.FriendRequestRequest Read(WelriMex.Logic.FriendRequestRequest obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendRequestRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.friendUid = reader.ReadUInt64();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendRequestRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.FriendRequestRequest();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// FriendRequestResult carries no fields, so Write only enforces the exact type and emits
    /// nothing.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendRequestResult obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendRequestResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendRequestResult), obj.GetType());
        }
    }
    /// <summary>
    /// With no known fields there is no switch: every header read is skipped. The instance is
    /// created on the first header or after the loop, so the result is never null.
    /// </summary>
    private static WelriMex.Logic.FriendRequestResult Read(WelriMex.Logic.FriendRequestResult obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
			if (obj == null)
			{
				obj = new WelriMex.Logic.FriendRequestResult();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			// SkipField uses the wire type of the header just read to step over its payload, which
			// keeps the reader aligned on the next header.
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new WelriMex.Logic.FriendRequestResult();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
        return obj;
    }

    /// <summary>
    /// Writes FriendAcceptRequest: friendUid on field 1 when it is non-zero, and accept on field 2
    /// only when it is true.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendAcceptRequest obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendAcceptRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendAcceptRequest), obj.GetType());
        }
        ulong friendUid = obj.friendUid;
        if (friendUid != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(friendUid, writer);
        }
        // As with isCash, false is not written. A message with accept false therefore carries
        // field 1 alone and reads back with the new instance's default of false.
        bool accept = obj.accept;
        if (accept)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(accept, writer);
        }
    }
    /// <summary>
    /// Reads FriendAcceptRequest. Field 1 sets friendUid and field 2 sets accept, each overwritten
    /// if the field repeats.
    /// </summary>
    private static WelriMex.Logic.FriendAcceptRequest Read(WelriMex.Logic.FriendAcceptRequest obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendAcceptRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.friendUid = reader.ReadUInt64();
                break;
            case 2:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendAcceptRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.accept = reader.ReadBoolean();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendAcceptRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.FriendAcceptRequest();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// FriendAcceptResult has no fields, so Write only rejects subtypes.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendAcceptResult obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendAcceptResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendAcceptResult), obj.GetType());
        }
    }
    /// <summary>
    /// Same skip-all pattern as FriendRequestResult: any incoming fields are discarded and a
    /// default instance is returned.
    /// </summary>
    private static WelriMex.Logic.FriendAcceptResult Read(WelriMex.Logic.FriendAcceptResult obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
			if (obj == null)
			{
				obj = new WelriMex.Logic.FriendAcceptResult();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new WelriMex.Logic.FriendAcceptResult();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
        return obj;
    }

    /// <summary>
    /// Writes FriendDeleteRequest with friendUid on field 1, omitted when it is zero.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendDeleteRequest obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendDeleteRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendDeleteRequest), obj.GetType());
        }
        ulong friendUid = obj.friendUid;
        if (friendUid != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(friendUid, writer);
        }
    }
    /// <summary>
    /// Reads FriendDeleteRequest. A message without field 1 yields friendUid 0.
    /// </summary>
    private static WelriMex.Logic.FriendDeleteRequest Read(WelriMex.Logic.FriendDeleteRequest obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendDeleteRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.friendUid = reader.ReadUInt64();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendDeleteRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.FriendDeleteRequest();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// FriendDeleteResult has no fields to write, so only the type check runs.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendDeleteResult obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendDeleteResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendDeleteResult), obj.GetType());
        }
    }
    /// <summary>
    /// Every field is skipped, so an empty or unknown-only message still produces a new
    /// FriendDeleteResult.
    /// </summary>
    private static WelriMex.Logic.FriendDeleteResult Read(WelriMex.Logic.FriendDeleteResult obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
			if (obj == null)
			{
				obj = new WelriMex.Logic.FriendDeleteResult();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new WelriMex.Logic.FriendDeleteResult();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
        return obj;
    }

    /// <summary>
    /// Writes FriendSendPointRequest with friendUid on field 1. For example, friendUid 5 becomes
    /// the bytes 0x08 0x05, and 0 becomes no bytes.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendSendPointRequest obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendSendPointRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendSendPointRequest), obj.GetType());
        }
        ulong friendUid = obj.friendUid;
        if (friendUid != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(friendUid, writer);
        }
    }
    /// <summary>
    /// Reads FriendSendPointRequest. Field numbers other than 1 are stepped over rather than
    /// causing an error here.
    /// </summary>
    private static WelriMex.Logic.FriendSendPointRequest Read(WelriMex.Logic.FriendSendPointRequest obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        switch (num)
        {
            case 1:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendSendPointRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.friendUid = reader.ReadUInt64();
                break;
            default:
                if (obj == null)
                {
                    obj = new WelriMex.Logic.FriendSendPointRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
        }
        if (obj == null)
        {
            obj = new WelriMex.Logic.FriendSendPointRequest();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// FriendSendPointResult has no fields, so Write emits nothing for it.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendSendPointResult obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendSendPointResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendSendPointResult), obj.GetType());
        }
    }
    /// <summary>
    /// Reads FriendSendPointResult by skipping every field and returning the given instance or a
    /// new one.
    /// </summary>
    private static WelriMex.Logic.FriendSendPointResult Read(WelriMex.Logic.FriendSendPointResult obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
			if (obj == null)
			{
				obj = new WelriMex.Logic.FriendSendPointResult();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new WelriMex.Logic.FriendSendPointResult();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
        return obj;
    }

    /// <summary>
    /// FriendRecommendRequest has no fields, so only the exact-type check runs.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendRecommendRequest obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(WelriMex.Logic.FriendRecommendRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendRecommendRequest), obj.GetType());
        }
    }
    /// <summary>
    /// Reads FriendRecommendRequest. Since it has no members, any content is skipped and a default
    /// instance is returned.
    /// </summary>
    private static WelriMex.Logic.FriendRecommendRequest Read(WelriMex.Logic.FriendRecommendRequest obj, ProtoBuf.ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
			if (obj == null)
			{
				obj = new WelriMex.Logic.FriendRecommendRequest();
				ProtoBuf.ProtoReader.NoteObject(obj, reader);
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			obj = new WelriMex.Logic.FriendRecommendRequest();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
        return obj;
    }
}
