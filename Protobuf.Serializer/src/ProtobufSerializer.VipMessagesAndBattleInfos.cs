/*
 * Converts several game message types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, with one Write and one Read overload per type. Each Write first
 * rejects subclasses, then emits the fields in ascending field-number order and leaves out any
 * field holding its default value (zero, false or null). Each Read loops over the field headers,
 * creating the target object the first time any field arrives (or at the end, if none do), storing
 * known fields and skipping unknown ones. Nested messages go through paired
 * StartSubItem/EndSubItem calls around a call to the matching overload for the nested type.
 */
#pragma warning disable 219, 612
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : TypeModel
{
	/// <summary>
	/// Writes field 1 (grade, varint), field 2 (one length-delimited entry per VipBenefitInfo) and
	/// field 3 (isNew). For example, grade 0 with two benefits and isNew false produces only two
	/// field-2 entries.
	/// </summary>
	private static void Write(WelriMex.Logic.VipDataResult obj, ProtoBuf.ProtoWriter writer)
	{
		// Requires the exact runtime type, because this method writes only the fields declared on
		// VipDataResult. A subclass passed here throws instead of silently losing the fields it
		// adds.
		if (obj.GetType() != typeof(WelriMex.Logic.VipDataResult)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.VipDataResult), obj.GetType());
		uint grade = obj.grade;
		// A zero grade writes nothing. The reader then leaves grade at whatever value the target
		// object already holds, which for a fresh instance is 0.
		if(grade != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(grade, writer);
		}
		List<WelriMex.Logic.VipBenefitInfo> vipInfos = obj.vipInfos;
		// Both a null list and an empty list produce no bytes for field 2, so a reader cannot tell
		// them apart.
		if (vipInfos != null)
		{
			// Repeated field 2 is written unpacked: each element gets its own header and length
			// prefix, in list order.
			foreach(WelriMex.Logic.VipBenefitInfo item in vipInfos)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				// StartSubItem opens a length-delimited scope for the nested message and
				// EndSubItem closes it with the returned token. The two calls must be paired
				// around the nested Write, or the framing of everything after this element is
				// corrupted.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		bool isNew = obj.isNew;
		// false is the default value and is omitted, so field 3 appears on the wire only when
		// isNew is true.
		if (isNew)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isNew, writer);
		}
	}
	/// <summary>
	/// obj may be null, or may be an existing instance to merge into. A non-null obj has its fields
	/// overwritten or appended in place, and the same instance is returned. A new instance is
	/// created only when obj is null.
	/// </summary>
	private static WelriMex.Logic.VipDataResult Read(WelriMex.Logic.VipDataResult obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 when the current message (or current sub-item) has no more
		// fields, which ends the loop. Fields may arrive in any order. A scalar field seen twice
		// keeps its last value: for example, grade 3 followed by grade 5 leaves grade as 5.
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
		case 1:
			// The object is created lazily, just before the first value is stored, and NoteObject
			// registers the new instance with the reader. The same guard is repeated in every case
			// because any case can be the first one reached.
			if (obj == null) { WelriMex.Logic.VipDataResult newInstance = new WelriMex.Logic.VipDataResult(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			uint number = reader.ReadUInt32();
			obj.grade = number;
			continue;
		case 2:
			if (obj == null) { WelriMex.Logic.VipDataResult newInstance = new WelriMex.Logic.VipDataResult(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			// An existing list is reused, so incoming elements are appended after any entries the
			// target already had rather than replacing them.
			List<WelriMex.Logic.VipBenefitInfo> list = obj.vipInfos;
			List<WelriMex.Logic.VipBenefitInfo> assigned = list;
			if (list == null)
			{
				list = new List<WelriMex.Logic.VipBenefitInfo>();
			}
			// Records the current field number so that the loop below can consume any directly
			// following entries of the same repeated field in one pass.
			int fieldNumber = reader.FieldNumber;
			do
			{
				List<WelriMex.Logic.VipBenefitInfo> target = list;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// Passes null so that every element is a new VipBenefitInfo instance, never merged
				// into an existing element.
				WelriMex.Logic.VipBenefitInfo item = Read((WelriMex.Logic.VipBenefitInfo)null, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				target.Add(item);
			} while (reader.TryReadFieldHeader(fieldNumber));
			// assigned ends up null when the list was already the object's own list, so no store
			// is needed. It is non-null only when a new list was created because vipInfos was
			// null, in which case that new list is stored on the object.
			assigned = (object)assigned == (object)list ? null : list;
			if (assigned != null) { obj.vipInfos = assigned; }
			continue;
		case 3:
			if (obj == null) { WelriMex.Logic.VipDataResult newInstance = new WelriMex.Logic.VipDataResult(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			bool flag = reader.ReadBoolean();
			obj.isNew = flag;
			continue;
		// Unknown field numbers are skipped rather than rejected, which lets older readers accept
		// messages that contain newer fields. The object is still created, so even a message
		// holding only unknown fields yields a non-null result.
		default:
			if (obj == null) { WelriMex.Logic.VipDataResult newInstance = new WelriMex.Logic.VipDataResult(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			reader.SkipField();
			continue;
		}
		// Reached when the message had no fields at all. Returning a default instance means
		// callers never receive null from this method.
		if (obj == null) { WelriMex.Logic.VipDataResult newInstance = new WelriMex.Logic.VipDataResult(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
		return obj;
	}
	/// <summary>
	/// Writes a single varint field 1 (benefitType). A benefitType of 0 produces an empty message.
	/// </summary>
	private static void Write(WelriMex.Logic.VipBenefitUseRequest obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.VipBenefitUseRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.VipBenefitUseRequest), obj.GetType());
		uint benefitType = obj.benefitType;
		if(benefitType != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(benefitType, writer);
		}
	}
	/// <summary>
	/// Reads field 1 into benefitType and skips every other field. An empty message yields an
	/// instance whose benefitType was never assigned.
	/// </summary>
	private static WelriMex.Logic.VipBenefitUseRequest Read(WelriMex.Logic.VipBenefitUseRequest obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
		case 1:
			if (obj == null) { WelriMex.Logic.VipBenefitUseRequest newInstance = new WelriMex.Logic.VipBenefitUseRequest(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			uint number = reader.ReadUInt32();
			obj.benefitType = number;
			continue;
		default:
			if (obj == null) { WelriMex.Logic.VipBenefitUseRequest newInstance = new WelriMex.Logic.VipBenefitUseRequest(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			reader.SkipField();
			continue;
		}
		if (obj == null) { WelriMex.Logic.VipBenefitUseRequest newInstance = new WelriMex.Logic.VipBenefitUseRequest(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
		return obj;
	}
	/// <summary>
	/// VipBenefitUseResult has no serialized fields, so after the exact-type check nothing is
	/// written and the message body is zero bytes long.
	/// </summary>
	private static void Write(WelriMex.Logic.VipBenefitUseResult obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.VipBenefitUseResult)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.VipBenefitUseResult), obj.GetType());
	}
	/// <summary>
	/// Without a switch, every incoming field is skipped. The method therefore only creates (or
	/// passes through) the instance and returns it.
	/// </summary>
	private static WelriMex.Logic.VipBenefitUseResult Read(WelriMex.Logic.VipBenefitUseResult obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null) { WelriMex.Logic.VipBenefitUseResult newInstance = new WelriMex.Logic.VipBenefitUseResult(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			reader.SkipField();
		}
		if (obj == null) { WelriMex.Logic.VipBenefitUseResult newInstance = new WelriMex.Logic.VipBenefitUseResult(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
		return obj;
	}
	/// <summary>
	/// Writes the four attendance fields as varints: attendanceId, day and continuous as unsigned
	/// 32-bit values, and rewardLastcheck as a signed 64-bit value. Each one is omitted when it is
	/// zero.
	/// </summary>
	private static void Write(WelriMex.Logic.AttendanceInfo obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.AttendanceInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.AttendanceInfo), obj.GetType());
		uint attendanceId = obj.attendanceId;
		if(attendanceId != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(attendanceId, writer);
		}
		uint day = obj.day;
		if(day != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(day, writer);
		}
		uint continuous = obj.continuous;
		if(continuous != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(continuous, writer);
		}
		long rewardLastcheck = obj.rewardLastcheck;
		// WriteInt64 uses plain varint encoding, not zigzag, so a negative rewardLastcheck takes
		// the full ten bytes. A positive value of a few billion takes five.
		if(rewardLastcheck != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(rewardLastcheck, writer);
		}
	}
	/// <summary>
	/// Fields 1 to 3 share the local variable number, and field 4 reads through longValue. The
	/// reader must use the same integer width as the writer for each field so that values
	/// round-trip unchanged.
	/// </summary>
	private static WelriMex.Logic.AttendanceInfo Read(WelriMex.Logic.AttendanceInfo obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
		case 1:
			if (obj == null) { WelriMex.Logic.AttendanceInfo newInstance = new WelriMex.Logic.AttendanceInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			uint number = reader.ReadUInt32();
			obj.attendanceId = number;
			continue;
		case 2:
			if (obj == null) { WelriMex.Logic.AttendanceInfo newInstance = new WelriMex.Logic.AttendanceInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.day = number;
			continue;
		case 3:
			if (obj == null) { WelriMex.Logic.AttendanceInfo newInstance = new WelriMex.Logic.AttendanceInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.continuous = number;
			continue;
		case 4:
			if (obj == null) { WelriMex.Logic.AttendanceInfo newInstance = new WelriMex.Logic.AttendanceInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			long longValue = reader.ReadInt64();
			obj.rewardLastcheck = longValue;
			continue;
		default:
			if (obj == null) { WelriMex.Logic.AttendanceInfo newInstance = new WelriMex.Logic.AttendanceInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			reader.SkipField();
			continue;
		}
		if (obj == null) { WelriMex.Logic.AttendanceInfo newInstance = new WelriMex.Logic.AttendanceInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
		return obj;
	}
	/// <summary>
	/// Writes couponKey (field 1) and deviceId (field 4) as length-delimited strings, isFree (field
	/// 2) only when true, and used (field 3) as an unsigned 64-bit varint. A null string is
	/// omitted, while an empty string is still written as a header followed by a zero length.
	/// </summary>
	private static void Write(WelriMex.Logic.BattleComicsCouponInfo obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.BattleComicsCouponInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BattleComicsCouponInfo), obj.GetType());
		string couponKey = obj.couponKey;
		if (couponKey != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(couponKey, writer);
		}
		bool isFree = obj.isFree;
		if(isFree)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isFree, writer);
		}
		ulong used = obj.used;
		if(used != (ulong)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt64(used, writer);
		}
		string deviceId = obj.deviceId;
		if (deviceId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(deviceId, writer);
		}
	}
	private static WelriMex.Logic.BattleComicsCouponInfo Read(WelriMex.Logic.BattleComicsCouponInfo obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
		case 1:
			if (obj == null) { WelriMex.Logic.BattleComicsCouponInfo newInstance = new WelriMex.Logic.BattleComicsCouponInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			string text = reader.ReadString();
			// The string is stored only when ReadString returns non-null. Otherwise couponKey
			// keeps the value the target object already had.
			if (text != null) { obj.couponKey = text; }
			continue;
		case 2:
			if (obj == null) { WelriMex.Logic.BattleComicsCouponInfo newInstance = new WelriMex.Logic.BattleComicsCouponInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			bool flag = reader.ReadBoolean();
			obj.isFree = flag;
			continue;
		case 3:
			if (obj == null) { WelriMex.Logic.BattleComicsCouponInfo newInstance = new WelriMex.Logic.BattleComicsCouponInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			// used is read as an unsigned 64-bit value, matching WriteUInt64 on the writing side,
			// so values above long.MaxValue survive the round trip.
			ulong number = reader.ReadUInt64();
			obj.used = number;
			continue;
		case 4:
			if (obj == null) { WelriMex.Logic.BattleComicsCouponInfo newInstance = new WelriMex.Logic.BattleComicsCouponInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			text = reader.ReadString();
			// Stored under the same non-null rule as couponKey. The text local is reused from case
			// 1.
			if (text != null) { obj.deviceId = text; }
			continue;
		default:
			if (obj == null) { WelriMex.Logic.BattleComicsCouponInfo newInstance = new WelriMex.Logic.BattleComicsCouponInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			reader.SkipField();
			continue;
		}
		if (obj == null) { WelriMex.Logic.BattleComicsCouponInfo newInstance = new WelriMex.Logic.BattleComicsCouponInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
		return obj;
	}
	/// <summary>
	/// Writes seven scalar fields of the raid state, then the nested boss as length-delimited field
	/// 8. Every scalar at its default, and a null boss, is omitted, so a default-valued instance
	/// writes no bytes.
	/// </summary>
	private static void Write(WelriMex.Logic.BattleFieldRaidInfo obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.BattleFieldRaidInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BattleFieldRaidInfo), obj.GetType());
		uint scheduleId = obj.scheduleId;
		if(scheduleId != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(scheduleId, writer);
		}
		uint raidId = obj.raidId;
		if(raidId != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(raidId, writer);
		}
		bool isClear = obj.isClear;
		if(isClear)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isClear, writer);
		}
		uint tryCount = obj.tryCount;
		if(tryCount != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(tryCount, writer);
		}
		// endTimestamp (field 5) and startTimestamp (field 7) are signed 64-bit varints. Even
		// though they are written out of field-number order in the source, the emitted order is 1
		// to 8 because the writes follow the field sequence.
		long endTimestamp = obj.endTimestamp;
		if(endTimestamp != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(endTimestamp, writer);
		}
		uint damage = obj.damage;
		if(damage != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(damage, writer);
		}
		long startTimestamp = obj.startTimestamp;
		if(startTimestamp != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(startTimestamp, writer);
		}
		WelriMex.Logic.MonsterInfo boss = obj.boss;
		// A null boss writes nothing for field 8, so on reading, boss stays at whatever the target
		// object held.
		if (boss != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(boss, writer);
			Write(boss, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Scalar cases overwrite the field each time it appears. Only field 8 merges, into an already
	/// present boss object.
	/// </summary>
	private static WelriMex.Logic.BattleFieldRaidInfo Read(WelriMex.Logic.BattleFieldRaidInfo obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
		case 1:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			uint number = reader.ReadUInt32();
			obj.scheduleId = number;
			continue;
		case 2:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.raidId = number;
			continue;
		case 3:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			bool flag = reader.ReadBoolean();
			obj.isClear = flag;
			continue;
		case 4:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.tryCount = number;
			continue;
		case 5:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			long longValue = reader.ReadInt64();
			obj.endTimestamp = longValue;
			continue;
		case 6:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.damage = number;
			continue;
		case 7:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			longValue = reader.ReadInt64();
			obj.startTimestamp = longValue;
			continue;
		case 8:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			// Passes the current boss into the MonsterInfo Read so that its fields merge into that
			// existing object. When boss is null, that overload receives null instead of an object
			// to fill.
			WelriMex.Logic.MonsterInfo existingBoss = obj.boss;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			WelriMex.Logic.MonsterInfo boss = Read(existingBoss, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			WelriMex.Logic.MonsterInfo bossValue = boss;
			// boss is replaced only when the nested Read returns a non-null value. Otherwise the
			// previous reference is kept.
			if (bossValue != null) { obj.boss = bossValue; }
			continue;
		default:
			if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			reader.SkipField();
			continue;
		}
		if (obj == null) { WelriMex.Logic.BattleFieldRaidInfo newInstance = new WelriMex.Logic.BattleFieldRaidInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
		return obj;
	}
	/// <summary>
	/// Writes the seven infinite-battle fields as varints. Levels, turns, stamina and week are
	/// unsigned 32-bit values, and the two timestamps are signed 64-bit values. Zero values are
	/// omitted.
	/// </summary>
	private static void Write(WelriMex.Logic.BattleInfiniteInfo obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.BattleInfiniteInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BattleInfiniteInfo), obj.GetType());
		uint lastClearLevel = obj.lastClearLevel;
		if(lastClearLevel != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(lastClearLevel, writer);
		}
		uint lastClearTurn = obj.lastClearTurn;
		if(lastClearTurn != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(lastClearTurn, writer);
		}
		uint stamina = obj.stamina;
		if(stamina != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(stamina, writer);
		}
		long lastStaminaUpdateTimestamp = obj.lastStaminaUpdateTimestamp;
		if(lastStaminaUpdateTimestamp != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(lastStaminaUpdateTimestamp, writer);
		}
		uint cumulativeUseTurn = obj.cumulativeUseTurn;
		if(cumulativeUseTurn != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(cumulativeUseTurn, writer);
		}
		long lastClearTime = obj.lastClearTime;
		if(lastClearTime != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(lastClearTime, writer);
		}
		uint week = obj.week;
		if(week != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(week, writer);
		}
	}
	/// <summary>
	/// Fields 4 and 6 share longValue, and the other known fields share number. Each value is
	/// assigned directly with no range check, so any uint or long decoded from the wire is
	/// accepted.
	/// </summary>
	private static WelriMex.Logic.BattleInfiniteInfo Read(WelriMex.Logic.BattleInfiniteInfo obj, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field)
		{
		case 1:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			uint number = reader.ReadUInt32();
			obj.lastClearLevel = number;
			continue;
		case 2:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.lastClearTurn = number;
			continue;
		case 3:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.stamina = number;
			continue;
		case 4:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			long longValue = reader.ReadInt64();
			obj.lastStaminaUpdateTimestamp = longValue;
			continue;
		case 5:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.cumulativeUseTurn = number;
			continue;
		case 6:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			longValue = reader.ReadInt64();
			obj.lastClearTime = longValue;
			continue;
		case 7:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			number = reader.ReadUInt32();
			obj.week = number;
			continue;
		default:
			if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
			reader.SkipField();
			continue;
		}
		if (obj == null) { WelriMex.Logic.BattleInfiniteInfo newInstance = new WelriMex.Logic.BattleInfiniteInfo(); ProtoBuf.ProtoReader.NoteObject(newInstance, reader); obj = newInstance; }
		return obj;
	}
	/// <summary>
	/// Writes the buff description as ten fields: buffId and groupId as unsigned 64-bit varints,
	/// the type, id and value fields as unsigned 32-bit varints, expireDateTimestamp as a signed
	/// 64-bit varint, and icon as a length-delimited string. Each field is skipped when it holds
	/// its default.
	/// </summary>
	private static void Write(WelriMex.Logic.BuffInfo obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.BuffInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.BuffInfo), obj.GetType());
		ulong buffId = obj.buffId;
		if(buffId != (ulong)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt64(buffId, writer);
		}
		uint groupType = obj.groupType;
		if(groupType != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(groupType, writer);
		}
		ulong groupId = obj.groupId;
		if(groupId != (ulong)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt64(groupId, writer);
		}
		uint targetType = obj.targetType;
		if(targetType != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(targetType, writer);
		}
		uint targetId = obj.targetId;
		if(targetId != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(targetId, writer);
		}
		// A zero expireDateTimestamp is not written, so on the wire it is indistinguishable from a
		// buff whose expiry was never set.
		long expireDateTimestamp = obj.expireDateTimestamp;
		if(expireDateTimestamp != (long)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(expireDateTimestamp, writer);
		}
		uint effectType = obj.effectType;
		if(effectType != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(effectType, writer);
		}
		uint valueType = obj.valueType;
		if(valueType != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(valueType, writer);
		}
		uint value = obj.value;
		if(value != (uint)0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
		}
		// icon, the only reference-typed field in BuffInfo, is skipped when null. An empty icon
		// string is still emitted as field 10 with length 0.
		string icon = obj.icon;
		if (icon != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(icon, writer);
		}
	}
}
#pragma warning restore 219, 612
