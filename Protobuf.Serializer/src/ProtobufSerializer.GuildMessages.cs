/*
 * Encodes and decodes a set of guild and friend-recommendation messages to and from the protobuf
 * wire format, with one static Write and one static Read overload per message type. Write checks
 * the exact runtime type first. It then emits each field as its number, its wire type and its
 * value, skipping null, zero and false values so that defaults cost no bytes. Read loops over
 * field headers until the reader reports none left. It creates the instance lazily, registers it
 * with NoteObject, merges into an instance the caller passes in, and skips unknown field numbers.
 * Nested messages and repeated fields call back into the matching overloads, and StartSubItem and
 * EndSubItem bracket each length-delimited item on both the write and the read side.
 */
using ProtoBuf.Meta;
public sealed partial class ProtobufSerializer : TypeModel {
    /// <summary>
    /// Writes recommendFriends as an unpacked repeated field, so every ulong gets its own field-1
    /// Variant header. A list of three ids therefore costs three tag bytes plus three varints. A
    /// null list and an empty list both produce no bytes, so a reader cannot tell them apart.
    /// </summary>
    private static void Write(WelriMex.Logic.FriendRecommendResult value, ProtoBuf.ProtoWriter dest) {
        // Only the exact declared type is accepted. Any derived instance is handed to
        // ThrowUnexpectedSubtype instead of being written with only the fields known here.
        if (value.GetType() != typeof(WelriMex.Logic.FriendRecommendResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendRecommendResult), value.GetType());
        System.Collections.Generic.List<ulong> tmp1 = value.recommendFriends;
        if(tmp1 != null) {
            System.Collections.Generic.List<ulong> val1 = tmp1;
            // The struct enumerator of List is walked by hand, and the finally block disposes it
            // even if a write throws partway through the list.
            System.Collections.Generic.List<ulong>.Enumerator enumerator = val1.GetEnumerator()
;
            try {
                while (enumerator.MoveNext()) {
                    ulong val = enumerator.Current;
                    // The tag for field 1 with Variant wire type is the single byte 0x08. A value
                    // of 300 then follows as the varint bytes 0xAC 0x02.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteUInt64(val, dest);
                }
            }
            finally {
                enumerator.Dispose();
            }
        }
        else  {
        }
    }

    /// <summary>
    /// Merges wire data into value, or into a new instance when value is null, and returns the
    /// result. Callers must use the return value, because a null argument is replaced rather than
    /// filled.
    /// </summary>
    private static WelriMex.Logic.FriendRecommendResult Read(WelriMex.Logic.FriendRecommendResult value, ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns 0 at the end of the stream or at the end of the enclosing
        // sub-item, which ends the loop. Any positive number is a field that must be consumed
        // before the next header is read.
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                // The instance is created on the first field seen. NoteObject registers it with
                // the reader before any member is filled, so the reader knows this object while
                // its contents are still being read.
                if(value == null) {
                    WelriMex.Logic.FriendRecommendResult val1 = new WelriMex.Logic.FriendRecommendResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                // tmp1 becomes the working list and val2 remembers what the member held before, so
                // that after reading the code can tell whether a new list was created.
                System.Collections.Generic.List<ulong> tmp1 = value.recommendFriends;
                System.Collections.Generic.List<ulong> val2 = tmp1;
                // Values are appended to an existing list, not replacing it. A list already
                // holding [5] that receives 7 and 9 ends up as [5, 7, 9].
                if(tmp1 == null) tmp1 = new System.Collections.Generic.List<ulong>();
                // The same field can arrive unpacked, with one Variant header per value, or
                // packed, as one length-delimited block. Both layouts are accepted whichever one
                // the writer used, even though this class's own Write emits the unpacked form.
                if(source.WireType != ProtoBuf.WireType.String) {
                    int val = source.FieldNumber;
                    // A do-while is used because the header of the first value has already been
                    // consumed by the outer loop. TryReadFieldHeader then takes the next header
                    // only if it repeats this field number, and otherwise leaves it for the outer
                    // loop to dispatch.
                    do {
                        tmp1.Add((source.ReadUInt64()));
                    } while(source.TryReadFieldHeader(val));
                }
                else  {
                    // In packed form, StartSubItem reads the block length and HasSubValue returns
                    // true until those bytes are used up. A 3-byte block holding 1, 2 and 3
                    // therefore yields three values.
                    ProtoBuf.SubItemToken val3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) {
                        tmp1.Add((source.ReadUInt64()));
                    }
                    // EndSubItem must be paired with the token from StartSubItem so the reader
                    // restores the outer message's limit. Without it, later fields would be read
                    // against the packed block's end.
                    ProtoBuf.ProtoReader.EndSubItem(val3, source);
                }
                // If val2 still equals tmp1, the existing list was filled in place and needs no
                // store. Only a list created above is assigned back to the member.
                val2 = (val2 == tmp1) ? null : tmp1;
                if(val2 != null) value.recommendFriends = val2;
            }
            else  {
                // An unknown field number still forces the instance to be created, so a message
                // carrying only unrecognised fields returns an object rather than null.
                if(value == null) {
                    WelriMex.Logic.FriendRecommendResult val5 = new WelriMex.Logic.FriendRecommendResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val5, source);
                    value = val5;
                }
                // SkipField consumes the value according to the header's wire type, which keeps
                // the reader aligned on the next header.
                source.SkipField();
            }
        }
        // An empty message with zero fields still yields a fresh, registered instance, so Read
        // does not return null for this type.
        if(value == null) {
            WelriMex.Logic.FriendRecommendResult val6 = new WelriMex.Logic.FriendRecommendResult()
;
            ProtoBuf.ProtoReader.NoteObject(val6, source);
            value = val6;
        }
        return value;
    }

    /// <summary>
    /// Writes name, desc and emblem as fields 1, 2 and 3 in ascending order. Null strings and an
    /// emblem of 0 are left out entirely.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildCreateRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildCreateRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildCreateRequest), value.GetType());
        string tmp1 = value.name;
        if(tmp1 != null) {
            // Field 1 with String wire type has the tag byte 0x0A, followed by the UTF-8 byte
            // count as a varint and then the bytes themselves. For the name "ab" that is 0x0A 0x02
            // 'a' 'b'.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        else  {
        }
        string tmp2 = value.desc;
        if(tmp2 != null) {
            // The tag for field 2 with String wire type is 0x12. An empty but non-null desc is
            // still written, as 0x12 0x00.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
        }
        else  {
        }
        uint tmp3 = value.emblem;
        // An emblem of 0 is not written. A fresh instance reads back the uint default of 0, but
        // when merging, an instance that already holds another emblem keeps it.
        if(tmp3 != 0u) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            // The tag for field 3 Variant is 0x18, and WriteUInt32 encodes the value as a varint,
            // so an emblem of 5 adds the two bytes 0x18 0x05.
            ProtoBuf.ProtoWriter.WriteUInt32(tmp3, dest);
        }
        else  {
        }
    }

    /// <summary>
    /// Fields may come in any order and may repeat. Each occurrence overwrites the member, so if
    /// name arrives twice the last value wins.
    /// </summary>
    private static WelriMex.Logic.GuildCreateRequest Read(WelriMex.Logic.GuildCreateRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildCreateRequest val1 = new WelriMex.Logic.GuildCreateRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                string tmp1;
                // The null check keeps the current name if ReadString yields null. An empty string
                // is not null, so it is still assigned.
                tmp1 = (source.ReadString());
                if(tmp1 != null) value.name = (tmp1);
            }
            else if(num == 2) {
                if(value == null) {
                    WelriMex.Logic.GuildCreateRequest val2 = new WelriMex.Logic.GuildCreateRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                string tmp2;
                tmp2 = (source.ReadString());
                // desc follows the same rule as name, so a null result leaves any merged-in value
                // untouched.
                if(tmp2 != null) value.desc = (tmp2);
            }
            else if(num == 3) {
                if(value == null) {
                    WelriMex.Logic.GuildCreateRequest val3 = new WelriMex.Logic.GuildCreateRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val3, source);
                    value = val3;
                }
                uint tmp3;
                // Unlike the writer, the reader stores whatever arrives, including an explicit 0.
                tmp3 = (source.ReadUInt32());
                value.emblem = (tmp3);
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildCreateRequest val4 = new WelriMex.Logic.GuildCreateRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val4, source);
                    value = val4;
                }
                // Fields other than 1 to 3 are skipped, so the message still decodes when extra
                // fields are present.
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildCreateRequest val5 = new WelriMex.Logic.GuildCreateRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val5, source);
            value = val5;
        }
        return value;
    }

    /// <summary>
    /// guildId is written as field 1 Variant only when it is nonzero, so a result holding guildId 0
    /// serializes to zero bytes.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildCreateResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildCreateResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildCreateResult), value.GetType());
        ulong tmp1 = value.guildId;
        if(tmp1 != 0ul) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt64(tmp1, dest);
        }
        else  {
        }
    }

    /// <summary>
    /// Field 1 fills guildId and every other field is skipped. An empty payload returns a new
    /// instance whose guildId stays at the default of 0.
    /// </summary>
    private static WelriMex.Logic.GuildCreateResult Read(WelriMex.Logic.GuildCreateResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildCreateResult val1 = new WelriMex.Logic.GuildCreateResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                ulong tmp1;
                tmp1 = (source.ReadUInt64());
                value.guildId = (tmp1);
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildCreateResult val2 = new WelriMex.Logic.GuildCreateResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildCreateResult val3 = new WelriMex.Logic.GuildCreateResult()
;
            ProtoBuf.ProtoReader.NoteObject(val3, source);
            value = val3;
        }
        return value;
    }

    /// <summary>
    /// This message has no serialized fields. After the type check nothing is written, so the
    /// encoded form is empty.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildDeleteRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildDeleteRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildDeleteRequest), value.GetType());
    }

    /// <summary>
    /// With no known fields, every header goes to SkipField. The loop still runs so that any fields
    /// present are consumed and the reader ends up aligned.
    /// </summary>
    private static WelriMex.Logic.GuildDeleteRequest Read(WelriMex.Logic.GuildDeleteRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(value == null) {
                WelriMex.Logic.GuildDeleteRequest val1 = new WelriMex.Logic.GuildDeleteRequest()
;
                ProtoBuf.ProtoReader.NoteObject(val1, source);
                value = val1;
            }
            source.SkipField();
        }
        // For the usual empty payload the loop body never runs, and this block supplies the
        // returned instance.
        if(value == null) {
            WelriMex.Logic.GuildDeleteRequest val2 = new WelriMex.Logic.GuildDeleteRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

    /// <summary>
    /// A field-less message whose Write and Read work exactly like the GuildDeleteRequest pair.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildDeleteResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildDeleteResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildDeleteResult), value.GetType());
    }

    /// <summary>
    /// Every incoming field is skipped. The method only creates, registers and returns the
    /// instance.
    /// </summary>
    private static WelriMex.Logic.GuildDeleteResult Read(WelriMex.Logic.GuildDeleteResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(value == null) {
                WelriMex.Logic.GuildDeleteResult val1 = new WelriMex.Logic.GuildDeleteResult()
;
                ProtoBuf.ProtoReader.NoteObject(val1, source);
                value = val1;
            }
            source.SkipField();
        }
        if(value == null) {
            WelriMex.Logic.GuildDeleteResult val2 = new WelriMex.Logic.GuildDeleteResult()
;
            ProtoBuf.ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

    /// <summary>
    /// guildId is field 1 Variant and is omitted when it is 0, so guildId 42 encodes as the bytes
    /// 0x08 0x2A.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildJoinRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildJoinRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildJoinRequest), value.GetType());
        ulong tmp1 = value.guildId;
        if(tmp1 != 0ul) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt64(tmp1, dest);
        }
        else  {
        }
    }

    /// <summary>
    /// Reads guildId from field 1 and skips everything else. A repeated field 1 leaves the last
    /// value read.
    /// </summary>
    private static WelriMex.Logic.GuildJoinRequest Read(WelriMex.Logic.GuildJoinRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildJoinRequest val1 = new WelriMex.Logic.GuildJoinRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                ulong tmp1;
                tmp1 = (source.ReadUInt64());
                value.guildId = (tmp1);
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildJoinRequest val2 = new WelriMex.Logic.GuildJoinRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildJoinRequest val3 = new WelriMex.Logic.GuildJoinRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val3, source);
            value = val3;
        }
        return value;
    }

    /// <summary>
    /// Another field-less message: Write emits nothing beyond the type check.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildJoinResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildJoinResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildJoinResult), value.GetType());
    }

    /// <summary>
    /// Consumes and discards every field and always returns an instance, creating one if none was
    /// passed in.
    /// </summary>
    private static WelriMex.Logic.GuildJoinResult Read(WelriMex.Logic.GuildJoinResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(value == null) {
                WelriMex.Logic.GuildJoinResult val1 = new WelriMex.Logic.GuildJoinResult()
;
                ProtoBuf.ProtoReader.NoteObject(val1, source);
                value = val1;
            }
            source.SkipField();
        }
        if(value == null) {
            WelriMex.Logic.GuildJoinResult val2 = new WelriMex.Logic.GuildJoinResult()
;
            ProtoBuf.ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

    /// <summary>
    /// The layout matches GuildJoinRequest byte for byte, so the wire bytes alone do not say which
    /// of the two messages they are. The caller must already know the expected type.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildJoinCancelRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildJoinCancelRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildJoinCancelRequest), value.GetType());
        ulong tmp1 = value.guildId;
        if(tmp1 != 0ul) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt64(tmp1, dest);
        }
        else  {
        }
    }

    /// <summary>
    /// Same decoding as the GuildJoinRequest reader: field 1 becomes guildId and other fields are
    /// skipped.
    /// </summary>
    private static WelriMex.Logic.GuildJoinCancelRequest Read(WelriMex.Logic.GuildJoinCancelRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildJoinCancelRequest val1 = new WelriMex.Logic.GuildJoinCancelRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                ulong tmp1;
                tmp1 = (source.ReadUInt64());
                value.guildId = (tmp1);
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildJoinCancelRequest val2 = new WelriMex.Logic.GuildJoinCancelRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildJoinCancelRequest val3 = new WelriMex.Logic.GuildJoinCancelRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val3, source);
            value = val3;
        }
        return value;
    }

    /// <summary>
    /// Field-less message, so the encoded form is always empty.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildJoinCancelResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildJoinCancelResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildJoinCancelResult), value.GetType());
    }

    /// <summary>
    /// Skips all fields and returns the given instance, or a new registered one.
    /// </summary>
    private static WelriMex.Logic.GuildJoinCancelResult Read(WelriMex.Logic.GuildJoinCancelResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(value == null) {
                WelriMex.Logic.GuildJoinCancelResult val1 = new WelriMex.Logic.GuildJoinCancelResult()
;
                ProtoBuf.ProtoReader.NoteObject(val1, source);
                value = val1;
            }
            source.SkipField();
        }
        if(value == null) {
            WelriMex.Logic.GuildJoinCancelResult val2 = new WelriMex.Logic.GuildJoinCancelResult()
;
            ProtoBuf.ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

    /// <summary>
    /// Writes uid as field 1 and accept as field 2, both with Variant wire type.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildJoinAcceptRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildJoinAcceptRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildJoinAcceptRequest), value.GetType());
        ulong tmp1 = value.uid;
        if(tmp1 != 0ul) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt64(tmp1, dest);
        }
        else  {
        }
        bool tmp2 = value.accept;
        // accept is written only when true, as tag 0x10 followed by 0x01. A false value costs no
        // bytes and reads back as the bool default on a fresh instance.
        if(tmp2) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp2, dest);
        }
        else  {
        }
    }

    /// <summary>
    /// Fills uid from field 1 and accept from field 2, in whichever order they arrive.
    /// </summary>
    private static WelriMex.Logic.GuildJoinAcceptRequest Read(WelriMex.Logic.GuildJoinAcceptRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildJoinAcceptRequest val1 = new WelriMex.Logic.GuildJoinAcceptRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                ulong tmp1;
                tmp1 = (source.ReadUInt64());
                // A uid of 0 arriving explicitly is stored even though Write would never emit one.
                value.uid = (tmp1);
            }
            else if(num == 2) {
                if(value == null) {
                    WelriMex.Logic.GuildJoinAcceptRequest val2 = new WelriMex.Logic.GuildJoinAcceptRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                bool tmp2;
                tmp2 = (source.ReadBoolean());
                // A false value read from the wire overwrites a true already held by a merged-in
                // instance.
                value.accept = (tmp2);
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildJoinAcceptRequest val3 = new WelriMex.Logic.GuildJoinAcceptRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val3, source);
                    value = val3;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildJoinAcceptRequest val4 = new WelriMex.Logic.GuildJoinAcceptRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val4, source);
            value = val4;
        }
        return value;
    }

    /// <summary>
    /// Field-less message: only the type check runs.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildJoinAcceptResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildJoinAcceptResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildJoinAcceptResult), value.GetType());
    }

    /// <summary>
    /// Discards every field. The returned instance carries no data from the payload.
    /// </summary>
    private static WelriMex.Logic.GuildJoinAcceptResult Read(WelriMex.Logic.GuildJoinAcceptResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(value == null) {
                WelriMex.Logic.GuildJoinAcceptResult val1 = new WelriMex.Logic.GuildJoinAcceptResult()
;
                ProtoBuf.ProtoReader.NoteObject(val1, source);
                value = val1;
            }
            source.SkipField();
        }
        if(value == null) {
            WelriMex.Logic.GuildJoinAcceptResult val2 = new WelriMex.Logic.GuildJoinAcceptResult()
;
            ProtoBuf.ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

    /// <summary>
    /// guildIds is written unpacked like recommendFriends, with one field-1 Variant entry per id.
    /// The list [7, 8] gives the bytes 0x08 0x07 0x08 0x08, and a null or empty list gives nothing.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildDataRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildDataRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildDataRequest), value.GetType());
        System.Collections.Generic.List<ulong> tmp1 = value.guildIds;
        if(tmp1 != null) {
            System.Collections.Generic.List<ulong> val1 = tmp1;
            System.Collections.Generic.List<ulong>.Enumerator enumerator = val1.GetEnumerator()
;
            try {
                while (enumerator.MoveNext()) {
                    ulong val = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteUInt64(val, dest);
                }
            }
            finally {
                enumerator.Dispose();
            }
        }
        else  {
        }
    }

    /// <summary>
    /// Reads guildIds with the same packed-or-unpacked logic as the recommendFriends reader and
    /// appends to any list the instance already holds.
    /// </summary>
    private static WelriMex.Logic.GuildDataRequest Read(WelriMex.Logic.GuildDataRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildDataRequest val1 = new WelriMex.Logic.GuildDataRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                System.Collections.Generic.List<ulong> tmp1 = value.guildIds;
                System.Collections.Generic.List<ulong> val2 = tmp1;
                if(tmp1 == null) tmp1 = new System.Collections.Generic.List<ulong>();
                // A String wire type here means a packed block of varints. Any other wire type is
                // taken as a single unpacked value.
                if(source.WireType != ProtoBuf.WireType.String) {
                    int val = source.FieldNumber;
                    do {
                        tmp1.Add((source.ReadUInt64()));
                    } while(source.TryReadFieldHeader(val));
                }
                else  {
                    ProtoBuf.SubItemToken val3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) {
                        tmp1.Add((source.ReadUInt64()));
                    }
                    ProtoBuf.ProtoReader.EndSubItem(val3, source);
                }
                // Only a list created above is stored back. An existing list was already filled in
                // place.
                val2 = (val2 == tmp1) ? null : tmp1;
                if(val2 != null) value.guildIds = val2;
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildDataRequest val4 = new WelriMex.Logic.GuildDataRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val4, source);
                    value = val4;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildDataRequest val5 = new WelriMex.Logic.GuildDataRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val5, source);
            value = val5;
        }
        return value;
    }

    /// <summary>
    /// Each GuildInfo is written as a nested message: a field-1 String header, then StartSubItem,
    /// the GuildInfo overload of Write, and EndSubItem, which together frame the item with its byte
    /// length.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildDataResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildDataResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildDataResult), value.GetType());
        System.Collections.Generic.List<WelriMex.Logic.GuildInfo> tmp1 = value.guildInfos;
        if(tmp1 != null) {
            System.Collections.Generic.List<WelriMex.Logic.GuildInfo> val1 = tmp1;
            System.Collections.Generic.List<WelriMex.Logic.GuildInfo>.Enumerator enumerator1 = val1.GetEnumerator()
;
            try {
                while (enumerator1.MoveNext()) {
                    WelriMex.Logic.GuildInfo val = enumerator1.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // StartSubItem and EndSubItem must stay paired around the nested Write.
                    // EndSubItem uses the token to close the item, so a missing call would leave
                    // the outer message framed wrongly.
                    ProtoBuf.SubItemToken val2 = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(val2, dest);
                }
            }
            finally {
                enumerator1.Dispose();
            }
        }
        else  {
        }
    }

    /// <summary>
    /// Nested messages are not read in packed form, so unlike the ulong lists there is no wire-type
    /// branch. Every element is expected as its own length-delimited item.
    /// </summary>
    private static WelriMex.Logic.GuildDataResult Read(WelriMex.Logic.GuildDataResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildDataResult val1 = new WelriMex.Logic.GuildDataResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                System.Collections.Generic.List<WelriMex.Logic.GuildInfo> tmp1 = value.guildInfos;
                System.Collections.Generic.List<WelriMex.Logic.GuildInfo> val2 = tmp1;
                if(tmp1 == null) tmp1 = new System.Collections.Generic.List<WelriMex.Logic.GuildInfo>();
                {
                    int val = source.FieldNumber;
                    // The do-while gathers consecutive field-1 items. A field-1 item that comes
                    // after some other field starts this branch again and still appends to the
                    // same list, because the member by then holds it.
                    do {
                        ProtoBuf.SubItemToken val3 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element is read starting from default(GuildInfo), never from an
                        // item already in the list. Between StartSubItem and EndSubItem, that
                        // overload's header loop stops at the item's end.
                        WelriMex.Logic.GuildInfo item = Read(default(WelriMex.Logic.GuildInfo), source);
                        ProtoBuf.ProtoReader.EndSubItem(val3, source);
                        tmp1.Add(item);
                    } while (source.TryReadFieldHeader(val));
                }
                val2 = (val2 == tmp1) ? null : tmp1;
                // Only a new list is assigned back to the member. Appending to an existing
                // guildInfos list needs no store.
                if(val2 != null) value.guildInfos = val2;
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildDataResult val4 = new WelriMex.Logic.GuildDataResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val4, source);
                    value = val4;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildDataResult val5 = new WelriMex.Logic.GuildDataResult()
;
            ProtoBuf.ProtoReader.NoteObject(val5, source);
            value = val5;
        }
        return value;
    }

    /// <summary>
    /// guildId is field 1 Variant and is written only when nonzero, the same encoding as
    /// GuildJoinRequest.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildMemberDataRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildMemberDataRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildMemberDataRequest), value.GetType());
        ulong tmp1 = value.guildId;
        if(tmp1 != 0ul) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt64(tmp1, dest);
        }
        else  {
        }
    }

    /// <summary>
    /// Decodes field 1 into guildId. Unknown fields are skipped but still cause the instance to be
    /// created.
    /// </summary>
    private static WelriMex.Logic.GuildMemberDataRequest Read(WelriMex.Logic.GuildMemberDataRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildMemberDataRequest val1 = new WelriMex.Logic.GuildMemberDataRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                ulong tmp1;
                tmp1 = (source.ReadUInt64());
                value.guildId = (tmp1);
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildMemberDataRequest val2 = new WelriMex.Logic.GuildMemberDataRequest()
;
                    ProtoBuf.ProtoReader.NoteObject(val2, source);
                    value = val2;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildMemberDataRequest val3 = new WelriMex.Logic.GuildMemberDataRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val3, source);
            value = val3;
        }
        return value;
    }

    /// <summary>
    /// memberInfos is written like guildInfos: one length-delimited field-1 item per
    /// GuildMemberInfo, each body produced by that type's Write overload.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildMemberDataResult value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildMemberDataResult)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildMemberDataResult), value.GetType());
        System.Collections.Generic.List<WelriMex.Logic.GuildMemberInfo> tmp1 = value.memberInfos;
        if(tmp1 != null) {
            System.Collections.Generic.List<WelriMex.Logic.GuildMemberInfo> val1 = tmp1;
            System.Collections.Generic.List<WelriMex.Logic.GuildMemberInfo>.Enumerator enumerator1 = val1.GetEnumerator()
;
            try {
                while (enumerator1.MoveNext()) {
                    WelriMex.Logic.GuildMemberInfo val = enumerator1.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // The token from StartSubItem must reach the matching EndSubItem so each
                    // member item's length is closed before the next header.
                    ProtoBuf.SubItemToken val2 = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(val2, dest);
                }
            }
            finally {
                enumerator1.Dispose();
            }
        }
        else  {
        }
    }

    /// <summary>
    /// Mirrors the GuildDataResult reader for GuildMemberInfo, appending items to the existing
    /// memberInfos list or to a newly created one.
    /// </summary>
    private static WelriMex.Logic.GuildMemberDataResult Read(WelriMex.Logic.GuildMemberDataResult value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(value == null) {
                    WelriMex.Logic.GuildMemberDataResult val1 = new WelriMex.Logic.GuildMemberDataResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val1, source);
                    value = val1;
                }
                System.Collections.Generic.List<WelriMex.Logic.GuildMemberInfo> tmp1 = value.memberInfos;
                System.Collections.Generic.List<WelriMex.Logic.GuildMemberInfo> val2 = tmp1;
                if(tmp1 == null) tmp1 = new System.Collections.Generic.List<WelriMex.Logic.GuildMemberInfo>();
                {
                    int val = source.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken val3 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each member entry is read starting from default(GuildMemberInfo), inside
                        // the bounds set by StartSubItem.
                        WelriMex.Logic.GuildMemberInfo item = Read(default(WelriMex.Logic.GuildMemberInfo), source);
                        ProtoBuf.ProtoReader.EndSubItem(val3, source);
                        tmp1.Add(item);
                    } while (source.TryReadFieldHeader(val));
                }
                val2 = (val2 == tmp1) ? null : tmp1;
                // Stores the list only when it was created here, keeping a caller-supplied list
                // object in place.
                if(val2 != null) value.memberInfos = val2;
            }
            else  {
                if(value == null) {
                    WelriMex.Logic.GuildMemberDataResult val4 = new WelriMex.Logic.GuildMemberDataResult()
;
                    ProtoBuf.ProtoReader.NoteObject(val4, source);
                    value = val4;
                }
                source.SkipField();
            }
        }
        if(value == null) {
            WelriMex.Logic.GuildMemberDataResult val5 = new WelriMex.Logic.GuildMemberDataResult()
;
            ProtoBuf.ProtoReader.NoteObject(val5, source);
            value = val5;
        }
        return value;
    }

    /// <summary>
    /// Field-less message: nothing is written after the exact-type check.
    /// </summary>
    private static void Write(WelriMex.Logic.GuildAttendanceRequest value, ProtoBuf.ProtoWriter dest) {
        if (value.GetType() != typeof(WelriMex.Logic.GuildAttendanceRequest)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildAttendanceRequest), value.GetType());
    }

    /// <summary>
    /// Skips any fields present and returns an instance, creating and registering one when value is
    /// null.
    /// </summary>
    private static WelriMex.Logic.GuildAttendanceRequest Read(WelriMex.Logic.GuildAttendanceRequest value, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if(value == null) {
                WelriMex.Logic.GuildAttendanceRequest val1 = new WelriMex.Logic.GuildAttendanceRequest()
;
                ProtoBuf.ProtoReader.NoteObject(val1, source);
                value = val1;
            }
            source.SkipField();
        }
        // An empty payload reaches this block with value still null, so a new instance is created
        // and returned.
        if(value == null) {
            WelriMex.Logic.GuildAttendanceRequest val2 = new WelriMex.Logic.GuildAttendanceRequest()
;
            ProtoBuf.ProtoReader.NoteObject(val2, source);
            value = val2;
        }
        return value;
    }

}
