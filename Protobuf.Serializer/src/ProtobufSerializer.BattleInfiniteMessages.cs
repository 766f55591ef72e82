/*
 * Reads and writes the battle messages to and from the protobuf wire format, as one part of a
 * partial TypeModel subclass. Each Write emits only fields that differ from their default
 * (non-null, non-zero or true), wraps nested messages in length-delimited sub-items, and gives a
 * repeated field one header per element. Each Read loops over field headers until the reader
 * reports the end, creates its target lazily, registers it with NoteObject, and merges incoming
 * values into an existing instance when one is passed in. Nested messages are handled by other
 * Write/Read overloads of this class, chosen by the static type of the argument.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using WelriMex.Logic;

public sealed partial class ProtobufSerializer : TypeModel
{
	/// <summary>
	/// Writes up to four fields: the nested info message as field 1, each ranking entry as field 2,
	/// and the two Int64 values as fields 3 and 4.
	/// </summary>
	private static void Write(BattleInfiniteDataResult a, ProtoWriter b)
	{
		// The exact-type check rejects subclasses, because this method only knows this type's
		// field layout and would silently drop any extra fields a subclass adds.
		if (a.GetType() != typeof(BattleInfiniteDataResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteDataResult), a.GetType());
		}
		if (a.battleInfiniteInfo != null)
		{
			// Field 1 is length-delimited; StartSubItem returns a token that must be passed to the
			// matching EndSubItem, which completes the sub-item's length prefix after the nested
			// Write has run.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(a.battleInfiniteInfo, b);
			Write(a.battleInfiniteInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
		if (a.rankingInfos != null)
		{
			// The list is written unpacked: every element gets its own field-2 header and
			// sub-item, so three entries produce three field-2 records in a row.
			List<RankingInfo> rankingInfos = a.rankingInfos;
			using (List<RankingInfo>.Enumerator enumerator = rankingInfos.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RankingInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, b);
					SubItemToken token = ProtoWriter.StartSubItem(current, b);
					Write(current, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
		}
		// Zero is the default and is not written; a reader then sees the field as absent and
		// leaves whatever value its target already holds.
		if (a.myRanking != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			// WriteInt64 uses a plain varint, so a negative value takes ten bytes on the wire
			// while small positive values take one or two.
			ProtoWriter.WriteInt64(a.myRanking, b);
		}
		if (a.rankLength != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.rankLength, b);
		}
	}

	/// <summary>
	/// The argument may be null, giving a fresh object, or an existing instance whose fields are
	/// overwritten or appended to by what the stream contains.
	/// </summary>
	private static BattleInfiniteDataResult Read(BattleInfiniteDataResult a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							// An unknown field number still forces creation of the target so the
							// result is never null, then SkipField consumes that field's payload
							// according to its wire type.
							if (a == null)
							{
								BattleInfiniteDataResult obj = new BattleInfiniteDataResult();
								// NoteObject registers the new object with the reader before any
								// field is assigned.
								ProtoReader.NoteObject(obj, b);
								a = obj;
							}
							b.SkipField();
						}
						else
						{
							if (a == null)
							{
								BattleInfiniteDataResult obj2 = new BattleInfiniteDataResult();
								ProtoReader.NoteObject(obj2, b);
								a = obj2;
							}
							long num2 = b.ReadInt64();
							a.rankLength = num2;
						}
					}
					else
					{
						if (a == null)
						{
							BattleInfiniteDataResult obj3 = new BattleInfiniteDataResult();
							ProtoReader.NoteObject(obj3, b);
							a = obj3;
						}
						long num2 = b.ReadInt64();
						a.myRanking = num2;
					}
					continue;
				}
				if (a == null)
				{
					BattleInfiniteDataResult obj4 = new BattleInfiniteDataResult();
					ProtoReader.NoteObject(obj4, b);
					a = obj4;
				}
				// list2 keeps the original reference so the code can later tell whether a new list
				// had to be created.
				List<RankingInfo> list = a.rankingInfos;
				List<RankingInfo> list2 = list;
				if (list == null)
				{
					list = new List<RankingInfo>();
				}
				// TryReadFieldHeader consumes the next header only if it carries the same field
				// number; for headers 2, 2, 2, 3 this loop adds three entries and leaves field 3
				// for the outer loop.
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					// Passing null, cast to select the RankingInfo overload, makes every element a
					// newly created object rather than a merge into an earlier one.
					RankingInfo rankingInfo = Read((RankingInfo)null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(rankingInfo);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// When the existing list was appended to in place, list2 becomes null and no
				// assignment happens; only a newly created list is stored, so earlier entries are
				// kept and new ones follow them.
				list2 = list2 == list ? null : list;
				if (list2 != null)
				{
					a.rankingInfos = list2;
				}
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteDataResult obj5 = new BattleInfiniteDataResult();
					ProtoReader.NoteObject(obj5, b);
					a = obj5;
				}
				// The current nested value is passed in so incoming fields merge into it; the
				// result is assigned back only when the nested Read returns non-null.
				BattleInfiniteInfo existingInfo = a.battleInfiniteInfo;
				SubItemToken token = ProtoReader.StartSubItem(b);
				BattleInfiniteInfo battleInfiniteInfo = Read(existingInfo, b);
				ProtoReader.EndSubItem(token, b);
				if (battleInfiniteInfo != null)
				{
					a.battleInfiniteInfo = battleInfiniteInfo;
				}
			}
		}
		// With an empty stream the loop never runs, so this still hands back a fresh, registered
		// instance.
		if (a == null)
		{
			BattleInfiniteDataResult obj6 = new BattleInfiniteDataResult();
			ProtoReader.NoteObject(obj6, b);
			a = obj6;
		}
		return a;
	}

	/// <summary>
	/// Writes the two Int64 values as varint fields 1 and 2, each only when non-zero.
	/// </summary>
	private static void Write(BattleInfiniteRankingRequest a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteRankingRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteRankingRequest), a.GetType());
		}
		if (a.start != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.start, b);
		}
		if (a.stop != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.stop, b);
		}
	}

	/// <summary>
	/// Field 1 fills start and field 2 fills stop; a repeated header overwrites the earlier value,
	/// so the last one in the stream wins.
	/// </summary>
	private static BattleInfiniteRankingRequest Read(BattleInfiniteRankingRequest a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						BattleInfiniteRankingRequest obj = new BattleInfiniteRankingRequest();
						ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						BattleInfiniteRankingRequest obj2 = new BattleInfiniteRankingRequest();
						ProtoReader.NoteObject(obj2, b);
						a = obj2;
					}
					long num2 = b.ReadInt64();
					a.stop = num2;
				}
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteRankingRequest obj3 = new BattleInfiniteRankingRequest();
					ProtoReader.NoteObject(obj3, b);
					a = obj3;
				}
				long num2 = b.ReadInt64();
				a.start = num2;
			}
		}
		if (a == null)
		{
			BattleInfiniteRankingRequest obj4 = new BattleInfiniteRankingRequest();
			ProtoReader.NoteObject(obj4, b);
			a = obj4;
		}
		return a;
	}

	/// <summary>
	/// Writes only the ranking list, each entry as its own field-1 length-delimited sub-item.
	/// </summary>
	private static void Write(BattleInfiniteRankingResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteRankingResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteRankingResult), a.GetType());
		}
		if (a.rankingInfos != null)
		{
			List<RankingInfo> rankingInfos = a.rankingInfos;
			using (List<RankingInfo>.Enumerator enumerator = rankingInfos.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RankingInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, b);
					SubItemToken token = ProtoWriter.StartSubItem(current, b);
					Write(current, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
		}
	}

	/// <summary>
	/// Reads field 1 entries into the list with the same append-and-assign handling as the data
	/// result's field 2.
	/// </summary>
	private static BattleInfiniteRankingResult Read(BattleInfiniteRankingResult a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					BattleInfiniteRankingResult obj = new BattleInfiniteRankingResult();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteRankingResult obj2 = new BattleInfiniteRankingResult();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				List<RankingInfo> list = a.rankingInfos;
				List<RankingInfo> list2 = list;
				if (list == null)
				{
					list = new List<RankingInfo>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					RankingInfo rankingInfo = Read((RankingInfo)null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(rankingInfo);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				list2 = list2 == list ? null : list;
				if (list2 != null)
				{
					a.rankingInfos = list2;
				}
			}
		}
		if (a == null)
		{
			BattleInfiniteRankingResult obj3 = new BattleInfiniteRankingResult();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	/// <summary>
	/// Writes each uid as a separate field-1 varint, so an empty or null list emits nothing.
	/// </summary>
	private static void Write(BattleInfiniteUserRankingRequest a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteUserRankingRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteUserRankingRequest), a.GetType());
		}
		if (a.uids != null)
		{
			List<ulong> uids = a.uids;
			using (List<ulong>.Enumerator enumerator = uids.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ulong current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					ProtoWriter.WriteUInt64(current, b);
				}
			}
		}
	}

	/// <summary>
	/// Reads uids from field 1 in either packed or unpacked form, appending to any list the target
	/// already has.
	/// </summary>
	private static BattleInfiniteUserRankingRequest Read(BattleInfiniteUserRankingRequest a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					BattleInfiniteUserRankingRequest obj = new BattleInfiniteUserRankingRequest();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteUserRankingRequest obj2 = new BattleInfiniteUserRankingRequest();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				List<ulong> list = a.uids;
				List<ulong> list2 = list;
				if (list == null)
				{
					list = new List<ulong>();
				}
				// A length-delimited field 1 is the packed form: one header followed by a block of
				// varints, read until the block is used up.
				if (b.WireType == WireType.String)
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					// HasSubValue stays true while bytes remain inside the packed block, so a
					// block of four varints yields four added values.
					while (ProtoReader.HasSubValue(WireType.Variant, b))
					{
						list.Add(b.ReadUInt64());
					}
					ProtoReader.EndSubItem(token, b);
				}
				else
				{
					// Otherwise each value has its own header, and consecutive field-1 headers are
					// drained here in the same way as the repeated message fields.
					int fieldNumber = b.FieldNumber;
					do
					{
						list.Add(b.ReadUInt64());
					}
					while (b.TryReadFieldHeader(fieldNumber));
				}
				list2 = list2 == list ? null : list;
				if (list2 != null)
				{
					a.uids = list2;
				}
			}
		}
		if (a == null)
		{
			BattleInfiniteUserRankingRequest obj3 = new BattleInfiniteUserRankingRequest();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	/// <summary>
	/// Writes only the ranking list, each entry as a field-1 sub-item.
	/// </summary>
	private static void Write(BattleInfiniteUserRankingResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteUserRankingResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteUserRankingResult), a.GetType());
		}
		if (a.rankingInfos != null)
		{
			List<RankingInfo> rankingInfos = a.rankingInfos;
			using (List<RankingInfo>.Enumerator enumerator = rankingInfos.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RankingInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, b);
					SubItemToken token = ProtoWriter.StartSubItem(current, b);
					Write(current, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
		}
	}

	/// <summary>
	/// Same field-1 list handling as the other ranking results: new RankingInfo objects are
	/// appended to any existing list.
	/// </summary>
	private static BattleInfiniteUserRankingResult Read(BattleInfiniteUserRankingResult a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					BattleInfiniteUserRankingResult obj = new BattleInfiniteUserRankingResult();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteUserRankingResult obj2 = new BattleInfiniteUserRankingResult();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				List<RankingInfo> list = a.rankingInfos;
				List<RankingInfo> list2 = list;
				if (list == null)
				{
					list = new List<RankingInfo>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					RankingInfo rankingInfo = Read((RankingInfo)null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(rankingInfo);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				list2 = list2 == list ? null : list;
				if (list2 != null)
				{
					a.rankingInfos = list2;
				}
			}
		}
		if (a == null)
		{
			BattleInfiniteUserRankingResult obj3 = new BattleInfiniteUserRankingResult();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	/// <summary>
	/// Writes helper as a UInt64 varint in field 1 and deckId as a UInt32 varint in field 2, each
	/// only when non-zero.
	/// </summary>
	private static void Write(BattleInfiniteEnterRequest a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteEnterRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteEnterRequest), a.GetType());
		}
		if (a.helper != 0uL)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteUInt64(a.helper, b);
		}
		if (a.deckId != 0u)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteUInt32(a.deckId, b);
		}
	}

	/// <summary>
	/// Field 1 is read as UInt64 into helper and field 2 as UInt32 into deckId; other numbers are
	/// skipped.
	/// </summary>
	private static BattleInfiniteEnterRequest Read(BattleInfiniteEnterRequest a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						BattleInfiniteEnterRequest obj = new BattleInfiniteEnterRequest();
						ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						BattleInfiniteEnterRequest obj2 = new BattleInfiniteEnterRequest();
						ProtoReader.NoteObject(obj2, b);
						a = obj2;
					}
					uint num2 = b.ReadUInt32();
					a.deckId = num2;
				}
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteEnterRequest obj3 = new BattleInfiniteEnterRequest();
					ProtoReader.NoteObject(obj3, b);
					a = obj3;
				}
				ulong num2 = b.ReadUInt64();
				a.helper = num2;
			}
		}
		if (a == null)
		{
			BattleInfiniteEnterRequest obj4 = new BattleInfiniteEnterRequest();
			ProtoReader.NoteObject(obj4, b);
			a = obj4;
		}
		return a;
	}

	/// <summary>
	/// Writes the dungeon info as a nested message in field 1 when it is set.
	/// </summary>
	private static void Write(BattleInfiniteEnterResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteEnterResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteEnterResult), a.GetType());
		}
		if (a.dungeonInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(a.dungeonInfo, b);
			Write(a.dungeonInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Field 1 merges into the existing dungeon info, if any; every other field number is skipped.
	/// </summary>
	private static BattleInfiniteEnterResult Read(BattleInfiniteEnterResult a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					BattleInfiniteEnterResult obj = new BattleInfiniteEnterResult();
					ProtoReader.NoteObject(obj, b);
					a = obj;
				}
				b.SkipField();
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteEnterResult obj2 = new BattleInfiniteEnterResult();
					ProtoReader.NoteObject(obj2, b);
					a = obj2;
				}
				DungeonInfo existingInfo = a.dungeonInfo;
				SubItemToken token = ProtoReader.StartSubItem(b);
				DungeonInfo dungeonInfo = Read(existingInfo, b);
				ProtoReader.EndSubItem(token, b);
				DungeonInfo dungeonInfo2 = dungeonInfo;
				if (dungeonInfo2 != null)
				{
					a.dungeonInfo = dungeonInfo2;
				}
			}
		}
		if (a == null)
		{
			BattleInfiniteEnterResult obj3 = new BattleInfiniteEnterResult();
			ProtoReader.NoteObject(obj3, b);
			a = obj3;
		}
		return a;
	}

	/// <summary>
	/// Writes five fields: instanceId as a UInt64 varint, clearTurn and freeRespin as UInt32
	/// varints, isSuccess as a bool varint, and validationInfo as a nested message.
	/// </summary>
	private static void Write(BattleInfiniteClearRequest a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteClearRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteClearRequest), a.GetType());
		}
		if (a.instanceId != 0uL)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteUInt64(a.instanceId, b);
		}
		if (a.clearTurn != 0u)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteUInt32(a.clearTurn, b);
		}
		// A false flag is the default and is omitted; only true is written, as varint 1 in field
		// 3.
		if (a.isSuccess)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteBoolean(a.isSuccess, b);
		}
		if (a.freeRespin != 0u)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteUInt32(a.freeRespin, b);
		}
		if (a.validationInfo != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(a.validationInfo, b);
			Write(a.validationInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// The nested if chain tests field numbers 1 through 5 in turn; anything else falls to the
	/// innermost branch and is skipped.
	/// </summary>
	private static BattleInfiniteClearRequest Read(BattleInfiniteClearRequest a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (a == null)
								{
									BattleInfiniteClearRequest obj = new BattleInfiniteClearRequest();
									ProtoReader.NoteObject(obj, b);
									a = obj;
								}
								b.SkipField();
							}
							else
							{
								if (a == null)
								{
									BattleInfiniteClearRequest obj2 = new BattleInfiniteClearRequest();
									ProtoReader.NoteObject(obj2, b);
									a = obj2;
								}
								// validationInfo merges into any existing value in the same way as
								// the other nested messages, and is assigned only when the read
								// result is non-null.
								DungeonValidationInfo existingInfo = a.validationInfo;
								SubItemToken token = ProtoReader.StartSubItem(b);
								DungeonValidationInfo dungeonValidationInfo = Read(existingInfo, b);
								ProtoReader.EndSubItem(token, b);
								DungeonValidationInfo dungeonValidationInfo2 = dungeonValidationInfo;
								if (dungeonValidationInfo2 != null)
								{
									a.validationInfo = dungeonValidationInfo2;
								}
							}
						}
						else
						{
							if (a == null)
							{
								BattleInfiniteClearRequest obj3 = new BattleInfiniteClearRequest();
								ProtoReader.NoteObject(obj3, b);
								a = obj3;
							}
							uint num2 = b.ReadUInt32();
							a.freeRespin = num2;
						}
					}
					else
					{
						if (a == null)
						{
							BattleInfiniteClearRequest obj4 = new BattleInfiniteClearRequest();
							ProtoReader.NoteObject(obj4, b);
							a = obj4;
						}
						// ReadBoolean turns the varint into true or false, and a later field-3
						// header overwrites an earlier one.
						bool flag = b.ReadBoolean();
						a.isSuccess = flag;
					}
				}
				else
				{
					if (a == null)
					{
						BattleInfiniteClearRequest obj5 = new BattleInfiniteClearRequest();
						ProtoReader.NoteObject(obj5, b);
						a = obj5;
					}
					uint num2 = b.ReadUInt32();
					a.clearTurn = num2;
				}
			}
			else
			{
				if (a == null)
				{
					BattleInfiniteClearRequest obj6 = new BattleInfiniteClearRequest();
					ProtoReader.NoteObject(obj6, b);
					a = obj6;
				}
				ulong num3 = b.ReadUInt64();
				a.instanceId = num3;
			}
		}
		if (a == null)
		{
			BattleInfiniteClearRequest obj7 = new BattleInfiniteClearRequest();
			ProtoReader.NoteObject(obj7, b);
			a = obj7;
		}
		return a;
	}

	/// <summary>
	/// Writes two nested messages, rewardResult as field 1 and eventRewardResult as field 5, around
	/// three varint fields numbered 2 to 4.
	/// </summary>
	private static void Write(BattleInfiniteClearResult a, ProtoWriter b)
	{
		if (a.GetType() != typeof(BattleInfiniteClearResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleInfiniteClearResult), a.GetType());
		}
		if (a.rewardResult != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(a.rewardResult, b);
			Write(a.rewardResult, b);
			ProtoWriter.EndSubItem(token, b);
		}
		if (a.ranking != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.ranking, b);
		}
		if (a.rankLength != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.rankLength, b);
		}
		// earnedExp is an Int32 written as a plain varint, so a negative value is sign-extended
		// and takes ten bytes.
		if (a.earnedExp != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(a.earnedExp, b);
		}
		// Field 5 uses the same StartSubItem/EndSubItem pairing as field 1, with its own token, so
		// each nested message gets its own length prefix.
		if (a.eventRewardResult != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(a.eventRewardResult, b);
			Write(a.eventRewardResult, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}
}
