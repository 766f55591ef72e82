/*
 * Converts several game data objects to and from the protocol buffer wire format through
 * protobuf-net's ProtoReader and ProtoWriter, as static overloads on the partial TypeModel class.
 * Each Write method checks that the object is exactly the expected type, then emits its fields in
 * ascending field-number order and skips zero numbers and null strings. Each Read method loops
 * over field headers until the current message ends. It creates and registers the target object
 * the first time it needs one, overwrites scalar fields, and skips field numbers it does not know.
 * Nested messages are read between paired StartSubItem/EndSubItem calls by recursive Read
 * overloads.
 */
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf;
using System;

public sealed partial class ProtobufSerializer : TypeModel {
	/// <summary>
	/// Fills a PlayerRawInfo from the reader, merging into obj when one is passed in. Field 1 is a
	/// nested userInfo message, and fields 2 through 6 are repeated lists of nested messages. The
	/// result is never null, because a new instance is created when obj is null and the stream has
	/// no fields.
	/// </summary>
	private static WelriMex.Logic.PlayerRawInfo Read(WelriMex.Logic.PlayerRawInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which is what
		// ends the loop for a nested PlayerRawInfo.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			// A single token variable is reused by every case because each StartSubItem is closed
			// by its EndSubItem before the next one opens.
			ProtoBuf.SubItemToken subItemToken;
			switch (fieldNumber) {
			case 1: {
				// The instance is created lazily and handed to NoteObject before any field is
				// assigned, so the reader knows about the object while its children are still
				// being read.
				if ((object)obj == null) {
					WelriMex.Logic.PlayerRawInfo playerRawInfo = new WelriMex.Logic.PlayerRawInfo();
					ProtoReader.NoteObject(playerRawInfo, reader);
					obj = playerRawInfo;
				}
				// The existing userInfo is passed into the nested Read, so a second field-1
				// sub-message merges into the same instance instead of replacing it.
				WelriMex.Logic.UserBasicInfo userBasicInfo = obj.userInfo;
				// StartSubItem limits the reader to the length-delimited sub-message and
				// EndSubItem restores the outer limit. The two calls must stay paired in this
				// order, or the outer loop resumes at the wrong position.
				subItemToken = ProtoReader.StartSubItem(reader);
				WelriMex.Logic.UserBasicInfo readUserInfo = ProtobufSerializer.Read(userBasicInfo, reader);
				ProtoReader.EndSubItem(subItemToken, reader);
				WelriMex.Logic.UserBasicInfo userBasicInfo2 = readUserInfo;
				// The nested result is stored only when it is non-null, so a null result leaves
				// the previous userInfo untouched.
				if ((object)userBasicInfo2 != null) {
					obj.userInfo = userBasicInfo2;
				}
				break;
			}
			case 2: {
				if ((object)obj == null) {
					WelriMex.Logic.PlayerRawInfo playerRawInfo2 = new WelriMex.Logic.PlayerRawInfo();
					ProtoReader.NoteObject(playerRawInfo2, reader);
					obj = playerRawInfo2;
				}
				List<WelriMex.Logic.CharacterInfo> characterInfos = obj.characterInfos;
				// list keeps the original reference so that, after reading, the code can tell an
				// existing list that was extended in place from a newly created one.
				List<WelriMex.Logic.CharacterInfo> list = characterInfos;
				if (characterInfos == null) {
					characterInfos = new List<WelriMex.Logic.CharacterInfo>();
				}
				// The current field number is captured so that TryReadFieldHeader can consume
				// every directly following element with the same number in this one loop. A header
				// with a different number is left for the outer loop.
				int fieldNumber2 = reader.FieldNumber;
				do {
					List<WelriMex.Logic.CharacterInfo> list2 = characterInfos;
					subItemToken = ProtoReader.StartSubItem(reader);
					// Passing null makes every element a fresh CharacterInfo. Elements are
					// appended, never merged into existing entries.
					WelriMex.Logic.CharacterInfo item = ProtobufSerializer.Read((WelriMex.Logic.CharacterInfo)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				// When the original list was reused, the items are already in it, so list becomes
				// null and no reassignment happens. Example: a null characterInfos and three
				// elements give a new three-item list, which is assigned. An existing two-item
				// list gains three items in place and ends with five.
				list = ((object)list == (object)characterInfos) ? null : characterInfos;
				if (list != null) {
					obj.characterInfos = list;
				}
				break;
			}
			case 3: {
				if ((object)obj == null) {
					WelriMex.Logic.PlayerRawInfo playerRawInfo3 = new WelriMex.Logic.PlayerRawInfo();
					ProtoReader.NoteObject(playerRawInfo3, reader);
					obj = playerRawInfo3;
				}
				// Field 3 follows the same repeated pattern as field 2. If field 3 appears again
				// later in the stream, its elements are appended to the list stored by the first
				// occurrence.
				List<WelriMex.Logic.MonsterCardInfo> monsterCardInfos = obj.monsterCardInfos;
				List<WelriMex.Logic.MonsterCardInfo> list5 = monsterCardInfos;
				if (monsterCardInfos == null) {
					monsterCardInfos = new List<WelriMex.Logic.MonsterCardInfo>();
				}
				int fieldNumber3 = reader.FieldNumber;
				do {
					List<WelriMex.Logic.MonsterCardInfo> list6 = monsterCardInfos;
					subItemToken = ProtoReader.StartSubItem(reader);
					WelriMex.Logic.MonsterCardInfo item2 = ProtobufSerializer.Read((WelriMex.Logic.MonsterCardInfo)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list6.Add(item2);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				list5 = ((object)list5 == (object)monsterCardInfos) ? null : monsterCardInfos;
				if (list5 != null) {
					obj.monsterCardInfos = list5;
				}
				break;
			}
			case 4: {
				if ((object)obj == null) {
					WelriMex.Logic.PlayerRawInfo playerRawInfo4 = new WelriMex.Logic.PlayerRawInfo();
					ProtoReader.NoteObject(playerRawInfo4, reader);
					obj = playerRawInfo4;
				}
				// Field 4 reads MonsterCardDeckInfo elements using the same append-or-create list
				// logic.
				List<WelriMex.Logic.MonsterCardDeckInfo> monsterCardDeckInfos = obj.monsterCardDeckInfos;
				List<WelriMex.Logic.MonsterCardDeckInfo> list9 = monsterCardDeckInfos;
				if (monsterCardDeckInfos == null) {
					monsterCardDeckInfos = new List<WelriMex.Logic.MonsterCardDeckInfo>();
				}
				int fieldNumber4 = reader.FieldNumber;
				do {
					List<WelriMex.Logic.MonsterCardDeckInfo> list10 = monsterCardDeckInfos;
					subItemToken = ProtoReader.StartSubItem(reader);
					WelriMex.Logic.MonsterCardDeckInfo item3 = ProtobufSerializer.Read((WelriMex.Logic.MonsterCardDeckInfo)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list10.Add(item3);
				}
				while (reader.TryReadFieldHeader(fieldNumber4));
				list9 = ((object)list9 == (object)monsterCardDeckInfos) ? null : monsterCardDeckInfos;
				if (list9 != null) {
					obj.monsterCardDeckInfos = list9;
				}
				break;
			}
			case 5: {
				if ((object)obj == null) {
					WelriMex.Logic.PlayerRawInfo playerRawInfo5 = new WelriMex.Logic.PlayerRawInfo();
					ProtoReader.NoteObject(playerRawInfo5, reader);
					obj = playerRawInfo5;
				}
				// Field 5 reads SpinboardInfo elements. Each element is bracketed by its own
				// StartSubItem/EndSubItem pair.
				List<WelriMex.Logic.SpinboardInfo> spinboardInfos = obj.spinboardInfos;
				List<WelriMex.Logic.SpinboardInfo> list13 = spinboardInfos;
				if (spinboardInfos == null) {
					spinboardInfos = new List<WelriMex.Logic.SpinboardInfo>();
				}
				int fieldNumber5 = reader.FieldNumber;
				do {
					List<WelriMex.Logic.SpinboardInfo> list14 = spinboardInfos;
					subItemToken = ProtoReader.StartSubItem(reader);
					WelriMex.Logic.SpinboardInfo item4 = ProtobufSerializer.Read((WelriMex.Logic.SpinboardInfo)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list14.Add(item4);
				}
				while (reader.TryReadFieldHeader(fieldNumber5));
				list13 = ((object)list13 == (object)spinboardInfos) ? null : spinboardInfos;
				if (list13 != null) {
					obj.spinboardInfos = list13;
				}
				break;
			}
			case 6: {
				if ((object)obj == null) {
					WelriMex.Logic.PlayerRawInfo playerRawInfo6 = new WelriMex.Logic.PlayerRawInfo();
					ProtoReader.NoteObject(playerRawInfo6, reader);
					obj = playerRawInfo6;
				}
				// Field 6 reads EquipmentInfo elements, the last known repeated field of
				// PlayerRawInfo.
				List<WelriMex.Logic.EquipmentInfo> equipmentInfos = obj.equipmentInfos;
				List<WelriMex.Logic.EquipmentInfo> list17 = equipmentInfos;
				if (equipmentInfos == null) {
					equipmentInfos = new List<WelriMex.Logic.EquipmentInfo>();
				}
				int fieldNumber6 = reader.FieldNumber;
				do {
					List<WelriMex.Logic.EquipmentInfo> list18 = equipmentInfos;
					subItemToken = ProtoReader.StartSubItem(reader);
					WelriMex.Logic.EquipmentInfo item5 = ProtobufSerializer.Read((WelriMex.Logic.EquipmentInfo)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list18.Add(item5);
				}
				while (reader.TryReadFieldHeader(fieldNumber6));
				list17 = ((object)list17 == (object)equipmentInfos) ? null : equipmentInfos;
				if (list17 != null) {
					obj.equipmentInfos = list17;
				}
				break;
			}
			// Unknown field numbers are skipped with SkipField, which keeps the reader aligned.
			// The object is still created here, so a message holding only unknown fields yields an
			// empty instance.
			default:
				if ((object)obj == null) {
					WelriMex.Logic.PlayerRawInfo playerRawInfo7 = new WelriMex.Logic.PlayerRawInfo();
					ProtoReader.NoteObject(playerRawInfo7, reader);
					obj = playerRawInfo7;
				}
				reader.SkipField();
				break;
			}
		}
		// This covers a message with no fields at all: the caller still gets a registered,
		// default-valued instance rather than null.
		if ((object)obj == null) {
			WelriMex.Logic.PlayerRawInfo playerRawInfo8 = new WelriMex.Logic.PlayerRawInfo();
			ProtoReader.NoteObject(playerRawInfo8, reader);
			obj = playerRawInfo8;
		}
		return obj;
	}

	//PackagePurchaseInfo
	private static void Write(WelriMex.Logic.PackagePurchaseInfo obj, ProtoWriter writer)
	{
		// Only the exact type is accepted, and a subclass is rejected through
		// ThrowUnexpectedSubtype because this writer emits only these three fields. A null obj
		// fails on GetType, so callers must pass an instance.
		if ((object)((object)obj).GetType() != (object)typeof(WelriMex.Logic.PackagePurchaseInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PackagePurchaseInfo), ((object)obj).GetType());
		}
		// A zero value is omitted, and the reader then leaves the field at the target's existing
		// value. Example: packageId 7 is written as the tag byte 0x08 ((1 << 3) | varint wire type
		// 0) followed by 0x07.
		uint num = obj.packageId;
		if (num != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num, writer);
		}
		// count uses field 2, so its tag byte is 0x10 when it is non-zero.
		uint num2 = obj.count;
		if (num2 != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num2, writer);
		}
		// lastPurchasedDate is written with WriteInt64 as a plain varint, which matches the
		// ReadInt64 call in the Read counterpart.
		long num3 = obj.lastPurchasedDate;
		if (num3 != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num3, writer);
		}
	}

	/// <summary>
	/// Fills a PackagePurchaseInfo field by field. If a field number repeats in the stream, its
	/// last value wins, because each case overwrites rather than accumulates.
	/// </summary>
	private static WelriMex.Logic.PackagePurchaseInfo Read(WelriMex.Logic.PackagePurchaseInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if ((object)obj == null) {
					WelriMex.Logic.PackagePurchaseInfo packagePurchaseInfo = new WelriMex.Logic.PackagePurchaseInfo();
					ProtoReader.NoteObject(packagePurchaseInfo, reader);
					obj = packagePurchaseInfo;
				}
				// ReadUInt32 reads the varint that Write produced with WireType.Variant for field
				// 1.
				uint num2 = reader.ReadUInt32();
				obj.packageId = num2;
				break;
			}
			case 2: {
				if ((object)obj == null) {
					WelriMex.Logic.PackagePurchaseInfo packagePurchaseInfo2 = new WelriMex.Logic.PackagePurchaseInfo();
					ProtoReader.NoteObject(packagePurchaseInfo2, reader);
					obj = packagePurchaseInfo2;
				}
				uint num3 = reader.ReadUInt32();
				obj.count = num3;
				break;
			}
			case 3: {
				if ((object)obj == null) {
					WelriMex.Logic.PackagePurchaseInfo packagePurchaseInfo3 = new WelriMex.Logic.PackagePurchaseInfo();
					ProtoReader.NoteObject(packagePurchaseInfo3, reader);
					obj = packagePurchaseInfo3;
				}
				long num = reader.ReadInt64();
				obj.lastPurchasedDate = num;
				break;
			}
			// Unknown fields are skipped, but the target is still created, matching the other
			// cases.
			default:
				if ((object)obj == null) {
					WelriMex.Logic.PackagePurchaseInfo packagePurchaseInfo4 = new WelriMex.Logic.PackagePurchaseInfo();
					ProtoReader.NoteObject(packagePurchaseInfo4, reader);
					obj = packagePurchaseInfo4;
				}
				reader.SkipField();
				break;
			}
		}
		// A sub-message with no fields still returns a new, registered instance.
		if ((object)obj == null) {
			WelriMex.Logic.PackagePurchaseInfo packagePurchaseInfo5 = new WelriMex.Logic.PackagePurchaseInfo();
			ProtoReader.NoteObject(packagePurchaseInfo5, reader);
			obj = packagePurchaseInfo5;
		}
		return obj;
	}

	//PackageInstanceInfo
	private static void Write(WelriMex.Logic.PackageInstanceInfo obj, ProtoWriter writer)
	{
		// Applies the same exact-type rule as the other writers. The four fields are packageId,
		// count, startDate and endDate, numbered 1 to 4.
		if ((object)((object)obj).GetType() != (object)typeof(WelriMex.Logic.PackageInstanceInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PackageInstanceInfo), ((object)obj).GetType());
		}
		uint num = obj.packageId;
		if (num != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num, writer);
		}
		uint num2 = obj.count;
		if (num2 != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num2, writer);
		}
		// startDate and endDate are written only when non-zero. A zero value is therefore
		// indistinguishable from an absent field after reading.
		long num3 = obj.startDate;
		if (num3 != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num3, writer);
		}
		long num4 = obj.endDate;
		if (num4 != 0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num4, writer);
		}
	}
	/// <summary>
	/// Reads PackageInstanceInfo, where field numbers 1 to 4 map to the same members that Write
	/// emits. Anything else is skipped.
	/// </summary>
	private static WelriMex.Logic.PackageInstanceInfo Read(WelriMex.Logic.PackageInstanceInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if ((object)obj == null) {
					WelriMex.Logic.PackageInstanceInfo packageInstanceInfo = new WelriMex.Logic.PackageInstanceInfo();
					ProtoReader.NoteObject(packageInstanceInfo, reader);
					obj = packageInstanceInfo;
				}
				uint num3 = reader.ReadUInt32();
				obj.packageId = num3;
				break;
			}
			case 2: {
				if ((object)obj == null) {
					WelriMex.Logic.PackageInstanceInfo packageInstanceInfo2 = new WelriMex.Logic.PackageInstanceInfo();
					ProtoReader.NoteObject(packageInstanceInfo2, reader);
					obj = packageInstanceInfo2;
				}
				uint num4 = reader.ReadUInt32();
				obj.count = num4;
				break;
			}
			case 3: {
				if ((object)obj == null) {
					WelriMex.Logic.PackageInstanceInfo packageInstanceInfo3 = new WelriMex.Logic.PackageInstanceInfo();
					ProtoReader.NoteObject(packageInstanceInfo3, reader);
					obj = packageInstanceInfo3;
				}
				// Field 3 is read as a signed 64-bit varint into startDate, mirroring WriteInt64
				// in the writer.
				long num = reader.ReadInt64();
				obj.startDate = num;
				break;
			}
			case 4: {
				if ((object)obj == null) {
					WelriMex.Logic.PackageInstanceInfo packageInstanceInfo4 = new WelriMex.Logic.PackageInstanceInfo();
					ProtoReader.NoteObject(packageInstanceInfo4, reader);
					obj = packageInstanceInfo4;
				}
				// Field 4 fills endDate the same way. Reading does not check the order of the
				// start and end values.
				long num2 = reader.ReadInt64();
				obj.endDate = num2;
				break;
			}
			default:
				if ((object)obj == null) {
					WelriMex.Logic.PackageInstanceInfo packageInstanceInfo5 = new WelriMex.Logic.PackageInstanceInfo();
					ProtoReader.NoteObject(packageInstanceInfo5, reader);
					obj = packageInstanceInfo5;
				}
				reader.SkipField();
				break;
			}
		}
		// An empty message yields a new default-valued instance, never null.
		if ((object)obj == null) {
			WelriMex.Logic.PackageInstanceInfo packageInstanceInfo6 = new WelriMex.Logic.PackageInstanceInfo();
			ProtoReader.NoteObject(packageInstanceInfo6, reader);
			obj = packageInstanceInfo6;
		}
		return obj;
	}

	//PurchaseEventGroupInfo
	private static void Write(WelriMex.Logic.PurchaseEventGroupInfo obj, ProtoWriter writer)
	{
		// Serializes a PurchaseEventGroupInfo whose id is a 64-bit unsigned value in field 1 and
		// whose four timestamps are in fields 2 to 5.
		if ((object)((object)obj).GetType() != (object)typeof(WelriMex.Logic.PurchaseEventGroupInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseEventGroupInfo), ((object)obj).GetType());
		}
		// eventGroupId uses WriteUInt64, so the full ulong range survives the round trip through
		// ReadUInt64.
		ulong num = obj.eventGroupId;
		if (num != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num, writer);
		}
		long num2 = obj.eventStartTimestamp;
		if (num2 != 0L) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num2, writer);
		}
		long num3 = obj.eventEndTimestamp;
		if (num3 != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num3, writer);
		}
		// The reward window timestamps use fields 4 and 5, written after the event window in
		// fields 2 and 3.
		long num4 = obj.rewardStartTimestamp;
		if (num4 != 0L) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num4, writer);
		}
		long num5 = obj.rewardEndTimestamp;
		if (num5 != 0L) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num5, writer);
		}
	}
	/// <summary>
	/// Reads a PurchaseEventGroupInfo. Each recognised field overwrites its member, and a member
	/// missing from the stream keeps its prior value.
	/// </summary>
	private static WelriMex.Logic.PurchaseEventGroupInfo Read(WelriMex.Logic.PurchaseEventGroupInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventGroupInfo purchaseEventGroupInfo = new WelriMex.Logic.PurchaseEventGroupInfo();
					ProtoReader.NoteObject(purchaseEventGroupInfo, reader);
					obj = purchaseEventGroupInfo;
				}
				// The unsigned read matches the unsigned write of field 1.
				ulong num = reader.ReadUInt64();
				obj.eventGroupId = num;
				break;
			}
			case 2: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventGroupInfo purchaseEventGroupInfo2 = new WelriMex.Logic.PurchaseEventGroupInfo();
					ProtoReader.NoteObject(purchaseEventGroupInfo2, reader);
					obj = purchaseEventGroupInfo2;
				}
				long num2 = reader.ReadInt64();
				obj.eventStartTimestamp = num2;
				break;
			}
			case 3: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventGroupInfo purchaseEventGroupInfo3 = new WelriMex.Logic.PurchaseEventGroupInfo();
					ProtoReader.NoteObject(purchaseEventGroupInfo3, reader);
					obj = purchaseEventGroupInfo3;
				}
				long num3 = reader.ReadInt64();
				obj.eventEndTimestamp = num3;
				break;
			}
			case 4: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventGroupInfo purchaseEventGroupInfo4 = new WelriMex.Logic.PurchaseEventGroupInfo();
					ProtoReader.NoteObject(purchaseEventGroupInfo4, reader);
					obj = purchaseEventGroupInfo4;
				}
				long num4 = reader.ReadInt64();
				obj.rewardStartTimestamp = num4;
				break;
			}
			case 5: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventGroupInfo purchaseEventGroupInfo5 = new WelriMex.Logic.PurchaseEventGroupInfo();
					ProtoReader.NoteObject(purchaseEventGroupInfo5, reader);
					obj = purchaseEventGroupInfo5;
				}
				long num5 = reader.ReadInt64();
				obj.rewardEndTimestamp = num5;
				break;
			}
			default:
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventGroupInfo purchaseEventGroupInfo6 = new WelriMex.Logic.PurchaseEventGroupInfo();
					ProtoReader.NoteObject(purchaseEventGroupInfo6, reader);
					obj = purchaseEventGroupInfo6;
				}
				reader.SkipField();
				break;
			}
		}
		// Guarantees a non-null return even when the stream contains nothing for this message.
		if ((object)obj == null) {
			WelriMex.Logic.PurchaseEventGroupInfo purchaseEventGroupInfo7 = new WelriMex.Logic.PurchaseEventGroupInfo();
			ProtoReader.NoteObject(purchaseEventGroupInfo7, reader);
			obj = purchaseEventGroupInfo7;
		}
		return obj;
	}

	//PurchaseEventInfo
	private static void Write(WelriMex.Logic.PurchaseEventInfo obj, ProtoWriter writer)
	{
		// Serializes PurchaseEventInfo across twelve fields that mix varint numbers and
		// length-delimited strings, each gated on being non-zero or non-null.
		if ((object)((object)obj).GetType() != (object)typeof(WelriMex.Logic.PurchaseEventInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseEventInfo), ((object)obj).GetType());
		}
		// Here eventId is field 1 and eventGroupId is field 2. PurchaseEventReceiveInfo uses the
		// opposite numbering, so the two layouts are not interchangeable.
		ulong num = obj.eventId;
		if (num != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num, writer);
		}
		ulong num2 = obj.eventGroupId;
		if (num2 != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num2, writer);
		}
		// startPrice and endPrice are signed ints written with WriteInt32, and ReadInt32 in the
		// reader decodes the same varint.
		int num3 = obj.startPrice;
		if (num3 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		int num4 = obj.endPrice;
		if (num4 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		// Only a null check guards the string fields, so any non-null string is written.
		string text = obj.title;
		if (text != null) {
			// WireType.String marks a length-delimited field: WriteString emits a length prefix
			// followed by the UTF-8 bytes.
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		string text2 = obj.message;
		if (text2 != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(text2, writer);
		}
		string text3 = obj.popup;
		if (text3 != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(text3, writer);
		}
		// rewardType, rewardId and rewardAmount occupy fields 8 to 10 as unsigned varints.
		uint num5 = obj.rewardType;
		if (num5 != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num5, writer);
		}
		uint num6 = obj.rewardId;
		if (num6 != 0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num6, writer);
		}
		uint num7 = obj.rewardAmount;
		if (num7 != 0) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num7, writer);
		}
		// processId is a string at field 11, placed between the unsigned varint fields 10 and 12.
		string text4 = obj.processId;
		if (text4 != null) {
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(text4, writer);
		}
		// mailLimit is the highest field number, 12, which needs only a one-byte tag because the
		// tag (12 << 3) = 96 is below 128.
		uint num8 = obj.mailLimit;
		if (num8 != 0) {
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num8, writer);
		}
	}
	/// <summary>
	/// Reads PurchaseEventInfo. Strings are assigned only when ReadString returns non-null, and
	/// scalars are always overwritten.
	/// </summary>
	private static WelriMex.Logic.PurchaseEventInfo Read(WelriMex.Logic.PurchaseEventInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo, reader);
					obj = purchaseEventInfo;
				}
				ulong num10 = reader.ReadUInt64();
				obj.eventId = num10;
				break;
			}
			case 2: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo2 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo2, reader);
					obj = purchaseEventInfo2;
				}
				ulong num11 = reader.ReadUInt64();
				obj.eventGroupId = num11;
				break;
			}
			case 3: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo3 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo3, reader);
					obj = purchaseEventInfo3;
				}
				// Field 3 is decoded as a signed 32-bit value to match the WriteInt32 in the
				// writer.
				int num12 = reader.ReadInt32();
				obj.startPrice = num12;
				break;
			}
			case 4: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo4 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo4, reader);
					obj = purchaseEventInfo4;
				}
				int num13 = reader.ReadInt32();
				obj.endPrice = num13;
				break;
			}
			case 5: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo5 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo5, reader);
					obj = purchaseEventInfo5;
				}
				// The null check keeps any title already on obj if the reader yields null.
				string text4 = reader.ReadString();
				if (text4 != null) {
					obj.title = text4;
				}
				break;
			}
			case 6: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo6 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo6, reader);
					obj = purchaseEventInfo6;
				}
				string text3 = reader.ReadString();
				if (text3 != null) {
					obj.message = text3;
				}
				break;
			}
			case 7: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo7 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo7, reader);
					obj = purchaseEventInfo7;
				}
				string text2 = reader.ReadString();
				if (text2 != null) {
					obj.popup = text2;
				}
				break;
			}
			case 8: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo8 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo8, reader);
					obj = purchaseEventInfo8;
				}
				// Fields 8 to 10 are decoded as unsigned 32-bit varints into the reward members.
				uint num7 = reader.ReadUInt32();
				obj.rewardType = num7;
				break;
			}
			case 9: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo9 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo9, reader);
					obj = purchaseEventInfo9;
				}
				uint num8 = reader.ReadUInt32();
				obj.rewardId = num8;
				break;
			}
			case 10: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo10 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo10, reader);
					obj = purchaseEventInfo10;
				}
				uint num9 = reader.ReadUInt32();
				obj.rewardAmount = num9;
				break;
			}
			case 11: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo11 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo11, reader);
					obj = purchaseEventInfo11;
				}
				// processId, at field 11, uses the same null-guarded assignment as the other
				// strings.
				string text = reader.ReadString();
				if (text != null) {
					obj.processId = text;
				}
				break;
			}
			case 12: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo12 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo12, reader);
					obj = purchaseEventInfo12;
				}
				// Field 12 is read last in number order, though the loop accepts fields in any
				// order.
				uint num = reader.ReadUInt32();
				obj.mailLimit = num;
				break;
			}
			default:
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventInfo purchaseEventInfo13 = new WelriMex.Logic.PurchaseEventInfo();
					ProtoReader.NoteObject(purchaseEventInfo13, reader);
					obj = purchaseEventInfo13;
				}
				reader.SkipField();
				break;
			}
		}
		// A message with no fields still produces an instance, so callers never receive null.
		if ((object)obj == null) {
			WelriMex.Logic.PurchaseEventInfo purchaseEventInfo14 = new WelriMex.Logic.PurchaseEventInfo();
			ProtoReader.NoteObject(purchaseEventInfo14, reader);
			obj = purchaseEventInfo14;
		}
		return obj;
	}

	//PurchaseEventReceiveInfo
	private static void Write(WelriMex.Logic.PurchaseEventReceiveInfo obj, ProtoWriter writer)
	{
		// Serializes PurchaseEventReceiveInfo, with eventGroupId as field 1 and eventId as field
		// 2, both unsigned 64-bit varints.
		if ((object)((object)obj).GetType() != (object)typeof(WelriMex.Logic.PurchaseEventReceiveInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseEventReceiveInfo), ((object)obj).GetType());
		}
		ulong num = obj.eventGroupId;
		if (num != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num, writer);
		}
		ulong num2 = obj.eventId;
		if (num2 != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num2, writer);
		}
	}
	/// <summary>
	/// Reads the two id fields back by number, skipping any other field numbers, and always returns
	/// an instance.
	/// </summary>
	private static WelriMex.Logic.PurchaseEventReceiveInfo Read(WelriMex.Logic.PurchaseEventReceiveInfo obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventReceiveInfo purchaseEventReceiveInfo = new WelriMex.Logic.PurchaseEventReceiveInfo();
					ProtoReader.NoteObject(purchaseEventReceiveInfo, reader);
					obj = purchaseEventReceiveInfo;
				}
				ulong num2 = reader.ReadUInt64();
				obj.eventGroupId = num2;
				break;
			}
			case 2: {
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventReceiveInfo purchaseEventReceiveInfo2 = new WelriMex.Logic.PurchaseEventReceiveInfo();
					ProtoReader.NoteObject(purchaseEventReceiveInfo2, reader);
					obj = purchaseEventReceiveInfo2;
				}
				// Field 2 fills eventId here, whereas in PurchaseEventInfo field 2 is
				// eventGroupId.
				ulong num3 = reader.ReadUInt64();
				obj.eventId = num3;
				break;
			}
			default:
				if ((object)obj == null) {
					WelriMex.Logic.PurchaseEventReceiveInfo purchaseEventReceiveInfo3 = new WelriMex.Logic.PurchaseEventReceiveInfo();
					ProtoReader.NoteObject(purchaseEventReceiveInfo3, reader);
					obj = purchaseEventReceiveInfo3;
				}
				reader.SkipField();
				break;
			}
		}
		// If neither id field appeared, a fresh instance with both ids at their defaults is
		// returned.
		if ((object)obj == null) {
			WelriMex.Logic.PurchaseEventReceiveInfo purchaseEventReceiveInfo4 = new WelriMex.Logic.PurchaseEventReceiveInfo();
			ProtoReader.NoteObject(purchaseEventReceiveInfo4, reader);
			obj = purchaseEventReceiveInfo4;
		}
		return obj;
	}

	//PurchaseTransactionInfo
	private static void Write(WelriMex.Logic.PurchaseTransactionInfo obj, ProtoWriter writer)
	{
		// Serializes PurchaseTransactionInfo. Its seven fields mix unsigned ids, a payload string,
		// timestamps and a status code, and each is written only when non-zero or non-null.
		if ((object)((object)obj).GetType() != (object)typeof(WelriMex.Logic.PurchaseTransactionInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PurchaseTransactionInfo), ((object)obj).GetType());
		}
		// transactionIndex is an unsigned 64-bit varint in field 1, omitted when zero.
		ulong num = obj.transactionIndex;
		if (num != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(num, writer);
		}
		// developerPayload is the only string in this message. It sits at field 2 and is written
		// length-delimited when non-null.
		string text = obj.developerPayload;
		if (text != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		uint num2 = obj.purchaseId;
		if (num2 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num2, writer);
		}
		// platform is written as an unsigned varint, so its numeric value is carried as-is without
		// interpretation here.
		uint num3 = obj.platform;
		if (num3 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num3, writer);
		}
		// startTimestamp and finishTimestamp are fields 5 and 6, each written with WriteInt64 only
		// when non-zero.
		long num4 = obj.startTimestamp;
		if (num4 != 0L) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num4, writer);
		}
		long num5 = obj.finishTimestamp;
		if (num5 != 0L) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num5, writer);
		}
		// status is the last field, number 7. A zero status is omitted from the output.
		uint num6 = obj.status;
		if (num6 != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num6, writer);
		}
	}
}
