/*
 * Encodes and decodes reward, store and tutorial objects in the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader. Each Write method first checks that the value is
 * exactly the expected type. It then emits one field header plus payload for each scalar that is
 * non-zero or non-null, and each nested object as a length-prefixed sub-item. Lists are written as
 * repeated fields, one header per element. Each Read method loops over incoming field headers and
 * dispatches on the field number, creating its target object only when needed and skipping unknown
 * fields. Nested objects are handled by calling the Read or Write overload for their type, each
 * one bracketed by a StartSubItem/EndSubItem pair.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : TypeModel
{
	/// <summary>
	/// Merges fields into the given instance, or builds a new one when value is null. Fields are 1
	/// rewardType, 2 typeId, 3 amount and 4 parameter. For example, the bytes 0x18 0x05 are a
	/// header for field 3 with varint wire type ((3 &lt;&lt; 3) | 0 = 24) followed by the value 5,
	/// so amount becomes 5.
	/// </summary>
	private static WelriMex.Logic.RewardInfo Read(WelriMex.Logic.RewardInfo value, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or at the end of the current
		// sub-item, which ends the loop. A field that is sent several times is simply assigned
		// again, so the last value wins.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						// The instance is created lazily in each case and registered with
						// NoteObject before any field is assigned, so the reader knows about the
						// object while its fields are still being filled.
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardInfo(), source);
						int _val = source.ReadInt32();
						value.rewardType = _val;
					}
					break;
				case 2:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardInfo(), source);
						ulong _val = source.ReadUInt64();
						value.typeId = _val;
					}
					break;
				case 3:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardInfo(), source);
						int _val = source.ReadInt32();
						value.amount = _val;
					}
					break;
				case 4:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardInfo(), source);
						string _val = source.ReadString();
						// A null string leaves the existing parameter unchanged instead of
						// clearing it.
						if (_val != null)
							value.parameter = _val;
					}
					break;
				// Unrecognised field numbers are skipped rather than rejected, so a message that
				// carries extra fields still decodes. The object is still created first so that
				// the result is not null.
				default:
					if(value == null)
						ProtoReader.NoteObject(value = new WelriMex.Logic.RewardInfo(), source);
					source.SkipField();
					break;
			}
		}
		// A message with no fields at all still yields a fresh, registered instance rather than
		// null.
		if(value == null)
			ProtoReader.NoteObject(value = new WelriMex.Logic.RewardInfo(), source);
		return value;
	}
	/// <summary>
	/// Serialises a RewardResultInfo into fields 1 to 10. The integer fields are gold, cash,
	/// stamina, friendPoint and guildPoint. Fields 5, 7, 8 and 9 are repeated nested messages, and
	/// field 6 is a single nested userInfo.
	/// </summary>
	private static void Write(WelriMex.Logic.RewardResultInfo value, ProtoWriter dest)
	{
		// Only the exact type is accepted: a derived instance throws, because only this type's
		// fields would be written.
		if (value.GetType() != typeof(WelriMex.Logic.RewardResultInfo)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.RewardResultInfo), value.GetType());
		int _gold = value.gold;
		// A zero value writes nothing, so on reading the field keeps whatever the target already
		// holds.
		if (_gold != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// For example, gold = 300 is written as 0x08 (field 1, varint) then 0xAC 0x02. A
			// negative int32 written as a varint takes ten bytes because it is sign-extended to 64
			// bits.
			ProtoWriter.WriteInt32(_gold, dest);
		}
		int _cash = value.cash;
		if (_cash != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(_cash, dest);
		}
		int _stamina = value.stamina;
		if (_stamina != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(_stamina, dest);
		}
		int _friendPoint = value.friendPoint;
		if (_friendPoint != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(_friendPoint, dest);
		}
		List<WelriMex.Logic.ItemInfo> _itemList = value.itemList;
		// A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
		if (_itemList != null)
		{
			// The list is not packed: every element gets its own field-5 header with the
			// length-delimited wire type.
			foreach (WelriMex.Logic.ItemInfo _item in _itemList)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				// StartSubItem opens a length-prefixed region and EndSubItem closes it with the
				// byte count actually written. The two calls must pair up around exactly one
				// nested Write.
				SubItemToken _token_item = ProtoWriter.StartSubItem(_item, dest);
				Write(_item, dest);
				ProtoWriter.EndSubItem(_token_item, dest);
			}
		}
		WelriMex.Logic.UserBasicInfo _userInfo = value.userInfo;
		if (_userInfo != null)
		{
			// The single nested userInfo uses the same length-delimited framing as a list element,
			// but with field number 6.
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			SubItemToken _token_userInfo = ProtoWriter.StartSubItem(_userInfo, dest);
			Write(_userInfo, dest);
			ProtoWriter.EndSubItem(_token_userInfo, dest);
		}
		List<WelriMex.Logic.CharacterInfo> _characterList = value.characterList;
		if (_characterList != null)
		{
			foreach (WelriMex.Logic.CharacterInfo _item in _characterList)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				SubItemToken _token_item = ProtoWriter.StartSubItem(_item, dest);
				Write(_item, dest);
				ProtoWriter.EndSubItem(_token_item, dest);
			}
		}
		List<WelriMex.Logic.MonsterCardInfo> _monsterCardList = value.monsterCardList;
		if (_monsterCardList != null)
		{
			foreach (WelriMex.Logic.MonsterCardInfo _item in _monsterCardList)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				SubItemToken _token_item = ProtoWriter.StartSubItem(_item, dest);
				Write(_item, dest);
				ProtoWriter.EndSubItem(_token_item, dest);
			}
		}
		List<WelriMex.Logic.EquipmentInfo> _equipmentList = value.equipmentList;
		if (_equipmentList != null)
		{
			foreach (WelriMex.Logic.EquipmentInfo _item in _equipmentList)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				SubItemToken _token_item = ProtoWriter.StartSubItem(_item, dest);
				Write(_item, dest);
				ProtoWriter.EndSubItem(_token_item, dest);
			}
		}
		int _guildPoint = value.guildPoint;
		if (_guildPoint != 0)
		{
			// guildPoint is emitted last, after the lists, even though its field number is 10.
			// Readers accept fields in any order, so the field number, not the position,
			// determines where the value goes.
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteInt32(_guildPoint, dest);
		}
	}
	/// <summary>
	/// Merges fields 1 to 10 into value, or builds a new one when value is null. Lists are appended
	/// to rather than replaced, and nested userInfo is merged into any existing instance.
	/// </summary>
	private static WelriMex.Logic.RewardResultInfo Read(WelriMex.Logic.RewardResultInfo value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						int _val = source.ReadInt32();
						value.gold = _val;
					}
					break;
				case 2:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						int _val = source.ReadInt32();
						value.cash = _val;
					}
					break;
				case 3:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						int _val = source.ReadInt32();
						value.stamina = _val;
					}
					break;
				case 4:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						int _val = source.ReadInt32();
						value.friendPoint = _val;
					}
					break;
				case 5:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						// An existing list is reused and extended, so reading into a populated
						// object appends the decoded elements after the ones already there.
						List<WelriMex.Logic.ItemInfo> _item = value.itemList;
						List<WelriMex.Logic.ItemInfo> _origItemList = _item;
						if(_item == null)
							_item = new List<WelriMex.Logic.ItemInfo>();
						// The current field number is saved so that the do/while loop can keep
						// consuming elements that carry the same number back to back.
						int _fieldNumber = source.FieldNumber;
						do
						{
							SubItemToken _subToken_item = ProtoReader.StartSubItem(source);
							// Each element is decoded into a fresh instance, because null is
							// passed rather than an existing element.
							WelriMex.Logic.ItemInfo _val = Read((WelriMex.Logic.ItemInfo)null, source);
							ProtoReader.EndSubItem(_subToken_item, source);
							_item.Add(_val);
						} while (source.TryReadFieldHeader(_fieldNumber));
						// The list is assigned back only when a new one was created; an existing
						// list has already been modified in place.
						if ((object)_origItemList != (object)_item) value.itemList = _item;
					}
					break;
				case 6:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						// The current userInfo is passed in so that incoming fields merge into it
						// instead of replacing the whole object.
						WelriMex.Logic.UserBasicInfo _userInfo = value.userInfo;
						SubItemToken _subToken_userInfo = ProtoReader.StartSubItem(source);
						WelriMex.Logic.UserBasicInfo _val = Read(_userInfo, source);
						ProtoReader.EndSubItem(_subToken_userInfo, source);
						// A null result leaves the existing userInfo untouched.
						if (_val != null)
							value.userInfo = _val;
					}
					break;
				case 7:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						List<WelriMex.Logic.CharacterInfo> _item = value.characterList;
						List<WelriMex.Logic.CharacterInfo> _origItemList = _item;
						if(_item == null)
							_item = new List<WelriMex.Logic.CharacterInfo>();
						int _fieldNumber = source.FieldNumber;
						do
						{
							SubItemToken _subToken_item = ProtoReader.StartSubItem(source);
							WelriMex.Logic.CharacterInfo _val = Read((WelriMex.Logic.CharacterInfo)null, source);
							ProtoReader.EndSubItem(_subToken_item, source);
							_item.Add(_val);
						} while (source.TryReadFieldHeader(_fieldNumber));
						if ((object)_origItemList != (object)_item) value.characterList = _item;
					}
					break;
				case 8:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						List<WelriMex.Logic.MonsterCardInfo> _item = value.monsterCardList;
						List<WelriMex.Logic.MonsterCardInfo> _origItemList = _item;
						if(_item == null)
							_item = new List<WelriMex.Logic.MonsterCardInfo>();
						int _fieldNumber = source.FieldNumber;
						do
						{
							SubItemToken _subToken_item = ProtoReader.StartSubItem(source);
							WelriMex.Logic.MonsterCardInfo _val = Read((WelriMex.Logic.MonsterCardInfo)null, source);
							ProtoReader.EndSubItem(_subToken_item, source);
							_item.Add(_val);
						} while (source.TryReadFieldHeader(_fieldNumber));
						if ((object)_origItemList != (object)_item) value.monsterCardList = _item;
					}
					break;
				case 9:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						List<WelriMex.Logic.EquipmentInfo> _item = value.equipmentList;
						List<WelriMex.Logic.EquipmentInfo> _origItemList = _item;
						if(_item == null)
							_item = new List<WelriMex.Logic.EquipmentInfo>();
						int _fieldNumber = source.FieldNumber;
						do
						{
							SubItemToken _subToken_item = ProtoReader.StartSubItem(source);
							WelriMex.Logic.EquipmentInfo _val = Read((WelriMex.Logic.EquipmentInfo)null, source);
							ProtoReader.EndSubItem(_subToken_item, source);
							_item.Add(_val);
						} while (source.TryReadFieldHeader(_fieldNumber));
						if ((object)_origItemList != (object)_item) value.equipmentList = _item;
					}
					break;
				case 10:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
						int _val = source.ReadInt32();
						value.guildPoint = _val;
					}
					break;
				default:
					if(value == null)
						ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
					source.SkipField();
					break;
			}
		}
		if(value == null)
			ProtoReader.NoteObject(value = new WelriMex.Logic.RewardResultInfo(), source);
		return value;
	}
	/// <summary>
	/// Serialises a StoreInfo into six fields. Fields 1, 4, 5 and 6 are unsigned varints and field
	/// 3 is a signed 64-bit varint. Field 2 is a nested stockBoxInfo, written as a sub-item only
	/// when it is non-null.
	/// </summary>
	private static void Write(WelriMex.Logic.StoreInfo value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(WelriMex.Logic.StoreInfo)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreInfo), value.GetType());
		uint _storeId = value.storeId;
		if (_storeId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_storeId, dest);
		}
		WelriMex.Logic.StockBoxInfo _stockBoxInfo = value.stockBoxInfo;
		if (_stockBoxInfo != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken _token_stockBoxInfo = ProtoWriter.StartSubItem(_stockBoxInfo, dest);
			Write(_stockBoxInfo, dest);
			ProtoWriter.EndSubItem(_token_stockBoxInfo, dest);
		}
		long _expireTimestamp = value.expireTimestamp;
		if (_expireTimestamp != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			// WriteInt64 writes a negative timestamp as a ten-byte varint and a positive one in as
			// few bytes as it needs.
			ProtoWriter.WriteInt64(_expireTimestamp, dest);
		}
		uint _renewCostId = value.renewCostId;
		if (_renewCostId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_renewCostId, dest);
		}
		uint _renewCostValue = value.renewCostValue;
		if (_renewCostValue != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_renewCostValue, dest);
		}
		uint _storeType = value.storeType;
		if (_storeType != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_storeType, dest);
		}
	}
	/// <summary>
	/// Mirrors the StoreInfo writer field by field. Unknown fields are skipped, and an input with
	/// no fields returns a new, default instance.
	/// </summary>
	private static WelriMex.Logic.StoreInfo Read(WelriMex.Logic.StoreInfo value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
						uint _val = source.ReadUInt32();
						value.storeId = _val;
					}
					break;
				case 2:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
						// Any existing stockBoxInfo is merged into rather than replaced, which
						// matters when the caller passes in a pre-filled object.
						WelriMex.Logic.StockBoxInfo _stockBoxInfo = value.stockBoxInfo;
						SubItemToken _subToken_stockBoxInfo = ProtoReader.StartSubItem(source);
						WelriMex.Logic.StockBoxInfo _val = Read(_stockBoxInfo, source);
						ProtoReader.EndSubItem(_subToken_stockBoxInfo, source);
						if (_val != null)
							value.stockBoxInfo = _val;
					}
					break;
				case 3:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
						long _val = source.ReadInt64();
						value.expireTimestamp = _val;
					}
					break;
				case 4:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
						uint _val = source.ReadUInt32();
						value.renewCostId = _val;
					}
					break;
				case 5:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
						uint _val = source.ReadUInt32();
						value.renewCostValue = _val;
					}
					break;
				case 6:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
						uint _val = source.ReadUInt32();
						value.storeType = _val;
					}
					break;
				default:
					if(value == null)
						ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
					source.SkipField();
					break;
			}
		}
		if(value == null)
			ProtoReader.NoteObject(value = new WelriMex.Logic.StoreInfo(), source);
		return value;
	}
	/// <summary>
	/// A StockBoxInfo carries only its stockList, written as repeated field 1. A null or empty list
	/// therefore produces an empty message.
	/// </summary>
	private static void Write(WelriMex.Logic.StockBoxInfo value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(WelriMex.Logic.StockBoxInfo)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StockBoxInfo), value.GetType());
		List<WelriMex.Logic.StoreStockInfo> _stockList = value.stockList;
		if (_stockList != null)
		{
			foreach (WelriMex.Logic.StoreStockInfo _item in _stockList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken _token_item = ProtoWriter.StartSubItem(_item, dest);
				Write(_item, dest);
				ProtoWriter.EndSubItem(_token_item, dest);
			}
		}
	}
	/// <summary>
	/// Decodes a StockBoxInfo, appending every field-1 element to stockList and creating the list
	/// on first use. Every other field number is skipped.
	/// </summary>
	private static WelriMex.Logic.StockBoxInfo Read(WelriMex.Logic.StockBoxInfo value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StockBoxInfo(), source);
						List<WelriMex.Logic.StoreStockInfo> _item = value.stockList;
						List<WelriMex.Logic.StoreStockInfo> _origItemList = _item;
						if(_item == null)
							_item = new List<WelriMex.Logic.StoreStockInfo>();
						// Captures field 1 so that a run of consecutive elements is read in one
						// pass; see the matching loop in the RewardResultInfo reader.
						int _fieldNumber = source.FieldNumber;
						do
						{
							SubItemToken _subToken_item = ProtoReader.StartSubItem(source);
							WelriMex.Logic.StoreStockInfo _val = Read((WelriMex.Logic.StoreStockInfo)null, source);
							ProtoReader.EndSubItem(_subToken_item, source);
							_item.Add(_val);
						} while (source.TryReadFieldHeader(_fieldNumber));
						if ((object)_origItemList != (object)_item) value.stockList = _item;
					}
					break;
				default:
					if(value == null)
						ProtoReader.NoteObject(value = new WelriMex.Logic.StockBoxInfo(), source);
					source.SkipField();
					break;
			}
		}
		if(value == null)
			ProtoReader.NoteObject(value = new WelriMex.Logic.StockBoxInfo(), source);
		return value;
	}
	/// <summary>
	/// Serialises a StoreStockInfo into ten fields. Field 1 is a nested rewardBox, field 5 is the
	/// badge string and field 6 is an unsigned 64-bit value. The remaining fields are unsigned
	/// 32-bit varints that are skipped when zero.
	/// </summary>
	private static void Write(WelriMex.Logic.StoreStockInfo value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(WelriMex.Logic.StoreStockInfo)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreStockInfo), value.GetType());
		WelriMex.Logic.RewardBoxInfo _rewardBox = value.rewardBox;
		if (_rewardBox != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken _token_rewardBox = ProtoWriter.StartSubItem(_rewardBox, dest);
			Write(_rewardBox, dest);
			ProtoWriter.EndSubItem(_token_rewardBox, dest);
		}
		uint _costType = value.costType;
		if (_costType != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_costType, dest);
		}
		uint _costValue = value.costValue;
		if (_costValue != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_costValue, dest);
		}
		uint _promotion = value.promotion;
		if (_promotion != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_promotion, dest);
		}
		string _badge = value.badge;
		// Unlike the numeric fields, an empty badge is still written because only null is checked.
		// "" becomes 0x2A 0x00: the header for field 5 with the length-delimited wire type, then a
		// zero length.
		if (_badge != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(_badge, dest);
		}
		ulong _expireDateTimestamp = value.expireDateTimestamp;
		if (_expireDateTimestamp != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			// WriteUInt64 uses the varint wire type, matching the ReadUInt64 used for field 6 when
			// reading.
			ProtoWriter.WriteUInt64(_expireDateTimestamp, dest);
		}
		uint _stock = value.stock;
		if (_stock != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_stock, dest);
		}
		uint _productId = value.productId;
		if (_productId != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_productId, dest);
		}
		uint _couponId = value.couponId;
		if (_couponId != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_couponId, dest);
		}
		uint _couponCost = value.couponCost;
		if (_couponCost != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_couponCost, dest);
		}
	}
	/// <summary>
	/// Decodes a StoreStockInfo field by field into value, or into a new instance when value is
	/// null. The nested rewardBox is merged into any existing instance.
	/// </summary>
	private static WelriMex.Logic.StoreStockInfo Read(WelriMex.Logic.StoreStockInfo value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						WelriMex.Logic.RewardBoxInfo _rewardBox = value.rewardBox;
						SubItemToken _subToken_rewardBox = ProtoReader.StartSubItem(source);
						// The existing rewardBox is handed to the nested Read so that its fields
						// are overwritten individually rather than the object being replaced.
						WelriMex.Logic.RewardBoxInfo _val = Read(_rewardBox, source);
						ProtoReader.EndSubItem(_subToken_rewardBox, source);
						if (_val != null)
							value.rewardBox = _val;
					}
					break;
				case 2:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						uint _val = source.ReadUInt32();
						value.costType = _val;
					}
					break;
				case 3:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						uint _val = source.ReadUInt32();
						value.costValue = _val;
					}
					break;
				case 4:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						uint _val = source.ReadUInt32();
						value.promotion = _val;
					}
					break;
				case 5:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						string _val = source.ReadString();
						// A null badge leaves the previous value in place, while an empty string
						// does replace it.
						if (_val != null)
							value.badge = _val;
					}
					break;
				case 6:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						ulong _val = source.ReadUInt64();
						value.expireDateTimestamp = _val;
					}
					break;
				case 7:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						uint _val = source.ReadUInt32();
						value.stock = _val;
					}
					break;
				case 8:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						uint _val = source.ReadUInt32();
						value.productId = _val;
					}
					break;
				case 9:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						uint _val = source.ReadUInt32();
						value.couponId = _val;
					}
					break;
				case 10:
					{
						if(value == null)
							ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
						uint _val = source.ReadUInt32();
						value.couponCost = _val;
					}
					break;
				default:
					if(value == null)
						ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
					source.SkipField();
					break;
			}
		}
		if(value == null)
			ProtoReader.NoteObject(value = new WelriMex.Logic.StoreStockInfo(), source);
		return value;
	}
	/// <summary>
	/// Writes tutorialId as field 1 and state as field 2, both as unsigned varints. If both values
	/// are zero, no bytes are written and the result is an empty sub-message.
	/// </summary>
	private static void Write(WelriMex.Logic.TutorialInfo value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(WelriMex.Logic.TutorialInfo)) ThrowUnexpectedSubtype(typeof(WelriMex.Logic.TutorialInfo), value.GetType());
		uint _tutorialId = value.tutorialId;
		if (_tutorialId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_tutorialId, dest);
		}
		uint _state = value.state;
		if (_state != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(_state, dest);
		}
	}
}
