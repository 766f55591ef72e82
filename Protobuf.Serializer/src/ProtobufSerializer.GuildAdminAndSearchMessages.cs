/*
 * Reads and writes the protobuf wire format for the guild admin, membership, search and user-data
 * messages, as part of a TypeModel subclass. Each Read loops over field headers until
 * ReadFieldHeader returns zero or less. It creates the instance lazily and registers it with
 * NoteObject, assigns the field numbers it knows and skips the rest, so even an empty payload
 * yields a non-null instance. Nested GuildInfo and GuildMemberInfo values go through their own
 * Read and Write overloads, bracketed by StartSubItem/EndSubItem pairs that bound the
 * length-prefixed payload. Each Write first rejects objects whose runtime type is not exactly the
 * declared type, then emits only the fields that differ from zero, false or null. Repeated ulong
 * fields are read in either packed or unpacked form but are always written unpacked.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using WelriMex.Logic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : TypeModel
{
	/// <summary>
	/// Field 1 is read as a uint32 into emblem and any other field number is skipped; if field 1
	/// appears more than once, each occurrence overwrites emblem, so the last one wins.
	/// </summary>
	private static GuildEmblemChangeRequest Read(GuildEmblemChangeRequest instance1, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item bound,
		// which ends the loop.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				// The instance is created only when it is first needed, so an instance passed in
				// by the caller is filled in place; NoteObject registers a new object with the
				// reader before any of its fields are assigned.
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildEmblemChangeRequest(), reader);
				}
				// SkipField consumes the unknown field's payload according to its wire type, so
				// the next ReadFieldHeader starts on a real header instead of on payload bytes.
				reader.SkipField();
				continue;
			}
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildEmblemChangeRequest(), reader);
			}
			instance1.emblem = reader.ReadUInt32();
		}
		// This is reached when the payload held no fields and no instance was passed in, so
		// callers still receive a new default object rather than null.
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildEmblemChangeRequest(), reader);
		}
		return instance1;
	}

	/// <summary>
	/// This message has no known fields, so every field is skipped and the result is the passed
	/// instance or a fresh one.
	/// </summary>
	private static GuildEmblemChangeResult Read(GuildEmblemChangeResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildEmblemChangeResult(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildEmblemChangeResult(), reader);
		}
		return instance1;
	}

	private static GuildLeaveRequest Read(GuildLeaveRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildLeaveRequest(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildLeaveRequest(), reader);
		}
		return instance1;
	}

	private static GuildLeaveResult Read(GuildLeaveResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildLeaveResult(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildLeaveResult(), reader);
		}
		return instance1;
	}

	/// <summary>
	/// Field 1 carries uid as a uint64; any other field is skipped.
	/// </summary>
	private static GuildBanRequest Read(GuildBanRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildBanRequest(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildBanRequest(), reader);
			}
			instance1.uid = reader.ReadUInt64();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildBanRequest(), reader);
		}
		return instance1;
	}

	private static GuildBanResult Read(GuildBanResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildBanResult(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildBanResult(), reader);
		}
		return instance1;
	}

	private static GuildAdminChangeRequest Read(GuildAdminChangeRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildAdminChangeRequest(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildAdminChangeRequest(), reader);
			}
			instance1.uid = reader.ReadUInt64();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildAdminChangeRequest(), reader);
		}
		return instance1;
	}

	private static GuildAdminChangeResult Read(GuildAdminChangeResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildAdminChangeResult(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildAdminChangeResult(), reader);
		}
		return instance1;
	}

	/// <summary>
	/// Field 1 goes to uid (uint64) and field 2 to isSubAdmin (bool), in any order on the stream; a
	/// field that is absent leaves the instance's existing value unchanged.
	/// </summary>
	private static GuildSubAdminChangeRequest Read(GuildSubAdminChangeRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (instance1 == null)
					{
						ProtoReader.NoteObject(instance1 = new GuildSubAdminChangeRequest(), reader);
					}
					reader.SkipField();
					continue;
				}
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildSubAdminChangeRequest(), reader);
				}
				instance1.isSubAdmin = reader.ReadBoolean();
			}
			else
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildSubAdminChangeRequest(), reader);
				}
				instance1.uid = reader.ReadUInt64();
			}
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildSubAdminChangeRequest(), reader);
		}
		return instance1;
	}

	private static GuildSubAdminChangeResult Read(GuildSubAdminChangeResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildSubAdminChangeResult(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildSubAdminChangeResult(), reader);
		}
		return instance1;
	}

	private static GuildSearchRequest Read(GuildSearchRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildSearchRequest(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildSearchRequest(), reader);
			}
			string text = reader.ReadString();
			// The name is assigned only when ReadString returns non-null, so the instance's
			// existing name is kept otherwise.
			if (text != null)
			{
				instance1.name = text;
			}
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildSearchRequest(), reader);
		}
		return instance1;
	}

	private static GuildSearchResult Read(GuildSearchResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildSearchResult(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildSearchResult(), reader);
			}
			// Passing the current guildInfo into Read merges the payload into the existing object
			// instead of replacing it, so a repeated field 1 accumulates into one GuildInfo.
			GuildInfo guildInfo = instance1.guildInfo;
			// StartSubItem reads the length prefix and bounds the reader to that many bytes, so
			// the nested Read stops at the end of the GuildInfo; EndSubItem must receive the same
			// token to restore the outer bound.
			SubItemToken token = ProtoReader.StartSubItem(reader);
			GuildInfo guildInfo2 = Read(guildInfo, reader);
			ProtoReader.EndSubItem(token, reader);
			GuildInfo guildInfo3 = guildInfo2;
			// Only a non-null result is assigned, which leaves the existing guildInfo in place
			// otherwise.
			if (guildInfo3 != null)
			{
				instance1.guildInfo = guildInfo3;
			}
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildSearchResult(), reader);
		}
		return instance1;
	}

	private static GuildRecommendRequest Read(GuildRecommendRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildRecommendRequest(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildRecommendRequest(), reader);
		}
		return instance1;
	}

	private static GuildRecommendResult Read(GuildRecommendResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildRecommendResult(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildRecommendResult(), reader);
			}
			// list2 keeps the original reference so the code can tell afterwards whether a new
			// list had to be created.
			List<ulong> list = instance1.recommendGuilds;
			List<ulong> list2 = list;
			if (list == null)
			{
				list = new List<ulong>();
			}
			// A wire type other than String means unpacked encoding, where each element has its
			// own header; the first value belongs to the header already read, then
			// TryReadFieldHeader consumes the next header only if it has the same field number.
			// For example, headers 1, 1, 1, 2 add three values and leave field 2 for the outer
			// loop.
			if (reader.WireType != WireType.String)
			{
				int fieldNumber = reader.FieldNumber;
				do
				{
					list.Add(reader.ReadUInt64());
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				// Packed encoding holds one length-prefixed block of varints; HasSubValue stays
				// true while bytes remain inside the sub-item bound, so every value in the block
				// is appended.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				while (ProtoReader.HasSubValue(WireType.Variant, reader))
				{
					list.Add(reader.ReadUInt64());
				}
				ProtoReader.EndSubItem(token, reader);
			}
			// If the existing list was appended in place, no reassignment is needed. If
			// recommendGuilds was null, the new list is assigned. For example, null plus three
			// values on the stream gives a new three-item list, while an existing [7] plus a
			// streamed 5 becomes [7, 5] on the same list.
			list2 = ((list2 == list) ? null : list);
			if (list2 != null)
			{
				instance1.recommendGuilds = list2;
			}
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildRecommendResult(), reader);
		}
		return instance1;
	}

	private static GuildUserDataRequest Read(GuildUserDataRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildUserDataRequest(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildUserDataRequest(), reader);
			}
			// uids follows the same rules as recommendGuilds: both packed and unpacked forms are
			// accepted, and values are appended to an existing list or stored in a new one.
			List<ulong> list = instance1.uids;
			List<ulong> list2 = list;
			if (list == null)
			{
				list = new List<ulong>();
			}
			if (reader.WireType != WireType.String)
			{
				int fieldNumber = reader.FieldNumber;
				do
				{
					list.Add(reader.ReadUInt64());
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				while (ProtoReader.HasSubValue(WireType.Variant, reader))
				{
					list.Add(reader.ReadUInt64());
				}
				ProtoReader.EndSubItem(token, reader);
			}
			list2 = ((list2 == list) ? null : list);
			if (list2 != null)
			{
				instance1.uids = list2;
			}
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildUserDataRequest(), reader);
		}
		return instance1;
	}

	/// <summary>
	/// Field 1 fills memberInfos and field 2 fills guildInfos, each with repeated embedded
	/// messages.
	/// </summary>
	private static GuildUserDataResult Read(GuildUserDataResult instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (instance1 == null)
					{
						ProtoReader.NoteObject(instance1 = new GuildUserDataResult(), reader);
					}
					reader.SkipField();
					continue;
				}
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildUserDataResult(), reader);
				}
				List<GuildInfo> list = instance1.guildInfos;
				List<GuildInfo> list2 = list;
				if (list == null)
				{
					list = new List<GuildInfo>();
				}
				// There is no packed branch here because embedded messages are always
				// length-delimited, one header per element, so only the TryReadFieldHeader loop
				// applies.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<GuildInfo> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each element is read starting from null, so every occurrence produces a
					// separate object that is appended, rather than merging into an earlier
					// element.
					GuildInfo item = Read((GuildInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list3.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The same identity check as for the ulong lists decides whether the new list must
				// be stored on the instance.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					instance1.guildInfos = list2;
				}
			}
			else
			{
				if (instance1 == null)
				{
					ProtoReader.NoteObject(instance1 = new GuildUserDataResult(), reader);
				}
				List<GuildMemberInfo> list4 = instance1.memberInfos;
				List<GuildMemberInfo> list5 = list4;
				if (list4 == null)
				{
					list4 = new List<GuildMemberInfo>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					List<GuildMemberInfo> list6 = list4;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					GuildMemberInfo item2 = Read((GuildMemberInfo)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list6.Add(item2);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				list5 = ((list5 == list4) ? null : list4);
				if (list5 != null)
				{
					instance1.memberInfos = list5;
				}
			}
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildUserDataResult(), reader);
		}
		return instance1;
	}

	/// <summary>
	/// Every field is skipped, so the result carries no data from the stream.
	/// </summary>
	private static GuildRaidDataRequest Read(GuildRaidDataRequest instance1, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance1 == null)
			{
				ProtoReader.NoteObject(instance1 = new GuildRaidDataRequest(), reader);
			}
			reader.SkipField();
		}
		if (instance1 == null)
		{
			ProtoReader.NoteObject(instance1 = new GuildRaidDataRequest(), reader);
		}
		return instance1;
	}

	/// <summary>
	/// For messages without fields, Write only performs the type check and emits nothing, so the
	/// serialized body is zero bytes.
	/// </summary>
	private static void Write(GuildEmblemChangeResult objValue, ProtoWriter dest)
	{
		// The exact runtime type is compared, so a derived instance goes to ThrowUnexpectedSubtype
		// instead of being serialized as this type.
		if (objValue.GetType() != typeof(GuildEmblemChangeResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildEmblemChangeResult), objValue.GetType());
		}
	}

	private static void Write(GuildLeaveRequest objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildLeaveRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildLeaveRequest), objValue.GetType());
		}
	}

	private static void Write(GuildLeaveResult objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildLeaveResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildLeaveResult), objValue.GetType());
		}
	}

	private static void Write(GuildBanRequest objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildBanRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildBanRequest), objValue.GetType());
		}
		ulong num = objValue.uid;
		// A uid of 0 is omitted. Read leaves uid untouched when the field is absent, which gives 0
		// on a fresh instance, so the value survives a round trip.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(num, dest);
		}
	}

	private static void Write(GuildBanResult objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildBanResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildBanResult), objValue.GetType());
		}
	}

	private static void Write(GuildAdminChangeRequest objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildAdminChangeRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildAdminChangeRequest), objValue.GetType());
		}
		ulong num = objValue.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(num, dest);
		}
	}

	private static void Write(GuildAdminChangeResult objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildAdminChangeResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildAdminChangeResult), objValue.GetType());
		}
	}

	private static void Write(GuildSubAdminChangeRequest objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildSubAdminChangeRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildSubAdminChangeRequest), objValue.GetType());
		}
		ulong num = objValue.uid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(num, dest);
		}
		bool flag = objValue.isSubAdmin;
		// false is omitted like other default values; only true produces field 2.
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(flag, dest);
		}
	}

	private static void Write(GuildSubAdminChangeResult objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildSubAdminChangeResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildSubAdminChangeResult), objValue.GetType());
		}
	}

	private static void Write(GuildSearchRequest objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildSearchRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildSearchRequest), objValue.GetType());
		}
		string name = objValue.name;
		// A null name is omitted, while an empty string is still written as field 1 with zero
		// length.
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
	}

	private static void Write(GuildSearchResult objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildSearchResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildSearchResult), objValue.GetType());
		}
		GuildInfo guildInfo = objValue.guildInfo;
		if (guildInfo != null)
		{
			// WireType.String is the length-delimited type used for embedded messages;
			// StartSubItem and EndSubItem around the nested Write produce the length prefix for
			// the GuildInfo bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(guildInfo, dest);
			Write(guildInfo, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}

	private static void Write(GuildRecommendRequest objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildRecommendRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildRecommendRequest), objValue.GetType());
		}
	}

	private static void Write(GuildRecommendResult objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildRecommendResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildRecommendResult), objValue.GetType());
		}
		List<ulong> recommendGuilds = objValue.recommendGuilds;
		// A null list writes nothing, and an empty list produces no output either because the loop
		// body never runs.
		if (recommendGuilds == null)
		{
			return;
		}
		List<ulong> list = recommendGuilds;
		foreach (ulong item in list)
		{
			// Elements are written unpacked, with a header per value; for example [10, 20] becomes
			// header 1, 10, header 1, 20, which Read takes through its non-String branch.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(item, dest);
		}
	}

	private static void Write(GuildUserDataRequest objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildUserDataRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildUserDataRequest), objValue.GetType());
		}
		// uids is written like recommendGuilds, unpacked under field 1, and nothing is written
		// when the list is null.
		List<ulong> uids = objValue.uids;
		if (uids == null)
		{
			return;
		}
		List<ulong> list = uids;
		foreach (ulong item in list)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(item, dest);
		}
	}

	private static void Write(GuildUserDataResult objValue, ProtoWriter dest)
	{
		if (objValue.GetType() != typeof(GuildUserDataResult))
		{
			ThrowUnexpectedSubtype(typeof(GuildUserDataResult), objValue.GetType());
		}
		// memberInfos is written as field 1 before guildInfos as field 2; Read dispatches on the
		// field number, so the order does not matter when reading.
		List<GuildMemberInfo> memberInfos = objValue.memberInfos;
		if (memberInfos != null)
		{
			List<GuildMemberInfo> list = memberInfos;
			using List<GuildMemberInfo>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				GuildMemberInfo current = enumerator.Current;
				// Each member gets its own header and length-prefixed sub-item, which matches the
				// one-element-per-header loop in the corresponding Read.
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<GuildInfo> guildInfos = objValue.guildInfos;
		if (guildInfos != null)
		{
			List<GuildInfo> list2 = guildInfos;
			using List<GuildInfo>.Enumerator enumerator2 = list2.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				GuildInfo current2 = enumerator2.Current;
				// guildInfos are written under field 2 in list order, each as its own
				// length-delimited sub-item.
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token2 = ProtoWriter.StartSubItem(current2, dest);
				Write(current2, dest);
				ProtoWriter.EndSubItem(token2, dest);
			}
		}
	}

	private static void Write(GuildRaidDataRequest objValue, ProtoWriter dest)
	{
		// Only the exact-type check runs, because this message writes no fields.
		if (objValue.GetType() != typeof(GuildRaidDataRequest))
		{
			ThrowUnexpectedSubtype(typeof(GuildRaidDataRequest), objValue.GetType());
		}
	}
}
