/*
 * Converts a group of request and result messages for crafting, missions and monster cards to and
 * from the protobuf wire format, with one static Write and one Read for each message type, inside
 * a partial TypeModel class. Each Write sends field headers and values straight to a ProtoWriter.
 * It leaves out zero scalars and null references, and passes nested messages to the matching Write
 * overload inside a length-prefixed sub-item. Each Read takes field headers from a ProtoReader
 * until the current message ends, creating its target lazily and registering it with NoteObject.
 * Nested messages and lists are read into the values the object already holds, so incoming data
 * merges with what the caller passed in. Unknown field numbers are skipped, so every reader
 * tolerates fields it does not know.
 */
using System;

public sealed partial class ProtobufSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Serializes craftId as field 1 and count as field 2, both as varints, and writes each only
	/// when it is non-zero. For example, craftId 3 with count 0 yields just two bytes: 0x08, the
	/// header (1 &lt;&lt; 3) | 0, followed by 0x03.
	/// </summary>
	private static void Write(global::WelriMex.Logic.ItemCraftRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.ItemCraftRequest itemCraftRequest = (global::WelriMex.Logic.ItemCraftRequest)obj;
		// Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype raise
		// an exception, because this writer knows only the members listed below and would drop any
		// others.
		if (obj.GetType() != typeof(global::WelriMex.Logic.ItemCraftRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.ItemCraftRequest), obj.GetType());
		}
		// Zero is the protobuf default, so omitting it keeps the message short. A reader that sees
		// no field 1 leaves craftId at whatever the new instance already holds.
		int num = itemCraftRequest.craftId;
		if (num != 0)
		{
			// Field 1 with wire type Variant produces the header byte 0x08. In standard protobuf
			// int32 encoding, a negative value is sign-extended and takes ten bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		num = itemCraftRequest.count;
		if (num != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
	}

	/// <summary>
	/// Reads fields into obj, or into a new instance when obj is null, until ReadFieldHeader
	/// returns zero at the end of the message or the enclosing sub-item. A repeated scalar field
	/// overwrites the earlier value, so the last craftId on the wire wins.
	/// </summary>
	private static global::WelriMex.Logic.ItemCraftRequest Read(global::WelriMex.Logic.ItemCraftRequest obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// The instance is created on the first field, not up front, so a caller-supplied
				// obj is merged into rather than replaced. NoteObject registers a new object with
				// the reader before any member is filled.
				if (obj == null)
				{
					global::WelriMex.Logic.ItemCraftRequest itemCraftRequest = new global::WelriMex.Logic.ItemCraftRequest();
					global::ProtoBuf.ProtoReader.NoteObject(itemCraftRequest, source);
					obj = itemCraftRequest;
				}
				int num2 = source.ReadInt32();
				obj.craftId = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.ItemCraftRequest itemCraftRequest = new global::WelriMex.Logic.ItemCraftRequest();
					global::ProtoBuf.ProtoReader.NoteObject(itemCraftRequest, source);
					obj = itemCraftRequest;
				}
				int num2 = source.ReadInt32();
				obj.count = num2;
				break;
			}
			// An unknown field number still forces the instance to exist. SkipField then consumes
			// the value according to its wire type, so reading can continue at the next header.
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.ItemCraftRequest itemCraftRequest = new global::WelriMex.Logic.ItemCraftRequest();
					global::ProtoBuf.ProtoReader.NoteObject(itemCraftRequest, source);
					obj = itemCraftRequest;
				}
				source.SkipField();
				break;
			}
			}
		}
		// Reached when the message had no fields at all, such as a zero-length payload, so this
		// method never returns null.
		if (obj == null)
		{
			global::WelriMex.Logic.ItemCraftRequest itemCraftRequest = new global::WelriMex.Logic.ItemCraftRequest();
			global::ProtoBuf.ProtoReader.NoteObject(itemCraftRequest, source);
			obj = itemCraftRequest;
		}
		return obj;
	}

	/// <summary>
	/// Writes rewardResult as field 1 in length-delimited form (header byte 0x0A), only when it is
	/// not null. An absent reward produces an empty message.
	/// </summary>
	private static void Write(global::WelriMex.Logic.ItemCraftResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.ItemCraftResult itemCraftResult = (global::WelriMex.Logic.ItemCraftResult)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.ItemCraftResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.ItemCraftResult), obj.GetType());
		}
		global::WelriMex.Logic.RewardResultInfo rewardResult = itemCraftResult.rewardResult;
		if (rewardResult != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			// The token from StartSubItem must reach the matching EndSubItem, and the nested Write
			// for RewardResultInfo must run between the two so its bytes fall inside the length
			// prefix recorded for this field.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(rewardResult, dest);
			global::ProtobufSerializer.Write(rewardResult, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	private static global::WelriMex.Logic.ItemCraftResult Read(global::WelriMex.Logic.ItemCraftResult obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.ItemCraftResult itemCraftResult = new global::WelriMex.Logic.ItemCraftResult();
					global::ProtoBuf.ProtoReader.NoteObject(itemCraftResult, source);
					obj = itemCraftResult;
				}
				// The current rewardResult is passed to the nested Read, so a repeated field 1 or
				// a caller-supplied value merges into the existing reward instead of replacing it.
				// The nested Read stops at the boundary opened by StartSubItem.
				global::WelriMex.Logic.RewardResultInfo rewardResult = obj.rewardResult;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::WelriMex.Logic.RewardResultInfo rewardResultInfo = global::ProtobufSerializer.Read(rewardResult, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				global::WelriMex.Logic.RewardResultInfo rewardResultInfo2 = rewardResultInfo;
				// Only a non-null result is stored, so a null return from the nested Read leaves
				// the existing reward untouched.
				if (rewardResultInfo2 != null)
				{
					obj.rewardResult = rewardResultInfo2;
				}
				break;
			}
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.ItemCraftResult itemCraftResult = new global::WelriMex.Logic.ItemCraftResult();
					global::ProtoBuf.ProtoReader.NoteObject(itemCraftResult, source);
					obj = itemCraftResult;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (obj == null)
		{
			global::WelriMex.Logic.ItemCraftResult itemCraftResult = new global::WelriMex.Logic.ItemCraftResult();
			global::ProtoBuf.ProtoReader.NoteObject(itemCraftResult, source);
			obj = itemCraftResult;
		}
		return obj;
	}

	/// <summary>
	/// This message has no serialized members, so after the type check nothing is written and the
	/// encoded form is zero bytes long.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MissionDataRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MissionDataRequest missionDataRequest = (global::WelriMex.Logic.MissionDataRequest)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MissionDataRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MissionDataRequest), obj.GetType());
		}
	}

	/// <summary>
	/// Every field is unknown to this type and is skipped. The result is the passed-in obj or a new
	/// instance, never null.
	/// </summary>
	private static global::WelriMex.Logic.MissionDataRequest Read(global::WelriMex.Logic.MissionDataRequest obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// The header's field number is not examined; whatever the number, the value goes to
			// SkipField.
			if (obj == null)
			{
				global::WelriMex.Logic.MissionDataRequest missionDataRequest = new global::WelriMex.Logic.MissionDataRequest();
				global::ProtoBuf.ProtoReader.NoteObject(missionDataRequest, source);
				obj = missionDataRequest;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MissionDataRequest missionDataRequest = new global::WelriMex.Logic.MissionDataRequest();
			global::ProtoBuf.ProtoReader.NoteObject(missionDataRequest, source);
			obj = missionDataRequest;
		}
		return obj;
	}

	/// <summary>
	/// Writes each missionList entry as its own field 1 length-delimited sub-message, in list
	/// order. A null list and an empty list both produce no bytes, so a reader cannot tell them
	/// apart.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MissionDataResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MissionDataResult missionDataResult = (global::WelriMex.Logic.MissionDataResult)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MissionDataResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MissionDataResult), obj.GetType());
		}
		global::System.Collections.Generic.List<global::WelriMex.Logic.MissionInfo> missionList = missionDataResult.missionList;
		if (missionList != null)
		{
			global::System.Collections.Generic.List<global::WelriMex.Logic.MissionInfo> list = missionList;
			// Writing uses the List enumerator, so the list must not change during serialization,
			// or MoveNext throws.
			global::System.Collections.Generic.List<global::WelriMex.Logic.MissionInfo>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				global::WelriMex.Logic.MissionInfo missionInfo = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(missionInfo, dest);
				global::ProtobufSerializer.Write(missionInfo, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	private static global::WelriMex.Logic.MissionDataResult Read(global::WelriMex.Logic.MissionDataResult obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MissionDataResult missionDataResult = new global::WelriMex.Logic.MissionDataResult();
					global::ProtoBuf.ProtoReader.NoteObject(missionDataResult, source);
					obj = missionDataResult;
				}
				// Two references are kept. list remembers what obj held before, and missionList
				// receives the new items. When a list already existed, the new items are appended
				// after its current contents.
				global::System.Collections.Generic.List<global::WelriMex.Logic.MissionInfo> missionList = obj.missionList;
				global::System.Collections.Generic.List<global::WelriMex.Logic.MissionInfo> list = missionList;
				if (missionList == null)
				{
					missionList = new global::System.Collections.Generic.List<global::WelriMex.Logic.MissionInfo>();
				}
				// Non-packed repeated entries arrive as consecutive fields with the same number.
				// TryReadFieldHeader consumes the next header only when it matches fieldNumber, so
				// a run of field-1 entries is read in one pass and any other header is left for
				// the outer loop.
				int fieldNumber = source.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<global::WelriMex.Logic.MissionInfo> list2 = missionList;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Passing null makes each element a fresh MissionInfo, so list entries are
					// never merged into one another.
					global::WelriMex.Logic.MissionInfo missionInfo = global::ProtobufSerializer.Read((global::WelriMex.Logic.MissionInfo)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					list2.Add(missionInfo);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// If an existing list was filled in place, list becomes null and nothing needs
				// storing; only a newly created list is assigned to obj. For example, a null
				// obj.missionList followed by three field-1 entries produces a new three-item list
				// that is stored here.
				list = ((list == missionList) ? null : missionList);
				if (list != null)
				{
					obj.missionList = list;
				}
				break;
			}
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MissionDataResult missionDataResult = new global::WelriMex.Logic.MissionDataResult();
					global::ProtoBuf.ProtoReader.NoteObject(missionDataResult, source);
					obj = missionDataResult;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MissionDataResult missionDataResult = new global::WelriMex.Logic.MissionDataResult();
			global::ProtoBuf.ProtoReader.NoteObject(missionDataResult, source);
			obj = missionDataResult;
		}
		return obj;
	}

	/// <summary>
	/// missionId is written as an unsigned varint in field 1 after the 0x08 header, and is left out
	/// when zero. Values up to 127 take a single byte.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MissionClearRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MissionClearRequest missionClearRequest = (global::WelriMex.Logic.MissionClearRequest)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MissionClearRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MissionClearRequest), obj.GetType());
		}
		uint num = missionClearRequest.missionId;
		if (num != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
		}
	}

	private static global::WelriMex.Logic.MissionClearRequest Read(global::WelriMex.Logic.MissionClearRequest obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MissionClearRequest missionClearRequest = new global::WelriMex.Logic.MissionClearRequest();
					global::ProtoBuf.ProtoReader.NoteObject(missionClearRequest, source);
					obj = missionClearRequest;
				}
				uint num2 = source.ReadUInt32();
				obj.missionId = num2;
				break;
			}
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MissionClearRequest missionClearRequest = new global::WelriMex.Logic.MissionClearRequest();
					global::ProtoBuf.ProtoReader.NoteObject(missionClearRequest, source);
					obj = missionClearRequest;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MissionClearRequest missionClearRequest = new global::WelriMex.Logic.MissionClearRequest();
			global::ProtoBuf.ProtoReader.NoteObject(missionClearRequest, source);
			obj = missionClearRequest;
		}
		return obj;
	}

	/// <summary>
	/// Writes nextMission as field 1 (header 0x0A) and rewardResult as field 2 (header 0x12), each
	/// as a length-delimited sub-message and each only when not null. The reader accepts the two
	/// fields in either order.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MissionClearResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MissionClearResult missionClearResult = (global::WelriMex.Logic.MissionClearResult)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MissionClearResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MissionClearResult), obj.GetType());
		}
		global::WelriMex.Logic.MissionInfo nextMission = missionClearResult.nextMission;
		if (nextMission != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(nextMission, dest);
			global::ProtobufSerializer.Write(nextMission, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		global::WelriMex.Logic.RewardResultInfo rewardResult = missionClearResult.rewardResult;
		global::ProtoBuf.SubItemToken token2;
		if (rewardResult != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			token2 = global::ProtoBuf.ProtoWriter.StartSubItem(rewardResult, dest);
			global::ProtobufSerializer.Write(rewardResult, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
		}
	}

	/// <summary>
	/// Each nested field merges into the value obj already holds, inside its own sub-item boundary.
	/// If a field appears twice, the second occurrence merges into the result of the first.
	/// </summary>
	private static global::WelriMex.Logic.MissionClearResult Read(global::WelriMex.Logic.MissionClearResult obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MissionClearResult missionClearResult = new global::WelriMex.Logic.MissionClearResult();
					global::ProtoBuf.ProtoReader.NoteObject(missionClearResult, source);
					obj = missionClearResult;
				}
				global::WelriMex.Logic.MissionInfo nextMission = obj.nextMission;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::WelriMex.Logic.MissionInfo missionInfo = global::ProtobufSerializer.Read(nextMission, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				global::WelriMex.Logic.MissionInfo missionInfo2 = missionInfo;
				if (missionInfo2 != null)
				{
					obj.nextMission = missionInfo2;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MissionClearResult missionClearResult = new global::WelriMex.Logic.MissionClearResult();
					global::ProtoBuf.ProtoReader.NoteObject(missionClearResult, source);
					obj = missionClearResult;
				}
				global::WelriMex.Logic.RewardResultInfo rewardResult = obj.rewardResult;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::WelriMex.Logic.RewardResultInfo rewardResultInfo = global::ProtobufSerializer.Read(rewardResult, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				global::WelriMex.Logic.RewardResultInfo rewardResultInfo2 = rewardResultInfo;
				if (rewardResultInfo2 != null)
				{
					obj.rewardResult = rewardResultInfo2;
				}
				break;
			}
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MissionClearResult missionClearResult = new global::WelriMex.Logic.MissionClearResult();
					global::ProtoBuf.ProtoReader.NoteObject(missionClearResult, source);
					obj = missionClearResult;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MissionClearResult missionClearResult = new global::WelriMex.Logic.MissionClearResult();
			global::ProtoBuf.ProtoReader.NoteObject(missionClearResult, source);
			obj = missionClearResult;
		}
		return obj;
	}

	/// <summary>
	/// Writes deckId and pos as 32-bit unsigned varints and cardId as a 64-bit unsigned varint,
	/// skipping each when zero. For example, deckId 1, pos 2 and cardId 0 encode as 0x08 0x01 0x10
	/// 0x02.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MonsterCardEquipRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MonsterCardEquipRequest monsterCardEquipRequest = (global::WelriMex.Logic.MonsterCardEquipRequest)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MonsterCardEquipRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MonsterCardEquipRequest), obj.GetType());
		}
		uint num = monsterCardEquipRequest.deckId;
		if (num != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
		}
		uint num2 = monsterCardEquipRequest.pos;
		if (num2 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(num2, dest);
		}
		// cardId is 64-bit, so a large id can take up to ten varint bytes after the 0x18 header,
		// and field 3 is read back with ReadUInt64.
		ulong num3 = monsterCardEquipRequest.cardId;
		if (num3 != 0UL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt64(num3, dest);
		}
	}

	/// <summary>
	/// Each of fields 1 to 3 sets one member. A field missing from the input leaves that member at
	/// the value the instance already had.
	/// </summary>
	private static global::WelriMex.Logic.MonsterCardEquipRequest Read(global::WelriMex.Logic.MonsterCardEquipRequest obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardEquipRequest monsterCardEquipRequest = new global::WelriMex.Logic.MonsterCardEquipRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipRequest, source);
					obj = monsterCardEquipRequest;
				}
				uint num2 = source.ReadUInt32();
				obj.deckId = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardEquipRequest monsterCardEquipRequest = new global::WelriMex.Logic.MonsterCardEquipRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipRequest, source);
					obj = monsterCardEquipRequest;
				}
				uint num2 = source.ReadUInt32();
				obj.pos = num2;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardEquipRequest monsterCardEquipRequest = new global::WelriMex.Logic.MonsterCardEquipRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipRequest, source);
					obj = monsterCardEquipRequest;
				}
				ulong num3 = source.ReadUInt64();
				obj.cardId = num3;
				break;
			}
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardEquipRequest monsterCardEquipRequest = new global::WelriMex.Logic.MonsterCardEquipRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipRequest, source);
					obj = monsterCardEquipRequest;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MonsterCardEquipRequest monsterCardEquipRequest = new global::WelriMex.Logic.MonsterCardEquipRequest();
			global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipRequest, source);
			obj = monsterCardEquipRequest;
		}
		return obj;
	}

	/// <summary>
	/// Has no serialized members, so only the exact-type check runs and the message encodes as zero
	/// bytes.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MonsterCardEquipResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MonsterCardEquipResult monsterCardEquipResult = (global::WelriMex.Logic.MonsterCardEquipResult)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MonsterCardEquipResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MonsterCardEquipResult), obj.GetType());
		}
	}

	/// <summary>
	/// Consumes and discards every field, then returns obj or a new instance.
	/// </summary>
	private static global::WelriMex.Logic.MonsterCardEquipResult Read(global::WelriMex.Logic.MonsterCardEquipResult obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				global::WelriMex.Logic.MonsterCardEquipResult monsterCardEquipResult = new global::WelriMex.Logic.MonsterCardEquipResult();
				global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipResult, source);
				obj = monsterCardEquipResult;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MonsterCardEquipResult monsterCardEquipResult = new global::WelriMex.Logic.MonsterCardEquipResult();
			global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipResult, source);
			obj = monsterCardEquipResult;
		}
		return obj;
	}

	/// <summary>
	/// Writes deckId in field 1 when non-zero, then each cardIds entry as a separate, unpacked
	/// field 2 varint. For ids 5 and 7 the bytes after deckId are 0x10 0x05 0x10 0x07. A zero id
	/// inside the list is still written, unlike the zero-skipped scalars.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MonsterCardEquipAllRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MonsterCardEquipAllRequest monsterCardEquipAllRequest = (global::WelriMex.Logic.MonsterCardEquipAllRequest)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MonsterCardEquipAllRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MonsterCardEquipAllRequest), obj.GetType());
		}
		uint num = monsterCardEquipAllRequest.deckId;
		if (num != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
		}
		global::System.Collections.Generic.List<ulong> cardIds = monsterCardEquipAllRequest.cardIds;
		if (cardIds != null)
		{
			global::System.Collections.Generic.List<ulong> list = cardIds;
			global::System.Collections.Generic.List<ulong>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// Each value carries its own header byte, so a list of n ids costs n header bytes
				// on top of the varints.
				ulong num2 = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteUInt64(num2, dest);
			}
		}
	}

	private static global::WelriMex.Logic.MonsterCardEquipAllRequest Read(global::WelriMex.Logic.MonsterCardEquipAllRequest obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardEquipAllRequest monsterCardEquipAllRequest = new global::WelriMex.Logic.MonsterCardEquipAllRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipAllRequest, source);
					obj = monsterCardEquipAllRequest;
				}
				uint num2 = source.ReadUInt32();
				obj.deckId = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardEquipAllRequest monsterCardEquipAllRequest = new global::WelriMex.Logic.MonsterCardEquipAllRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipAllRequest, source);
					obj = monsterCardEquipAllRequest;
				}
				global::System.Collections.Generic.List<ulong> cardIds = obj.cardIds;
				global::System.Collections.Generic.List<ulong> list = cardIds;
				if (cardIds == null)
				{
					cardIds = new global::System.Collections.Generic.List<ulong>();
				}
				// Field 2 is accepted in both repeated encodings. In packed form, one
				// length-delimited field (wire type String) holds all the varints back to back; in
				// unpacked form, each value has its own header. For example, packed 0x12 0x02 0x05
				// 0x07 and unpacked 0x10 0x05 0x10 0x07 both append 5 and 7.
				if (source.WireType == global::ProtoBuf.WireType.String)
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// HasSubValue reports whether another Variant value remains before the end of
					// the packed block, so the loop stops at the boundary set by its length
					// prefix.
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
					{
						cardIds.Add(source.ReadUInt64());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				else
				{
					// In unpacked form the value under the current header is read first, then
					// further field-2 headers are consumed while they follow directly. A run
					// broken by another field is handled in two passes of the outer loop, and both
					// passes append to the same list stored on obj.
					int fieldNumber = source.FieldNumber;
					do
					{
						cardIds.Add(source.ReadUInt64());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				// As with the other lists in this class, only a newly created list is stored back;
				// an existing list has already been extended in place.
				list = ((list == cardIds) ? null : cardIds);
				if (list != null)
				{
					obj.cardIds = list;
				}
				break;
			}
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardEquipAllRequest monsterCardEquipAllRequest = new global::WelriMex.Logic.MonsterCardEquipAllRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipAllRequest, source);
					obj = monsterCardEquipAllRequest;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MonsterCardEquipAllRequest monsterCardEquipAllRequest = new global::WelriMex.Logic.MonsterCardEquipAllRequest();
			global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipAllRequest, source);
			obj = monsterCardEquipAllRequest;
		}
		return obj;
	}

	/// <summary>
	/// No members are written, so an instance encodes as an empty message.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MonsterCardEquipAllResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MonsterCardEquipAllResult monsterCardEquipAllResult = (global::WelriMex.Logic.MonsterCardEquipAllResult)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MonsterCardEquipAllResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MonsterCardEquipAllResult), obj.GetType());
		}
	}

	/// <summary>
	/// Skips every field, and the returned object is never null.
	/// </summary>
	private static global::WelriMex.Logic.MonsterCardEquipAllResult Read(global::WelriMex.Logic.MonsterCardEquipAllResult obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				global::WelriMex.Logic.MonsterCardEquipAllResult monsterCardEquipAllResult = new global::WelriMex.Logic.MonsterCardEquipAllResult();
				global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipAllResult, source);
				obj = monsterCardEquipAllResult;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MonsterCardEquipAllResult monsterCardEquipAllResult = new global::WelriMex.Logic.MonsterCardEquipAllResult();
			global::ProtoBuf.ProtoReader.NoteObject(monsterCardEquipAllResult, source);
			obj = monsterCardEquipAllResult;
		}
		return obj;
	}

	/// <summary>
	/// Writes cardId as field 1 when non-zero, each materialList id as an unpacked field 2 varint,
	/// and each itemUseList entry as a field 3 length-delimited sub-message (header 0x1A), in that
	/// order. Null lists are simply left out.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MonsterCardLevelUpRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MonsterCardLevelUpRequest monsterCardLevelUpRequest = (global::WelriMex.Logic.MonsterCardLevelUpRequest)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MonsterCardLevelUpRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MonsterCardLevelUpRequest), obj.GetType());
		}
		ulong num = monsterCardLevelUpRequest.cardId;
		if (num != 0UL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt64(num, dest);
		}
		global::System.Collections.Generic.List<ulong> materialList = monsterCardLevelUpRequest.materialList;
		if (materialList != null)
		{
			global::System.Collections.Generic.List<ulong> list = materialList;
			global::System.Collections.Generic.List<ulong>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ulong num2 = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteUInt64(num2, dest);
			}
		}
		global::System.Collections.Generic.List<global::WelriMex.Logic.ItemInfo> itemUseList = monsterCardLevelUpRequest.itemUseList;
		if (itemUseList != null)
		{
			global::System.Collections.Generic.List<global::WelriMex.Logic.ItemInfo> list2 = itemUseList;
			global::System.Collections.Generic.List<global::WelriMex.Logic.ItemInfo>.Enumerator enumerator3 = list2.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				global::WelriMex.Logic.ItemInfo itemInfo = enumerator3.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(itemInfo, dest);
				global::ProtobufSerializer.Write(itemInfo, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Field 2 accepts packed or unpacked ids in the same way as cardIds in the equip-all request.
	/// Field 3 accepts only separate length-delimited entries, each read into a new ItemInfo. Lists
	/// already on obj are extended, so reading into a reused instance appends to its old contents
	/// instead of replacing them.
	/// </summary>
	private static global::WelriMex.Logic.MonsterCardLevelUpRequest Read(global::WelriMex.Logic.MonsterCardLevelUpRequest obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardLevelUpRequest monsterCardLevelUpRequest = new global::WelriMex.Logic.MonsterCardLevelUpRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardLevelUpRequest, source);
					obj = monsterCardLevelUpRequest;
				}
				ulong num2 = source.ReadUInt64();
				obj.cardId = num2;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardLevelUpRequest monsterCardLevelUpRequest = new global::WelriMex.Logic.MonsterCardLevelUpRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardLevelUpRequest, source);
					obj = monsterCardLevelUpRequest;
				}
				global::System.Collections.Generic.List<ulong> materialList = obj.materialList;
				global::System.Collections.Generic.List<ulong> list = materialList;
				if (materialList == null)
				{
					materialList = new global::System.Collections.Generic.List<ulong>();
				}
				if (source.WireType == global::ProtoBuf.WireType.String)
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
					{
						materialList.Add(source.ReadUInt64());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				else
				{
					int fieldNumber = source.FieldNumber;
					do
					{
						materialList.Add(source.ReadUInt64());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				list = ((list == materialList) ? null : materialList);
				if (list != null)
				{
					obj.materialList = list;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardLevelUpRequest monsterCardLevelUpRequest = new global::WelriMex.Logic.MonsterCardLevelUpRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardLevelUpRequest, source);
					obj = monsterCardLevelUpRequest;
				}
				global::System.Collections.Generic.List<global::WelriMex.Logic.ItemInfo> itemUseList = obj.itemUseList;
				global::System.Collections.Generic.List<global::WelriMex.Logic.ItemInfo> list2 = itemUseList;
				if (itemUseList == null)
				{
					itemUseList = new global::System.Collections.Generic.List<global::WelriMex.Logic.ItemInfo>();
				}
				// fieldNumber is captured before the loop because TryReadFieldHeader compares each
				// following header against it. The run of field-3 entries ends at the first header
				// with a different number.
				int fieldNumber = source.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<global::WelriMex.Logic.ItemInfo> list3 = itemUseList;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::WelriMex.Logic.ItemInfo itemInfo = global::ProtobufSerializer.Read((global::WelriMex.Logic.ItemInfo)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					list3.Add(itemInfo);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				list2 = ((list2 == itemUseList) ? null : itemUseList);
				if (list2 != null)
				{
					obj.itemUseList = list2;
				}
				break;
			}
			default:
			{
				if (obj == null)
				{
					global::WelriMex.Logic.MonsterCardLevelUpRequest monsterCardLevelUpRequest = new global::WelriMex.Logic.MonsterCardLevelUpRequest();
					global::ProtoBuf.ProtoReader.NoteObject(monsterCardLevelUpRequest, source);
					obj = monsterCardLevelUpRequest;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MonsterCardLevelUpRequest monsterCardLevelUpRequest = new global::WelriMex.Logic.MonsterCardLevelUpRequest();
			global::ProtoBuf.ProtoReader.NoteObject(monsterCardLevelUpRequest, source);
			obj = monsterCardLevelUpRequest;
		}
		return obj;
	}

	/// <summary>
	/// Has no serialized members to write beyond the type check.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MonsterCardLevelUpResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MonsterCardLevelUpResult monsterCardLevelUpResult = (global::WelriMex.Logic.MonsterCardLevelUpResult)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MonsterCardLevelUpResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MonsterCardLevelUpResult), obj.GetType());
		}
	}

	/// <summary>
	/// Skips all fields and always returns an instance.
	/// </summary>
	private static global::WelriMex.Logic.MonsterCardLevelUpResult Read(global::WelriMex.Logic.MonsterCardLevelUpResult obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (obj == null)
			{
				global::WelriMex.Logic.MonsterCardLevelUpResult monsterCardLevelUpResult = new global::WelriMex.Logic.MonsterCardLevelUpResult();
				global::ProtoBuf.ProtoReader.NoteObject(monsterCardLevelUpResult, source);
				obj = monsterCardLevelUpResult;
			}
			source.SkipField();
		}
		if (obj == null)
		{
			global::WelriMex.Logic.MonsterCardLevelUpResult monsterCardLevelUpResult = new global::WelriMex.Logic.MonsterCardLevelUpResult();
			global::ProtoBuf.ProtoReader.NoteObject(monsterCardLevelUpResult, source);
			obj = monsterCardLevelUpResult;
		}
		return obj;
	}

	/// <summary>
	/// Writes cardId as field 1 and material as field 2, both as 64-bit unsigned varints that are
	/// left out when zero. Here material is a single id, unlike the materialList of the level-up
	/// request. For example, cardId 9 with material 0 writes only 0x08 0x09.
	/// </summary>
	private static void Write(global::WelriMex.Logic.MonsterCardGradeUpgradeRequest obj, global::ProtoBuf.ProtoWriter dest)
	{
		global::WelriMex.Logic.MonsterCardGradeUpgradeRequest monsterCardGradeUpgradeRequest = (global::WelriMex.Logic.MonsterCardGradeUpgradeRequest)obj;
		if (obj.GetType() != typeof(global::WelriMex.Logic.MonsterCardGradeUpgradeRequest))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.MonsterCardGradeUpgradeRequest), obj.GetType());
		}
		ulong num = monsterCardGradeUpgradeRequest.cardId;
		if (num != 0UL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt64(num, dest);
		}
		ulong num2 = monsterCardGradeUpgradeRequest.material;
		if (num2 != 0UL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt64(num2, dest);
		}
	}
}
