/*
 * Encodes and decodes the battle-week, infinite-battle clear, coupon and character-unlock request
 * and result messages as protobuf wire data, using static Write and Read overloads that are chosen
 * by overload resolution on the object's static type. Each Write first checks that the object is
 * exactly the declared type. It then emits only members whose value differs from zero, false or
 * null, each behind a field header with a fixed field number and wire type. Each Read loops over
 * field headers until the reader reports zero. It creates and registers the target object on first
 * need, assigns known field numbers and skips unknown ones, so it never returns null. Nested
 * messages are bracketed by StartSubItem and EndSubItem and handed to the overload for the nested
 * type, so both sides must agree on every field number and encoding.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;

/// <summary>
/// Protobuffer에서 사용하는 서버랑 정보 교환에 사용하는 Request,Result의 시리얼 라이저
/// ProtoBuf-Net 써드파티 라이브러리를 사용한다.(DPW가 아니다. ProtoBuf-net 이다)
/// </summary>
public sealed partial class ProtobufSerializer : TypeModel
{

        /// <summary>
        /// Fills a BattleInfiniteClearResult from the current message. Fields 1 and 5 are nested
        /// reward messages, fields 2 and 3 are signed 64-bit ranking and rankLength, and field 4 is
        /// a 32-bit earnedExp. A non-null obj is filled in place, so members absent from the stream
        /// keep their prior values. Example: with a null obj, a stream holding only field 2 = 7
        /// yields a new object with ranking 7 and every other member at its constructor value.
        /// </summary>
        private static global::WelriMex.Logic.BattleInfiniteClearResult Read(global::WelriMex.Logic.BattleInfiniteClearResult obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader gives the next field number, or zero at the end of the message or of
            // the enclosing sub-item, which ends the loop; if a scalar field number appears twice,
            // the later assignment overwrites the earlier one.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // Declared outside the switch because cases 1 and 5 both reuse it for their
                // sub-items.
                SubItemToken token;
                switch (num)
                {
                    default:
                        // Unknown field numbers are skipped rather than rejected, so a message
                        // with extra fields still parses; the object is created first even here,
                        // so a message made only of unknown fields still yields an instance.
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteClearResult(); ProtoReader.NoteObject(obj, reader); }
                        // The break only leaves the switch; the while loop goes on to the next
                        // field header, the same as the continue used by the known cases.
                        reader.SkipField();
                        break;
                    case 1:
                        // Every case repeats the lazy creation because any field may be the first
                        // one in the stream; NoteObject tells the reader about the new instance as
                        // soon as it exists, before any of its members are read.
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteClearResult(); ProtoReader.NoteObject(obj, reader); }

                        // The current member, possibly null, is passed as the target to the
                        // RewardResultInfo overload of Read rather than always starting from null.
                        global::WelriMex.Logic.RewardResultInfo __field__rewardResult = obj.rewardResult;
                        // StartSubItem consumes the length prefix and bounds the reader to the
                        // nested message, so the nested loop's ReadFieldHeader returns zero at its
                        // end; the matching EndSubItem with this token must follow, or the outer
                        // read position is left inside the nested bytes.
                        token = ProtoReader.StartSubItem(reader);
                        global::WelriMex.Logic.RewardResultInfo __value__rewardResult = Read(__field__rewardResult, reader);
                        ProtoReader.EndSubItem(token, reader);

                        global::WelriMex.Logic.RewardResultInfo value = __value__rewardResult;
                        // A null result leaves the existing rewardResult in place instead of
                        // clearing it.
                        if (value != null) { obj.rewardResult = value; }
                        continue;
                    case 2:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteClearResult(); ProtoReader.NoteObject(obj, reader); }

                        // Read as a signed 64-bit varint, so the writer must encode ranking the
                        // same way for the value to round-trip.
                        long newValue = reader.ReadInt64();
                        obj.ranking = newValue;
                        continue;
                    case 3:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteClearResult(); ProtoReader.NoteObject(obj, reader); }

                        long newValue_2 = reader.ReadInt64();
                        obj.rankLength = newValue_2;
                        continue;
                    case 4:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteClearResult(); ProtoReader.NoteObject(obj, reader); }

                        // earnedExp is a signed 32-bit varint here, while ranking and rankLength
                        // in the same message are 64-bit.
                        int newValue_3 = reader.ReadInt32();
                        obj.earnedExp = newValue_3;
                        continue;
                    case 5:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteClearResult(); ProtoReader.NoteObject(obj, reader); }

                        // Same sub-item pattern as field 1, but the result lands in
                        // eventRewardResult; both members share the RewardResultInfo overload.
                        global::WelriMex.Logic.RewardResultInfo __field__eventRewardResult = obj.eventRewardResult;
                        token = ProtoReader.StartSubItem(reader);
                        global::WelriMex.Logic.RewardResultInfo __value__eventRewardResult = Read(__field__eventRewardResult, reader);
                        ProtoReader.EndSubItem(token, reader);

                        global::WelriMex.Logic.RewardResultInfo value_2 = __value__eventRewardResult;
                        if (value_2 != null) { obj.eventRewardResult = value_2; }
                        continue;
                }
            }
            // Reached when the stream ends; if no field header arrived at all (an empty message),
            // this still produces a new, registered instance for a caller that passed null.
            if (obj == null) { obj = new global::WelriMex.Logic.BattleInfiniteClearResult(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes weekId, chapter and stage as fields 1 to 3, each an unsigned varint. A zero
        /// member is omitted, and the reader leaves absent members untouched, so the receiver sees
        /// zero only if its object starts at zero. Example: weekId 3, chapter 0, stage 2 writes
        /// headers for fields 1 and 3 only.
        /// </summary>
        private static void Write(global::WelriMex.Logic.BattleWeekEnterRequest obj, ProtoWriter writer)
        {
            // Only the exact type is accepted: a subclass instance goes to ThrowUnexpectedSubtype,
            // because this method knows only the declared type's members and would otherwise drop
            // any data the subclass adds.
            if (obj.GetType() != typeof(global::WelriMex.Logic.BattleWeekEnterRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleWeekEnterRequest), obj.GetType()); }

            uint value__weekId = obj.weekId;
            // The header pairs field number 1 with the Variant wire type that ReadUInt32 on the
            // other side expects; writing a different wire type under the same number would break
            // the matching Read.
            if (value__weekId != 0) { ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__weekId, writer); }
            uint value__chapter = obj.chapter;
            if (value__chapter != 0) { ProtoWriter.WriteFieldHeader((int)2, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__chapter, writer); }
            uint value__stage = obj.stage;
            if (value__stage != 0) { ProtoWriter.WriteFieldHeader((int)3, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__stage, writer); }
        }
        /// <summary>
        /// Mirrors the Write above: field numbers 1, 2 and 3 map to weekId, chapter and stage, each
        /// read as an unsigned 32-bit varint, and any other number is skipped.
        /// </summary>
        private static global::WelriMex.Logic.BattleWeekEnterRequest Read(global::WelriMex.Logic.BattleWeekEnterRequest obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterRequest(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_weekId = reader.ReadUInt32();
                        obj.weekId = newValue_weekId;
                        continue;
                    case 2:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterRequest(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_chapter = reader.ReadUInt32();
                        obj.chapter = newValue_chapter;
                        continue;
                    case 3:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterRequest(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_stage = reader.ReadUInt32();
                        obj.stage = newValue_stage;
                        continue;
                }
            }
            // Covers the empty message, which the matching Write produces when all three members
            // are zero.
            if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterRequest(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes one nested DungeonInfo as field 1 with wire type String, the length-delimited
        /// type used for sub-messages; a null dungeonInfo writes nothing, leaving an empty body.
        /// </summary>
        private static void Write(global::WelriMex.Logic.BattleWeekEnterResult obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.BattleWeekEnterResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleWeekEnterResult), obj.GetType()); }

            global::WelriMex.Logic.DungeonInfo value_dungeonInfo = obj.dungeonInfo;
            // StartSubItem opens a length-delimited section, the DungeonInfo overload of Write
            // fills it, and EndSubItem closes it with its length, so these three calls must stay
            // together and in this order.
            if (value_dungeonInfo != null) { ProtoWriter.WriteFieldHeader((int)1, WireType.String, writer); SubItemToken token_dungeonInfo = ProtoWriter.StartSubItem(value_dungeonInfo, writer); Write(value_dungeonInfo, writer); ProtoWriter.EndSubItem(token_dungeonInfo, writer); }
        }
        /// <summary>
        /// Reads field 1 into dungeonInfo through the DungeonInfo overload of Read and skips every
        /// other field number.
        /// </summary>
        private static global::WelriMex.Logic.BattleWeekEnterResult Read(global::WelriMex.Logic.BattleWeekEnterResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterResult(); ProtoReader.NoteObject(obj, reader); }

                        global::WelriMex.Logic.DungeonInfo __field__dungeonInfo = obj.dungeonInfo;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::WelriMex.Logic.DungeonInfo __value__dungeonInfo = Read(__field__dungeonInfo, reader);
                        ProtoReader.EndSubItem(token, reader);

                        global::WelriMex.Logic.DungeonInfo value = __value__dungeonInfo;
                        // A null nested result keeps the dungeonInfo the object already had.
                        if (value != null) { obj.dungeonInfo = value; }
                        continue;
                }
            }
            if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekEnterResult(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes instanceId as an unsigned 64-bit field 1, clearTurn and freeRespin as unsigned
        /// 32-bit fields 2 and 4, isSuccess as field 3, and the nested validationInfo as field 5.
        /// Example: a failed clear with isSuccess false, clearTurn 5 and no validationInfo writes
        /// only fields 1 (if instanceId is non-zero) and 2.
        /// </summary>
        private static void Write(global::WelriMex.Logic.BattleWeekClearRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.BattleWeekClearRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleWeekClearRequest), obj.GetType()); }

            ulong value__instanceId = obj.instanceId;
            if (value__instanceId != 0) { ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, writer); ProtoWriter.WriteUInt64(value__instanceId, writer); }
            uint value__clearTurn = obj.clearTurn;
            if (value__clearTurn != 0) { ProtoWriter.WriteFieldHeader((int)2, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__clearTurn, writer); }
            bool value__isSuccess = obj.isSuccess;
            // A bool is sent as a varint and only when true; false is the default and is left off
            // the wire.
            if (value__isSuccess != false) { ProtoWriter.WriteFieldHeader((int)3, WireType.Variant, writer); ProtoWriter.WriteBoolean(value__isSuccess, writer); }
            uint value__freeRespin = obj.freeRespin;
            if (value__freeRespin != 0) { ProtoWriter.WriteFieldHeader((int)4, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__freeRespin, writer); }
            global::WelriMex.Logic.DungeonValidationInfo value_validationInfo = obj.validationInfo;
            // validationInfo is bracketed as a length-delimited sub-item and written by the
            // DungeonValidationInfo overload.
            if (value_validationInfo != null) { ProtoWriter.WriteFieldHeader((int)5, WireType.String, writer); SubItemToken token_validationInfo = ProtoWriter.StartSubItem(value_validationInfo, writer); Write(value_validationInfo, writer); ProtoWriter.EndSubItem(token_validationInfo, writer); }
        }
        /// <summary>
        /// Mirrors the Write above field for field; instanceId is read as 64-bit, so values above
        /// the 32-bit range survive the round trip.
        /// </summary>
        private static global::WelriMex.Logic.BattleWeekClearRequest Read(global::WelriMex.Logic.BattleWeekClearRequest obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }

                        ulong newValue_instanceId = reader.ReadUInt64();
                        obj.instanceId = newValue_instanceId;
                        continue;
                    case 2:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_clearTurn = reader.ReadUInt32();
                        obj.clearTurn = newValue_clearTurn;
                        continue;
                    case 3:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }

                        // ReadBoolean decodes the varint written by WriteBoolean; since false is
                        // never written, an absent field 3 leaves isSuccess as the object already
                        // had it.
                        bool newValue_isSuccess = reader.ReadBoolean();
                        obj.isSuccess = newValue_isSuccess;
                        continue;
                    case 4:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_freeRespin = reader.ReadUInt32();
                        obj.freeRespin = newValue_freeRespin;
                        continue;
                    case 5:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }

                        global::WelriMex.Logic.DungeonValidationInfo __field__validationInfo = obj.validationInfo;
                        // This case is the only one in this method that opens a sub-item, so the
                        // token is declared locally here rather than before the switch.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::WelriMex.Logic.DungeonValidationInfo __value__validationInfo = Read(__field__validationInfo, reader);
                        ProtoReader.EndSubItem(token, reader);

                        global::WelriMex.Logic.DungeonValidationInfo value_8 = __value__validationInfo;
                        // A null result keeps the existing validationInfo.
                        if (value_8 != null) { obj.validationInfo = value_8; }
                        continue;
                }
            }
            if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearRequest(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes rewardResult, earnedExp and eventRewardResult as fields 1, 2 and 3.
        /// BattleInfiniteClearResult carries the same members but as fields 1, 4 and 5, so the two
        /// types are not interchangeable on the wire.
        /// </summary>
        private static void Write(global::WelriMex.Logic.BattleWeekClearResult obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.BattleWeekClearResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleWeekClearResult), obj.GetType()); }

            global::WelriMex.Logic.RewardResultInfo value_rewardResult = obj.rewardResult;
            if (value_rewardResult != null) { ProtoWriter.WriteFieldHeader((int)1, WireType.String, writer); SubItemToken token_rewardResult = ProtoWriter.StartSubItem(value_rewardResult, writer); Write(value_rewardResult, writer); ProtoWriter.EndSubItem(token_rewardResult, writer); }
            int value__earnedExp = obj.earnedExp;
            // Only zero is skipped, so a negative earnedExp is still written; as a plain signed
            // varint a negative 32-bit value takes ten bytes.
            if (value__earnedExp != 0) { ProtoWriter.WriteFieldHeader((int)2, WireType.Variant, writer); ProtoWriter.WriteInt32(value__earnedExp, writer); }
            global::WelriMex.Logic.RewardResultInfo value_eventRewardResult = obj.eventRewardResult;
            if (value_eventRewardResult != null) { ProtoWriter.WriteFieldHeader((int)3, WireType.String, writer); SubItemToken token_eventRewardResult = ProtoWriter.StartSubItem(value_eventRewardResult, writer); Write(value_eventRewardResult, writer); ProtoWriter.EndSubItem(token_eventRewardResult, writer); }
        }
        /// <summary>
        /// Mirrors the Write above: fields 1 and 3 go through the RewardResultInfo overload of
        /// Read, and field 2 is read as a signed 32-bit earnedExp.
        /// </summary>
        private static global::WelriMex.Logic.BattleWeekClearResult Read(global::WelriMex.Logic.BattleWeekClearResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                // Shared by cases 1 and 3, which both read sub-items.
                SubItemToken token;
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearResult(); ProtoReader.NoteObject(obj, reader); }

                        global::WelriMex.Logic.RewardResultInfo __field__rewardResult = obj.rewardResult;
                        token = ProtoReader.StartSubItem(reader);
                        global::WelriMex.Logic.RewardResultInfo __value__rewardResult = Read(__field__rewardResult, reader);
                        ProtoReader.EndSubItem(token, reader);

                        global::WelriMex.Logic.RewardResultInfo value = __value__rewardResult;
                        if (value != null) { obj.rewardResult = value; }
                        continue;
                    case 2:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearResult(); ProtoReader.NoteObject(obj, reader); }

                        int newValue_earnedExp = reader.ReadInt32();
                        obj.earnedExp = newValue_earnedExp;
                        continue;
                    case 3:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearResult(); ProtoReader.NoteObject(obj, reader); }

                        global::WelriMex.Logic.RewardResultInfo __field__eventRewardResult = obj.eventRewardResult;
                        token = ProtoReader.StartSubItem(reader);
                        global::WelriMex.Logic.RewardResultInfo __value__eventRewardResult = Read(__field__eventRewardResult, reader);
                        ProtoReader.EndSubItem(token, reader);

                        global::WelriMex.Logic.RewardResultInfo value_3 = __value__eventRewardResult;
                        // A null result keeps the existing eventRewardResult.
                        if (value_3 != null) { obj.eventRewardResult = value_3; }
                        continue;
                }
            }
            if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekClearResult(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// BattleWeekDataRequest has no members to write, so after the type check the message body
        /// stays empty.
        /// </summary>
        private static void Write(global::WelriMex.Logic.BattleWeekDataRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.BattleWeekDataRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleWeekDataRequest), obj.GetType()); }

        }
        /// <summary>
        /// With no known fields, the switch has only the default case: every field is skipped, and
        /// the call simply yields an instance.
        /// </summary>
        private static global::WelriMex.Logic.BattleWeekDataRequest Read(global::WelriMex.Logic.BattleWeekDataRequest obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                }
            }
            // With an empty body, this line is where the instance is created.
            if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataRequest(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes weekId, easyChapter and hardChapter as unsigned 32-bit fields 1 to 3, and
        /// startDate and endDate as signed 64-bit fields 4 and 5.
        /// </summary>
        private static void Write(global::WelriMex.Logic.BattleWeekDataResult obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.BattleWeekDataResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.BattleWeekDataResult), obj.GetType()); }

            uint value__weekId = obj.weekId;
            if (value__weekId != 0) { ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__weekId, writer); }
            uint value__easyChapter = obj.easyChapter;
            if (value__easyChapter != 0) { ProtoWriter.WriteFieldHeader((int)2, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__easyChapter, writer); }
            uint value__hardChapter = obj.hardChapter;
            if (value__hardChapter != 0) { ProtoWriter.WriteFieldHeader((int)3, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__hardChapter, writer); }
            long value__startDate = obj.startDate;
            // startDate and endDate are skipped only when exactly zero, so negative values are
            // written, each as a full-width signed varint.
            if (value__startDate != 0) { ProtoWriter.WriteFieldHeader((int)4, WireType.Variant, writer); ProtoWriter.WriteInt64(value__startDate, writer); }
            long value__endDate = obj.endDate;
            if (value__endDate != 0) { ProtoWriter.WriteFieldHeader((int)5, WireType.Variant, writer); ProtoWriter.WriteInt64(value__endDate, writer); }
        }
        /// <summary>
        /// Mirrors the Write above, reading fields 1 to 3 as unsigned 32-bit values and fields 4
        /// and 5 as signed 64-bit values.
        /// </summary>
        private static global::WelriMex.Logic.BattleWeekDataResult Read(global::WelriMex.Logic.BattleWeekDataResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataResult(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_weekId = reader.ReadUInt32();
                        obj.weekId = newValue_weekId;
                        continue;
                    case 2:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataResult(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_easyChapter = reader.ReadUInt32();
                        obj.easyChapter = newValue_easyChapter;
                        continue;
                    case 3:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataResult(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_hardChapter = reader.ReadUInt32();
                        obj.hardChapter = newValue_hardChapter;
                        continue;
                    case 4:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataResult(); ProtoReader.NoteObject(obj, reader); }

                        long newValue_startDate = reader.ReadInt64();
                        obj.startDate = newValue_startDate;
                        continue;
                    case 5:
                        if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataResult(); ProtoReader.NoteObject(obj, reader); }

                        long newValue_endDate = reader.ReadInt64();
                        obj.endDate = newValue_endDate;
                        continue;
                }
            }
            if (obj == null) { obj = new global::WelriMex.Logic.BattleWeekDataResult(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes deviceId and phone as length-delimited string fields 1 and 2; a null string is
        /// omitted, while an empty string is not null and is still written with a zero length.
        /// </summary>
        private static void Write(global::WelriMex.Logic.CBTCouponRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.CBTCouponRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CBTCouponRequest), obj.GetType()); }

            string value_deviceId = obj.deviceId;
            if (value_deviceId != null) { ProtoWriter.WriteFieldHeader((int)1, WireType.String, writer); ProtoWriter.WriteString(value_deviceId, writer); }
            string value_phone = obj.phone;
            if (value_phone != null) { ProtoWriter.WriteFieldHeader((int)2, WireType.String, writer); ProtoWriter.WriteString(value_phone, writer); }
        }
        /// <summary>
        /// Reads deviceId and phone from fields 1 and 2 and skips anything else.
        /// </summary>
        private static global::WelriMex.Logic.CBTCouponRequest Read(global::WelriMex.Logic.CBTCouponRequest obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.CBTCouponRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.CBTCouponRequest(); ProtoReader.NoteObject(obj, reader); }

                        string newValue_deviceId = reader.ReadString();
                        // The guard means a received field never sets deviceId to null; if
                        // ReadString returns null, the prior value stays.
                        if (newValue_deviceId != null) { obj.deviceId = newValue_deviceId; }
                        continue;
                    case 2:
                        if (obj == null) { obj = new global::WelriMex.Logic.CBTCouponRequest(); ProtoReader.NoteObject(obj, reader); }

                        string newValue_phone = reader.ReadString();
                        // Same guard for phone: an empty string is assigned, and a null is
                        // ignored.
                        if (newValue_phone != null) { obj.phone = newValue_phone; }
                        continue;
                }
            }
            if (obj == null) { obj = new global::WelriMex.Logic.CBTCouponRequest(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// CBTCouponResult has no members, so after the type check nothing is written.
        /// </summary>
        private static void Write(global::WelriMex.Logic.CBTCouponResult obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.CBTCouponResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CBTCouponResult), obj.GetType()); }

        }
        /// <summary>
        /// Every field is skipped; the call serves only to consume the message and hand back an
        /// instance.
        /// </summary>
        private static global::WelriMex.Logic.CBTCouponResult Read(global::WelriMex.Logic.CBTCouponResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.CBTCouponResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                }
            }
            if (obj == null) { obj = new global::WelriMex.Logic.CBTCouponResult(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes dataId as an unsigned 32-bit field 1 and the flags isFirst and isCash as fields 2
        /// and 3. Example: dataId 12, isFirst true, isCash false writes only fields 1 and 2.
        /// </summary>
        private static void Write(global::WelriMex.Logic.CharacterUnlockRequest obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.CharacterUnlockRequest)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CharacterUnlockRequest), obj.GetType()); }

            uint value__dataId = obj.dataId;
            if (value__dataId != 0) { ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, writer); ProtoWriter.WriteUInt32(value__dataId, writer); }
            bool value__isFirst = obj.isFirst;
            if (value__isFirst != false) { ProtoWriter.WriteFieldHeader((int)2, WireType.Variant, writer); ProtoWriter.WriteBoolean(value__isFirst, writer); }
            bool value__isCash = obj.isCash;
            if (value__isCash != false) { ProtoWriter.WriteFieldHeader((int)3, WireType.Variant, writer); ProtoWriter.WriteBoolean(value__isCash, writer); }
        }
        /// <summary>
        /// Mirrors the Write above; a flag missing from the stream leaves the object's existing
        /// value.
        /// </summary>
        private static global::WelriMex.Logic.CharacterUnlockRequest Read(global::WelriMex.Logic.CharacterUnlockRequest obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockRequest(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockRequest(); ProtoReader.NoteObject(obj, reader); }

                        uint newValue_dataId = reader.ReadUInt32();
                        obj.dataId = newValue_dataId;
                        continue;
                    case 2:
                        if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockRequest(); ProtoReader.NoteObject(obj, reader); }

                        bool newValue_isFirst = reader.ReadBoolean();
                        obj.isFirst = newValue_isFirst;
                        continue;
                    case 3:
                        if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockRequest(); ProtoReader.NoteObject(obj, reader); }

                        bool newValue_isCash = reader.ReadBoolean();
                        obj.isCash = newValue_isCash;
                        continue;
                }
            }
            if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockRequest(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

        /// <summary>
        /// Writes the nested characterInfo as length-delimited field 1 through the CharacterInfo
        /// overload; a null characterInfo leaves the body empty.
        /// </summary>
        private static void Write(global::WelriMex.Logic.CharacterUnlockResult obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::WelriMex.Logic.CharacterUnlockResult)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CharacterUnlockResult), obj.GetType()); }

            global::WelriMex.Logic.CharacterInfo value_characterInfo = obj.characterInfo;
            if (value_characterInfo != null) { ProtoWriter.WriteFieldHeader((int)1, WireType.String, writer); SubItemToken token_characterInfo = ProtoWriter.StartSubItem(value_characterInfo, writer); Write(value_characterInfo, writer); ProtoWriter.EndSubItem(token_characterInfo, writer); }
        }
        /// <summary>
        /// Reads field 1 into characterInfo through the CharacterInfo overload of Read and skips
        /// every other field number.
        /// </summary>
        private static global::WelriMex.Logic.CharacterUnlockResult Read(global::WelriMex.Logic.CharacterUnlockResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockResult(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    case 1:
                        if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockResult(); ProtoReader.NoteObject(obj, reader); }

                        global::WelriMex.Logic.CharacterInfo __field__characterInfo = obj.characterInfo;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::WelriMex.Logic.CharacterInfo __value__characterInfo = Read(__field__characterInfo, reader);
                        ProtoReader.EndSubItem(token, reader);

                        global::WelriMex.Logic.CharacterInfo value = __value__characterInfo;
                        // A null nested result keeps the characterInfo the object already had.
                        if (value != null) { obj.characterInfo = value; }
                        continue;
                }
            }
            // Covers the empty body written when characterInfo is null, so the caller still gets
            // an instance whose characterInfo is left at its constructor value.
            if (obj == null) { obj = new global::WelriMex.Logic.CharacterUnlockResult(); ProtoReader.NoteObject(obj, reader); }

            return obj;
        }

}
