/*
 * Converts game records to and from the protobuf wire format, through static Write and Read
 * routines on the ProtobufSerializer type model. Each Write checks the exact runtime type, then
 * emits fields in ascending field-number order. It omits zero and null values and frames nested
 * records as length-prefixed sub-items. Each Read loops over field headers until the current
 * message ends and creates and registers its target only when needed. It assigns only the fields
 * it finds, appends repeated elements to any list already present, and skips unknown fields. A
 * Write and Read for the same type must agree on field numbers and wire types, or a round trip
 * will not reproduce the record.
 */
using WelriMex.Logic;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public sealed partial class ProtobufSerializer : TypeModel
{
	/// <summary>
	/// Decodes a PurchaseTransactionInfo from the reader's current message. It merges into instance
	/// when one is passed and builds a new object otherwise. Fields absent from the stream leave
	/// the target's existing values untouched.
	/// </summary>
	private static PurchaseTransactionInfo Read(PurchaseTransactionInfo instance, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader yields the next field number and returns 0 at the end of the current
		// message or sub-item, which ends the loop. A payload with no fields at all still reaches
		// the fallback after the loop.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// Each branch creates and registers the target only on first need, so the object
				// is noted with the reader before any value is stored into it.
				if (instance == null)
				{
					PurchaseTransactionInfo obj = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				// The value is assigned, not accumulated, so if field 1 appears more than once in
				// the stream the last occurrence wins.
				ulong num2 = reader.ReadUInt64();
				instance.transactionIndex = num2;
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					PurchaseTransactionInfo obj2 = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				string text = reader.ReadString();
				// A null string leaves developerPayload as it was instead of clearing it.
				if (text != null)
				{
					instance.developerPayload = text;
				}
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					PurchaseTransactionInfo obj3 = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj3, reader);
					instance = obj3;
				}
				uint num3 = reader.ReadUInt32();
				instance.purchaseId = num3;
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					PurchaseTransactionInfo obj4 = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj4, reader);
					instance = obj4;
				}
				uint num3 = reader.ReadUInt32();
				instance.platform = num3;
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					PurchaseTransactionInfo obj5 = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj5, reader);
					instance = obj5;
				}
				long num4 = reader.ReadInt64();
				instance.startTimestamp = num4;
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					PurchaseTransactionInfo obj6 = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj6, reader);
					instance = obj6;
				}
				long num4 = reader.ReadInt64();
				instance.finishTimestamp = num4;
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					PurchaseTransactionInfo obj7 = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj7, reader);
					instance = obj7;
				}
				uint num3 = reader.ReadUInt32();
				instance.status = num3;
			}
			else
			{
				if (instance == null)
				{
					PurchaseTransactionInfo obj8 = new PurchaseTransactionInfo();
					ProtoReader.NoteObject(obj8, reader);
					instance = obj8;
				}
				// Unknown field numbers are consumed and discarded, so data carrying extra fields
				// still decodes. The instance is still created first, so the result is not null.
				reader.SkipField();
			}
		}
		// An empty message never enters a branch, so a fresh default object is created and
		// registered here and the caller still gets a non-null result.
		if (instance == null)
		{
			PurchaseTransactionInfo obj9 = new PurchaseTransactionInfo();
			ProtoReader.NoteObject(obj9, reader);
			return obj9;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a PVPInfo as up to twelve varint fields in ascending field-number order. A field
	/// equal to zero is not written, so a PVPInfo with every member at zero encodes to zero bytes.
	/// </summary>
	private static void Write(PVPInfo instance, ProtoWriter writer)
	{
		// Only the exact PVPInfo type is accepted. A derived instance throws through
		// ThrowUnexpectedSubtype because this routine writes only PVPInfo's own members.
		if (instance.GetType() != typeof(PVPInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PVPInfo), instance.GetType());
		}
		uint num = instance.stamina;
		if (num != 0)
		{
			// The header packs field number and wire type into one varint key: (1 << 3) | 0 = 8,
			// the single byte 0x08. A stamina of 300 then follows as the varint bytes 0xAC 0x02,
			// so the whole field takes three bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num, writer);
		}
		long num2 = instance.lastStaminaUpdateTimestamp;
		// Timestamps are compared against 0L, so a timestamp of exactly zero looks the same on the
		// wire as one that was never set.
		if (num2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
		long num3 = instance.lastClearTime;
		if (num3 != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num3, writer);
		}
		uint num4 = instance.win;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num4, writer);
		}
		uint num5 = instance.lose;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num5, writer);
		}
		uint num6 = instance.continuous;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num6, writer);
		}
		uint num7 = instance.point;
		if (num7 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num7, writer);
		}
		uint num8 = instance.week;
		if (num8 != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num8, writer);
		}
		long num9 = instance.matchingAvailableTime;
		if (num9 != 0L)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num9, writer);
		}
		uint num10 = instance.defence_win;
		if (num10 != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num10, writer);
		}
		uint num11 = instance.defence_lose;
		if (num11 != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num11, writer);
		}
		ulong num12 = instance.uid;
		if (num12 != 0)
		{
			// Field 12 gives the key (12 << 3) | 0 = 96, still one byte because it is under 128.
			// Field numbers from 16 upward would need a two-byte key.
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num12, writer);
		}
	}

	/// <summary>
	/// Mirrors the PVPInfo writer: field numbers 1 to 12 map to the same members with matching
	/// integer widths, and any other number is skipped. Because the writer omits zero values,
	/// passing an existing instance merges into it. A member that was zero when written keeps the
	/// instance's prior value instead of being reset.
	/// </summary>
	private static PVPInfo Read(PVPInfo instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					PVPInfo obj = new PVPInfo();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				// Counters use 32-bit unsigned reads to match the WriteUInt32 calls in the writer,
				// so the two sides must change together.
				uint num2 = reader.ReadUInt32();
				instance.stamina = num2;
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					PVPInfo obj2 = new PVPInfo();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				long num3 = reader.ReadInt64();
				instance.lastStaminaUpdateTimestamp = num3;
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					PVPInfo obj3 = new PVPInfo();
					ProtoReader.NoteObject(obj3, reader);
					instance = obj3;
				}
				long num3 = reader.ReadInt64();
				instance.lastClearTime = num3;
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					PVPInfo obj4 = new PVPInfo();
					ProtoReader.NoteObject(obj4, reader);
					instance = obj4;
				}
				uint num2 = reader.ReadUInt32();
				instance.win = num2;
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					PVPInfo obj5 = new PVPInfo();
					ProtoReader.NoteObject(obj5, reader);
					instance = obj5;
				}
				uint num2 = reader.ReadUInt32();
				instance.lose = num2;
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					PVPInfo obj6 = new PVPInfo();
					ProtoReader.NoteObject(obj6, reader);
					instance = obj6;
				}
				uint num2 = reader.ReadUInt32();
				instance.continuous = num2;
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					PVPInfo obj7 = new PVPInfo();
					ProtoReader.NoteObject(obj7, reader);
					instance = obj7;
				}
				uint num2 = reader.ReadUInt32();
				instance.point = num2;
			}
			else if (num == 8)
			{
				if (instance == null)
				{
					PVPInfo obj8 = new PVPInfo();
					ProtoReader.NoteObject(obj8, reader);
					instance = obj8;
				}
				uint num2 = reader.ReadUInt32();
				instance.week = num2;
			}
			else if (num == 9)
			{
				if (instance == null)
				{
					PVPInfo obj9 = new PVPInfo();
					ProtoReader.NoteObject(obj9, reader);
					instance = obj9;
				}
				long num3 = reader.ReadInt64();
				instance.matchingAvailableTime = num3;
			}
			else if (num == 10)
			{
				if (instance == null)
				{
					PVPInfo obj10 = new PVPInfo();
					ProtoReader.NoteObject(obj10, reader);
					instance = obj10;
				}
				uint num2 = reader.ReadUInt32();
				instance.defence_win = num2;
			}
			else if (num == 11)
			{
				if (instance == null)
				{
					PVPInfo obj11 = new PVPInfo();
					ProtoReader.NoteObject(obj11, reader);
					instance = obj11;
				}
				uint num2 = reader.ReadUInt32();
				instance.defence_lose = num2;
			}
			else if (num == 12)
			{
				if (instance == null)
				{
					PVPInfo obj12 = new PVPInfo();
					ProtoReader.NoteObject(obj12, reader);
					instance = obj12;
				}
				// uid is the only 64-bit unsigned member of PVPInfo, paired with WriteUInt64 in
				// the writer.
				ulong num4 = reader.ReadUInt64();
				instance.uid = num4;
			}
			else
			{
				if (instance == null)
				{
					PVPInfo obj13 = new PVPInfo();
					ProtoReader.NoteObject(obj13, reader);
					instance = obj13;
				}
				reader.SkipField();
			}
		}
		// Reached with a null instance only when the message had no fields, which yields a
		// registered default PVPInfo.
		if (instance == null)
		{
			PVPInfo obj14 = new PVPInfo();
			ProtoReader.NoteObject(obj14, reader);
			return obj14;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a PVPMatchInfo that mixes scalar fields with three repeated nested-record fields (4,
	/// 5 and 7). Each list element gets its own header. An empty list and a null list both produce
	/// no bytes, and reading into a fresh object leaves that list null.
	/// </summary>
	private static void Write(PVPMatchInfo instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(PVPMatchInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PVPMatchInfo), instance.GetType());
		}
		ulong num = instance.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num, writer);
		}
		string text = instance.nickname;
		// Null skips the field, but an empty string is not null: it is written as key 0x12 ((2 <<
		// 3) | 2) followed by a zero length byte.
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		uint num2 = instance.level;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num2, writer);
		}
		List<MonsterCardInfo> list = instance.monsterCardInfos;
		if (list != null)
		{
			List<MonsterCardInfo>.Enumerator enumerator = list.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					MonsterCardInfo current = enumerator.Current;
					// The key for field 4 with the length-delimited wire type is (4 << 3) | 2 =
					// 34. It is written once per element, which makes this a non-packed repeated
					// field.
					ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
					// StartSubItem opens a length-prefixed region and returns a token. The nested
					// Write must run before EndSubItem, which closes the region so the prefix
					// matches the element's byte length.
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					// Overload resolution on the element's static type picks the matching nested
					// writer.
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
		}
		List<MonsterCardDeckInfo> list2 = instance.monsterCardDeckInfos;
		if (list2 != null)
		{
			List<MonsterCardDeckInfo>.Enumerator enumerator2 = list2.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					MonsterCardDeckInfo current2 = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem(current2, writer);
					Write(current2, writer);
					ProtoWriter.EndSubItem(token2, writer);
				}
			}
			finally
			{
				((IDisposable)enumerator2).Dispose();
			}
		}
		ulong num3 = instance.profileMonsterCardId;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num3, writer);
		}
		List<EquipmentInfo> list3 = instance.equipmentInfos;
		if (list3 != null)
		{
			// Uses the same per-element framing as the two lists above, under field 7. The using
			// block disposes the enumerator just as the explicit try/finally forms do.
			using (List<EquipmentInfo>.Enumerator enumerator3 = list3.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					EquipmentInfo current3 = enumerator3.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
					SubItemToken token3 = ProtoWriter.StartSubItem(current3, writer);
					Write(current3, writer);
					ProtoWriter.EndSubItem(token3, writer);
				}
			}
		}
		ulong num4 = instance.matchId;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num4, writer);
		}
		uint num5 = instance.rematch;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num5, writer);
		}
		long num6 = instance.expireTimestamp;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num6, writer);
		}
	}

	/// <summary>
	/// Decodes a PVPMatchInfo. Scalar fields overwrite, while the three repeated fields append to
	/// whatever lists the instance already holds. Reading the same bytes twice into one instance
	/// therefore doubles each list rather than replacing it.
	/// </summary>
	private static PVPMatchInfo Read(PVPMatchInfo instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					PVPMatchInfo obj = new PVPMatchInfo();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				ulong num2 = reader.ReadUInt64();
				instance.uid = num2;
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					PVPMatchInfo obj2 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					instance.nickname = text;
				}
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					PVPMatchInfo obj3 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj3, reader);
					instance = obj3;
				}
				uint num3 = reader.ReadUInt32();
				instance.level = num3;
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					PVPMatchInfo obj4 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj4, reader);
					instance = obj4;
				}
				// The original reference is kept in list2 so that the setter runs only when a new
				// list had to be created. An existing list is filled in place.
				List<MonsterCardInfo> list = instance.monsterCardInfos;
				List<MonsterCardInfo> list2 = list;
				if (list == null)
				{
					list = new List<MonsterCardInfo>();
				}
				// FieldNumber is captured so the loop can keep consuming consecutive elements of
				// this field without going back through the outer dispatch.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<MonsterCardInfo> list3 = list;
					// StartSubItem reads the element's length prefix and limits the reader to that
					// many bytes, so the nested Read's header loop stops at the element's end.
					// EndSubItem then restores the outer limit.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The typed null selects the MonsterCardInfo overload without supplying an
					// existing element to merge into.
					MonsterCardInfo item = Read((MonsterCardInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list3.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if ((object)list2 != list)
					instance.monsterCardInfos = list;
			}
			else if (num == 5)
			{
				if (instance == null)
				{
					PVPMatchInfo obj5 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj5, reader);
					instance = obj5;
				}
				// Field 5 follows the same merge-and-append pattern for deck records.
				List<MonsterCardDeckInfo> list4 = instance.monsterCardDeckInfos;
				List<MonsterCardDeckInfo> list5 = list4;
				if (list4 == null)
				{
					list4 = new List<MonsterCardDeckInfo>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					List<MonsterCardDeckInfo> list6 = list4;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					MonsterCardDeckInfo item2 = Read((MonsterCardDeckInfo)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list6.Add(item2);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				if ((object)list5 != list4)
					instance.monsterCardDeckInfos = list4;
			}
			else if (num == 6)
			{
				if (instance == null)
				{
					PVPMatchInfo obj6 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj6, reader);
					instance = obj6;
				}
				ulong num2 = reader.ReadUInt64();
				instance.profileMonsterCardId = num2;
			}
			else if (num == 7)
			{
				if (instance == null)
				{
					PVPMatchInfo obj7 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj7, reader);
					instance = obj7;
				}
				// Field 7 follows the same pattern for equipment records.
				List<EquipmentInfo> list7 = instance.equipmentInfos;
				List<EquipmentInfo> list8 = list7;
				if (list7 == null)
				{
					list7 = new List<EquipmentInfo>();
				}
				int fieldNumber3 = reader.FieldNumber;
				do
				{
					List<EquipmentInfo> list9 = list7;
					SubItemToken token3 = ProtoReader.StartSubItem(reader);
					EquipmentInfo item3 = Read((EquipmentInfo)null, reader);
					ProtoReader.EndSubItem(token3, reader);
					list9.Add(item3);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				if ((object)list8 != list7)
					instance.equipmentInfos = list7;
			}
			else if (num == 8)
			{
				if (instance == null)
				{
					PVPMatchInfo obj8 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj8, reader);
					instance = obj8;
				}
				ulong num2 = reader.ReadUInt64();
				instance.matchId = num2;
			}
			else if (num == 9)
			{
				if (instance == null)
				{
					PVPMatchInfo obj9 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj9, reader);
					instance = obj9;
				}
				uint num3 = reader.ReadUInt32();
				instance.rematch = num3;
			}
			else if (num == 10)
			{
				if (instance == null)
				{
					PVPMatchInfo obj10 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj10, reader);
					instance = obj10;
				}
				long num4 = reader.ReadInt64();
				instance.expireTimestamp = num4;
			}
			else
			{
				if (instance == null)
				{
					PVPMatchInfo obj11 = new PVPMatchInfo();
					ProtoReader.NoteObject(obj11, reader);
					instance = obj11;
				}
				reader.SkipField();
			}
		}
		// Reached with a null instance only for an empty message, which yields a registered
		// default PVPMatchInfo.
		if (instance == null)
		{
			PVPMatchInfo obj12 = new PVPMatchInfo();
			ProtoReader.NoteObject(obj12, reader);
			return obj12;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a RankingInfo as three varint fields and one fixed-width double. ranking is a signed
	/// 64-bit value written as a plain varint without zigzag encoding, so a negative rank takes ten
	/// bytes on the wire.
	/// </summary>
	private static void Write(RankingInfo instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(RankingInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RankingInfo), instance.GetType());
		}
		ulong num = instance.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num, writer);
		}
		long num2 = instance.ranking;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
		uint num3 = instance.score;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num3, writer);
		}
		double num4 = instance.scoreFactor;
		if (num4 != 0.0)
		{
			// Fixed64 is wire type 1, so the key is (4 << 3) | 1 = 33, and the double follows as
			// exactly eight bytes whatever its value. The != 0.0 test also treats -0.0 as zero and
			// omits it, while NaN compares unequal and is written.
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(num4, writer);
		}
	}

	/// <summary>
	/// Decodes the four RankingInfo fields with reads that match the writer's widths. scoreFactor
	/// must be read with ReadDouble because the writer emits it as Fixed64.
	/// </summary>
	private static RankingInfo Read(RankingInfo instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					RankingInfo obj = new RankingInfo();
					ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				ulong num2 = reader.ReadUInt64();
				instance.uid = num2;
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					RankingInfo obj2 = new RankingInfo();
					ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				long num3 = reader.ReadInt64();
				instance.ranking = num3;
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					RankingInfo obj3 = new RankingInfo();
					ProtoReader.NoteObject(obj3, reader);
					instance = obj3;
				}
				uint num4 = reader.ReadUInt32();
				instance.score = num4;
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					RankingInfo obj4 = new RankingInfo();
					ProtoReader.NoteObject(obj4, reader);
					instance = obj4;
				}
				double num5 = reader.ReadDouble();
				instance.scoreFactor = num5;
			}
			else
			{
				if (instance == null)
				{
					RankingInfo obj5 = new RankingInfo();
					ProtoReader.NoteObject(obj5, reader);
					instance = obj5;
				}
				reader.SkipField();
			}
		}
		if (instance == null)
		{
			RankingInfo obj6 = new RankingInfo();
			ProtoReader.NoteObject(obj6, reader);
			return obj6;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a RewardContentInfo as up to twelve fields: eleven varint integers plus one string
	/// under field 11. Like the other writers it omits zero and null members, so only fields
	/// carrying data appear in the output.
	/// </summary>
	private static void Write(RewardContentInfo instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(RewardContentInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RewardContentInfo), instance.GetType());
		}
		ulong num = instance.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num, writer);
		}
		uint num2 = instance.giveType;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num2, writer);
		}
		uint num3 = instance.giveValue;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num3, writer);
		}
		uint num4 = instance.rewardType;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num4, writer);
		}
		uint num5 = instance.rewardId;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num5, writer);
		}
		uint num6 = instance.rewardAmount;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num6, writer);
		}
		uint num7 = instance.mail;
		if (num7 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num7, writer);
		}
		long num8 = instance.insertDate;
		if (num8 != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num8, writer);
		}
		long num9 = instance.lastCheck;
		if (num9 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num9, writer);
		}
		uint num10 = instance.packageId;
		if (num10 != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num10, writer);
		}
		string text = instance.processId;
		// processId is checked only for null, so an empty string is still written as a zero-length
		// field.
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		ulong num11 = instance.rewardContentIndex;
		if (num11 != 0)
		{
			// Field 12 keeps a one-byte key, (12 << 3) | 0 = 96, and the index follows as an
			// unsigned varint of up to ten bytes.
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num11, writer);
		}
	}
}
