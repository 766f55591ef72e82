/*
 * Encodes and decodes a set of spinboard and store request and result messages in the protobuf
 * wire format, as static methods on a serializer deriving from protobuf-net's TypeModel. Write
 * methods emit each non-default field as a field header followed by its value. Nested messages go
 * to the overload for their own type, wrapped in StartSubItem/EndSubItem so their bytes are
 * length-prefixed. Read methods loop over field headers, create the target instance on demand and
 * dispatch on field number. They recurse into the matching Read overload for nested messages and
 * skip any field number they do not know. Overload resolution on the static parameter type ties
 * each message type to its own methods, so nested types such as StoreInfo or SpinboardInfo are
 * handled by overloads of the same names.
 */
using System;

using System.Collections.Generic;

using WelriMex.Logic;

public sealed partial class ProtobufSerializer : global::ProtoBuf.Meta.TypeModel
{
	//WelriMex.Logic.SpinboardUnlockRequest
	private static WelriMex.Logic.SpinboardUnlockRequest Read(WelriMex.Logic.SpinboardUnlockRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		// Merges wire fields into obj, or into a new SpinboardUnlockRequest when obj is null.
		// Field 1 feeds dataId and field 2 feeds level, both decoded as unsigned varints.
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop; a positive value is the field number just read, with the wire type bits already
		// stripped.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				// The instance is created lazily on the first field seen, so a caller-supplied obj
				// is merged into rather than replaced. NoteObject registers the new instance with
				// the reader before any field value is stored on it.
				if (obj == null)
				{
					WelriMex.Logic.SpinboardUnlockRequest spinboardUnlockRequest = new WelriMex.Logic.SpinboardUnlockRequest();
					global::ProtoBuf.ProtoReader.NoteObject(spinboardUnlockRequest, reader);
					obj = spinboardUnlockRequest;
				}
				// A repeated field 1 overwrites dataId, so the last occurrence in the stream wins,
				// as protobuf prescribes for scalar fields.
				uint num2 = reader.ReadUInt32();
				obj.dataId = num2;
				continue;
			}
			if (num == 2u)
			{
				if (obj == null)
				{
					WelriMex.Logic.SpinboardUnlockRequest spinboardUnlockRequest2 = new WelriMex.Logic.SpinboardUnlockRequest();
					global::ProtoBuf.ProtoReader.NoteObject(spinboardUnlockRequest2, reader);
					obj = spinboardUnlockRequest2;
				}
				uint num3 = reader.ReadUInt32();
				obj.level = num3;
				continue;
			}
			// Any other field number still materializes the instance and is then skipped.
			// SkipField consumes the payload according to its wire type, so the next header read
			// lands on a field boundary.
			if (obj == null)
			{
				WelriMex.Logic.SpinboardUnlockRequest spinboardUnlockRequest3 = new WelriMex.Logic.SpinboardUnlockRequest();
				global::ProtoBuf.ProtoReader.NoteObject(spinboardUnlockRequest3, reader);
				obj = spinboardUnlockRequest3;
			}
			reader.SkipField();
		}
		// Reached when the message had no fields at all, such as a zero-length sub-item or a
		// message whose values were all defaults and so written as nothing. The caller still
		// receives a non-null instance.
		if (obj == null)
		{
			WelriMex.Logic.SpinboardUnlockRequest spinboardUnlockRequest4 = new WelriMex.Logic.SpinboardUnlockRequest();
			global::ProtoBuf.ProtoReader.NoteObject(spinboardUnlockRequest4, reader);
			obj = spinboardUnlockRequest4;
		}
		return obj;
	}

	//WelriMex.Logic.SpinboardUnlockResult
	private static void Write(WelriMex.Logic.SpinboardUnlockResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted; a subclass instance makes ThrowUnexpectedSubtype throw,
		// since this method knows only this type's fields. obj must be non-null, because GetType
		// is called on it before anything is written.
		if (obj.GetType() != typeof(WelriMex.Logic.SpinboardUnlockResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.SpinboardUnlockResult), obj.GetType());
		}
		// A null spinboardInfo writes nothing at all, so a reader decoding these bytes leaves its
		// own spinboardInfo untouched.
		if (obj.spinboardInfo != null)
		{
			// Field 1 with wire type String is the length-delimited form used for embedded
			// messages; its header byte is (1 << 3) | 2 = 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			// StartSubItem and EndSubItem bracket the nested write so the writer can put the
			// nested bytes behind a length prefix. The token returned by StartSubItem must be
			// handed to the matching EndSubItem.
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(obj.spinboardInfo, dest);
			ProtobufSerializer.Write(obj.spinboardInfo, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
		}
	}

	//WelriMex.Logic.SpinboardUnlockResult
	private static WelriMex.Logic.SpinboardUnlockResult Read(WelriMex.Logic.SpinboardUnlockResult obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.SpinboardUnlockResult spinboardUnlockResult = new WelriMex.Logic.SpinboardUnlockResult();
					global::ProtoBuf.ProtoReader.NoteObject(spinboardUnlockResult, reader);
					obj = spinboardUnlockResult;
				}
				// The current nested value is passed to the nested Read, so a second occurrence of
				// field 1 merges into the existing SpinboardInfo instead of replacing it. This
				// matches protobuf's merge rule for embedded messages.
				WelriMex.Logic.SpinboardInfo currentSpinboardInfo = obj.spinboardInfo;
				// StartSubItem reads the length prefix and limits the nested Read to that many
				// bytes, so the nested loop sees its end when the prefix is used up; EndSubItem
				// closes that scope and returns to the outer message.
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				WelriMex.Logic.SpinboardInfo spinboardInfo = ProtobufSerializer.Read(currentSpinboardInfo, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				WelriMex.Logic.SpinboardInfo spinboardInfo2 = spinboardInfo;
				// Storing the result only when it is non-null leaves spinboardInfo unchanged
				// otherwise.
				if (spinboardInfo2 != null)
				{
					obj.spinboardInfo = spinboardInfo2;
				}
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.SpinboardUnlockResult spinboardUnlockResult2 = new WelriMex.Logic.SpinboardUnlockResult();
				global::ProtoBuf.ProtoReader.NoteObject(spinboardUnlockResult2, reader);
				obj = spinboardUnlockResult2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.SpinboardUnlockResult spinboardUnlockResult3 = new WelriMex.Logic.SpinboardUnlockResult();
			global::ProtoBuf.ProtoReader.NoteObject(spinboardUnlockResult3, reader);
			obj = spinboardUnlockResult3;
		}
		return obj;
	}

	//WelriMex.Logic.SpinboardEquipRequest
	private static void Write(WelriMex.Logic.SpinboardEquipRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.SpinboardEquipRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.SpinboardEquipRequest), obj.GetType());
		}
		// A zero spinboardId is omitted, so the reader never sets the field and it keeps whatever
		// a new instance starts with. For spinboardId = 300 the bytes are 0x08 (field 1, varint)
		// followed by the varint 0xAC 0x02.
		ulong spinboardId = obj.spinboardId;
		if (spinboardId != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt64(spinboardId, dest);
		}
	}

	//WelriMex.Logic.SpinboardEquipRequest
	private static WelriMex.Logic.SpinboardEquipRequest Read(WelriMex.Logic.SpinboardEquipRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.SpinboardEquipRequest spinboardEquipRequest = new WelriMex.Logic.SpinboardEquipRequest();
					global::ProtoBuf.ProtoReader.NoteObject(spinboardEquipRequest, reader);
					obj = spinboardEquipRequest;
				}
				// ReadUInt64 decodes the full 64-bit varint, matching the WriteUInt64 used on the
				// write side, so values above the 32-bit range survive the round trip.
				ulong num2 = reader.ReadUInt64();
				obj.spinboardId = num2;
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.SpinboardEquipRequest spinboardEquipRequest2 = new WelriMex.Logic.SpinboardEquipRequest();
				global::ProtoBuf.ProtoReader.NoteObject(spinboardEquipRequest2, reader);
				obj = spinboardEquipRequest2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.SpinboardEquipRequest spinboardEquipRequest3 = new WelriMex.Logic.SpinboardEquipRequest();
			global::ProtoBuf.ProtoReader.NoteObject(spinboardEquipRequest3, reader);
			obj = spinboardEquipRequest3;
		}
		return obj;
	}

	//WelriMex.Logic.SpinboardEquipResult
	private static void Write(WelriMex.Logic.SpinboardEquipResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		// This overload writes no fields, so after the exact-type check the encoded message body
		// is empty.
		if (obj.GetType() != typeof(WelriMex.Logic.SpinboardEquipResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.SpinboardEquipResult), obj.GetType());
		}
	}

	//WelriMex.Logic.SpinboardEquipResult
	private static WelriMex.Logic.SpinboardEquipResult Read(WelriMex.Logic.SpinboardEquipResult obj, global::ProtoBuf.ProtoReader reader)
	{
		// Every incoming field is unknown to this overload and is skipped. The loop only drains
		// the payload, and a result instance is still returned even for empty input.
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				WelriMex.Logic.SpinboardEquipResult spinboardEquipResult = new WelriMex.Logic.SpinboardEquipResult();
				global::ProtoBuf.ProtoReader.NoteObject(spinboardEquipResult, reader);
				obj = spinboardEquipResult;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.SpinboardEquipResult spinboardEquipResult2 = new WelriMex.Logic.SpinboardEquipResult();
			global::ProtoBuf.ProtoReader.NoteObject(spinboardEquipResult2, reader);
			obj = spinboardEquipResult2;
		}
		return obj;
	}

	//WelriMex.Logic.StoreDataRequest
	private static void Write(WelriMex.Logic.StoreDataRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreDataRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreDataRequest), obj.GetType());
		}
		// storeType is a signed int written with WriteInt32, and zero is omitted. A negative value
		// is valid on the wire; protobuf sign-extends int32 varints to 64 bits, so a negative
		// storeType costs ten bytes.
		int storeType = obj.storeType;
		if (storeType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(storeType, dest);
		}
	}

	//WelriMex.Logic.StoreDataRequest
	private static WelriMex.Logic.StoreDataRequest Read(WelriMex.Logic.StoreDataRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreDataRequest storeDataRequest = new WelriMex.Logic.StoreDataRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeDataRequest, reader);
					obj = storeDataRequest;
				}
				// ReadInt32 undoes that encoding, so a negative storeType written above reads back
				// unchanged.
				int num2 = reader.ReadInt32();
				obj.storeType = num2;
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreDataRequest storeDataRequest2 = new WelriMex.Logic.StoreDataRequest();
				global::ProtoBuf.ProtoReader.NoteObject(storeDataRequest2, reader);
				obj = storeDataRequest2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreDataRequest storeDataRequest3 = new WelriMex.Logic.StoreDataRequest();
			global::ProtoBuf.ProtoReader.NoteObject(storeDataRequest3, reader);
			obj = storeDataRequest3;
		}
		return obj;
	}

	//WelriMex.Logic.StoreDataResult
	private static void Write(WelriMex.Logic.StoreDataResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreDataResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreDataResult), obj.GetType());
		}
		// Each list element is written as its own field 1 entry, which is the unpacked repeated
		// form. A null list and an empty list both produce no bytes, so the reader cannot tell
		// them apart.
		List<WelriMex.Logic.StoreInfo> storeList = obj.storeList;
		if (storeList != null)
		{
			// Elements are written in list order, and the reader keeps that order because it
			// appends each decoded element.
			foreach (WelriMex.Logic.StoreInfo storeInfo in storeList)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(storeInfo, dest);
				ProtobufSerializer.Write(storeInfo, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
			}
		}
	}

	//WelriMex.Logic.StoreDataResult
	private static WelriMex.Logic.StoreDataResult Read(WelriMex.Logic.StoreDataResult obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreDataResult storeDataResult = new WelriMex.Logic.StoreDataResult();
					global::ProtoBuf.ProtoReader.NoteObject(storeDataResult, reader);
					obj = storeDataResult;
				}
				// An existing storeList is appended to in place; only when it is null is a fresh
				// list built and assigned. Trace fields 1,1,2,1 on an object with no list: the
				// first two entries create a two-item list and assign it, field 2 is skipped, and
				// the last entry appends to that same list, giving three items.
				List<WelriMex.Logic.StoreInfo> list = obj.storeList;
				List<WelriMex.Logic.StoreInfo> originalList = list;
				if (list == null)
				{
					list = new List<WelriMex.Logic.StoreInfo>();
				}
				// FieldNumber is remembered so TryReadFieldHeader can consume following headers
				// only while they carry the same number. A run of consecutive elements is read
				// here without going back to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each element starts from null, so every entry becomes a separate StoreInfo
					// rather than merging into the previous one.
					WelriMex.Logic.StoreInfo item = ProtobufSerializer.Read((WelriMex.Logic.StoreInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken2, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Reference equality tells whether the list was created here. An existing list
				// needs no reassignment because its items were already added to it directly.
				List<WelriMex.Logic.StoreInfo> list2 = originalList == list ? null : list;
				if (list2 != null)
				{
					obj.storeList = list2;
				}
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreDataResult storeDataResult2 = new WelriMex.Logic.StoreDataResult();
				global::ProtoBuf.ProtoReader.NoteObject(storeDataResult2, reader);
				obj = storeDataResult2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreDataResult storeDataResult3 = new WelriMex.Logic.StoreDataResult();
			global::ProtoBuf.ProtoReader.NoteObject(storeDataResult3, reader);
			obj = storeDataResult3;
		}
		return obj;
	}

	//WelriMex.Logic.StoreUpdateRequest
	private static void Write(WelriMex.Logic.StoreUpdateRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreUpdateRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreUpdateRequest), obj.GetType());
		}
		// Three optional scalars are written: storeId as an unsigned varint on field 1, and
		// isForce and isVip as booleans on fields 2 and 3. Only non-zero and true values go out,
		// so a request with storeId 5 and both flags false encodes as the two bytes 0x08 0x05.
		uint storeId = obj.storeId;
		if (storeId != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(storeId, dest);
		}
		bool isForce = obj.isForce;
		if (isForce)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isForce, dest);
		}
		bool isVip = obj.isVip;
		if (isVip)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isVip, dest);
		}
	}

	//WelriMex.Logic.StoreUpdateRequest
	private static WelriMex.Logic.StoreUpdateRequest Read(WelriMex.Logic.StoreUpdateRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreUpdateRequest storeUpdateRequest = new WelriMex.Logic.StoreUpdateRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeUpdateRequest, reader);
					obj = storeUpdateRequest;
				}
				uint num2 = reader.ReadUInt32();
				obj.storeId = num2;
				continue;
			}
			if (num == 2u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreUpdateRequest storeUpdateRequest2 = new WelriMex.Logic.StoreUpdateRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeUpdateRequest2, reader);
					obj = storeUpdateRequest2;
				}
				// ReadBoolean accepts an explicit false as well, even though the Write above never
				// emits one. For fields 2 and 3 alike, the last occurrence in the stream wins.
				bool flag = reader.ReadBoolean();
				obj.isForce = flag;
				continue;
			}
			if (num == 3u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreUpdateRequest storeUpdateRequest3 = new WelriMex.Logic.StoreUpdateRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeUpdateRequest3, reader);
					obj = storeUpdateRequest3;
				}
				bool flag2 = reader.ReadBoolean();
				obj.isVip = flag2;
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreUpdateRequest storeUpdateRequest4 = new WelriMex.Logic.StoreUpdateRequest();
				global::ProtoBuf.ProtoReader.NoteObject(storeUpdateRequest4, reader);
				obj = storeUpdateRequest4;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreUpdateRequest storeUpdateRequest5 = new WelriMex.Logic.StoreUpdateRequest();
			global::ProtoBuf.ProtoReader.NoteObject(storeUpdateRequest5, reader);
			obj = storeUpdateRequest5;
		}
		return obj;
	}

	//WelriMex.Logic.StoreUpdateResult
	private static void Write(WelriMex.Logic.StoreUpdateResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreUpdateResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreUpdateResult), obj.GetType());
		}
		// storeInfo is written through the StoreInfo overload as a length-delimited field 1. This
		// is the same element encoding StoreDataResult uses for each entry of its list.
		if (obj.storeInfo != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(obj.storeInfo, dest);
			ProtobufSerializer.Write(obj.storeInfo, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
		}
	}

	//WelriMex.Logic.StoreUpdateResult
	private static WelriMex.Logic.StoreUpdateResult Read(WelriMex.Logic.StoreUpdateResult obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreUpdateResult storeUpdateResult = new WelriMex.Logic.StoreUpdateResult();
					global::ProtoBuf.ProtoReader.NoteObject(storeUpdateResult, reader);
					obj = storeUpdateResult;
				}
				// As with the other single nested fields, the existing storeInfo is handed to the
				// nested Read, so repeated field 1 data merges into one instance.
				WelriMex.Logic.StoreInfo currentStoreInfo = obj.storeInfo;
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				WelriMex.Logic.StoreInfo storeInfo = ProtobufSerializer.Read(currentStoreInfo, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				WelriMex.Logic.StoreInfo storeInfo2 = storeInfo;
				if (storeInfo2 != null)
				{
					obj.storeInfo = storeInfo2;
				}
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreUpdateResult storeUpdateResult2 = new WelriMex.Logic.StoreUpdateResult();
				global::ProtoBuf.ProtoReader.NoteObject(storeUpdateResult2, reader);
				obj = storeUpdateResult2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreUpdateResult storeUpdateResult3 = new WelriMex.Logic.StoreUpdateResult();
			global::ProtoBuf.ProtoReader.NoteObject(storeUpdateResult3, reader);
			obj = storeUpdateResult3;
		}
		return obj;
	}

	//WelriMex.Logic.StoreStockBuyRequest
	private static void Write(WelriMex.Logic.StoreStockBuyRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreStockBuyRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreStockBuyRequest), obj.GetType());
		}
		// Fields are written in the order storeId, productId, isCoupon. The reader matches by
		// field number, so any order of arrival decodes the same way.
		uint storeId = obj.storeId;
		if (storeId != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(storeId, dest);
		}
		uint productId = obj.productId;
		if (productId != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(productId, dest);
		}
		bool isCoupon = obj.isCoupon;
		if (isCoupon)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isCoupon, dest);
		}
	}

	//WelriMex.Logic.StoreStockBuyRequest
	private static WelriMex.Logic.StoreStockBuyRequest Read(WelriMex.Logic.StoreStockBuyRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// Fields 1 to 3 map to storeId, productId and isCoupon, mirroring the numbers used by
			// Write. Changing a number on one side alone would send that value into SkipField on
			// the other side.
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreStockBuyRequest storeStockBuyRequest = new WelriMex.Logic.StoreStockBuyRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyRequest, reader);
					obj = storeStockBuyRequest;
				}
				uint num2 = reader.ReadUInt32();
				obj.storeId = num2;
				continue;
			}
			if (num == 2u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreStockBuyRequest storeStockBuyRequest2 = new WelriMex.Logic.StoreStockBuyRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyRequest2, reader);
					obj = storeStockBuyRequest2;
				}
				uint num3 = reader.ReadUInt32();
				obj.productId = num3;
				continue;
			}
			if (num == 3u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreStockBuyRequest storeStockBuyRequest3 = new WelriMex.Logic.StoreStockBuyRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyRequest3, reader);
					obj = storeStockBuyRequest3;
				}
				bool flag = reader.ReadBoolean();
				obj.isCoupon = flag;
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreStockBuyRequest storeStockBuyRequest4 = new WelriMex.Logic.StoreStockBuyRequest();
				global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyRequest4, reader);
				obj = storeStockBuyRequest4;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreStockBuyRequest storeStockBuyRequest5 = new WelriMex.Logic.StoreStockBuyRequest();
			global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyRequest5, reader);
			obj = storeStockBuyRequest5;
		}
		return obj;
	}

	//WelriMex.Logic.StoreStockBuyResult
	private static void Write(WelriMex.Logic.StoreStockBuyResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreStockBuyResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreStockBuyResult), obj.GetType());
		}
		// rewardResult is a RewardResultInfo written as nested field 1; when it is null the result
		// message body is empty.
		if (obj.rewardResult != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(obj.rewardResult, dest);
			ProtobufSerializer.Write(obj.rewardResult, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
		}
	}

	//WelriMex.Logic.StoreStockBuyResult
	private static WelriMex.Logic.StoreStockBuyResult Read(WelriMex.Logic.StoreStockBuyResult obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreStockBuyResult storeStockBuyResult = new WelriMex.Logic.StoreStockBuyResult();
					global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyResult, reader);
					obj = storeStockBuyResult;
				}
				// currentRewardResult may be null on a fresh instance. The nested Read receives it
				// as it is, and its return value decides what is stored.
				WelriMex.Logic.RewardResultInfo currentRewardResult = obj.rewardResult;
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				WelriMex.Logic.RewardResultInfo rewardResultInfo = ProtobufSerializer.Read(currentRewardResult, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				WelriMex.Logic.RewardResultInfo rewardResultInfo2 = rewardResultInfo;
				if (rewardResultInfo2 != null)
				{
					obj.rewardResult = rewardResultInfo2;
				}
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreStockBuyResult storeStockBuyResult2 = new WelriMex.Logic.StoreStockBuyResult();
				global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyResult2, reader);
				obj = storeStockBuyResult2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreStockBuyResult storeStockBuyResult3 = new WelriMex.Logic.StoreStockBuyResult();
			global::ProtoBuf.ProtoReader.NoteObject(storeStockBuyResult3, reader);
			obj = storeStockBuyResult3;
		}
		return obj;
	}

	//WelriMex.Logic.StoreSlotUnlockRequest
	private static void Write(WelriMex.Logic.StoreSlotUnlockRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreSlotUnlockRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreSlotUnlockRequest), obj.GetType());
		}
		// A slotPos of 0 is omitted, so on the wire it looks exactly like a request that never set
		// a slot; the receiver sees the same bytes for both.
		uint storeId = obj.storeId;
		if (storeId != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(storeId, dest);
		}
		uint slotPos = obj.slotPos;
		if (slotPos != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(slotPos, dest);
		}
		// A true isCash adds the two bytes 0x18 0x01, since field 3 with the varint wire type
		// gives the header (3 << 3) | 0 = 0x18.
		bool isCash = obj.isCash;
		if (isCash)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isCash, dest);
		}
	}

	//WelriMex.Logic.StoreSlotUnlockRequest
	private static WelriMex.Logic.StoreSlotUnlockRequest Read(WelriMex.Logic.StoreSlotUnlockRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreSlotUnlockRequest storeSlotUnlockRequest = new WelriMex.Logic.StoreSlotUnlockRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockRequest, reader);
					obj = storeSlotUnlockRequest;
				}
				uint num2 = reader.ReadUInt32();
				obj.storeId = num2;
				continue;
			}
			if (num == 2u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreSlotUnlockRequest storeSlotUnlockRequest2 = new WelriMex.Logic.StoreSlotUnlockRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockRequest2, reader);
					obj = storeSlotUnlockRequest2;
				}
				uint num3 = reader.ReadUInt32();
				obj.slotPos = num3;
				continue;
			}
			// Field 3 sets isCash. A field number this overload does not handle falls through to
			// SkipField below rather than failing.
			if (num == 3u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreSlotUnlockRequest storeSlotUnlockRequest3 = new WelriMex.Logic.StoreSlotUnlockRequest();
					global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockRequest3, reader);
					obj = storeSlotUnlockRequest3;
				}
				bool flag = reader.ReadBoolean();
				obj.isCash = flag;
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreSlotUnlockRequest storeSlotUnlockRequest4 = new WelriMex.Logic.StoreSlotUnlockRequest();
				global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockRequest4, reader);
				obj = storeSlotUnlockRequest4;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreSlotUnlockRequest storeSlotUnlockRequest5 = new WelriMex.Logic.StoreSlotUnlockRequest();
			global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockRequest5, reader);
			obj = storeSlotUnlockRequest5;
		}
		return obj;
	}

	//WelriMex.Logic.StoreSlotUnlockResult
	private static void Write(WelriMex.Logic.StoreSlotUnlockResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StoreSlotUnlockResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StoreSlotUnlockResult), obj.GetType());
		}
		// storeStock holds a StoreStockInfo and is encoded through that type's overload, inside a
		// length-prefixed sub-item on field 1.
		if (obj.storeStock != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(obj.storeStock, dest);
			ProtobufSerializer.Write(obj.storeStock, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
		}
	}

	//WelriMex.Logic.StoreSlotUnlockResult
	private static WelriMex.Logic.StoreSlotUnlockResult Read(WelriMex.Logic.StoreSlotUnlockResult obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StoreSlotUnlockResult storeSlotUnlockResult = new WelriMex.Logic.StoreSlotUnlockResult();
					global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockResult, reader);
					obj = storeSlotUnlockResult;
				}
				WelriMex.Logic.StoreStockInfo currentStoreStock = obj.storeStock;
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				WelriMex.Logic.StoreStockInfo storeStockInfo = ProtobufSerializer.Read(currentStoreStock, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
				WelriMex.Logic.StoreStockInfo storeStockInfo2 = storeStockInfo;
				// A null return from the nested Read leaves storeStock as it was rather than
				// clearing it.
				if (storeStockInfo2 != null)
				{
					obj.storeStock = storeStockInfo2;
				}
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StoreSlotUnlockResult storeSlotUnlockResult2 = new WelriMex.Logic.StoreSlotUnlockResult();
				global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockResult2, reader);
				obj = storeSlotUnlockResult2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StoreSlotUnlockResult storeSlotUnlockResult3 = new WelriMex.Logic.StoreSlotUnlockResult();
			global::ProtoBuf.ProtoReader.NoteObject(storeSlotUnlockResult3, reader);
			obj = storeSlotUnlockResult3;
		}
		return obj;
	}

	//WelriMex.Logic.StorePackageDataRequest
	private static void Write(WelriMex.Logic.StorePackageDataRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		// No fields are written, so after the exact-type check the request's encoded body is
		// empty.
		if (obj.GetType() != typeof(WelriMex.Logic.StorePackageDataRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StorePackageDataRequest), obj.GetType());
		}
	}

	//WelriMex.Logic.StorePackageDataRequest
	private static WelriMex.Logic.StorePackageDataRequest Read(WelriMex.Logic.StorePackageDataRequest obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// This type reads no fields, so any incoming field is skipped. A zero-length input goes
		// straight to the fallback below and still yields an instance.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				WelriMex.Logic.StorePackageDataRequest storePackageDataRequest = new WelriMex.Logic.StorePackageDataRequest();
				global::ProtoBuf.ProtoReader.NoteObject(storePackageDataRequest, reader);
				obj = storePackageDataRequest;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StorePackageDataRequest storePackageDataRequest2 = new WelriMex.Logic.StorePackageDataRequest();
			global::ProtoBuf.ProtoReader.NoteObject(storePackageDataRequest2, reader);
			obj = storePackageDataRequest2;
		}
		return obj;
	}

	//WelriMex.Logic.StorePackageDataResult
	private static void Write(WelriMex.Logic.StorePackageDataResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(WelriMex.Logic.StorePackageDataResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.StorePackageDataResult), obj.GetType());
		}
		// Uses the same repeated-message layout as storeList: one field 1 entry per
		// StorePackageInfo, each one length-prefixed.
		List<WelriMex.Logic.StorePackageInfo> storePackageList = obj.storePackageList;
		if (storePackageList != null)
		{
			foreach (WelriMex.Logic.StorePackageInfo storePackageInfo in storePackageList)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(storePackageInfo, dest);
				ProtobufSerializer.Write(storePackageInfo, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
			}
		}
	}

	//WelriMex.Logic.StorePackageDataResult
	private static WelriMex.Logic.StorePackageDataResult Read(WelriMex.Logic.StorePackageDataResult obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1u)
			{
				if (obj == null)
				{
					WelriMex.Logic.StorePackageDataResult storePackageDataResult = new WelriMex.Logic.StorePackageDataResult();
					global::ProtoBuf.ProtoReader.NoteObject(storePackageDataResult, reader);
					obj = storePackageDataResult;
				}
				// The same append-or-create rule applies as for storeList. An incoming object that
				// already holds packages gets the decoded ones added after them, not replacing
				// them.
				List<WelriMex.Logic.StorePackageInfo> list = obj.storePackageList;
				List<WelriMex.Logic.StorePackageInfo> originalList = list;
				if (list == null)
				{
					list = new List<WelriMex.Logic.StorePackageInfo>();
				}
				int fieldNumber = reader.FieldNumber;
				// The do-while runs at least once because the outer loop already consumed the
				// first field 1 header. When the next header has another number, or the sub-item
				// ends, TryReadFieldHeader returns false without consuming it, and the outer loop
				// takes over.
				do
				{
					global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					WelriMex.Logic.StorePackageInfo item = ProtobufSerializer.Read((WelriMex.Logic.StorePackageInfo)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken2, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				List<WelriMex.Logic.StorePackageInfo> list2 = originalList == list ? null : list;
				if (list2 != null)
				{
					obj.storePackageList = list2;
				}
				continue;
			}
			if (obj == null)
			{
				WelriMex.Logic.StorePackageDataResult storePackageDataResult2 = new WelriMex.Logic.StorePackageDataResult();
				global::ProtoBuf.ProtoReader.NoteObject(storePackageDataResult2, reader);
				obj = storePackageDataResult2;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			WelriMex.Logic.StorePackageDataResult storePackageDataResult3 = new WelriMex.Logic.StorePackageDataResult();
			global::ProtoBuf.ProtoReader.NoteObject(storePackageDataResult3, reader);
			obj = storePackageDataResult3;
		}
		return obj;
	}
}
