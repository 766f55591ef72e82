/*
 * Encodes and decodes the post box and PVP request and result messages in protocol buffer wire
 * format, using protobuf-net's ProtoReader and ProtoWriter inside a partial TypeModel. Each Write
 * overload first checks that the object is exactly the declared type, then emits only fields with
 * non-default values, handing nested messages to the matching Write overload inside a
 * length-delimited sub-item. Each Read overload loops over field headers until the reader reports
 * none left, creating and registering the target object the first time it is needed, handling
 * known field numbers and skipping the rest. Nested and repeated messages recurse into the
 * matching Read overloads between StartSubItem and EndSubItem, so those calls must stay paired
 * with the same token. When no object is passed in and the stream is empty, a fresh instance is
 * still returned rather than null.
 */
using WelriMex.Logic;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
#pragma warning disable CS0612, CS3021
    public sealed partial class ProtobufSerializer : TypeModel
    {
        /// <summary>
        /// No field numbers are recognised for this message, so every incoming field is skipped.
        /// The result is the object passed in, or a new empty one, whatever the payload held.
        /// </summary>
        private static PlatformOverwriteResult Read(PlatformOverwriteResult obj, ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the next field number, or 0 at the end of the current
            // message or sub-item, and that 0 ends the loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    PlatformOverwriteResult local1 = new PlatformOverwriteResult();
                    // NoteObject registers the new instance with the reader as soon as it exists.
                    // Creation is lazy, so an object supplied by the caller is reused and filled
                    // in instead of being replaced.
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                // Unknown fields must be consumed so the reader stays aligned. Without this call,
                // the next ReadFieldHeader would parse payload bytes as if they were a header.
                source.SkipField();
            }
            // Reached only when the stream held no fields and the caller passed null; the empty
            // message still decodes to a usable default instance.
            if (obj == null)
            {
                PlatformOverwriteResult local3 = new PlatformOverwriteResult();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// Writes posts as an unpacked repeated field 1, with one varint header and one value per
        /// element. A list of three ids therefore produces three header/value pairs, while a null
        /// or empty list writes nothing at all.
        /// </summary>
        private static void Write(PostBoxReceiveRequest obj, ProtoWriter dest)
        {
            // An exact type match is required. A subclass instance goes to ThrowUnexpectedSubtype
            // instead of being encoded with only its base-class fields.
            if (ReferenceEquals(obj.GetType(), typeof(PostBoxReceiveRequest)))
            {
                List<ulong> posts = obj.posts;
                if (posts != null)
                {
                    List<ulong>.Enumerator enumerator;
                    using (enumerator = posts.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ulong num = enumerator.Current;
                            // Field 1 uses the Variant wire type. The reader below accepts this
                            // unpacked form as well as the packed form.
                            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                            ProtoWriter.WriteUInt64(num, dest);
                        }
                    }
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PostBoxReceiveRequest), obj.GetType());
            }
        }

        /// <summary>
        /// Adds decoded values to posts instead of replacing the list, and accepts the ids either
        /// packed or unpacked.
        /// </summary>
        private static PostBoxReceiveRequest Read(PostBoxReceiveRequest obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Any field other than 1 is skipped after the object is ensured, so messages
                // carrying extra fields still decode.
                if (num != 1)
                {
                    if (obj == null)
                    {
                        PostBoxReceiveRequest local5 = new PostBoxReceiveRequest();
                        ProtoReader.NoteObject(local5, source);
                        obj = local5;
                    }
                    source.SkipField();
                    continue;
                }
                if (obj == null)
                {
                    PostBoxReceiveRequest local1 = new PostBoxReceiveRequest();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                // list2 keeps the original reference so that afterwards the code can tell whether
                // a new list had to be created.
                List<ulong> list = obj.posts;
                List<ulong> list2 = list;
                if (list == null)
                {
                    list = new List<ulong>();
                }
                // A non-string wire type means unpacked encoding. The first value belongs to the
                // header already read, and TryReadFieldHeader keeps going only while the next
                // header has the same field number. Example: headers 1, 1, 1 then 2 yield three
                // values and leave field 2 for the outer loop.
                if (source.WireType != WireType.String)
                {
                    int field = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadUInt64());
                    }
                    while (source.TryReadFieldHeader(field));
                }
                else
                {
                    // The length-delimited wire type means packed encoding. All varints sit inside
                    // one sub-item, and HasSubValue reports whether another one remains before its
                    // end.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        list.Add(source.ReadUInt64());
                    }
                    // EndSubItem with the token from StartSubItem returns the reader to the
                    // enclosing message's bounds. Skipping it would leave later headers read
                    // against the wrong limit.
                    ProtoReader.EndSubItem(token, source);
                }
                // If posts already held a list, values were appended to it in place and nothing is
                // assigned; only a newly created list is stored back. Example: an existing [5]
                // plus incoming 7 and 9 becomes [5, 7, 9] in the same list object.
                list2 = ReferenceEquals(list2, list) ? null : list;
                if (list2 != null)
                {
                    obj.posts = list2;
                }
            }
            if (obj == null)
            {
                PostBoxReceiveRequest local3 = new PostBoxReceiveRequest();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// rewardResult is written as field 1 with a length-delimited wire type. A null reward
        /// omits the field, and the reader then leaves whatever value the target already had.
        /// </summary>
        private static void Write(PostBoxReceiveResult obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PostBoxReceiveResult)))
            {
                RewardResultInfo rewardResult = obj.rewardResult;
                if (rewardResult != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // StartSubItem opens the length-prefixed region for the nested message and
                    // EndSubItem closes it. The bytes in between come from the RewardResultInfo
                    // Write overload, which the argument's static type selects.
                    SubItemToken token = ProtoWriter.StartSubItem(rewardResult, dest);
                    Write(rewardResult, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PostBoxReceiveResult), obj.GetType());
            }
        }

        /// <summary>
        /// Field 1 is merged into the existing rewardResult rather than replacing it. Other field
        /// numbers are skipped.
        /// </summary>
        private static PostBoxReceiveResult Read(PostBoxReceiveResult obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (obj == null)
                    {
                        PostBoxReceiveResult local4 = new PostBoxReceiveResult();
                        ProtoReader.NoteObject(local4, source);
                        obj = local4;
                    }
                    source.SkipField();
                    continue;
                }
                if (obj == null)
                {
                    PostBoxReceiveResult local1 = new PostBoxReceiveResult();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                // The current instance, which may be null, is handed to the nested Read. A second
                // occurrence of field 1 therefore merges into the same object instead of
                // discarding the first.
                RewardResultInfo instance = obj.rewardResult;
                SubItemToken token = ProtoReader.StartSubItem(source);
                RewardResultInfo local5 = Read(instance, source);
                ProtoReader.EndSubItem(token, source);
                RewardResultInfo local3 = local5;
                // Only a non-null result is stored, so the field is never cleared by reading.
                if (local3 != null)
                {
                    obj.rewardResult = local3;
                }
            }
            if (obj == null)
            {
                PostBoxReceiveResult local2 = new PostBoxReceiveResult();
                ProtoReader.NoteObject(local2, source);
                obj = local2;
            }
            return obj;
        }

        /// <summary>
        /// The message has no encoded fields, so a valid instance writes zero bytes and only the
        /// exact-type check runs.
        /// </summary>
        private static void Write(PostBoxDataRequest obj, ProtoWriter dest)
        {
            if (!ReferenceEquals(obj.GetType(), typeof(PostBoxDataRequest)))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PostBoxDataRequest), obj.GetType());
            }
        }

        /// <summary>
        /// Like the other field-less readers, this consumes and discards everything up to the end
        /// of the message.
        /// </summary>
        private static PostBoxDataRequest Read(PostBoxDataRequest obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    PostBoxDataRequest local1 = new PostBoxDataRequest();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                PostBoxDataRequest local3 = new PostBoxDataRequest();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// Repeated sub-messages cannot be packed, so each PostInfo gets its own field 1 header and
        /// length-prefixed body, in list order.
        /// </summary>
        private static void Write(PostBoxDataResult obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PostBoxDataResult)))
            {
                List<PostInfo> postList = obj.postList;
                if (postList != null)
                {
                    List<PostInfo>.Enumerator enumerator;
                    using (enumerator = postList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            PostInfo item = enumerator.Current;
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                            Write(item, dest);
                            ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PostBoxDataResult), obj.GetType());
            }
        }

        /// <summary>
        /// Each occurrence of field 1 becomes one PostInfo appended to postList, and entries
        /// already in the list are kept.
        /// </summary>
        private static PostBoxDataResult Read(PostBoxDataResult obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (obj == null)
                    {
                        PostBoxDataResult local6 = new PostBoxDataResult();
                        ProtoReader.NoteObject(local6, source);
                        obj = local6;
                    }
                    source.SkipField();
                    continue;
                }
                if (obj == null)
                {
                    PostBoxDataResult local1 = new PostBoxDataResult();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                List<PostInfo> list = obj.postList;
                List<PostInfo> list2 = list;
                if (list == null)
                {
                    list = new List<PostInfo>();
                }
                // The field number is captured before the loop because TryReadFieldHeader needs it
                // to recognise the next element of this repeated field.
                int field = source.FieldNumber;
                do
                {
                    List<PostInfo> local7 = list;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Null is passed so that every element decodes into its own new PostInfo,
                    // instead of merging into the one read before it.
                    PostInfo local8 = Read((PostInfo) null, source);
                    ProtoReader.EndSubItem(token, source);
                    local7.Add(local8);
                }
                while (source.TryReadFieldHeader(field));
                // Same rule as for posts: an existing list was extended in place, and only a list
                // created here is assigned to postList.
                list2 = ReferenceEquals(list2, list) ? null : list;
                if (list2 != null)
                {
                    obj.postList = list2;
                }
            }
            if (obj == null)
            {
                PostBoxDataResult local3 = new PostBoxDataResult();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// This type writes no fields; only the exact-type check runs.
        /// </summary>
        private static void Write(PVPDataRequest obj, ProtoWriter dest)
        {
            if (!ReferenceEquals(obj.GetType(), typeof(PVPDataRequest)))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPDataRequest), obj.GetType());
            }
        }

        /// <summary>
        /// Every field is skipped, so any payload decodes to an instance with default state.
        /// </summary>
        private static PVPDataRequest Read(PVPDataRequest obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    PVPDataRequest local1 = new PVPDataRequest();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                PVPDataRequest local4 = new PVPDataRequest();
                ProtoReader.NoteObject(local4, source);
                obj = local4;
            }
            return obj;
        }

        /// <summary>
        /// Writes fields 1 to 3 in number order. rank and length are omitted when they are 0, so
        /// after decoding 0 and absent look the same. Example: rank 12 with length 0 writes only
        /// field 2.
        /// </summary>
        private static void Write(PVPDataResult obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPDataResult)))
            {
                PVPInfo pvpInfo = obj.pvpInfo;
                if (pvpInfo != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(pvpInfo, dest);
                    Write(pvpInfo, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
                long rank = obj.rank;
                // WriteInt64 with the Variant wire type uses no zigzag encoding, so a negative
                // rank takes the full ten-byte varint.
                if (rank != 0L)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(rank, dest);
                }
                long length = obj.length;
                if (length != 0L)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(length, dest);
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPDataResult), obj.GetType());
            }
        }

        /// <summary>
        /// Handles field numbers 1, 2 and 3 through nested checks. Scalar fields are overwritten
        /// each time they appear, so if field 2 is repeated, the last value wins.
        /// </summary>
        private static PVPDataResult Read(PVPDataResult obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (num != 3)
                        {
                            if (obj == null)
                            {
                                PVPDataResult local6 = new PVPDataResult();
                                ProtoReader.NoteObject(local6, source);
                                obj = local6;
                            }
                            source.SkipField();
                            continue;
                        }
                        if (obj == null)
                        {
                            PVPDataResult local3 = new PVPDataResult();
                            ProtoReader.NoteObject(local3, source);
                            obj = local3;
                        }
                        // ReadInt64 mirrors the plain varint that the writer produces with
                        // WriteInt64 for field 3.
                        obj.length = source.ReadInt64();
                        continue;
                    }
                    if (obj == null)
                    {
                        PVPDataResult local2 = new PVPDataResult();
                        ProtoReader.NoteObject(local2, source);
                        obj = local2;
                    }
                    obj.rank = source.ReadInt64();
                    continue;
                }
                if (obj == null)
                {
                    PVPDataResult local1 = new PVPDataResult();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                // pvpInfo is merged just like rewardResult: the existing instance goes to the
                // nested Read and a non-null result is stored.
                PVPInfo instance = obj.pvpInfo;
                SubItemToken token = ProtoReader.StartSubItem(source);
                PVPInfo local5 = Read(instance, source);
                ProtoReader.EndSubItem(token, source);
                PVPInfo info = local5;
                if (info != null)
                {
                    obj.pvpInfo = info;
                }
            }
            if (obj == null)
            {
                PVPDataResult local4 = new PVPDataResult();
                ProtoReader.NoteObject(local4, source);
                obj = local4;
            }
            return obj;
        }

        /// <summary>
        /// start and stop go out as fields 1 and 2, and each is skipped when it is zero. Example:
        /// start 0 and stop 49 send only field 2.
        /// </summary>
        private static void Write(PVPRankingRequest obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPRankingRequest)))
            {
                long start = obj.start;
                if (start != 0L)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(start, dest);
                }
                long stop = obj.stop;
                if (stop != 0L)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(stop, dest);
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPRankingRequest), obj.GetType());
            }
        }

        /// <summary>
        /// A field missing from the stream leaves the target's current value, which is 0 on an
        /// object created here.
        /// </summary>
        private static PVPRankingRequest Read(PVPRankingRequest obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (obj == null)
                        {
                            PVPRankingRequest local6 = new PVPRankingRequest();
                            ProtoReader.NoteObject(local6, source);
                            obj = local6;
                        }
                        source.SkipField();
                        continue;
                    }
                    if (obj == null)
                    {
                        PVPRankingRequest local2 = new PVPRankingRequest();
                        ProtoReader.NoteObject(local2, source);
                        obj = local2;
                    }
                    obj.stop = source.ReadInt64();
                    continue;
                }
                if (obj == null)
                {
                    PVPRankingRequest local1 = new PVPRankingRequest();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                // This is the last branch of the loop body, so no continue is needed before the
                // next header is read.
                obj.start = source.ReadInt64();
            }
            if (obj == null)
            {
                PVPRankingRequest local3 = new PVPRankingRequest();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// A null list and an empty list produce identical output, and a decoder sees neither as
        /// present.
        /// </summary>
        private static void Write(PVPRankingResult obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPRankingResult)))
            {
                List<RankingInfo> rankingInfos = obj.rankingInfos;
                if (rankingInfos != null)
                {
                    List<RankingInfo>.Enumerator enumerator;
                    using (enumerator = rankingInfos.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            RankingInfo item = enumerator.Current;
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                            Write(item, dest);
                            ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPRankingResult), obj.GetType());
            }
        }

        /// <summary>
        /// Follows the same append-in-place rule as postList. Decoding into an object that already
        /// has rankings extends that list instead of replacing it.
        /// </summary>
        private static PVPRankingResult Read(PVPRankingResult obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (obj == null)
                    {
                        PVPRankingResult local6 = new PVPRankingResult();
                        ProtoReader.NoteObject(local6, source);
                        obj = local6;
                    }
                    source.SkipField();
                    continue;
                }
                if (obj == null)
                {
                    PVPRankingResult local1 = new PVPRankingResult();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                List<RankingInfo> list = obj.rankingInfos;
                List<RankingInfo> list2 = list;
                if (list == null)
                {
                    list = new List<RankingInfo>();
                }
                int field = source.FieldNumber;
                do
                {
                    List<RankingInfo> local7 = list;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // Each RankingInfo element is decoded into a new instance, passing null as the
                    // target.
                    RankingInfo local8 = Read((RankingInfo) null, source);
                    ProtoReader.EndSubItem(token, source);
                    local7.Add(local8);
                }
                while (source.TryReadFieldHeader(field));
                list2 = ReferenceEquals(list2, list) ? null : list;
                if (list2 != null)
                {
                    obj.rankingInfos = list2;
                }
            }
            if (obj == null)
            {
                PVPRankingResult local3 = new PVPRankingResult();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// Writes uids element by element as unpacked field 1 varints, the same layout as posts.
        /// </summary>
        private static void Write(PVPUserRankingRequest obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPUserRankingRequest)))
            {
                List<ulong> uids = obj.uids;
                if (uids != null)
                {
                    List<ulong>.Enumerator enumerator;
                    using (enumerator = uids.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ulong num = enumerator.Current;
                            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                            ProtoWriter.WriteUInt64(num, dest);
                        }
                    }
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPUserRankingRequest), obj.GetType());
            }
        }

        /// <summary>
        /// Accepts uids packed or unpacked, and keeps any ids already present on the object.
        /// </summary>
        private static PVPUserRankingRequest Read(PVPUserRankingRequest obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (obj == null)
                    {
                        PVPUserRankingRequest local5 = new PVPUserRankingRequest();
                        ProtoReader.NoteObject(local5, source);
                        obj = local5;
                    }
                    source.SkipField();
                    continue;
                }
                if (obj == null)
                {
                    PVPUserRankingRequest local1 = new PVPUserRankingRequest();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                List<ulong> list = obj.uids;
                List<ulong> list2 = list;
                if (list == null)
                {
                    list = new List<ulong>();
                }
                // The wire type of the header just read decides which form follows: Variant for
                // individual values, String for one packed block.
                if (source.WireType != WireType.String)
                {
                    int field = source.FieldNumber;
                    do
                    {
                        list.Add(source.ReadUInt64());
                    }
                    while (source.TryReadFieldHeader(field));
                }
                else
                {
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        list.Add(source.ReadUInt64());
                    }
                    ProtoReader.EndSubItem(token, source);
                }
                // A list that existed beforehand was filled in place; only a list created here is
                // stored in uids.
                list2 = ReferenceEquals(list2, list) ? null : list;
                if (list2 != null)
                {
                    obj.uids = list2;
                }
            }
            if (obj == null)
            {
                PVPUserRankingRequest local3 = new PVPUserRankingRequest();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// Writes rankingInfos with the same layout as the ranking result, one length-prefixed
        /// field 1 per entry.
        /// </summary>
        private static void Write(PVPUserRankingResult obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPUserRankingResult)))
            {
                List<RankingInfo> rankingInfos = obj.rankingInfos;
                if (rankingInfos != null)
                {
                    List<RankingInfo>.Enumerator enumerator;
                    using (enumerator = rankingInfos.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            RankingInfo item = enumerator.Current;
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                            Write(item, dest);
                            ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPUserRankingResult), obj.GetType());
            }
        }

        /// <summary>
        /// Appends one new RankingInfo per field 1 occurrence to rankingInfos, leaving existing
        /// entries in place.
        /// </summary>
        private static PVPUserRankingResult Read(PVPUserRankingResult obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (obj == null)
                    {
                        PVPUserRankingResult local6 = new PVPUserRankingResult();
                        ProtoReader.NoteObject(local6, source);
                        obj = local6;
                    }
                    source.SkipField();
                    continue;
                }
                if (obj == null)
                {
                    PVPUserRankingResult local1 = new PVPUserRankingResult();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                List<RankingInfo> list = obj.rankingInfos;
                List<RankingInfo> list2 = list;
                if (list == null)
                {
                    list = new List<RankingInfo>();
                }
                // TryReadFieldHeader compares against this field number, so a different field that
                // follows ends the element loop without being consumed.
                int field = source.FieldNumber;
                do
                {
                    List<RankingInfo> local7 = list;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    RankingInfo local8 = Read((RankingInfo) null, source);
                    ProtoReader.EndSubItem(token, source);
                    local7.Add(local8);
                }
                while (source.TryReadFieldHeader(field));
                // The object is updated only when a new list was created, because an existing list
                // already holds the appended entries.
                list2 = ReferenceEquals(list2, list) ? null : list;
                if (list2 != null)
                {
                    obj.rankingInfos = list2;
                }
            }
            if (obj == null)
            {
                PVPUserRankingResult local3 = new PVPUserRankingResult();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// isRematch is written only when it is true, as a varint 1 under field 1, so false and
        /// absent decode the same.
        /// </summary>
        private static void Write(PVPMatchRequest obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPMatchRequest)))
            {
                bool isRematch = obj.isRematch;
                if (isRematch)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteBoolean(isRematch, dest);
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPMatchRequest), obj.GetType());
            }
        }

        /// <summary>
        /// Field 1 sets isRematch from ReadBoolean, which turns a varint 0 into false and a
        /// non-zero varint into true.
        /// </summary>
        private static PVPMatchRequest Read(PVPMatchRequest obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (obj == null)
                    {
                        PVPMatchRequest local4 = new PVPMatchRequest();
                        ProtoReader.NoteObject(local4, source);
                        obj = local4;
                    }
                    source.SkipField();
                    continue;
                }
                if (obj == null)
                {
                    PVPMatchRequest local1 = new PVPMatchRequest();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                obj.isRematch = source.ReadBoolean();
            }
            if (obj == null)
            {
                PVPMatchRequest local3 = new PVPMatchRequest();
                ProtoReader.NoteObject(local3, source);
                obj = local3;
            }
            return obj;
        }

        /// <summary>
        /// ranking in field 2 is a signed 64-bit varint, and point in field 3 is an unsigned 32-bit
        /// varint; each is omitted at 0.
        /// </summary>
        private static void Write(PVPMatchResult obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPMatchResult)))
            {
                PVPMatchInfo matchInfo = obj.matchInfo;
                if (matchInfo != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(matchInfo, dest);
                    Write(matchInfo, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
                // A ranking of 0 is indistinguishable from a missing ranking once decoded.
                long ranking = obj.ranking;
                if (ranking != 0L)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(ranking, dest);
                }
                uint point = obj.point;
                if (point != 0)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteUInt32(point, dest);
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPMatchResult), obj.GetType());
            }
        }

        /// <summary>
        /// Decodes matchInfo by merging it, and sets ranking and point with readers whose types
        /// mirror the writer above.
        /// </summary>
        private static PVPMatchResult Read(PVPMatchResult obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        if (num != 3)
                        {
                            if (obj == null)
                            {
                                PVPMatchResult local6 = new PVPMatchResult();
                                ProtoReader.NoteObject(local6, source);
                                obj = local6;
                            }
                            source.SkipField();
                            continue;
                        }
                        if (obj == null)
                        {
                            PVPMatchResult local3 = new PVPMatchResult();
                            ProtoReader.NoteObject(local3, source);
                            obj = local3;
                        }
                        // ReadUInt32 matches the WriteUInt32 used for field 3, so the unsigned
                        // range round-trips intact.
                        obj.point = source.ReadUInt32();
                        continue;
                    }
                    if (obj == null)
                    {
                        PVPMatchResult local2 = new PVPMatchResult();
                        ProtoReader.NoteObject(local2, source);
                        obj = local2;
                    }
                    obj.ranking = source.ReadInt64();
                    continue;
                }
                if (obj == null)
                {
                    PVPMatchResult local1 = new PVPMatchResult();
                    ProtoReader.NoteObject(local1, source);
                    obj = local1;
                }
                PVPMatchInfo instance = obj.matchInfo;
                SubItemToken token = ProtoReader.StartSubItem(source);
                // The existing matchInfo instance, if there is one, is filled in by the nested
                // Read.
                PVPMatchInfo local5 = Read(instance, source);
                ProtoReader.EndSubItem(token, source);
                PVPMatchInfo info = local5;
                if (info != null)
                {
                    obj.matchInfo = info;
                }
            }
            if (obj == null)
            {
                PVPMatchResult local4 = new PVPMatchResult();
                ProtoReader.NoteObject(local4, source);
                obj = local4;
            }
            return obj;
        }

        /// <summary>
        /// matchId is written as an unsigned varint under field 1 and skipped when it is 0, so an
        /// id of 0 goes out as an empty message.
        /// </summary>
        private static void Write(PVPEnterRequest obj, ProtoWriter dest)
        {
            if (ReferenceEquals(obj.GetType(), typeof(PVPEnterRequest)))
            {
                ulong matchId = obj.matchId;
                if (matchId != 0)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    ProtoWriter.WriteUInt64(matchId, dest);
                }
            }
            else
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PVPEnterRequest), obj.GetType());
            }
        }
    }
