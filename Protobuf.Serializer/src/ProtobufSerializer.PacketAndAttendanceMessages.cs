/*
 * Converts a set of request, result and packet objects to and from the protobuf wire format, with
 * one Write and one Read overload per type as static members of the ProtobufSerializer type model.
 * Each Write first checks that the object is exactly its declared type. It then emits fields in
 * ascending field-number order and skips zero, false and null values, writing nested objects and
 * list items through the matching Write overload inside a length-prefixed sub-item. Each Read
 * loops over field headers until the current message or sub-item ends and dispatches by field
 * number. It creates the target object lazily and merges into any object passed in. Request and
 * RequestResult embed a MessagePacket, and RequestResult also carries repeated mission and post
 * items, so the overloads call one another through the shared writer or reader.
 */
using System;
using System.Collections.Generic;

public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
{
    private static readonly Dictionary<Type, int> knownTypes;
    #pragma warning disable CS1591, CS0612, CS3021
    /// <summary>
    /// Writes messageType as field 1 (varint) and payload as field 2 (length-delimited bytes). A
    /// packet with messageType 0 and a null payload produces zero bytes, which Read turns back into
    /// a new, all-default packet.
    /// </summary>
    private static void Write(WelriMex.Network.MessagePacket obj, ProtoBuf.ProtoWriter writer)
    {
        // Only an exact MessagePacket passes this check; any derived runtime type is handed to
        // ThrowUnexpectedSubtype before a single field is written.
        if(obj.GetType() != typeof(WelriMex.Network.MessagePacket)) ThrowUnexpectedSubtype(typeof(WelriMex.Network.MessagePacket), obj.GetType());
        int val;
        val = obj.messageType;
        // Zero is omitted, and on read an absent field keeps whatever the target already holds.
        // Merging a packet with messageType 0 into one holding 5 therefore leaves 5. A negative
        // value is still written, taking the full ten-byte varint because WriteInt32 sign-extends
        // to 64 bits.
        if (!val.Equals(default(int)))
        {
            // Field numbers and wire types here must match the Read overload below and any other
            // producer of this data. Changing either makes existing encoded data decode into the
            // wrong member or be skipped.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
        else
        {
        }
        byte[] val0;
        val0 = obj.payload;
        // A null payload writes nothing. An empty array is not null, so it is written as field 2
        // with length 0.
        if (val0 == default(byte[]))
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteBytes(val0, writer);
        }
    }
    /// <summary>
    /// Loops until ReadFieldHeader returns 0, which happens at the end of the input or at the end
    /// of the enclosing sub-item opened by the caller. A nested packet therefore stops at its own
    /// length. Passing a non-null obj merges the incoming fields into it.
    /// </summary>
    private static WelriMex.Network.MessagePacket Read(WelriMex.Network.MessagePacket obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        // The packet is created only when a field is actually present, and
                        // NoteObject registers the new instance with the reader as soon as it
                        // exists. The same guard repeats in every case and after the loop.
                        if(obj == null) {var __typed = new WelriMex.Network.MessagePacket(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        int val;
                        // The decoded value replaces messageType outright. A later field 1 in the
                        // same message overwrites an earlier one.
                        val = reader.ReadInt32();
                        obj.messageType = val;
                        continue;
                    }
                case 2:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.MessagePacket(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        byte[] val0;
                        // AppendBytes adds the incoming bytes after any existing payload rather
                        // than replacing it. Merging a 4-byte field into a packet that already
                        // holds 3 bytes yields 7. The null check keeps the current array if
                        // nothing is returned.
                        val0 = ProtoBuf.ProtoReader.AppendBytes(obj.payload, reader);
                        if (val0 != null)
                        {
                            obj.payload = val0;
                        }
                        continue;
                    }
                default:
                    {
                        // Unknown field numbers are skipped rather than rejected, so input
                        // carrying extra fields still reads. The object is created first so the
                        // result stays non-null.
                        if(obj == null) {var __typed = new WelriMex.Network.MessagePacket(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        // Reached with obj still null only when the message had no fields at all, for example a
        // zero-length sub-item. This Read therefore always returns a packet, never null.
        if(obj == null) {var __typed = new WelriMex.Network.MessagePacket(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Writes authenticationData, metadata and requestedMessage as nested length-delimited messages
    /// (fields 1 to 3) and platform as a varint (field 4). Each nested value is framed so the
    /// reader knows where it ends.
    /// </summary>
    private static void Write(WelriMex.Network.Request obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Network.Request)) ThrowUnexpectedSubtype(typeof(WelriMex.Network.Request), obj.GetType());
        WelriMex.Auth.RequestAuthenticationData val;
        val = obj.authenticationData;
        // A null authenticationData writes no field at all, so reading back into a new Request
        // leaves the member at its default.
        if (val == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token;
            // The token from StartSubItem must be handed to EndSubItem after the nested Write
            // finishes, which completes the length prefix. These calls must stay paired and in
            // this order, with only the child's fields written between them.
            token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
            // The overload is chosen by the static type RequestAuthenticationData, so changing the
            // member's declared type changes which Write runs here.
            Write(val, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        WelriMex.Network.RequestMetadata val0;
        val0 = obj.metadata;
        if (val0 == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            // Dispatches to the RequestMetadata overload, which writes at most two varint fields
            // and may produce an empty sub-item.
            Write(val0, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        WelriMex.Network.MessagePacket val1;
        val1 = obj.requestedMessage;
        if (val1 == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoWriter.StartSubItem(val1, writer);
            // The embedded packet goes through the same MessagePacket Write as a top-level one, so
            // its type and payload end up nested inside field 3 of the Request.
            Write(val1, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        int val2;
        val2 = obj.platform;
        // A platform value of 0 is omitted like the other zero integers and reads back as whatever
        // the target already holds.
        if (!val2.Equals(default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val2, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// Merges fields into obj or a new Request. Nested fields pass the current member value to the
    /// child Read, so a Request that already has metadata keeps that instance and only the fields
    /// present in the input are overwritten.
    /// </summary>
    private static WelriMex.Network.Request Read(WelriMex.Network.Request obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.Request(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        WelriMex.Auth.RequestAuthenticationData val;
                        // Passing the existing value means a repeated or merged field 1 updates
                        // the same object instead of replacing it with a fresh one.
                        val = obj.authenticationData;
                        ProtoBuf.SubItemToken token;
                        // StartSubItem reads the length prefix and limits the child Read to that
                        // span. EndSubItem with the same token restores the outer message's limit,
                        // so the outer loop resumes exactly after the nested bytes.
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        WelriMex.Auth.RequestAuthenticationData val0;
                        val0 = Read(val, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // Only a non-null result is stored, so the member is never cleared by this
                        // step.
                        if (val0 != null)
                        {
                            obj.authenticationData = val0;
                        }
                        continue;
                    }
                case 2:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.Request(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        WelriMex.Network.RequestMetadata val1;
                        val1 = obj.metadata;
                        ProtoBuf.SubItemToken token0;
                        token0 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        WelriMex.Network.RequestMetadata val2;
                        val2 = Read(val1, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token0, reader);
                        if (val2 != null)
                        {
                            obj.metadata = val2;
                        }
                        continue;
                    }
                case 3:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.Request(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        WelriMex.Network.MessagePacket val3;
                        val3 = obj.requestedMessage;
                        ProtoBuf.SubItemToken token1;
                        token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        WelriMex.Network.MessagePacket val4;
                        // The MessagePacket Read always returns a packet, so field 3 is assigned
                        // every time it appears, even when the nested packet is empty.
                        val4 = Read(val3, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                        if (val4 != null)
                        {
                            obj.requestedMessage = val4;
                        }
                        continue;
                    }
                case 4:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.Request(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        int val5;
                        // A platform written as a negative number decodes back to the same
                        // negative int, because WriteInt32 and ReadInt32 use the same
                        // sign-extended varint form.
                        val5 = reader.ReadInt32();
                        obj.platform = val5;
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.Request(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Network.Request(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Writes the success flag, error code and processed packet as fields 1 to 3. It then writes
    /// every MissionInfo as its own field-4 entry and every PostInfo as its own field-5 entry.
    /// Items are not packed; each one carries its own header and length prefix.
    /// </summary>
    private static void Write(WelriMex.Network.RequestResult obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Network.RequestResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Network.RequestResult), obj.GetType());
        bool val;
        val = obj.isRequestSuccess;
        // Only true is written. A result with isRequestSuccess false, requestErrorCode 0, no
        // processed packet and null or empty lists encodes as zero bytes.
        if (val)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
        }
        else
        {
        }
        int val0;
        val0 = obj.requestErrorCode;
        if (!val0.Equals(default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val0, writer);
        }
        else
        {
        }
        WelriMex.Network.MessagePacket val1;
        val1 = obj.processedMessage;
        if (val1 == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoWriter.StartSubItem(val1, writer);
            Write(val1, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        List<WelriMex.Logic.MissionInfo> val2;
        val2 = obj.updatedMissions;
        // A null list and an empty list both emit nothing. After a round trip into a new object,
        // updatedMissions is therefore null, not an empty list.
        if (val2 == null)
        {
        }
        else
        {
            List<WelriMex.Logic.MissionInfo> list;
            list = val2;
            // Items are written in list order under the same field number. A list of three
            // missions becomes three consecutive field-4 entries, which Read collects back in the
            // same order.
            for(int i = 0; i < list.Count; ++i)
            {
                WelriMex.Logic.MissionInfo val3;
                val3 = list[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token;
                token = ProtoBuf.ProtoWriter.StartSubItem(val3, writer);
                Write(val3, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<WelriMex.Logic.PostInfo> val4;
        val4 = obj.newPosts;
        // newPosts follows the same rules as updatedMissions: null or empty writes nothing,
        // otherwise there is one field-5 entry per post.
        if (val4 == null)
        {
        }
        else
        {
            List<WelriMex.Logic.PostInfo> list;
            list = val4;
            for(int i = 0; i < list.Count; ++i)
            {
                WelriMex.Logic.PostInfo val5;
                val5 = list[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token;
                token = ProtoBuf.ProtoWriter.StartSubItem(val5, writer);
                Write(val5, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Fields may arrive in any order. The repeated fields 4 and 5 append to existing lists rather
    /// than replacing them, while the scalar fields 1 and 2 are overwritten by each occurrence.
    /// </summary>
    private static WelriMex.Network.RequestResult Read(WelriMex.Network.RequestResult obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        bool val;
                        val = reader.ReadBoolean();
                        obj.isRequestSuccess = val;
                        continue;
                    }
                case 2:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        int val0;
                        val0 = reader.ReadInt32();
                        obj.requestErrorCode = val0;
                        continue;
                    }
                case 3:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        WelriMex.Network.MessagePacket val1;
                        val1 = obj.processedMessage;
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        WelriMex.Network.MessagePacket val2;
                        val2 = Read(val1, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (val2 != null)
                        {
                            obj.processedMessage = val2;
                        }
                        continue;
                    }
                case 4:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        List<WelriMex.Logic.MissionInfo> val3;
                        val3 = obj.updatedMissions;
                        // A missing list is created here but attached to obj only after its items
                        // are read. An existing list is reused and appended to, so merging three
                        // missions into a result that already holds two gives five.
                        if (obj.updatedMissions == null)
                        {
                            val3 = new List<WelriMex.Logic.MissionInfo>();
                        }
                        int num0;
                        // Stores the current field number so the loop below keeps consuming
                        // consecutive entries with that same number.
                        num0 = reader.FieldNumber;
                        // The first header was already consumed by ReadFieldHeader in the outer
                        // while condition, so the body runs once before any check.
                        // TryReadFieldHeader then consumes the next header only if it is field 4
                        // again; a different number is left for the outer loop.
                        do
                        {
                            List<WelriMex.Logic.MissionInfo> val4;
                            val4 = val3;
                            ProtoBuf.SubItemToken token0;
                            token0 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            WelriMex.Logic.MissionInfo val5;
                            // Each item is read into a fresh object, since default passes null, so
                            // incoming items are never merged into existing list entries.
                            val5 = Read(default(WelriMex.Logic.MissionInfo), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token0, reader);
                            val4.Add(val5);
                        }
                        while (reader.TryReadFieldHeader(num0));
                        // Attaches the new list only when obj had none; a reused list is already
                        // attached. Field-4 entries separated by another field arrive in separate
                        // passes but still land in the same list, because the second pass finds
                        // updatedMissions already set.
                        if (obj.updatedMissions == null & val3 != null)
                        {
                            obj.updatedMissions = val3;
                        }
                        continue;
                    }
                case 5:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        List<WelriMex.Logic.PostInfo> val6;
                        val6 = obj.newPosts;
                        // Uses the same scheme as field 4: reuse the existing newPosts list or
                        // create one, then append every consecutive field-5 entry.
                        if (obj.newPosts == null)
                        {
                            val6 = new List<WelriMex.Logic.PostInfo>();
                        }
                        int num1;
                        num1 = reader.FieldNumber;
                        do
                        {
                            List<WelriMex.Logic.PostInfo> val7;
                            val7 = val6;
                            ProtoBuf.SubItemToken token1;
                            token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            WelriMex.Logic.PostInfo val8;
                            // PostInfo items are also read into fresh objects and appended in the
                            // order they appear in the input.
                            val8 = Read(default(WelriMex.Logic.PostInfo), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                            val7.Add(val8);
                        }
                        while (reader.TryReadFieldHeader(num1));
                        if (obj.newPosts == null & val6 != null)
                        {
                            obj.newPosts = val6;
                        }
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        // An empty message still yields a new RequestResult, with isRequestSuccess false,
        // requestErrorCode 0 and every reference member left at its default.
        if(obj == null) {var __typed = new WelriMex.Network.RequestResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Writes clientVersion as field 1 and dataVersion as field 2, each as a varint and only when
    /// non-zero. Metadata with both versions 0 encodes as an empty sub-item inside the Request.
    /// </summary>
    private static void Write(WelriMex.Network.RequestMetadata obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Network.RequestMetadata)) ThrowUnexpectedSubtype(typeof(WelriMex.Network.RequestMetadata), obj.GetType());
        int val;
        val = obj.clientVersion;
        if (!val.Equals(default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
        else
        {
        }
        int val0;
        val0 = obj.dataVersion;
        if (!val0.Equals(default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val0, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// Reads the two version fields. A later occurrence of a field overwrites an earlier one, so
    /// clientVersion 3 followed by clientVersion 4 leaves 4.
    /// </summary>
    private static WelriMex.Network.RequestMetadata Read(WelriMex.Network.RequestMetadata obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestMetadata(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        int val;
                        val = reader.ReadInt32();
                        obj.clientVersion = val;
                        continue;
                    }
                case 2:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestMetadata(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        int val0;
                        val0 = reader.ReadInt32();
                        obj.dataVersion = val0;
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Network.RequestMetadata(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Network.RequestMetadata(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// attendanceId is unsigned, so WriteUInt32 encodes it without sign extension. For example, 300
    /// takes two varint bytes and the largest uint takes five, while 0 is omitted entirely.
    /// </summary>
    private static void Write(WelriMex.Logic.AttendanceRewardRequest obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Logic.AttendanceRewardRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.AttendanceRewardRequest), obj.GetType());
        uint val;
        val = obj.attendanceId;
        if (!val.Equals(default(uint)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(val, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// ReadUInt32 decodes the varint back to a uint. Input with no field 1 leaves attendanceId at
    /// the target's current value, which is 0 for a new request.
    /// </summary>
    private static WelriMex.Logic.AttendanceRewardRequest Read(WelriMex.Logic.AttendanceRewardRequest obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        uint val;
                        val = reader.ReadUInt32();
                        obj.attendanceId = val;
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Writes the attendance info and the reward as nested messages in fields 1 and 3, with the
    /// isNew flag in field 2 emitted only when true.
    /// </summary>
    private static void Write(WelriMex.Logic.AttendanceRewardResult obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Logic.AttendanceRewardResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.AttendanceRewardResult), obj.GetType());
        WelriMex.Logic.AttendanceInfo val;
        val = obj.attendance;
        if (val == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
            Write(val, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        bool val0;
        val0 = obj.isNew;
        if (val0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(val0, writer);
        }
        else
        {
        }
        WelriMex.Logic.RewardResultInfo val1;
        val1 = obj.reward;
        if (val1 == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoWriter.StartSubItem(val1, writer);
            Write(val1, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// The nested attendance and reward reads pass the current member values, so they merge into
    /// existing instances in the same way as the Request overload.
    /// </summary>
    private static WelriMex.Logic.AttendanceRewardResult Read(WelriMex.Logic.AttendanceRewardResult obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        WelriMex.Logic.AttendanceInfo val;
                        val = obj.attendance;
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        WelriMex.Logic.AttendanceInfo val0;
                        val0 = Read(val, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (val0 != null)
                        {
                            obj.attendance = val0;
                        }
                        continue;
                    }
                case 2:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        bool val1;
                        // An explicit false on the wire also sets isNew, so a merge can turn a
                        // true back into false even though Write never emits false itself.
                        val1 = reader.ReadBoolean();
                        obj.isNew = val1;
                        continue;
                    }
                case 3:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        WelriMex.Logic.RewardResultInfo val2;
                        val2 = obj.reward;
                        ProtoBuf.SubItemToken token0;
                        token0 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        WelriMex.Logic.RewardResultInfo val3;
                        val3 = Read(val2, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token0, reader);
                        if (val3 != null)
                        {
                            obj.reward = val3;
                        }
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Logic.AttendanceRewardResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Writes deviceId as a length-delimited string in field 1. A null writes nothing, while an
    /// empty string is written with length 0 and reads back as empty, not null.
    /// </summary>
    private static void Write(WelriMex.Logic.BattleComicsCouponRequest obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Logic.BattleComicsCouponRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BattleComicsCouponRequest), obj.GetType());
        string val;
        val = obj.deviceId;
        if (val == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(val, writer);
        }
    }
    private static WelriMex.Logic.BattleComicsCouponRequest Read(WelriMex.Logic.BattleComicsCouponRequest obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleComicsCouponRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        string val;
                        // Only a non-null string replaces deviceId, so a null from ReadString
                        // leaves any existing value in place.
                        val = reader.ReadString();
                        if (val != null)
                        {
                            obj.deviceId = val;
                        }
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleComicsCouponRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Logic.BattleComicsCouponRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Uses the same layout as the coupon request: a single optional string, coupon, in field 1.
    /// </summary>
    private static void Write(WelriMex.Logic.BattleComicsCouponResult obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Logic.BattleComicsCouponResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BattleComicsCouponResult), obj.GetType());
        string val;
        val = obj.coupon;
        if (val == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(val, writer);
        }
    }
    private static WelriMex.Logic.BattleComicsCouponResult Read(WelriMex.Logic.BattleComicsCouponResult obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleComicsCouponResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        string val;
                        val = reader.ReadString();
                        if (val != null)
                        {
                            obj.coupon = val;
                        }
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleComicsCouponResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Logic.BattleComicsCouponResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Writes chapter, stage and deckId as unsigned 32-bit varints (fields 1 to 3) and helper as an
    /// unsigned 64-bit varint (field 4), omitting each when zero. A request with only stage 2 set
    /// encodes as just the field-2 header and one value byte.
    /// </summary>
    private static void Write(WelriMex.Logic.BattleDayOfWeekEnterRequest obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Logic.BattleDayOfWeekEnterRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BattleDayOfWeekEnterRequest), obj.GetType());
        uint val;
        val = obj.chapter;
        if (!val.Equals(default(uint)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(val, writer);
        }
        else
        {
        }
        uint val0;
        val0 = obj.stage;
        if (!val0.Equals(default(uint)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(val0, writer);
        }
        else
        {
        }
        uint val1;
        val1 = obj.deckId;
        if (!val1.Equals(default(uint)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        }
        else
        {
        }
        ulong val2;
        val2 = obj.helper;
        // helper is a ulong, so values above the uint range take up to ten varint bytes. A value
        // of 0 produces no field 4 at all.
        if (!val2.Equals(default(ulong)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt64(val2, writer);
        }
        else
        {
        }
    }
    /// <summary>
    /// Each case overwrites its member directly. A field missing from the input keeps obj's current
    /// value, which is 0 for a newly created request.
    /// </summary>
    private static WelriMex.Logic.BattleDayOfWeekEnterRequest Read(WelriMex.Logic.BattleDayOfWeekEnterRequest obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        uint val;
                        val = reader.ReadUInt32();
                        obj.chapter = val;
                        continue;
                    }
                case 2:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        uint val0;
                        val0 = reader.ReadUInt32();
                        obj.stage = val0;
                        continue;
                    }
                case 3:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        uint val1;
                        val1 = reader.ReadUInt32();
                        obj.deckId = val1;
                        continue;
                    }
                case 4:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        ulong val2;
                        // The 64-bit read matches the WriteUInt64 used for helper, so the full
                        // ulong range round-trips.
                        val2 = reader.ReadUInt64();
                        obj.helper = val2;
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }

    /// <summary>
    /// Writes only dungeonInfo, as a nested message in field 1. A null dungeonInfo yields an empty
    /// message.
    /// </summary>
    private static void Write(WelriMex.Logic.BattleDayOfWeekEnterResult obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(WelriMex.Logic.BattleDayOfWeekEnterResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BattleDayOfWeekEnterResult), obj.GetType());
        WelriMex.Logic.DungeonInfo val;
        val = obj.dungeonInfo;
        if (val == null)
        {
        }
        else
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token;
            token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
            Write(val, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// A result read from an empty message leaves dungeonInfo at its default, because field 1 never
    /// appears.
    /// </summary>
    private static WelriMex.Logic.BattleDayOfWeekEnterResult Read(WelriMex.Logic.BattleDayOfWeekEnterResult obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        WelriMex.Logic.DungeonInfo val;
                        val = obj.dungeonInfo;
                        ProtoBuf.SubItemToken token;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        WelriMex.Logic.DungeonInfo val0;
                        // Passing obj.dungeonInfo lets the DungeonInfo Read merge into an existing
                        // instance instead of replacing it.
                        val0 = Read(val, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (val0 != null)
                        {
                            obj.dungeonInfo = val0;
                        }
                        continue;
                    }
                default:
                    {
                        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
                        reader.SkipField();
                        continue;
                    }
            }
        if(obj == null) {var __typed = new WelriMex.Logic.BattleDayOfWeekEnterResult(); ProtoBuf.ProtoReader.NoteObject(__typed, reader); obj = __typed;}
        return obj;
    }


    #pragma warning restore CS1591, CS0612, CS3021
}
