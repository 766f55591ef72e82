/*
 * Converts the event reward, explore, friend, guild, guild member and guild notice records to and
 * from protobuf binary form, using the protobuf-net writer and reader. Each Write overload first
 * rejects instances whose runtime type is not exactly the declared type, then emits the fields in
 * ascending field-number order and skips fields that hold zero or null. Each Read overload loops
 * over field headers until the current message ends, creates the target object on first use, and
 * merges what it reads into any instance passed in. ExploreInfo nests a RewardBoxInfo as a
 * length-delimited sub-message through the matching Write and Read overloads.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : TypeModel
{
	/// <summary>
	/// Serializes an EventWordCollectRewardInfo into the current message as three optional varint
	/// fields numbered 1 to 3; these numbers must stay equal to the case labels in the matching
	/// Read, or data written by one side is skipped by the other.
	/// </summary>
	private static void Write(WelriMex.Logic.EventWordCollectRewardInfo instance, global::ProtoBuf.ProtoWriter writer)
	{
		// The comparison is by exact type, so an instance of a derived class throws here instead
		// of being written with only the base fields it declares.
		if (!object.ReferenceEquals(instance.GetType(), typeof(WelriMex.Logic.EventWordCollectRewardInfo)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.EventWordCollectRewardInfo), instance.GetType());
		}
		// Zero is treated as absent and produces no bytes, so a reader sees no difference between
		// a stored 0 and a missing field. For eventId 5 the output is header byte 0x08, which is
		// (1 << 3) | 0 for varint, then 0x05; a negative value is sign-extended by protobuf int32
		// rules and takes ten bytes.
		int value = instance.eventId;
		if (value != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
		}
		else
		{
		}
		int value2 = instance.word;
		if (value2 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(value2, writer);
		}
		else
		{
		}
		int value3 = instance.count;
		if (value3 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(value3, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Fills an EventWordCollectRewardInfo from the reader and returns it; callers must use the
	/// return value, because when value is null the result is a new object. When an instance is
	/// passed in, any field absent from the stream keeps its previous value, which includes every
	/// field that Write skipped because it was zero.
	/// </summary>
	private static WelriMex.Logic.EventWordCollectRewardInfo Read(WelriMex.Logic.EventWordCollectRewardInfo value, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns the field number of the next field and 0 at the end of the
		// message or of the enclosing sub-item, which ends the loop; fields may arrive in any
		// order and a repeated number simply overwrites the earlier value.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					// The object is created lazily on the first field and registered with
					// NoteObject before any field is assigned, so the reader can track it as the
					// object under construction.
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.EventWordCollectRewardInfo created = new WelriMex.Logic.EventWordCollectRewardInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					int num2 = reader.ReadInt32();
					value.eventId = num2;
					continue;
				}
				case 2:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.EventWordCollectRewardInfo created = new WelriMex.Logic.EventWordCollectRewardInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					int num2 = reader.ReadInt32();
					value.word = num2;
					continue;
				}
				case 3:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.EventWordCollectRewardInfo created = new WelriMex.Logic.EventWordCollectRewardInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					int num2 = reader.ReadInt32();
					value.count = num2;
					continue;
				}
				// Unknown field numbers, for example a field 4 added by a newer sender, are
				// consumed with SkipField so the reader stays aligned with the next header instead
				// of failing.
				default:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.EventWordCollectRewardInfo created = new WelriMex.Logic.EventWordCollectRewardInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		// An empty message never enters the loop body, so this step guarantees a non-null result
		// even when no field was read.
		if (object.ReferenceEquals(value, null))
		{
			WelriMex.Logic.EventWordCollectRewardInfo created = new WelriMex.Logic.EventWordCollectRewardInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Serializes an ExploreInfo as six optional fields; five are varints and field 5 is the nested
	/// reward message.
	/// </summary>
	private static void Write(WelriMex.Logic.ExploreInfo instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(instance.GetType(), typeof(WelriMex.Logic.ExploreInfo)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.ExploreInfo), instance.GetType());
		}
		// An unsigned varint carries seven bits per byte with the high bit as a continuation flag,
		// so exploreId 300 becomes 0xAC 0x02 after header 0x08, and the largest ulong needs ten
		// bytes.
		ulong value = instance.exploreId;
		if (value != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value, writer);
		}
		else
		{
		}
		uint value2 = instance.dataId;
		if (value2 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
		}
		else
		{
		}
		// Like the other timestamps, expireTimstamp is omitted when 0, and a negative value costs
		// ten bytes as a signed 64-bit varint.
		long value3 = instance.expireTimstamp;
		if (value3 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value3, writer);
		}
		else
		{
		}
		uint value4 = instance.state;
		if (value4 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value4, writer);
		}
		else
		{
		}
		// A null reward writes nothing, so reading back leaves the target's existing reward in
		// place rather than clearing it.
		WelriMex.Logic.RewardBoxInfo value5 = instance.reward;
		if (value5 == null)
		{
		}
		else
		{
			// Field 5 uses wire type String, which means length-delimited, giving header byte 0x2A
			// from (5 << 3) | 2. StartSubItem and EndSubItem must be paired around the nested
			// Write so the writer can record the byte length of the reward body.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value5, writer);
			ProtobufSerializer.Write(value5, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		uint value6 = instance.slot;
		if (value6 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value6, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Reads an ExploreInfo, merging into value when one is given; field 5 recurses into the
	/// RewardBoxInfo overload of Read for the nested message.
	/// </summary>
	private static WelriMex.Logic.ExploreInfo Read(WelriMex.Logic.ExploreInfo value, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					ulong num2 = reader.ReadUInt64();
					value.exploreId = num2;
					continue;
				}
				case 2:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.dataId = num3;
					continue;
				}
				case 3:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long num4 = reader.ReadInt64();
					value.expireTimstamp = num4;
					continue;
				}
				case 4:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.state = num3;
					continue;
				}
				case 5:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// The current reward is passed to the nested Read so that a reward already
					// present is merged field by field rather than replaced; two occurrences of
					// field 5 in one stream therefore combine into the same reward object.
					WelriMex.Logic.RewardBoxInfo value2 = value.reward;
					// StartSubItem limits the reader to the length-prefixed reward body, so the
					// nested loop stops at its end, and EndSubItem must follow to return to the
					// outer message.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					WelriMex.Logic.RewardBoxInfo value3 = ProtobufSerializer.Read(value2, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					WelriMex.Logic.RewardBoxInfo value4 = value3;
					// Only a non-null result replaces the existing reward, so a null return leaves
					// the previous reward untouched.
					if (value4 != null)
					{
						value.reward = value4;
					}
					continue;
				}
				case 6:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.slot = num3;
					continue;
				}
				default:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		if (object.ReferenceEquals(value, null))
		{
			WelriMex.Logic.ExploreInfo created = new WelriMex.Logic.ExploreInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Serializes a FriendInfo as four optional varint fields: an unsigned 64-bit id, an unsigned
	/// 32-bit state and two signed 64-bit timestamps.
	/// </summary>
	private static void Write(WelriMex.Logic.FriendInfo instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(instance.GetType(), typeof(WelriMex.Logic.FriendInfo)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.FriendInfo), instance.GetType());
		}
		ulong value = instance.friendUid;
		if (value != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value, writer);
		}
		else
		{
		}
		uint value2 = instance.state;
		if (value2 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
		}
		else
		{
		}
		// Both timestamps follow the zero-is-absent rule, so a timestamp of 0 written here cannot
		// reset a non-zero timestamp when the bytes are read into an existing FriendInfo.
		long value3 = instance.lastFriendPointSendTimestamp;
		if (value3 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value3, writer);
		}
		else
		{
		}
		long value4 = instance.friendRequestAvailableTimestamp;
		if (value4 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value4, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Reads a FriendInfo; the state field is read as an unsigned 32-bit value, matching the
	/// unsigned write in the corresponding Write overload.
	/// </summary>
	private static WelriMex.Logic.FriendInfo Read(WelriMex.Logic.FriendInfo value, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.FriendInfo created = new WelriMex.Logic.FriendInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					ulong num2 = reader.ReadUInt64();
					value.friendUid = num2;
					continue;
				}
				case 2:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.FriendInfo created = new WelriMex.Logic.FriendInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.state = num3;
					continue;
				}
				case 3:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.FriendInfo created = new WelriMex.Logic.FriendInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long num4 = reader.ReadInt64();
					value.lastFriendPointSendTimestamp = num4;
					continue;
				}
				case 4:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.FriendInfo created = new WelriMex.Logic.FriendInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// If field 4 appears more than once, each read overwrites the last, so the
					// final occurrence in the stream wins.
					long num4 = reader.ReadInt64();
					value.friendRequestAvailableTimestamp = num4;
					continue;
				}
				default:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.FriendInfo created = new WelriMex.Logic.FriendInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// Skipping an unknown field still creates the object first, so a message that
					// carries only unrecognized fields returns an empty FriendInfo rather than
					// null.
					reader.SkipField();
					continue;
				}
			}
		}
		if (object.ReferenceEquals(value, null))
		{
			WelriMex.Logic.FriendInfo created = new WelriMex.Logic.FriendInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Serializes a GuildInfo as nine optional fields: seven numeric varints and two strings, name
	/// and desc, as fields 5 and 6.
	/// </summary>
	private static void Write(WelriMex.Logic.GuildInfo instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(instance.GetType(), typeof(WelriMex.Logic.GuildInfo)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildInfo), instance.GetType());
		}
		ulong value = instance.guildId;
		if (value != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value, writer);
		}
		else
		{
		}
		uint value2 = instance.member;
		if (value2 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
		}
		else
		{
		}
		uint value3 = instance.point;
		if (value3 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value3, writer);
		}
		else
		{
		}
		// The admin value is written as an unsigned 64-bit varint and, like the id, is omitted
		// when it is 0.
		ulong value4 = instance.admin;
		if (value4 != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value4, writer);
		}
		else
		{
		}
		// Strings are skipped only when null; an empty string is still written, as header 0x2A
		// followed by a length byte of 0, so empty and null survive a round trip as different
		// states.
		string value5 = instance.name;
		if (value5 == null)
		{
		}
		else
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			// WriteString emits the UTF-8 bytes of the text preceded by their byte length, so the
			// length counts bytes rather than characters.
			global::ProtoBuf.ProtoWriter.WriteString(value5, writer);
		}
		string value6 = instance.desc;
		if (value6 == null)
		{
		}
		else
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value6, writer);
		}
		uint value7 = instance.emblem;
		if (value7 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value7, writer);
		}
		else
		{
		}
		long value8 = instance.createTimestamp;
		if (value8 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value8, writer);
		}
		else
		{
		}
		// Field 9 gets header byte 0x48, which is (9 << 3) | 0; field numbers up to 15 keep the
		// header to one byte.
		uint value9 = instance.point_weekly;
		if (value9 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value9, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Reads a GuildInfo, merging into value when one is given; fields may arrive in any order and
	/// unknown numbers are skipped.
	/// </summary>
	private static WelriMex.Logic.GuildInfo Read(WelriMex.Logic.GuildInfo value, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					ulong num2 = reader.ReadUInt64();
					value.guildId = num2;
					continue;
				}
				case 2:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.member = num3;
					continue;
				}
				case 3:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.point = num3;
					continue;
				}
				case 4:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					ulong num2 = reader.ReadUInt64();
					value.admin = num2;
					continue;
				}
				case 5:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// Only a non-null string replaces name, so the existing name is kept whenever
					// ReadString yields null.
					string text = reader.ReadString();
					if (text != null)
					{
						value.name = text;
					}
					continue;
				}
				case 6:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// The same non-null rule applies to desc; an empty string read from the stream
					// does replace the old text.
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						value.desc = text2;
					}
					continue;
				}
				case 7:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.emblem = num3;
					continue;
				}
				case 8:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long num4 = reader.ReadInt64();
					value.createTimestamp = num4;
					continue;
				}
				case 9:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.point_weekly = num3;
					continue;
				}
				// Unknown fields are skipped here as in the other readers, keeping the reader
				// aligned with the next header.
				default:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					continue;
				}
			}
		}
		// Returning a new object for an empty message means a GuildInfo sent with every field at 0
		// or null comes back as a default instance.
		if (object.ReferenceEquals(value, null))
		{
			WelriMex.Logic.GuildInfo created = new WelriMex.Logic.GuildInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Serializes a GuildMemberInfo as eleven optional fields; every one is a varint except
	/// nickname, field 9, which is length-delimited.
	/// </summary>
	private static void Write(WelriMex.Logic.GuildMemberInfo instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(instance.GetType(), typeof(WelriMex.Logic.GuildMemberInfo)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildMemberInfo), instance.GetType());
		}
		ulong value = instance.uid;
		if (value != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value, writer);
		}
		else
		{
		}
		// guildId here is a second unsigned 64-bit varint, written under field 2 after the
		// member's own uid in field 1.
		ulong value2 = instance.guildId;
		if (value2 != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value2, writer);
		}
		else
		{
		}
		uint value3 = instance.memberType;
		if (value3 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value3, writer);
		}
		else
		{
		}
		long value4 = instance.joinTimestamp;
		if (value4 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value4, writer);
		}
		else
		{
		}
		long value5 = instance.attendanceRewardTimestamp;
		if (value5 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value5, writer);
		}
		else
		{
		}
		uint value6 = instance.guildPoint;
		if (value6 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value6, writer);
		}
		else
		{
		}
		// A uint above 2^28 needs five varint bytes, the largest a 32-bit value can take.
		uint value7 = instance.guildRaidEnergy;
		if (value7 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value7, writer);
		}
		else
		{
		}
		long value8 = instance.guildRaidTimestamp;
		if (value8 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value8, writer);
		}
		else
		{
		}
		string value9 = instance.nickname;
		if (value9 == null)
		{
		}
		else
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value9, writer);
		}
		// Fields 10 and 11 get header bytes 0x50 and 0x58; since each stays below 128 it still
		// fits in a single byte.
		ulong value10 = instance.raidDamage;
		if (value10 != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value10, writer);
		}
		else
		{
		}
		ulong value11 = instance.currentDamage;
		if (value11 != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value11, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Reads a GuildMemberInfo; because zeros were omitted on write, merging into an existing
	/// member cannot reset damage, energy or timestamps to 0.
	/// </summary>
	private static WelriMex.Logic.GuildMemberInfo Read(WelriMex.Logic.GuildMemberInfo value, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					ulong num2 = reader.ReadUInt64();
					value.uid = num2;
					continue;
				}
				case 2:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					ulong num2 = reader.ReadUInt64();
					value.guildId = num2;
					continue;
				}
				case 3:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.memberType = num3;
					continue;
				}
				case 4:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long num4 = reader.ReadInt64();
					value.joinTimestamp = num4;
					continue;
				}
				case 5:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long num4 = reader.ReadInt64();
					value.attendanceRewardTimestamp = num4;
					continue;
				}
				case 6:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.guildPoint = num3;
					continue;
				}
				case 7:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					uint num3 = reader.ReadUInt32();
					value.guildRaidEnergy = num3;
					continue;
				}
				case 8:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					long num4 = reader.ReadInt64();
					value.guildRaidTimestamp = num4;
					continue;
				}
				case 9:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// A non-null nickname replaces the stored one; an empty string read from the
					// stream also replaces it.
					string text = reader.ReadString();
					if (text != null)
					{
						value.nickname = text;
					}
					continue;
				}
				case 10:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					ulong num2 = reader.ReadUInt64();
					value.raidDamage = num2;
					continue;
				}
				case 11:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// currentDamage is read as an unsigned 64-bit value, matching the WriteUInt64
					// used for field 11.
					ulong num2 = reader.ReadUInt64();
					value.currentDamage = num2;
					continue;
				}
				default:
				{
					if (object.ReferenceEquals(value, null))
					{
						WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// The object is created before skipping, so even a stream of unknown fields
					// produces a non-null GuildMemberInfo.
					reader.SkipField();
					continue;
				}
			}
		}
		// When the stream holds no fields at all, a new member is created and registered here so
		// the caller never receives null.
		if (object.ReferenceEquals(value, null))
		{
			WelriMex.Logic.GuildMemberInfo created = new WelriMex.Logic.GuildMemberInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Serializes a GuildNoticeInfo as eight optional fields: three strings (notice, writer,
	/// noticeAttr) and five numeric varints.
	/// </summary>
	private static void Write(WelriMex.Logic.GuildNoticeInfo instance, global::ProtoBuf.ProtoWriter writer)
	{
		if (!object.ReferenceEquals(instance.GetType(), typeof(WelriMex.Logic.GuildNoticeInfo)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.GuildNoticeInfo), instance.GetType());
		}
		ulong value = instance.noticeId;
		if (value != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value, writer);
		}
		else
		{
		}
		// uid is written as field 2, right after noticeId in field 1.
		ulong value2 = instance.uid;
		if (value2 != 0uL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt64(value2, writer);
		}
		else
		{
		}
		// A null notice text is left out entirely, while an empty one is written with a zero
		// length.
		string value3 = instance.notice;
		if (value3 == null)
		{
		}
		else
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value3, writer);
		}
		long value4 = instance.writeTimestamp;
		if (value4 != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(value4, writer);
		}
		else
		{
		}
		// Here instance.writer is the notice's string field, separate from the writer parameter,
		// which is the ProtoWriter that receives the bytes.
		string value5 = instance.writer;
		if (value5 == null)
		{
		}
		else
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value5, writer);
		}
		// noticeType and writerType follow the zero-is-absent rule, so a type of 0 cannot be told
		// apart from an unset type once read back.
		uint value6 = instance.noticeType;
		if (value6 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value6, writer);
		}
		else
		{
		}
		uint value7 = instance.writerType;
		if (value7 != 0u)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value7, writer);
		}
		else
		{
		}
		// noticeAttr is the last field; it is written as field 8 with header byte 0x42, from (8 <<
		// 3) | 2 for a length-delimited field.
		string value8 = instance.noticeAttr;
		if (value8 == null)
		{
		}
		else
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value8, writer);
		}
	}
}
