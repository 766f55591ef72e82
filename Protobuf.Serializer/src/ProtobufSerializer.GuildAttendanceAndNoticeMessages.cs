/*
 * Serializes and deserializes a set of guild-related message types with the ProtoWriter and
 * ProtoReader primitives, one Write and one Read overload per type. Each Write first checks that
 * the object's runtime type is exactly the declared type. It then emits only fields that differ
 * from their default, each under a fixed field number and wire type. Each Read loops over field
 * headers, creates the object lazily and registers it with the reader, fills known fields and
 * skips unknown ones. Nested messages go inside sub-item tokens, and a repeated field is read as a
 * run of same-numbered entries appended to one list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using WelriMex.Logic;

public sealed partial class ProtobufSerializer : TypeModel
{
    /// <summary>
    /// Emits fields 1 to 5 as varints in ascending order, and leaves out any field holding its
    /// default (zero or false). A result with yesterday=0, today=3 and the rest zero produces only
    /// field 2 with value 3.
    /// </summary>
    private static void Write(GuildAttendanceResult obj, ProtoWriter dest)
    {
        // Matches the exact type, not assignability, so a subclass instance reaches
        // ThrowUnexpectedSubtype instead of being written with only the base fields.
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildAttendanceResult)))
        {
            ThrowUnexpectedSubtype(typeof(GuildAttendanceResult), obj.GetType());
        }
        // A value of 0 is not written, so a reader only ends up with 0 here because a fresh object
        // starts at 0. Merging into an existing object keeps whatever value that object already
        // had.
        uint yesterday = obj.yesterday;
        if (yesterday != 0u)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.Variant, writer:  dest);
            ProtoBuf.ProtoWriter.WriteUInt32(value:  yesterday, writer:  dest);
        }
        
        uint today = obj.today;
        if (today != 0u)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  2, wireType:  WireType.Variant, writer:  dest);
            ProtoBuf.ProtoWriter.WriteUInt32(value:  today, writer:  dest);
        }
        
        uint continuous = obj.continuous;
        if (continuous != 0u)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  3, wireType:  WireType.Variant, writer:  dest);
            ProtoBuf.ProtoWriter.WriteUInt32(value:  continuous, writer:  dest);
        }
        
        // The signed timestamp uses WriteInt64 as a plain varint, so a negative value takes the
        // full ten-byte varint form.
        long lastAttendanceTimestamp = obj.lastAttendanceTimestamp;
        if (lastAttendanceTimestamp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  4, wireType:  WireType.Variant, writer:  dest);
            ProtoBuf.ProtoWriter.WriteInt64(value:  lastAttendanceTimestamp, writer:  dest);
        }
        
        // isNew is the last field, so returning early when it is false only skips field 5. Any
        // field added later must go above this return, or it will be dropped whenever isNew is
        // false.
        bool isNew = obj.isNew;
        if (isNew == false)
        {
            return;
        }
        
        ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  5, wireType:  WireType.Variant, writer:  dest);
        ProtoBuf.ProtoWriter.WriteBoolean(value:  isNew, writer:  dest);
    }
    /// <summary>
    /// Merges into obj when one is passed in, and otherwise builds a new one. Only the fields
    /// present in the stream are overwritten.
    /// </summary>
    private static GuildAttendanceResult Read(GuildAttendanceResult obj, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns a value of zero or less when no field remains, and that ends the
        // loop.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // The instance is created inside the loop on the first header, so that NoteObject
            // registers it before any nested read. The check after the loop covers an empty
            // stream.
            if (obj == null)
            {
                obj = new GuildAttendanceResult();
                ProtoReader.NoteObject(obj, source);
            }
            switch (fieldNumber)
            {
                case 1:
                    obj.yesterday = source.ReadUInt32();
                    break;
                case 2:
                    obj.today = source.ReadUInt32();
                    break;
                case 3:
                    obj.continuous = source.ReadUInt32();
                    break;
                case 4:
                    obj.lastAttendanceTimestamp = source.ReadInt64();
                    break;
                case 5:
                    obj.isNew = source.ReadBoolean();
                    break;
                // Unknown field numbers are skipped rather than rejected, so data carrying extra
                // fields still reads.
                default:
                    source.SkipField();
                    break;
            }
        }
        // With no fields in the stream and no obj passed in, the caller still gets a new default
        // instance, never null.
        if (obj == null)
        {
            obj = new GuildAttendanceResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// This type has no fields, so a correct call writes nothing. Only a subtype instance goes on
    /// to ThrowUnexpectedSubtype.
    /// </summary>
    private static void Write(GuildAttendanceRewardRequest obj, ProtoWriter dest)
    {
        if(object.ReferenceEquals(obj.GetType(), typeof(GuildAttendanceRewardRequest))
         != false)
        {
                return;
        }
        
        ThrowUnexpectedSubtype(typeof(GuildAttendanceRewardRequest), obj.GetType());
    }
    /// <summary>
    /// Every field in the stream is unknown to this empty message and is skipped. The loop still
    /// runs so that the whole payload is consumed.
    /// </summary>
    private static GuildAttendanceRewardRequest Read(GuildAttendanceRewardRequest obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if (obj == null)
            {
                obj = new GuildAttendanceRewardRequest();
                ProtoReader.NoteObject(obj, source);
            }
            // Skipping advances past the field's value. Without it, the next ReadFieldHeader would
            // read value bytes as a header.
            source.SkipField();
        }
        if (obj == null)
        {
            obj = new GuildAttendanceRewardRequest();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes resultInfo as field 1, length-delimited. When resultInfo is null the message body is
    /// empty.
    /// </summary>
    private static void Write(GuildAttendanceRewardResult obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildAttendanceRewardResult)))
        {
            ThrowUnexpectedSubtype(typeof(GuildAttendanceRewardResult), obj.GetType());
        }
        RewardResultInfo resultInfo = obj.resultInfo;
        if (resultInfo == null)
        {
            return;
        }
        
        ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.String, writer:  dest);
        // StartSubItem and EndSubItem bracket the nested write so that its length prefix can cover
        // exactly the bytes the RewardResultInfo overload produces. The token must be passed back
        // unchanged.
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance:  resultInfo, writer:  dest);
        ProtobufSerializer.Write(resultInfo, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token:  token, writer:  dest);
    }
    /// <summary>
    /// Reads field 1 as a nested RewardResultInfo and merges it into any instance already on obj.
    /// Other fields are skipped.
    /// </summary>
    private static GuildAttendanceRewardResult Read(GuildAttendanceRewardResult obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildAttendanceRewardResult();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                // The sub-item token limits the nested Read to this field's length, so it stops at
                // the end of the embedded message and not at the end of the outer stream.
                SubItemToken token = ProtoReader.StartSubItem(source);
                // Passing the current obj.resultInfo lets a repeated field 1 merge into the same
                // nested object rather than replace it.
                RewardResultInfo resultInfo = Read(obj.resultInfo, source);
                ProtoReader.EndSubItem(token, source);
                // The assignment is guarded so that a null result never clears an existing value.
                if (resultInfo != null)
                {
                    obj.resultInfo = resultInfo;
                }
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildAttendanceRewardResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// No fields are written. The type check is the only work done here.
    /// </summary>
    private static void Write(GuildNoticeDataRequest obj, ProtoWriter dest)
    {
        if(object.ReferenceEquals(obj.GetType(), typeof(GuildNoticeDataRequest))
         != false)
        {
                return;
        }
        
        ThrowUnexpectedSubtype(typeof(GuildNoticeDataRequest), obj.GetType());
    }
    /// <summary>
    /// A field-less message: every incoming field is skipped, and an instance is always returned.
    /// </summary>
    private static GuildNoticeDataRequest Read(GuildNoticeDataRequest obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if (obj == null)
            {
                obj = new GuildNoticeDataRequest();
                ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
        }
        if (obj == null)
        {
            obj = new GuildNoticeDataRequest();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes each list element as its own field 1 entry (the repeated, unpacked form), so three
    /// notices produce three length-delimited entries. A null list writes nothing, and an empty
    /// list also writes nothing.
    /// </summary>
    private static void Write(GuildNoticeDataResult obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildNoticeDataResult)))
        {
            ThrowUnexpectedSubtype(typeof(GuildNoticeDataResult), obj.GetType());
        }
        List<GuildNoticeInfo> noticeInfos = obj.noticeInfos;
        if (noticeInfos == null)
        {
            return;
        }
        
        // Each element gets its own header and sub-item token. The reader recovers the element
        // count only by counting entries.
        foreach (GuildNoticeInfo noticeInfo in noticeInfos)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.String, writer:  dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance:  noticeInfo, writer:  dest);
            ProtobufSerializer.Write(noticeInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token:  token, writer:  dest);
        }
    }
    /// <summary>
    /// Collects every field 1 entry into noticeInfos, appending to any list obj already holds.
    /// Other fields are skipped.
    /// </summary>
    private static GuildNoticeDataResult Read(GuildNoticeDataResult obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildNoticeDataResult();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                // Reusing the existing list means that merging into a populated object appends the
                // new entries after the old ones instead of replacing them.
                List<GuildNoticeInfo> existing = obj.noticeInfos;
                List<GuildNoticeInfo> list = existing ?? new List<GuildNoticeInfo>();
                // The current field number is captured so that the inner loop only consumes
                // headers that repeat this same field.
                int field = source.FieldNumber;
                // Do-while because the first header has already been read by the outer loop.
                // TryReadFieldHeader then consumes the next header only when it matches. For
                // entries numbered 1,1,1,2 the inner loop reads three items and leaves field 2 for
                // the outer loop. For 1,2,1 the inner loop runs twice, and the second pass appends
                // to the list set on the first.
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    GuildNoticeInfo item = Read((GuildNoticeInfo)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list.Add(item);
                } while (source.TryReadFieldHeader(field));
                // The list is assigned only when it was newly created. A reused list is already
                // the object's own.
                if (!object.ReferenceEquals(existing, list))
                {
                    obj.noticeInfos = list;
                }
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildNoticeDataResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes notice as field 1 when it is not null. An empty string is still written, as a
    /// zero-length field, so null and empty stay distinct on the wire.
    /// </summary>
    private static void Write(GuildNoticeRequest obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildNoticeRequest)))
        {
            ThrowUnexpectedSubtype(typeof(GuildNoticeRequest), obj.GetType());
        }
        string notice = obj.notice;
        if(notice == null)
        {
                return;
        }
        
        ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.String, writer:  dest);
        ProtoBuf.ProtoWriter.WriteString(value:  notice, writer:  dest);
    }
    /// <summary>
    /// Reads field 1 as the notice text. The null check means a read can set the field but never
    /// clear it.
    /// </summary>
    private static GuildNoticeRequest Read(GuildNoticeRequest obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildNoticeRequest();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                string notice = source.ReadString();
                if (notice != null)
                {
                    obj.notice = notice;
                }
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildNoticeRequest();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes noticeId as an unsigned 64-bit varint under field 1, and leaves it out when it is
    /// zero.
    /// </summary>
    private static void Write(GuildNoticeResult obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildNoticeResult)))
        {
            ThrowUnexpectedSubtype(typeof(GuildNoticeResult), obj.GetType());
        }
        ulong noticeId = obj.noticeId;
        if (noticeId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.Variant, writer:  dest);
            ProtoBuf.ProtoWriter.WriteUInt64(value:  noticeId, writer:  dest);
        }
    }
    /// <summary>
    /// Overwrites noticeId from field 1 and skips any other field. With no field 1 present,
    /// noticeId keeps its prior or default value.
    /// </summary>
    private static GuildNoticeResult Read(GuildNoticeResult obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildNoticeResult();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                obj.noticeId = source.ReadUInt64();
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildNoticeResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// A field-less message, so nothing is written apart from the type check.
    /// </summary>
    private static void Write(GuildJoinDataRequest obj, ProtoWriter dest)
    {
        if(object.ReferenceEquals(obj.GetType(), typeof(GuildJoinDataRequest))
         != false)
        {
                return;
        }
        
        ThrowUnexpectedSubtype(typeof(GuildJoinDataRequest), obj.GetType());
    }
    /// <summary>
    /// Skips all fields and returns an instance even for an empty stream.
    /// </summary>
    private static GuildJoinDataRequest Read(GuildJoinDataRequest obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if (obj == null)
            {
                obj = new GuildJoinDataRequest();
                ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
        }
        if (obj == null)
        {
            obj = new GuildJoinDataRequest();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes each element of joinInfos as a separate field 1 sub-message, and writes nothing when
    /// the list is null.
    /// </summary>
    private static void Write(GuildJoinDataResult obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildJoinDataResult)))
        {
            ThrowUnexpectedSubtype(typeof(GuildJoinDataResult), obj.GetType());
        }
        List<GuildJoinInfo> joinInfos = obj.joinInfos;
        if (joinInfos == null)
        {
            return;
        }
        
        foreach (GuildJoinInfo joinInfo in joinInfos)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.String, writer:  dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance:  joinInfo, writer:  dest);
            ProtobufSerializer.Write(joinInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token:  token, writer:  dest);
        }
    }
    /// <summary>
    /// Collects each run of field 1 entries into joinInfos, reusing an existing list. It follows
    /// the same pattern as the notice list reader.
    /// </summary>
    private static GuildJoinDataResult Read(GuildJoinDataResult obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildJoinDataResult();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                // An existing list is appended to, not cleared, so reading into a reused object
                // accumulates entries.
                List<GuildJoinInfo> existing = obj.joinInfos;
                List<GuildJoinInfo> list = existing ?? new List<GuildJoinInfo>();
                int field = source.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    GuildJoinInfo item = Read((GuildJoinInfo)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list.Add(item);
                } while (source.TryReadFieldHeader(field));
                if (!object.ReferenceEquals(existing, list))
                {
                    obj.joinInfos = list;
                }
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildJoinDataResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// No fields are written for this message; the exact-type check is all the method does.
    /// </summary>
    private static void Write(GuildJoinRequestDataRequest obj, ProtoWriter dest)
    {
        if(object.ReferenceEquals(obj.GetType(), typeof(GuildJoinRequestDataRequest))
         != false)
        {
                return;
        }
        
        ThrowUnexpectedSubtype(typeof(GuildJoinRequestDataRequest), obj.GetType());
    }
    private static GuildJoinRequestDataRequest Read(GuildJoinRequestDataRequest obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if (obj == null)
            {
                obj = new GuildJoinRequestDataRequest();
                ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
        }
        if (obj == null)
        {
            obj = new GuildJoinRequestDataRequest();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Uses the same element type and field number as GuildJoinDataResult, so the two messages
    /// share an identical wire layout.
    /// </summary>
    private static void Write(GuildJoinRequestDataResult obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildJoinRequestDataResult)))
        {
            ThrowUnexpectedSubtype(typeof(GuildJoinRequestDataResult), obj.GetType());
        }
        List<GuildJoinInfo> joinInfos = obj.joinInfos;
        if (joinInfos == null)
        {
            return;
        }
        
        foreach (GuildJoinInfo joinInfo in joinInfos)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.String, writer:  dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance:  joinInfo, writer:  dest);
            ProtobufSerializer.Write(joinInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token:  token, writer:  dest);
        }
    }
    /// <summary>
    /// Appends every field 1 entry to joinInfos, creating the list only when obj has none.
    /// </summary>
    private static GuildJoinRequestDataResult Read(GuildJoinRequestDataResult obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildJoinRequestDataResult();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                List<GuildJoinInfo> existing = obj.joinInfos;
                List<GuildJoinInfo> list = existing ?? new List<GuildJoinInfo>();
                int field = source.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    GuildJoinInfo item = Read((GuildJoinInfo)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list.Add(item);
                } while (source.TryReadFieldHeader(field));
                if (!object.ReferenceEquals(existing, list))
                {
                    obj.joinInfos = list;
                }
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildJoinRequestDataResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes name as field 1 whenever it is non-null, and that includes an empty string.
    /// </summary>
    private static void Write(GuildNameChangeRequest obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildNameChangeRequest)))
        {
            ThrowUnexpectedSubtype(typeof(GuildNameChangeRequest), obj.GetType());
        }
        string name = obj.name;
        if(name == null)
        {
                return;
        }
        
        ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.String, writer:  dest);
        ProtoBuf.ProtoWriter.WriteString(value:  name, writer:  dest);
    }
    /// <summary>
    /// Takes name from field 1 and ignores every other field. A null read leaves the current name
    /// unchanged.
    /// </summary>
    private static GuildNameChangeRequest Read(GuildNameChangeRequest obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildNameChangeRequest();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                string name = source.ReadString();
                if (name != null)
                {
                    obj.name = name;
                }
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildNameChangeRequest();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// The result message carries no fields, so a matching type writes nothing.
    /// </summary>
    private static void Write(GuildNameChangeResult obj, ProtoWriter dest)
    {
        if(object.ReferenceEquals(obj.GetType(), typeof(GuildNameChangeResult))
         != false)
        {
                return;
        }
        
        ThrowUnexpectedSubtype(typeof(GuildNameChangeResult), obj.GetType());
    }
    private static GuildNameChangeResult Read(GuildNameChangeResult obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if (obj == null)
            {
                obj = new GuildNameChangeResult();
                ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
        }
        if (obj == null)
        {
            obj = new GuildNameChangeResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes desc as length-delimited field 1. A null desc produces an empty message body.
    /// </summary>
    private static void Write(GuildDescChangeRequest obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildDescChangeRequest)))
        {
            ThrowUnexpectedSubtype(typeof(GuildDescChangeRequest), obj.GetType());
        }
        string desc = obj.desc;
        if(desc == null)
        {
                return;
        }
        
        ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.String, writer:  dest);
        ProtoBuf.ProtoWriter.WriteString(value:  desc, writer:  dest);
    }
    /// <summary>
    /// Reads desc from field 1, guarded so that an existing value is never replaced by null, and
    /// skips every other field.
    /// </summary>
    private static GuildDescChangeRequest Read(GuildDescChangeRequest obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new GuildDescChangeRequest();
                ProtoReader.NoteObject(obj, source);
            }
            if (fieldNumber == 1)
            {
                string desc = source.ReadString();
                if (desc != null)
                {
                    obj.desc = desc;
                }
            }
            else
            {
                source.SkipField();
            }
        }
        if (obj == null)
        {
            obj = new GuildDescChangeRequest();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Has no fields to write. Only a subtype instance leads to the ThrowUnexpectedSubtype call.
    /// </summary>
    private static void Write(GuildDeskChangeResult obj, ProtoWriter dest)
    {
        if(object.ReferenceEquals(obj.GetType(), typeof(GuildDeskChangeResult))
         != false)
        {
                return;
        }
        
        ThrowUnexpectedSubtype(typeof(GuildDeskChangeResult), obj.GetType());
    }
    /// <summary>
    /// Consumes and discards every field, then returns obj or a new instance.
    /// </summary>
    private static GuildDeskChangeResult Read(GuildDeskChangeResult obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if (obj == null)
            {
                obj = new GuildDeskChangeResult();
                ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
        }
        if (obj == null)
        {
            obj = new GuildDeskChangeResult();
            ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes emblem as an unsigned varint under field 1 and omits it when it is zero. A reader
    /// therefore sees 0 and an absent field the same way.
    /// </summary>
    private static void Write(GuildEmblemChangeRequest obj, ProtoWriter dest)
    {
        if (!object.ReferenceEquals(obj.GetType(), typeof(GuildEmblemChangeRequest)))
        {
            ThrowUnexpectedSubtype(typeof(GuildEmblemChangeRequest), obj.GetType());
        }
        uint emblem = obj.emblem;
        if (emblem != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(fieldNumber:  1, wireType:  WireType.Variant, writer:  dest);
            ProtoBuf.ProtoWriter.WriteUInt32(value:  emblem, writer:  dest);
        }
    }
}
