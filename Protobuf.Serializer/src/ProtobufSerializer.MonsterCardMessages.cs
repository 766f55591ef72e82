/*
 * Converts monster-card and platform-change request and result messages to and from the Protocol
 * Buffers wire format through pairs of static Write and Read overloads, chosen by overload
 * resolution on each message's static type. Each writer first rejects any subclass of the exact
 * message type. It then emits only fields that differ from their default, so zero numbers, false
 * flags and null lists or sub-messages take no bytes at all. Each reader loops over field headers
 * until the reader reports the end of the current message, and creates the target object only when
 * it first needs one, registering it with NoteObject. Readers skip field numbers they do not
 * handle. Nested messages are bracketed by StartSubItem and EndSubItem, which must be called in
 * pairs, with the token from the start call handed to the end call.
 */
using System;
using System.Collections.Generic;

    /// <summary>Protocol Buffers serializer for .NET</summary>
    public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads a MonsterCardGradeUpgradeRequest with field 1 going to cardId and field 2 to
        /// material, both as unsigned 64-bit varints. A non-null obj is filled in place and
        /// returned. With a null obj, an instance is created on the first header of any kind, so a
        /// message holding only unknown fields still yields an object.
        /// </summary>
        private static WelriMex.Logic.MonsterCardGradeUpgradeRequest Read(WelriMex.Logic.MonsterCardGradeUpgradeRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns zero once the current message or sub-item has no fields
            // left, which ends the loop. A field number that appears twice is read twice, and the
            // later value overwrites the earlier one.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                // num is declared outside the switch and shared by both cases; each case assigns
                // it before use, so no value leaks from one field to the next.
                ulong num;
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // The object is created lazily inside each case rather than once
                            // before the loop, so a caller-supplied obj is reused as is.
                            // NoteObject registers the new instance with the reader before any of
                            // its fields are set.
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardGradeUpgradeRequest value = new WelriMex.Logic.MonsterCardGradeUpgradeRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // ReadUInt64 takes the whole varint as an unsigned 64-bit value, so
                            // cardId accepts the full ulong range with no further checking here.
                            num = source.ReadUInt64();
                            obj.cardId = num;
                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardGradeUpgradeRequest value2 = new WelriMex.Logic.MonsterCardGradeUpgradeRequest();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            num = source.ReadUInt64();
                            // material is stored exactly as read, with no range or lookup check in
                            // this method.
                            obj.material = num;
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardGradeUpgradeRequest value3 = new WelriMex.Logic.MonsterCardGradeUpgradeRequest();
                                ProtoBuf.ProtoReader.NoteObject(value3, source);
                                obj = value3;
                            }
                            // SkipField consumes the rest of an unknown field whatever its wire
                            // type, so the loop's next ReadFieldHeader starts cleanly at the
                            // following header.
                            source.SkipField();
                            break;
                        }
                }
            }
            // An empty message never enters the loop body, because the first ReadFieldHeader is
            // already zero. This block still produces an instance, so a null obj never comes back
            // as null.
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardGradeUpgradeRequest value4 = new WelriMex.Logic.MonsterCardGradeUpgradeRequest();
                ProtoBuf.ProtoReader.NoteObject(value4, source);
                obj = value4;
            }
            return obj;
        }

        /// <summary>
        /// MonsterCardGradeUpgradeResult has no fields on the wire: after the type check nothing is
        /// emitted, and the encoded body is zero bytes long.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardGradeUpgradeResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            // The exact-type comparison rejects derived types, whose extra members this writer
            // could not encode. ThrowUnexpectedSubtype is called in that case instead of writing
            // only the base part.
            if (type != typeof(WelriMex.Logic.MonsterCardGradeUpgradeResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardGradeUpgradeResult), type);
            }
        }

        /// <summary>
        /// Reads the field-less MonsterCardGradeUpgradeResult. Whatever fields arrive are skipped,
        /// so the only effect is creating the instance or returning the caller's one unchanged.
        /// </summary>
        private static WelriMex.Logic.MonsterCardGradeUpgradeResult Read(WelriMex.Logic.MonsterCardGradeUpgradeResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    WelriMex.Logic.MonsterCardGradeUpgradeResult value = new WelriMex.Logic.MonsterCardGradeUpgradeResult();
                    ProtoBuf.ProtoReader.NoteObject(value, source);
                    obj = value;
                }
                // Every field number is skipped here, because this message type defines none.
                source.SkipField();
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardGradeUpgradeResult value2 = new WelriMex.Logic.MonsterCardGradeUpgradeResult();
                ProtoBuf.ProtoReader.NoteObject(value2, source);
                obj = value2;
            }
            return obj;
        }

        /// <summary>
        /// Writes MonsterCardActiveSkillLevelUpRequest as a single optional field: cardId as field
        /// 1, encoded as an unsigned varint.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest), type);
            }
            ulong num = obj.cardId;
            // Zero is the protobuf default and is left out. A reader that sees no field 1 leaves
            // cardId as the constructor set it.
            if (num != 0UL)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // Example: cardId 300 is written as 08 AC 02. The 08 is field 1 with varint wire
                // type (1 shifted left by 3, plus 0), and AC 02 is 300 in seven-bit groups, low
                // group first.
                ProtoBuf.ProtoWriter.WriteUInt64(num, dest);
            }
        }

        /// <summary>
        /// Reads MonsterCardActiveSkillLevelUpRequest. Field 1 fills cardId and anything else is
        /// skipped; the same lazy-creation rule as the other readers applies.
        /// </summary>
        private static WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest Read(WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    // The field header has already been consumed by the loop condition, so the
                    // reader is positioned at the varint value itself.
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest value = new WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            ulong num = source.ReadUInt64();
                            obj.cardId = num;
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest value2 = new WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            // An unknown field still forces the object into existence before it is
                            // skipped, so the returned instance is the same one registered through
                            // NoteObject.
                            source.SkipField();
                            break;
                        }
                }
            }
            // A zero-length message reaches here with obj still null and gets a fresh,
            // default-valued instance.
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest value3 = new WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest();
                ProtoBuf.ProtoReader.NoteObject(value3, source);
                obj = value3;
            }
            return obj;
        }

        /// <summary>
        /// MonsterCardActiveSkillLevelUpResult has no encoded fields, so only the exact-type check
        /// runs and the body is empty.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardActiveSkillLevelUpResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardActiveSkillLevelUpResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardActiveSkillLevelUpResult), type);
            }
        }

        /// <summary>
        /// Reads the field-less MonsterCardActiveSkillLevelUpResult by skipping every field it
        /// meets and returning the created or supplied instance.
        /// </summary>
        private static WelriMex.Logic.MonsterCardActiveSkillLevelUpResult Read(WelriMex.Logic.MonsterCardActiveSkillLevelUpResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    WelriMex.Logic.MonsterCardActiveSkillLevelUpResult value = new WelriMex.Logic.MonsterCardActiveSkillLevelUpResult();
                    ProtoBuf.ProtoReader.NoteObject(value, source);
                    obj = value;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardActiveSkillLevelUpResult value2 = new WelriMex.Logic.MonsterCardActiveSkillLevelUpResult();
                ProtoBuf.ProtoReader.NoteObject(value2, source);
                obj = value2;
            }
            return obj;
        }

        /// <summary>
        /// Writes MonsterCardSellRequest by emitting each id in targetList as its own field-1
        /// varint, not as one packed block. List order is kept on the wire.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardSellRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardSellRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardSellRequest), type);
            }
            List<ulong> items = obj.targetList;
            // A null list and an empty list both write nothing, so a reader cannot tell them
            // apart.
            if (items != null)
            {
                using (List<ulong>.Enumerator enumerator = items.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ulong current = enumerator.Current;
                        // Example: targetList [3, 5] becomes 08 03 08 05, a header and a value for
                        // each element. Duplicates are written as many times as they occur.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                        ProtoBuf.ProtoWriter.WriteUInt64(current, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads MonsterCardSellRequest. Field 1 entries are appended to targetList in both packed
        /// and unpacked form, and other fields are skipped.
        /// </summary>
        private static WelriMex.Logic.MonsterCardSellRequest Read(WelriMex.Logic.MonsterCardSellRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSellRequest value = new WelriMex.Logic.MonsterCardSellRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // items is the list being filled, and items2 remembers the list obj
                            // already held. Existing entries are kept: a list already holding [1]
                            // that reads 2 and 3 ends as [1, 2, 3], not [2, 3].
                            List<ulong> items = obj.targetList;
                            List<ulong> items2 = items;
                            // A null targetList is replaced by a fresh list, which is stored back
                            // on obj only after the values have been read.
                            if (items == null)
                            {
                                items = new List<ulong>();
                            }
                            // The length-delimited wire type (WireType.String) marks the packed
                            // form, a block of back-to-back varints. Any other wire type is the
                            // unpacked form that the writer above produces.
                            if (source.WireType == ProtoBuf.WireType.String)
                            {
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // HasSubValue stays true until the byte length of the packed block
                                // is used up. A block of length zero adds nothing to the list.
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    items.Add(source.ReadUInt64());
                                }
                                // EndSubItem returns the reader to the enclosing message's limit,
                                // so the outer ReadFieldHeader continues after the packed block.
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                // The do-while takes the value under the current header first,
                                // then uses TryReadFieldHeader to drain further headers with the
                                // same number. A header with a different number is left unread for
                                // the outer loop to handle.
                                int fieldNumber2 = source.FieldNumber;
                                do
                                {
                                    items.Add(source.ReadUInt64());
                                }
                                while (source.TryReadFieldHeader(fieldNumber2));
                            }
                            // If items is still the list obj already had, it was filled in place
                            // and needs no assignment. Only a newly created list is written back
                            // to obj. Example: targetList null, reading [4] builds a new list that
                            // is then assigned.
                            items2 = ((items == items2) ? null : items);
                            if (items2 != null)
                            {
                                obj.targetList = items2;
                            }
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSellRequest value2 = new WelriMex.Logic.MonsterCardSellRequest();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            // For an empty message, or one without field 1, targetList is never touched and keeps
            // whatever the constructor gave it.
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardSellRequest value3 = new WelriMex.Logic.MonsterCardSellRequest();
                ProtoBuf.ProtoReader.NoteObject(value3, source);
                obj = value3;
            }
            return obj;
        }

        /// <summary>
        /// Writes MonsterCardSellResult, whose only field is earnedGold as field 1 in plain int32
        /// varint form.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardSellResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardSellResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardSellResult), type);
            }
            int num = obj.earnedGold;
            // A zero amount is the default and is left out, so an all-default result encodes to
            // zero bytes.
            if (num != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // WriteInt32 uses the plain varint form, not zigzag. A negative amount is
                // sign-extended to 64 bits and takes ten bytes, while 150 takes two (96 01).
                ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            }
        }

        /// <summary>
        /// Reads MonsterCardSellResult by setting earnedGold from field 1 and skipping anything
        /// else.
        /// </summary>
        private static WelriMex.Logic.MonsterCardSellResult Read(WelriMex.Logic.MonsterCardSellResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSellResult value = new WelriMex.Logic.MonsterCardSellResult();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // ReadInt32 undoes the sign extension of the writer's encoding, so a
                            // negative earnedGold survives the round trip.
                            int num = source.ReadInt32();
                            obj.earnedGold = num;
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSellResult value2 = new WelriMex.Logic.MonsterCardSellResult();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardSellResult value3 = new WelriMex.Logic.MonsterCardSellResult();
                ProtoBuf.ProtoReader.NoteObject(value3, source);
                obj = value3;
            }
            return obj;
        }

        /// <summary>
        /// Writes MonsterCardLockRequest as two optional varint fields, cardId as field 1 and
        /// isLock as field 2, in that order.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardLockRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardLockRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardLockRequest), type);
            }
            // As in the other card requests, a cardId of zero is treated as unset and emits
            // nothing.
            ulong num = obj.cardId;
            if (num != 0UL)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteUInt64(num, dest);
            }
            bool flag = obj.isLock;
            // Only true is written, because false is the default and needs no field 2. Example:
            // cardId 7 with isLock true encodes as 08 07 10 01, where 10 is field 2 with the
            // varint wire type.
            if (flag)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(flag, dest);
            }
        }

        /// <summary>
        /// Reads MonsterCardLockRequest, matching each field by number. The order of fields on the
        /// wire does not matter, and a repeated field keeps its last value.
        /// </summary>
        private static WelriMex.Logic.MonsterCardLockRequest Read(WelriMex.Logic.MonsterCardLockRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardLockRequest value = new WelriMex.Logic.MonsterCardLockRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            ulong num = source.ReadUInt64();
                            obj.cardId = num;
                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardLockRequest value2 = new WelriMex.Logic.MonsterCardLockRequest();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            // A field 2 that carries false explicitly sets isLock to false, even
                            // though this file's writer never emits that value.
                            bool flag = source.ReadBoolean();
                            obj.isLock = flag;
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardLockRequest value3 = new WelriMex.Logic.MonsterCardLockRequest();
                                ProtoBuf.ProtoReader.NoteObject(value3, source);
                                obj = value3;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardLockRequest value4 = new WelriMex.Logic.MonsterCardLockRequest();
                ProtoBuf.ProtoReader.NoteObject(value4, source);
                obj = value4;
            }
            return obj;
        }

        /// <summary>
        /// MonsterCardLockResult encodes no fields; the writer only checks that the object is
        /// exactly this type.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardLockResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardLockResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardLockResult), type);
            }
        }

        /// <summary>
        /// Reads MonsterCardLockResult by skipping every field. The result carries no data beyond
        /// its existence.
        /// </summary>
        private static WelriMex.Logic.MonsterCardLockResult Read(WelriMex.Logic.MonsterCardLockResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    WelriMex.Logic.MonsterCardLockResult value = new WelriMex.Logic.MonsterCardLockResult();
                    ProtoBuf.ProtoReader.NoteObject(value, source);
                    obj = value;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardLockResult value2 = new WelriMex.Logic.MonsterCardLockResult();
                ProtoBuf.ProtoReader.NoteObject(value2, source);
                obj = value2;
            }
            return obj;
        }

        /// <summary>
        /// MonsterCardSlotAddRequest carries no fields, so a valid instance always encodes to an
        /// empty body.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardSlotAddRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardSlotAddRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardSlotAddRequest), type);
            }
        }

        /// <summary>
        /// Reads MonsterCardSlotAddRequest. Any incoming field is skipped, and an empty body still
        /// yields an instance.
        /// </summary>
        private static WelriMex.Logic.MonsterCardSlotAddRequest Read(WelriMex.Logic.MonsterCardSlotAddRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    WelriMex.Logic.MonsterCardSlotAddRequest value = new WelriMex.Logic.MonsterCardSlotAddRequest();
                    ProtoBuf.ProtoReader.NoteObject(value, source);
                    obj = value;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardSlotAddRequest value2 = new WelriMex.Logic.MonsterCardSlotAddRequest();
                ProtoBuf.ProtoReader.NoteObject(value2, source);
                obj = value2;
            }
            return obj;
        }

        /// <summary>
        /// MonsterCardSlotAddResult likewise has no encoded fields beyond the exact-type check.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardSlotAddResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardSlotAddResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardSlotAddResult), type);
            }
        }

        /// <summary>
        /// Reads MonsterCardSlotAddResult by consuming and discarding each field until the end of
        /// the message.
        /// </summary>
        private static WelriMex.Logic.MonsterCardSlotAddResult Read(WelriMex.Logic.MonsterCardSlotAddResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    WelriMex.Logic.MonsterCardSlotAddResult value = new WelriMex.Logic.MonsterCardSlotAddResult();
                    ProtoBuf.ProtoReader.NoteObject(value, source);
                    obj = value;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardSlotAddResult value2 = new WelriMex.Logic.MonsterCardSlotAddResult();
                ProtoBuf.ProtoReader.NoteObject(value2, source);
                obj = value2;
            }
            return obj;
        }

        /// <summary>
        /// Writes MonsterCardDeckAddRequest, whose single field deckId is written as field 1, an
        /// unsigned 32-bit varint.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardDeckAddRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardDeckAddRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardDeckAddRequest), type);
            }
            uint num = obj.deckId;
            if (num != 0u)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // WriteUInt32 emits one to five bytes depending on magnitude. Example: deckId 2 is
                // 08 02, and deckId 200 is 08 C8 01.
                ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
            }
        }

        /// <summary>
        /// Reads MonsterCardDeckAddRequest by setting deckId from field 1 and skipping everything
        /// else.
        /// </summary>
        private static WelriMex.Logic.MonsterCardDeckAddRequest Read(WelriMex.Logic.MonsterCardDeckAddRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardDeckAddRequest value = new WelriMex.Logic.MonsterCardDeckAddRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // ReadUInt32 reads the value as a 32-bit unsigned number, matching the
                            // writer's WriteUInt32.
                            uint num = source.ReadUInt32();
                            obj.deckId = num;
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardDeckAddRequest value2 = new WelriMex.Logic.MonsterCardDeckAddRequest();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardDeckAddRequest value3 = new WelriMex.Logic.MonsterCardDeckAddRequest();
                ProtoBuf.ProtoReader.NoteObject(value3, source);
                obj = value3;
            }
            return obj;
        }

        /// <summary>
        /// MonsterCardDeckAddResult has no encoded fields; only the subtype check runs.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardDeckAddResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardDeckAddResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardDeckAddResult), type);
            }
        }

        /// <summary>
        /// Reads MonsterCardDeckAddResult, discarding all fields and returning the created or
        /// supplied instance.
        /// </summary>
        private static WelriMex.Logic.MonsterCardDeckAddResult Read(WelriMex.Logic.MonsterCardDeckAddResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    WelriMex.Logic.MonsterCardDeckAddResult value = new WelriMex.Logic.MonsterCardDeckAddResult();
                    ProtoBuf.ProtoReader.NoteObject(value, source);
                    obj = value;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardDeckAddResult value2 = new WelriMex.Logic.MonsterCardDeckAddResult();
                ProtoBuf.ProtoReader.NoteObject(value2, source);
                obj = value2;
            }
            return obj;
        }

        /// <summary>
        /// Writes MonsterCardSynthesisRequest in the same unpacked form as the sell request: one
        /// field-1 varint per id in targetList.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardSynthesisRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardSynthesisRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardSynthesisRequest), type);
            }
            // A null targetList writes nothing, and so does an empty one.
            List<ulong> items = obj.targetList;
            if (items != null)
            {
                using (List<ulong>.Enumerator enumerator = items.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ulong current = enumerator.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                        ProtoBuf.ProtoWriter.WriteUInt64(current, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads MonsterCardSynthesisRequest, appending field-1 ids to targetList whether they
        /// arrive packed or unpacked.
        /// </summary>
        private static WelriMex.Logic.MonsterCardSynthesisRequest Read(WelriMex.Logic.MonsterCardSynthesisRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSynthesisRequest value = new WelriMex.Logic.MonsterCardSynthesisRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // An existing targetList is extended rather than replaced, so reading
                            // onto an object that already holds ids keeps them in front of the new
                            // ones.
                            List<ulong> items = obj.targetList;
                            List<ulong> items2 = items;
                            if (items == null)
                            {
                                items = new List<ulong>();
                            }
                            if (source.WireType == ProtoBuf.WireType.String)
                            {
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    items.Add(source.ReadUInt64());
                                }
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                int fieldNumber2 = source.FieldNumber;
                                do
                                {
                                    items.Add(source.ReadUInt64());
                                }
                                while (source.TryReadFieldHeader(fieldNumber2));
                            }
                            // A list created here is assigned back to obj, while a list obj
                            // already owned was filled in place and is left where it is.
                            items2 = ((items == items2) ? null : items);
                            if (items2 != null)
                            {
                                obj.targetList = items2;
                            }
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSynthesisRequest value2 = new WelriMex.Logic.MonsterCardSynthesisRequest();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardSynthesisRequest value3 = new WelriMex.Logic.MonsterCardSynthesisRequest();
                ProtoBuf.ProtoReader.NoteObject(value3, source);
                obj = value3;
            }
            return obj;
        }

        /// <summary>
        /// Writes MonsterCardSynthesisResult, whose only field is a nested rewardResult message
        /// written as field 1. A null rewardResult writes nothing.
        /// </summary>
        private static void Write(WelriMex.Logic.MonsterCardSynthesisResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.MonsterCardSynthesisResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterCardSynthesisResult), type);
            }
            WelriMex.Logic.RewardResultInfo reward = obj.rewardResult;
            if (reward != null)
            {
                // A nested message uses the length-delimited wire type. StartSubItem opens the
                // length-prefixed body, the nested Write fills it, and EndSubItem completes the
                // prefix, so these three calls must stay in this order and share the one token.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(reward, dest);
                // Overload resolution on RewardResultInfo picks the writer for that type, not this
                // method.
                Write(reward, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads MonsterCardSynthesisResult, decoding field 1 as a nested RewardResultInfo and
        /// skipping other fields.
        /// </summary>
        private static WelriMex.Logic.MonsterCardSynthesisResult Read(WelriMex.Logic.MonsterCardSynthesisResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSynthesisResult value = new WelriMex.Logic.MonsterCardSynthesisResult();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // The current rewardResult is passed to the nested Read as its
                            // starting object. The assignment below happens only for a non-null
                            // return, so a null result never clears an existing value.
                            WelriMex.Logic.RewardResultInfo rewardResult = obj.rewardResult;
                            // StartSubItem limits the reader to the nested message's length, so
                            // the nested Read's field loop stops at the end of that message.
                            // EndSubItem then restores the outer limit before this loop continues.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            WelriMex.Logic.RewardResultInfo rewardResult2 = Read(rewardResult, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            WelriMex.Logic.RewardResultInfo reward = rewardResult2;
                            if (reward != null)
                            {
                                obj.rewardResult = reward;
                            }
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.MonsterCardSynthesisResult value2 = new WelriMex.Logic.MonsterCardSynthesisResult();
                                ProtoBuf.ProtoReader.NoteObject(value2, source);
                                obj = value2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (obj == null)
            {
                WelriMex.Logic.MonsterCardSynthesisResult value3 = new WelriMex.Logic.MonsterCardSynthesisResult();
                ProtoBuf.ProtoReader.NoteObject(value3, source);
                obj = value3;
            }
            return obj;
        }

        /// <summary>
        /// Writes PlatformChangeRequest, whose only field authData is written as a length-delimited
        /// nested message in field 1; a null authData writes nothing.
        /// </summary>
        private static void Write(WelriMex.Logic.PlatformChangeRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.PlatformChangeRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlatformChangeRequest), type);
            }
            // authData is read once into a local, so the null check and the nested Write use the
            // same reference.
            WelriMex.Auth.PlatformAuthenticationData authData = obj.authData;
            if (authData != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(authData, dest);
                Write(authData, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads PlatformChangeRequest by decoding field 1 as a nested PlatformAuthenticationData
        /// and skipping other fields.
        /// </summary>
        private static WelriMex.Logic.PlatformChangeRequest Read(WelriMex.Logic.PlatformChangeRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.PlatformChangeRequest value = new WelriMex.Logic.PlatformChangeRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // The nested read starts from the existing authData, and its result
                            // replaces the field only when it is not null.
                            WelriMex.Auth.PlatformAuthenticationData authData = obj.authData;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            WelriMex.Auth.PlatformAuthenticationData authData2 = Read(authData, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            WelriMex.Auth.PlatformAuthenticationData value2 = authData2;
                            if (value2 != null)
                            {
                                obj.authData = value2;
                            }
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.PlatformChangeRequest value3 = new WelriMex.Logic.PlatformChangeRequest();
                                ProtoBuf.ProtoReader.NoteObject(value3, source);
                                obj = value3;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (obj == null)
            {
                WelriMex.Logic.PlatformChangeRequest value4 = new WelriMex.Logic.PlatformChangeRequest();
                ProtoBuf.ProtoReader.NoteObject(value4, source);
                obj = value4;
            }
            return obj;
        }

        /// <summary>
        /// PlatformChangeResult encodes no fields; the writer only checks that the object is
        /// exactly this type.
        /// </summary>
        private static void Write(WelriMex.Logic.PlatformChangeResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.PlatformChangeResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlatformChangeResult), type);
            }
        }

        /// <summary>
        /// Reads PlatformChangeResult by skipping every field and returning the created or supplied
        /// instance.
        /// </summary>
        private static WelriMex.Logic.PlatformChangeResult Read(WelriMex.Logic.PlatformChangeResult obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                if (obj == null)
                {
                    WelriMex.Logic.PlatformChangeResult value = new WelriMex.Logic.PlatformChangeResult();
                    ProtoBuf.ProtoReader.NoteObject(value, source);
                    obj = value;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                WelriMex.Logic.PlatformChangeResult value2 = new WelriMex.Logic.PlatformChangeResult();
                ProtoBuf.ProtoReader.NoteObject(value2, source);
                obj = value2;
            }
            return obj;
        }

        /// <summary>
        /// Writes PlatformOverwriteRequest with the same layout as PlatformChangeRequest: authData
        /// as a length-delimited field 1, omitted when null.
        /// </summary>
        private static void Write(WelriMex.Logic.PlatformOverwriteRequest obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.PlatformOverwriteRequest))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlatformOverwriteRequest), type);
            }
            WelriMex.Auth.PlatformAuthenticationData authData = obj.authData;
            if (authData != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(authData, dest);
                Write(authData, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads PlatformOverwriteRequest, mirroring PlatformChangeRequest: field 1 becomes
        /// authData through a bracketed nested read, and other fields are skipped.
        /// </summary>
        private static WelriMex.Logic.PlatformOverwriteRequest Read(WelriMex.Logic.PlatformOverwriteRequest obj, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.PlatformOverwriteRequest value = new WelriMex.Logic.PlatformOverwriteRequest();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                                obj = value;
                            }
                            // StartSubItem and EndSubItem must enclose the nested Read exactly, or
                            // the outer loop would resume in the middle of the nested bytes.
                            WelriMex.Auth.PlatformAuthenticationData authData = obj.authData;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            WelriMex.Auth.PlatformAuthenticationData authData2 = Read(authData, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            WelriMex.Auth.PlatformAuthenticationData value2 = authData2;
                            if (value2 != null)
                            {
                                obj.authData = value2;
                            }
                            break;
                        }
                    default:
                        {
                            if (obj == null)
                            {
                                WelriMex.Logic.PlatformOverwriteRequest value3 = new WelriMex.Logic.PlatformOverwriteRequest();
                                ProtoBuf.ProtoReader.NoteObject(value3, source);
                                obj = value3;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (obj == null)
            {
                WelriMex.Logic.PlatformOverwriteRequest value4 = new WelriMex.Logic.PlatformOverwriteRequest();
                ProtoBuf.ProtoReader.NoteObject(value4, source);
                obj = value4;
            }
            return obj;
        }

        /// <summary>
        /// PlatformOverwriteResult encodes no fields, so after the exact-type check its body is
        /// empty.
        /// </summary>
        private static void Write(WelriMex.Logic.PlatformOverwriteResult obj, ProtoBuf.ProtoWriter dest)
        {
            Type type = obj.GetType();
            if (type != typeof(WelriMex.Logic.PlatformOverwriteResult))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlatformOverwriteResult), type);
            }
        }
    }
