/*
 * Converts several game-data types to and from the protobuf wire format, with one Write and one
 * Read overload per type, driven by protobuf-net's ProtoWriter and ProtoReader. Each Write emits
 * fields in ascending field-number order and omits any scalar equal to its default and any null
 * string, list or nested object. Each Read loops over field headers until the reader reports 0,
 * creates the target object on first need and registers it with NoteObject, and merges into an
 * object the caller passes in. Nested messages go through paired StartSubItem and EndSubItem calls
 * around a recursive Write or Read, and the pairs must stay balanced for the stream position to
 * stay correct.
 */
#pragma warning disable CS1591, CS0612
#pragma warning disable CS0618
public sealed partial class ProtobufSerializer : global::ProtoBuf.Meta.TypeModel
{
    #pragma warning disable CS8597, CS0619
    /// <summary>
    /// Fills a StoreSummonStockInfo from the current message or sub-item, reusing value when the
    /// caller passes one, so fields absent from the stream keep whatever value already held. Fields
    /// 1 to 3 are read as unsigned 32-bit varints, field 4 as a boolean and field 5 as a signed
    /// 64-bit varint.
    /// </summary>
    private static global::WelriMex.Logic.StoreSummonStockInfo Read(global::WelriMex.Logic.StoreSummonStockInfo? value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 when the current message or sub-item is exhausted, which ends
        // the loop; a repeated field number just overwrites the earlier value, so the last
        // occurrence wins.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    // The object is built lazily inside each case rather than before the loop, so
                    // a caller-supplied instance is never replaced, and NoteObject registers a new
                    // instance with the reader as soon as it exists.
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.StoreSummonStockInfo(), source);
                    value.costType = source.ReadUInt32();
                    break;
                case 2:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.StoreSummonStockInfo(), source);
                    value.costValue = source.ReadUInt32();
                    break;
                case 3:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.StoreSummonStockInfo(), source);
                    value.button = source.ReadUInt32();
                    break;
                case 4:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.StoreSummonStockInfo(), source);
                    value.freeable = source.ReadBoolean();
                    break;
                case 5:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.StoreSummonStockInfo(), source);
                    value.freeAvaialableTimestamp = source.ReadInt64();
                    break;
                // Unknown field numbers are still skipped after the object is created, so a
                // message holding only unrecognised fields yields an instance with default members
                // rather than null.
                default:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.StoreSummonStockInfo(), source);
                    source.SkipField();
                    break;
            }

        // Covers an empty message, where the loop body never runs: the method still returns a new
        // default instance, so callers never receive null from this path.
        if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.StoreSummonStockInfo(), source);
        return value;
    }

    /// <summary>
    /// Writes a TimeEventInfo as up to ten fields; value must not be null, since GetType is called
    /// on it before any field is read.
    /// </summary>
    private static void Write(global::WelriMex.Logic.TimeEventInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        // Rejects derived types by exact type comparison, because this overload only knows the
        // fields declared here and would otherwise drop a subclass's extra data without notice.
        if (value.GetType() != typeof(global::WelriMex.Logic.TimeEventInfo)) ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.TimeEventInfo), value.GetType());
        {
            ulong val;
            // Zero is treated as absent: with eventId 0 nothing is written for field 1, and a
            // reader merging into an object whose eventId is 5 keeps 5, because the field never
            // arrives.
            if ((val = value.eventId) != default(ulong))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.optionType) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.optionValue) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            long val;
            if ((val = value.startTimestamp) != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }

        {
            long val;
            if ((val = value.endTimestamp) != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.startTime) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.endTime) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            string val;
            // Only null suppresses a string field; an empty string is still written as field 8
            // with a zero length prefix, so null and empty stay distinct on the wire.
            if ((val = value.message) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

        {
            string val;
            if ((val = value.icon) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

        {
            // Repeated ints are written unpacked, one field-10 header per element; for a list of
            // 1, 3 and 5 that is three header-plus-varint pairs, and a null or empty list writes
            // nothing at all.
            global::System.Collections.Generic.List<int> repeated;
            if ((repeated = value.dayOfWeeks) != null)
            {
                foreach (int item in repeated)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                }
            }

        }

    }
    /// <summary>
    /// Reads a TimeEventInfo, accepting field 10 both unpacked and in packed form, so data from
    /// either encoding decodes to the same list.
    /// </summary>
    private static global::WelriMex.Logic.TimeEventInfo Read(global::WelriMex.Logic.TimeEventInfo? value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.eventId = source.ReadUInt64();
                    break;
                case 2:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.optionType = source.ReadUInt32();
                    break;
                case 3:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.optionValue = source.ReadUInt32();
                    break;
                case 4:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.startTimestamp = source.ReadInt64();
                    break;
                case 5:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.endTimestamp = source.ReadInt64();
                    break;
                case 6:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.startTime = source.ReadUInt32();
                    break;
                case 7:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.endTime = source.ReadUInt32();
                    break;
                case 8:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    // When ReadString yields null, the coalesce keeps the message already held
                    // instead of overwriting it with null.
                    value.message = source.ReadString() ?? value.message;
                    break;
                case 9:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    value.icon = source.ReadString() ?? value.icon;
                    break;
                case 10:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    // The existing dayOfWeeks list is appended to rather than cleared, so merging
                    // into an object that already holds two days and reading three more leaves
                    // five entries.
                    var tmp = value.dayOfWeeks ?? new global::System.Collections.Generic.List<int>();
                    // A length-delimited wire type on field 10 means a packed block: all varints
                    // inside the one sub-item are read until HasSubValue reports no more data,
                    // then EndSubItem moves the reader past the block.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
                            tmp.Add(source.ReadInt32());
                        }

                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    else
                    {
                        // For the unpacked form the current field number (10) is remembered, and
                        // TryReadFieldHeader consumes the next header only if it repeats that
                        // number, so a run of consecutive field-10 entries is gathered in one pass
                        // while any other header is left for the outer loop.
                        int subBlockEnd = source.FieldNumber;
                        do
                        {
                            tmp.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(subBlockEnd));
                    }

                    // The list is assigned back only when a new one was created above; an existing
                    // list was already filled in place.
                    if (!ReferenceEquals(tmp, value.dayOfWeeks)) value.dayOfWeeks = tmp;
                    break;
                default:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
                    source.SkipField();
                    break;
            }

        if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.TimeEventInfo(), source);
        return value;
    }

    /// <summary>
    /// Writes a UserSkillInfo as two unsigned varint fields, omitting either one that is zero.
    /// </summary>
    private static void Write(global::WelriMex.Logic.UserSkillInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::WelriMex.Logic.UserSkillInfo)) ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.UserSkillInfo), value.GetType());
        {
            uint val;
            if ((val = value.skillId) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.level) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

    }

    /// <summary>
    /// Reads a UserSkillInfo; with both fields missing the result keeps zero or the values of the
    /// passed-in object.
    /// </summary>
    private static global::WelriMex.Logic.UserSkillInfo Read(global::WelriMex.Logic.UserSkillInfo? value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.UserSkillInfo(), source);
                    value.skillId = source.ReadUInt32();
                    break;
                case 2:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.UserSkillInfo(), source);
                    value.level = source.ReadUInt32();
                    break;
                default:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.UserSkillInfo(), source);
                    source.SkipField();
                    break;
            }

        if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.UserSkillInfo(), source);
        return value;
    }

    /// <summary>
    /// Writes a PostInfo as up to fifteen fields, with scalars omitted at zero, strings omitted at
    /// null and the nested reward omitted at null.
    /// </summary>
    private static void Write(global::WelriMex.Logic.PostInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::WelriMex.Logic.PostInfo)) ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.PostInfo), value.GetType());
        {
            ulong val;
            if ((val = value.postId) != default(ulong))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(val, dest);
            }
        }

        {
            string val;
            if ((val = value.title) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

        {
            string val;
            if ((val = value.message) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

        {
            uint val;
            // Each numeric field has a distinct field number from its string neighbours, so the
            // reader matches by number and the two can never be confused whatever order they
            // arrive in.
            if ((val = value.message_attr_type) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            string val;
            if ((val = value.message_attr) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

        {
            long val;
            if ((val = value.sendDateTimestamp) != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }

        {
            long val;
            if ((val = value.expireDateTimestamp) != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }

        {
            global::WelriMex.Logic.RewardInfo? val;
            // The reward is a length-delimited sub-message: the field-8 header with the String
            // wire type must come first, StartSubItem then reserves the length prefix, and
            // EndSubItem fills it in after the nested fields are written, so these three calls
            // must stay in this order.
            if ((val = value.reward) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                // Resolves to the RewardInfo overload of Write, which applies its own exact-type
                // check to the nested object.
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
            }
        }

        {
            string val;
            if ((val = value.processId) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

        {
            ulong val;
            if ((val = value.postJobId) != default(ulong))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(val, dest);
            }
        }

        {
            ulong val;
            if ((val = value.uid) != default(ulong))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(val, dest);
            }
        }

        {
            string val;
            if ((val = value.popup) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.title_type) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.message_type) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

        {
            uint val;
            if ((val = value.popup_type) != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
            }
        }

    }

    /// <summary>
    /// Reads a PostInfo, merging into value when given; strings that read as null keep their
    /// previous content, and the nested reward is merged rather than rebuilt.
    /// </summary>
    private static global::WelriMex.Logic.PostInfo Read(global::WelriMex.Logic.PostInfo? value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.postId = source.ReadUInt64();
                    break;
                case 2:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.title = source.ReadString() ?? value.title;
                    break;
                case 3:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.message = source.ReadString() ?? value.message;
                    break;
                case 4:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.message_attr_type = source.ReadUInt32();
                    break;
                case 5:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.message_attr = source.ReadString() ?? value.message_attr;
                    break;
                case 6:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.sendDateTimestamp = source.ReadInt64();
                    break;
                case 7:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.expireDateTimestamp = source.ReadInt64();
                    break;
                case 8:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    // The existing reward is passed into the nested Read, so fields missing from
                    // the sub-message keep the values the current reward already holds.
                    var tmp = value.reward;
                    // StartSubItem limits the reader to the sub-message's length, so the nested
                    // loop stops at its end; EndSubItem must be called with the same token to
                    // restore the outer message.
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var readValue = Read(tmp, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // The reward is replaced only when the nested Read returns a non-null object,
                    // so an existing reward is not cleared.
                    if ((tmp = readValue) is not null) value.reward = tmp;
                    break;
                case 9:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.processId = source.ReadString() ?? value.processId;
                    break;
                case 10:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.postJobId = source.ReadUInt64();
                    break;
                case 11:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.uid = source.ReadUInt64();
                    break;
                case 12:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.popup = source.ReadString() ?? value.popup;
                    break;
                case 13:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.title_type = source.ReadUInt32();
                    break;
                case 14:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.message_type = source.ReadUInt32();
                    break;
                case 15:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    value.popup_type = source.ReadUInt32();
                    break;
                default:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
                    source.SkipField();
                    break;
            }

        if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.PostInfo(), source);
        return value;
    }

    /// <summary>
    /// Writes each reward in rewardList as its own length-delimited field-1 record; a null list is
    /// omitted, and an empty list writes nothing, so both read back the same way.
    /// </summary>
    private static void Write(global::WelriMex.Logic.RewardBoxInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::WelriMex.Logic.RewardBoxInfo)) ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.RewardBoxInfo), value.GetType());
        {
            global::System.Collections.Generic.List<global::WelriMex.Logic.RewardInfo> repeated;
            if ((repeated = value.rewardList) != null)
            {
                foreach (var item in repeated)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
                }
            }

        }

    }
    /// <summary>
    /// Reads a RewardBoxInfo whose only known field is the repeated reward list.
    /// </summary>
    private static global::WelriMex.Logic.RewardBoxInfo Read(global::WelriMex.Logic.RewardBoxInfo? value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.RewardBoxInfo(), source);
                    // New rewards are appended to any list already present, so reading into an
                    // object holding two rewards from a stream with three gives five.
                    var tmp = value.rewardList ?? new global::System.Collections.Generic.List<global::WelriMex.Logic.RewardInfo>();
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element is read with a null starting value, so it becomes a fresh
                        // object instead of being merged into an earlier list entry.
                        var readValue = Read((global::WelriMex.Logic.RewardInfo?)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        tmp.Add(readValue);
                    } while (source.TryReadFieldHeader(1));
                    if (!ReferenceEquals(tmp, value.rewardList)) value.rewardList = tmp;
                    break;
                default:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.RewardBoxInfo(), source);
                    source.SkipField();
                    break;
            }

        if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.RewardBoxInfo(), source);
        return value;
    }

    /// <summary>
    /// Writes a RewardClaimResultInfo as two optional nested messages, each framed by its own
    /// header and sub-item pair, so either may be missing independently.
    /// </summary>
    private static void Write(global::WelriMex.Logic.RewardClaimResultInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::WelriMex.Logic.RewardClaimResultInfo)) ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.RewardClaimResultInfo), value.GetType());
        {
            global::WelriMex.Logic.RewardBoxInfo? val;
            if ((val = value.rewardBoxInfo) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
            }
        }

        {
            global::WelriMex.Logic.RewardResultInfo? val;
            if ((val = value.rewardResultInfo) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
            }
        }
    }
    /// <summary>
    /// Reads a RewardClaimResultInfo, merging each nested message into the matching member already
    /// held, if any.
    /// </summary>
    private static global::WelriMex.Logic.RewardClaimResultInfo Read(global::WelriMex.Logic.RewardClaimResultInfo? value, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.RewardClaimResultInfo(), source);
                    // The existing rewardBoxInfo is read into, so a second field-1 record in the
                    // same stream adds to its reward list rather than discarding the first.
                    var tmp = value.rewardBoxInfo;
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var readValue = Read(tmp, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if ((tmp = readValue) is not null) value.rewardBoxInfo = tmp;
                    break;
                case 2:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.RewardClaimResultInfo(), source);
                    // The names carry a suffix because all switch sections share one scope in C#,
                    // so tmp, token and readValue from case 1 cannot be declared again.
                    var tmp2 = value.rewardResultInfo;
                    var token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var readValue2 = Read(tmp2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                    // As in case 1, the member is replaced only by a non-null result, so an
                    // existing rewardResultInfo survives.
                    if ((tmp2 = readValue2) is not null) value.rewardResultInfo = tmp2;
                    break;
                default:
                    if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.RewardClaimResultInfo(), source);
                    source.SkipField();
                    break;
            }

        if (value == null) global::ProtoBuf.ProtoReader.NoteObject(value = new global::WelriMex.Logic.RewardClaimResultInfo(), source);
        return value;
    }

    /// <summary>
    /// Writes a RewardInfo as two signed 32-bit varints, one unsigned 64-bit varint and one string,
    /// each omitted at its default.
    /// </summary>
    private static void Write(global::WelriMex.Logic.RewardInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::WelriMex.Logic.RewardInfo)) ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.RewardInfo), value.GetType());
        {
            int val;
            if ((val = value.rewardType) != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
        }

        {
            // typeId is 64-bit unsigned, unlike the 32-bit amount, and is written with WriteUInt64
            // to match that width.
            ulong val;
            if ((val = value.typeId) != default(ulong))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt64(val, dest);
            }
        }

        {
            // An amount of 0 writes nothing, so a reader sees the same result as for an absent
            // amount.
            int val;
            if ((val = value.amount) != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
        }

        {
            // parameter follows the same rule as the other strings: null is omitted, while an
            // empty string is still written as field 4.
            string val;
            if ((val = value.parameter) != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }

    }
    #pragma warning restore CS8597, CS0619
}

#pragma warning restore CS1591, CS0612
