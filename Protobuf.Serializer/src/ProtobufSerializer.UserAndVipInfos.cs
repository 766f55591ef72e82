/*
 * Reads and writes several game and authentication message types in the protocol buffer wire
 * format through protobuf-net's low-level ProtoReader and ProtoWriter, as static overloads on the
 * partial ProtobufSerializer model. Each Write first checks the exact runtime type. It then emits
 * each field with its number and wire type, but only when the value differs from zero or null.
 * Each Read loops over field headers until the current message ends, creates its target lazily,
 * assigns the known field numbers and skips unknown ones, so writer and reader must agree on field
 * numbers and wire types. Nested messages and map entries are framed by paired StartSubItem and
 * EndSubItem calls.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using WelriMex.Logic;
using WelriMex.Auth;

public sealed partial class ProtobufSerializer : TypeModel {
	/// <summary>
	/// Fills value, or a new TutorialInfo when value is null, from the current message: field 1
	/// sets tutorialId and field 2 sets state, both as unsigned varints. An instance passed in is
	/// updated in place, so fields absent from the stream keep their current values.
	/// </summary>
	private static TutorialInfo Read(TutorialInfo value, ProtoReader source) {
		int num;
		// ReadFieldHeader returns the next field number, or 0 once the current message or sub-item
		// has no more data, which ends the loop.
		while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			case 1: {
				// The instance is created on demand and handed to NoteObject before any field is
				// set. The same block recurs in every case because any field may arrive first.
				if (value == null) {
					TutorialInfo obj = new TutorialInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num2 = source.ReadUInt32();
				value.tutorialId = num2;
				continue;
			}
			case 2: {
				if (value == null) {
					TutorialInfo obj = new TutorialInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num2 = source.ReadUInt32();
				value.state = num2;
				continue;
			}
			}
			// Reached only for field numbers not handled above. The instance is still created so
			// that a message holding only unknown fields yields an object. SkipField consumes the
			// payload according to its wire type so the next header read lines up.
			if (value == null) {
				TutorialInfo obj = new TutorialInfo();
				ProtoReader.NoteObject(obj, source);
				value = obj;
			}
			source.SkipField();
		}
		// Covers an empty message: with no fields at all the method still returns a new instance
		// rather than null.
		if (value == null) {
			TutorialInfo obj = new TutorialInfo();
			ProtoReader.NoteObject(obj, source);
			value = obj;
		}
		return value;
	}

	/// <summary>
	/// Writes a UserBasicInfo as fields 1 to 23 in ascending order. Every numeric field is a varint
	/// and is left out when zero, and nickname is left out when null. A default-valued field
	/// therefore takes no bytes and reads back as whatever the constructed or supplied object
	/// already holds.
	/// </summary>
	private static void Write(UserBasicInfo obj, ProtoWriter dest) {
		// Only the exact type is accepted: an instance of a derived class goes to
		// ThrowUnexpectedSubtype instead of being written without its extra members. A null obj
		// fails here at GetType.
		if (obj.GetType() != typeof(UserBasicInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UserBasicInfo), obj.GetType());
		}
		ulong uid = obj.uid;
		if (uid != 0L) {
			// The header packs field number and wire type into one varint, (1 << 3) | 0 = 0x08 for
			// this field, since Variant is wire type 0.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(uid, dest);
		}
		string nickname = obj.nickname;
		if (nickname != null) {
			// String is the length-delimited wire type: field 2 gives the tag (2 << 3) | 2 = 0x12,
			// followed by the UTF-8 byte length and then the bytes.
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(nickname, dest);
		}
		uint level = obj.level;
		if (level != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			// Varints carry seven bits per byte, so a level of 300 takes two bytes, 0xAC 0x02,
			// while any value below 128 takes one.
			ProtoWriter.WriteUInt32(level, dest);
		}
		uint exp = obj.exp;
		if (exp != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(exp, dest);
		}
		ulong gold = obj.gold;
		if (gold != 0L) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(gold, dest);
		}
		uint cash = obj.cash;
		if (cash != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(cash, dest);
		}
		uint stamina = obj.stamina;
		if (stamina != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(stamina, dest);
		}
		long staminaLastCheckTimestamp = obj.staminaLastCheckTimestamp;
		if (staminaLastCheckTimestamp != 0L) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			// Signed 64-bit values are written as plain varints without zigzag, so a negative
			// timestamp costs ten bytes; ReadInt64 on the read side decodes the same encoding.
			ProtoWriter.WriteInt64(staminaLastCheckTimestamp, dest);
		}
		uint friendPoint = obj.friendPoint;
		if (friendPoint != 0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(friendPoint, dest);
		}
		ulong profileMonsterCard = obj.profileMonsterCard;
		if (profileMonsterCard != 0L) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(profileMonsterCard, dest);
		}
		ulong gameCharacter = obj.gameCharacter;
		if (gameCharacter != 0L) {
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(gameCharacter, dest);
		}
		ulong spinboard = obj.spinboard;
		if (spinboard != 0L) {
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(spinboard, dest);
		}
		uint blackmarketAddGold = obj.blackmarketAddGold;
		if (blackmarketAddGold != 0) {
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(blackmarketAddGold, dest);
		}
		uint blackmarketAddCash = obj.blackmarketAddCash;
		if (blackmarketAddCash != 0) {
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(blackmarketAddCash, dest);
		}
		uint monstercardSlot = obj.monstercardSlot;
		if (monstercardSlot != 0) {
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(monstercardSlot, dest);
		}
		uint dayOfWeekEnergy = obj.dayOfWeekEnergy;
		if (dayOfWeekEnergy != 0) {
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(dayOfWeekEnergy, dest);
		}
		long dayOfWeekLastCheck = obj.dayOfWeekLastCheck;
		if (dayOfWeekLastCheck != 0L) {
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
			ProtoWriter.WriteInt64(dayOfWeekLastCheck, dest);
		}
		uint cashCumulative = obj.cashCumulative;
		if (cashCumulative != 0) {
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(cashCumulative, dest);
		}
		uint vipGrade = obj.vipGrade;
		if (vipGrade != 0) {
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(vipGrade, dest);
		}
		long lastRequestTime = obj.lastRequestTime;
		if (lastRequestTime != 0L) {
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
			ProtoWriter.WriteInt64(lastRequestTime, dest);
		}
		uint equipmentSlot = obj.equipmentSlot;
		if (equipmentSlot != 0) {
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(equipmentSlot, dest);
		}
		uint battleWeekEnergy = obj.battleWeekEnergy;
		if (battleWeekEnergy != 0) {
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(battleWeekEnergy, dest);
		}
		long battleWeekLastCheck = obj.battleWeekLastCheck;
		if (battleWeekLastCheck != 0L) {
			ProtoWriter.WriteFieldHeader(23, WireType.Variant, dest);
			ProtoWriter.WriteInt64(battleWeekLastCheck, dest);
		}
	}

	/// <summary>
	/// Mirrors the UserBasicInfo Write field by field, using the matching reader call for each
	/// member: ReadUInt64 for 64-bit unsigned members, ReadUInt32 for 32-bit ones and ReadInt64 for
	/// the signed timestamps. If a field number or width changes on one side only, values land in
	/// the wrong member or are misread.
	/// </summary>
	private static UserBasicInfo Read(UserBasicInfo value, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			case 1: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				ulong num2 = source.ReadUInt64();
				value.uid = num2;
				continue;
			}
			case 2: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				string text = source.ReadString();
				// A null string leaves the current nickname untouched instead of clearing it.
				if (text != null) {
					value.nickname = text;
				}
				continue;
			}
			case 3: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.level = num3;
				continue;
			}
			case 4: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.exp = num3;
				continue;
			}
			case 5: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				ulong num2 = source.ReadUInt64();
				value.gold = num2;
				continue;
			}
			case 6: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.cash = num3;
				continue;
			}
			case 7: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.stamina = num3;
				continue;
			}
			case 8: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				long num4 = source.ReadInt64();
				value.staminaLastCheckTimestamp = num4;
				continue;
			}
			case 9: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.friendPoint = num3;
				continue;
			}
			case 10: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				ulong num2 = source.ReadUInt64();
				value.profileMonsterCard = num2;
				continue;
			}
			case 11: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				ulong num2 = source.ReadUInt64();
				value.gameCharacter = num2;
				continue;
			}
			case 12: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				ulong num2 = source.ReadUInt64();
				value.spinboard = num2;
				continue;
			}
			case 13: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.blackmarketAddGold = num3;
				continue;
			}
			case 14: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.blackmarketAddCash = num3;
				continue;
			}
			case 15: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.monstercardSlot = num3;
				continue;
			}
			case 16: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.dayOfWeekEnergy = num3;
				continue;
			}
			case 17: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				long num4 = source.ReadInt64();
				value.dayOfWeekLastCheck = num4;
				continue;
			}
			case 18: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.cashCumulative = num3;
				continue;
			}
			case 19: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.vipGrade = num3;
				continue;
			}
			case 20: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				long num4 = source.ReadInt64();
				value.lastRequestTime = num4;
				continue;
			}
			case 21: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.equipmentSlot = num3;
				continue;
			}
			case 22: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num3 = source.ReadUInt32();
				value.battleWeekEnergy = num3;
				continue;
			}
			case 23: {
				if (value == null) {
					UserBasicInfo obj = new UserBasicInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				long num4 = source.ReadInt64();
				value.battleWeekLastCheck = num4;
				continue;
			}
			}
			// Unknown numbers, such as fields above 23, are skipped, so a stream from a writer
			// with extra fields still decodes.
			if (value == null) {
				UserBasicInfo obj = new UserBasicInfo();
				ProtoReader.NoteObject(obj, source);
				value = obj;
			}
			source.SkipField();
		}
		// An empty message still produces a new UserBasicInfo.
		if (value == null) {
			UserBasicInfo obj = new UserBasicInfo();
			ProtoReader.NoteObject(obj, source);
			value = obj;
		}
		return value;
	}

	/// <summary>
	/// Writes deviceId and trackingLink as length-delimited fields 1 and 2 when non-null, and
	/// platform as varint field 3 when non-zero.
	/// </summary>
	private static void Write(UserTrackingInfo obj, ProtoWriter dest) {
		if (obj.GetType() != typeof(UserTrackingInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(UserTrackingInfo), obj.GetType());
		}
		string deviceId = obj.deviceId;
		if (deviceId != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(deviceId, dest);
		}
		string trackingLink = obj.trackingLink;
		if (trackingLink != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(trackingLink, dest);
		}
		int platform = obj.platform;
		if (platform != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			// A negative platform value is sign-extended to ten varint bytes, which is the form
			// ReadInt32 expects.
			ProtoWriter.WriteInt32(platform, dest);
		}
	}

	/// <summary>
	/// Reads fields 1 and 2 as strings and field 3 as a signed 32-bit varint. A null string keeps
	/// the member's current value, and unknown fields are skipped.
	/// </summary>
	private static UserTrackingInfo Read(UserTrackingInfo value, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			case 1: {
				if (value == null) {
					UserTrackingInfo obj = new UserTrackingInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				string text = source.ReadString();
				if (text != null) {
					value.deviceId = text;
				}
				continue;
			}
			case 2: {
				if (value == null) {
					UserTrackingInfo obj = new UserTrackingInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				string text = source.ReadString();
				if (text != null) {
					value.trackingLink = text;
				}
				continue;
			}
			case 3: {
				if (value == null) {
					UserTrackingInfo obj = new UserTrackingInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				int num2 = source.ReadInt32();
				value.platform = num2;
				continue;
			}
			}
			if (value == null) {
				UserTrackingInfo obj = new UserTrackingInfo();
				ProtoReader.NoteObject(obj, source);
				value = obj;
			}
			source.SkipField();
		}
		if (value == null) {
			UserTrackingInfo obj = new UserTrackingInfo();
			ProtoReader.NoteObject(obj, source);
			value = obj;
		}
		return value;
	}

	/// <summary>
	/// Writes benefitType and value as unsigned varint fields 1 and 2 and lastcheck as signed
	/// varint field 3, skipping each when zero. The local named value holds obj.value only.
	/// </summary>
	private static void Write(VipBenefitInfo obj, ProtoWriter dest) {
		if (obj.GetType() != typeof(VipBenefitInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(VipBenefitInfo), obj.GetType());
		}
		uint benefitType = obj.benefitType;
		if (benefitType != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(benefitType, dest);
		}
		uint value = obj.value;
		if (value != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(value, dest);
		}
		long lastcheck = obj.lastcheck;
		if (lastcheck != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(lastcheck, dest);
		}
	}

	/// <summary>
	/// Reads fields 1 to 3 back into benefitType, value and lastcheck with the same widths as the
	/// Write, creating the instance lazily and skipping unknown numbers.
	/// </summary>
	private static VipBenefitInfo Read(VipBenefitInfo value, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			case 1: {
				if (value == null) {
					VipBenefitInfo obj = new VipBenefitInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num2 = source.ReadUInt32();
				value.benefitType = num2;
				continue;
			}
			case 2: {
				if (value == null) {
					VipBenefitInfo obj = new VipBenefitInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				uint num2 = source.ReadUInt32();
				value.value = num2;
				continue;
			}
			case 3: {
				if (value == null) {
					VipBenefitInfo obj = new VipBenefitInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				long num3 = source.ReadInt64();
				value.lastcheck = num3;
				continue;
			}
			}
			if (value == null) {
				VipBenefitInfo obj = new VipBenefitInfo();
				ProtoReader.NoteObject(obj, source);
				value = obj;
			}
			source.SkipField();
		}
		if (value == null) {
			VipBenefitInfo obj = new VipBenefitInfo();
			ProtoReader.NoteObject(obj, source);
			value = obj;
		}
		return value;
	}

	/// <summary>
	/// Writes waveOrder as field 1, then monsterList as a map. Each key-value pair becomes its own
	/// repeated field 2 entry, framed as a length-delimited sub-message, in the dictionary's
	/// enumeration order. Null and empty dictionaries both write nothing, so both read back the
	/// same.
	/// </summary>
	private static void Write(WaveInfo obj, ProtoWriter dest) {
		if (obj.GetType() != typeof(WaveInfo)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(WaveInfo), obj.GetType());
		}
		int waveOrder = obj.waveOrder;
		if (waveOrder != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(waveOrder, dest);
		}
		Dictionary<int, MonsterInfo> monsterList = obj.monsterList;
		if (monsterList != null) {
			Dictionary<int, MonsterInfo> dictionary = monsterList;
			foreach (KeyValuePair<int, MonsterInfo> item in dictionary) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				// No object is passed for the map entry's frame. The returned token must go to
				// EndSubItem, which closes the frame and fixes its length prefix.
				SubItemToken token = ProtoWriter.StartSubItem(null, dest);
				Write(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Reads waveOrder from field 1 and collects every field 2 entry into monsterList. Consecutive
	/// entries are consumed in one inner loop, and later runs of field 2 add to the same
	/// dictionary.
	/// </summary>
	private static WaveInfo Read(WaveInfo value, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			case 1: {
				if (value == null) {
					WaveInfo obj = new WaveInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				int num2 = source.ReadInt32();
				value.waveOrder = num2;
				continue;
			}
			case 2: {
				if (value == null) {
					WaveInfo obj = new WaveInfo();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				// dictionary2 keeps the dictionary the object already had, so the code can tell
				// afterwards whether a new one was created.
				Dictionary<int, MonsterInfo> dictionary = value.monsterList;
				Dictionary<int, MonsterInfo> dictionary2 = dictionary;
				if (dictionary == null) {
					dictionary = new Dictionary<int, MonsterInfo>();
				}
				// The current field number is captured so TryReadFieldHeader keeps consuming
				// entries only while the next header is again field 2. A different number is left
				// for the outer loop.
				num = source.FieldNumber;
				do {
					Dictionary<int, MonsterInfo> obj = dictionary;
					// Each entry starts from a default pair and is decoded from its own
					// sub-message by the KeyValuePair overload of Read.
					KeyValuePair<int, MonsterInfo> value2 = default(KeyValuePair<int, MonsterInfo>);
					KeyValuePair<int, MonsterInfo> value3 = value2;
					SubItemToken token = ProtoReader.StartSubItem(source);
					value2 = Read(value3, source);
					ProtoReader.EndSubItem(token, source);
					// Dictionary.Add throws ArgumentException when a key repeats, whether within
					// this run, in an earlier run of field 2 or among entries already in an
					// existing dictionary.
					obj.Add(value2.Key, value2.Value);
				}
				while (source.TryReadFieldHeader(num));
				// Entries that went into the object's own dictionary need no assignment; only a
				// newly created dictionary is stored back. Example: monsterList is null and three
				// entries are read, so the new three-key dictionary becomes monsterList.
				if (dictionary == dictionary2) {
					dictionary = null;
				}
				if (dictionary != null) {
					value.monsterList = dictionary;
				}
				continue;
			}
			}
			if (value == null) {
				WaveInfo obj = new WaveInfo();
				ProtoReader.NoteObject(obj, source);
				value = obj;
			}
			source.SkipField();
		}
		if (value == null) {
			WaveInfo obj = new WaveInfo();
			ProtoReader.NoteObject(obj, source);
			value = obj;
		}
		return value;
	}

	/// <summary>
	/// Writes uid and serialNumber as unsigned 64-bit varint fields 1 and 3 when non-zero, and
	/// sessionKey as length-delimited field 2 when non-null.
	/// </summary>
	private static void Write(RequestAuthenticationData obj, ProtoWriter dest) {
		if (obj.GetType() != typeof(RequestAuthenticationData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(RequestAuthenticationData), obj.GetType());
		}
		ulong uid = obj.uid;
		if (uid != 0L) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(uid, dest);
		}
		string sessionKey = obj.sessionKey;
		if (sessionKey != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(sessionKey, dest);
		}
		ulong serialNumber = obj.serialNumber;
		if (serialNumber != 0L) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(serialNumber, dest);
		}
	}

	/// <summary>
	/// Reads fields 1 to 3 into uid, sessionKey and serialNumber. A null string keeps the current
	/// sessionKey, and unknown fields are skipped.
	/// </summary>
	private static RequestAuthenticationData Read(RequestAuthenticationData value, ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			switch (num) {
			case 1: {
				if (value == null) {
					RequestAuthenticationData obj = new RequestAuthenticationData();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				ulong num2 = source.ReadUInt64();
				value.uid = num2;
				continue;
			}
			case 2: {
				if (value == null) {
					RequestAuthenticationData obj = new RequestAuthenticationData();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				string text = source.ReadString();
				if (text != null) {
					value.sessionKey = text;
				}
				continue;
			}
			case 3: {
				if (value == null) {
					RequestAuthenticationData obj = new RequestAuthenticationData();
					ProtoReader.NoteObject(obj, source);
					value = obj;
				}
				ulong num2 = source.ReadUInt64();
				value.serialNumber = num2;
				continue;
			}
			}
			if (value == null) {
				RequestAuthenticationData obj = new RequestAuthenticationData();
				ProtoReader.NoteObject(obj, source);
				value = obj;
			}
			source.SkipField();
		}
		if (value == null) {
			RequestAuthenticationData obj = new RequestAuthenticationData();
			ProtoReader.NoteObject(obj, source);
			value = obj;
		}
		return value;
	}

	/// <summary>
	/// Writes authData as a nested message in field 1, then nickname, trackingLink, deviceId,
	/// platform and region as fields 2 to 6. The numbers differ from UserTrackingInfo's for the
	/// members with the same names, so the two messages are not interchangeable on the wire.
	/// </summary>
	private static void Write(JoinRequestData obj, ProtoWriter dest) {
		if (obj.GetType() != typeof(JoinRequestData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(JoinRequestData), obj.GetType());
		}
		PlatformAuthenticationData authData = obj.authData;
		if (authData != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// The sub-item frame gives the nested message its length prefix, so a reader can skip
			// it or descend into it as one unit. The token must reach the matching EndSubItem
			// before the next field of this message is written.
			SubItemToken token = ProtoWriter.StartSubItem(authData, dest);
			Write(authData, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		string nickname = obj.nickname;
		if (nickname != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(nickname, dest);
		}
		string trackingLink = obj.trackingLink;
		if (trackingLink != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(trackingLink, dest);
		}
		string deviceId = obj.deviceId;
		if (deviceId != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(deviceId, dest);
		}
		int platform = obj.platform;
		if (platform != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(platform, dest);
		}
		string region = obj.region;
		if (region != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(region, dest);
		}
	}
}
