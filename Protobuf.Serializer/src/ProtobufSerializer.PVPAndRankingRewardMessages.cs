/// <summary>
///  Protocol Buffer Serializer auto-generated class
/// </summary>
public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Merges the encoded message into valueBeingMutated and returns it. When the argument is null,
	/// the method creates a new instance. Fields are read in the order they appear on the wire, so
	/// a field number that appears twice keeps its last value.
	/// </summary>
	private static WelriMex.Logic.PVPEnterRequest Read(WelriMex.Logic.PVPEnterRequest valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		// ReadFieldHeader returns the next field number, or 0 when the current message or sub-item
		// has no more bytes; that 0 is what ends the loop.
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					// The target is created only once a field is present, and it is registered
					// with NoteObject before any field is assigned, so the reader knows about the
					// instance while it is being filled.
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					// matchId travels as a varint and is read into a ulong, matching the
					// WriteUInt64 encoding used by the PVPClearRequest writer for the same field
					// number 1.
					ulong matchIdValue = source.ReadUInt64();
					valueBeingMutated.matchId = matchIdValue;
					continue; // for fields that don't support packed encoding, can just loop
			}
			// For an unrecognised field number the instance is still created, and then the field's
			// bytes are skipped. A message that carries extra fields therefore still decodes, with
			// those fields dropped.
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		// Empty input (no fields at all) still yields a fresh default instance, so callers never
		// receive null from this method.
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPEnterRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// PVPEnterResult has no serialized members. This writer only checks the runtime type and emits
	/// nothing, so an encoded PVPEnterResult is zero bytes long.
	/// </summary>
	private static void Write(WelriMex.Logic.PVPEnterResult message, ProtoBuf.ProtoWriter dest)
	{
		// The Type objects are compared by reference, so only the exact class passes. A subclass
		// instance throws instead of being written without its extra members. A null message fails
		// at GetType before anything is written.
		if ((object)message.GetType() != typeof(WelriMex.Logic.PVPEnterResult))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PVPEnterResult), message.GetType());
	}

	/// <summary>
	/// Every field header is skipped, so any bytes sent for this type are consumed and ignored. The
	/// result is always a new or unchanged instance with nothing assigned.
	/// </summary>
	private static WelriMex.Logic.PVPEnterResult Read(WelriMex.Logic.PVPEnterResult valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPEnterResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPEnterResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// Writes the fields in number order 1 to 5. Each value equal to its type's default (0, false
	/// or null) is left out entirely. Example: matchId 0, clearTurn 3, isSuccess false, freeRespin
	/// 0, validationInfo null writes only field 2 with value 3.
	/// </summary>
	private static void Write(WelriMex.Logic.PVPClearRequest message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.PVPClearRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PVPClearRequest), message.GetType());
		{
			ulong value = message.matchId;
			// A matchId of 0 is not written. A reader filling a new object leaves it at 0 anyway,
			// but a read that merges into an existing object cannot reset a non-zero matchId back
			// to 0.
			if (value != default(ulong))
			{
				// Variant wire type means the value follows as a base-128 varint; Read for
				// PVPClearRequest expects field 1 to be a UInt64 varint.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt64(value, dest);
			}
		}
		{
			uint value = message.clearTurn;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
		{
			bool value = message.isSuccess;
			// Only true is sent for isSuccess, so on the reading side an absent field 3 means
			// false.
			if (value != default(bool))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(value, dest);
			}
		}
		{
			uint value = message.freeRespin;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
		{
			// validationInfo is a nested message; null is skipped, so the reader's validationInfo
			// stays whatever it already was.
			WelriMex.Logic.DungeonValidationInfo value = message.validationInfo;
			if (value != null)
			{
				// WireType.String marks a length-delimited payload, which is how the nested
				// DungeonValidationInfo is framed.
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
				// StartSubItem and EndSubItem must be paired around the nested Write so the writer
				// can record the nested message's byte length in front of it; dropping either call
				// corrupts the framing of everything that follows.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
				Write((WelriMex.Logic.DungeonValidationInfo)value, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Field numbers and types here must stay in step with the PVPClearRequest writer (1 matchId
	/// ulong, 2 clearTurn uint, 3 isSuccess bool, 4 freeRespin uint, 5 validationInfo nested);
	/// changing one side alone mis-assigns values.
	/// </summary>
	private static WelriMex.Logic.PVPClearRequest Read(WelriMex.Logic.PVPClearRequest valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					ulong matchIdValue = source.ReadUInt64();
					valueBeingMutated.matchId = matchIdValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 2:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					uint clearTurnValue = source.ReadUInt32();
					valueBeingMutated.clearTurn = clearTurnValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 3:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					// ReadBoolean decodes the varint written by WriteBoolean for field 3.
					bool isSuccessValue = source.ReadBoolean();
					valueBeingMutated.isSuccess = isSuccessValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 4:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					uint freeRespinValue = source.ReadUInt32();
					valueBeingMutated.freeRespin = freeRespinValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 5:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					// The current validationInfo is passed into the nested Read, so a second field
					// 5 on the wire merges into the object built by the first instead of replacing
					// it.
					object validationInfoValue = valueBeingMutated.validationInfo;
					// StartSubItem limits the reader to the nested message's length. The nested
					// Read's header loop therefore stops at the end of that sub-message, and
					// EndSubItem then returns the reader to this message's remaining bytes.
					var tokenvalidationInfo = ProtoBuf.ProtoReader.StartSubItem(source);
					valueBeingMutated.validationInfo = (WelriMex.Logic.DungeonValidationInfo)Read((WelriMex.Logic.DungeonValidationInfo)validationInfoValue, source);
					ProtoBuf.ProtoReader.EndSubItem(tokenvalidationInfo, source);
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// rewardResult (field 1) and eventRewardResult (field 3) share the RewardResultInfo type and
	/// writer. They differ only by field number, so swapping those numbers would swap the two
	/// rewards on the reading side.
	/// </summary>
	private static void Write(WelriMex.Logic.PVPClearResult message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.PVPClearResult))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PVPClearResult), message.GetType());
		{
			WelriMex.Logic.RewardResultInfo value = message.rewardResult;
			if (value != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
				Write((WelriMex.Logic.RewardResultInfo)value, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		{
			// earnedPoint is signed and written with WriteInt32 as a plain varint rather than
			// zigzag. Under the protobuf encoding a negative value such as -1 therefore takes ten
			// bytes, while small positive values take one.
			int value = message.earnedPoint;
			if (value != default(int))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(value, dest);
			}
		}
		{
			WelriMex.Logic.RewardResultInfo value = message.eventRewardResult;
			if (value != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
				Write((WelriMex.Logic.RewardResultInfo)value, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		{
			// ranking and rankLength are 64-bit signed values, written only when non-zero; Read
			// for PVPClearResult reads them back with ReadInt64.
			long value = message.ranking;
			if (value != default(long))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt64(value, dest);
			}
		}
		{
			long value = message.rankLength;
			if (value != default(long))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt64(value, dest);
			}
		}
	}

	/// <summary>
	/// Reads the five PVPClearResult fields into valueBeingMutated, creating it on first use.
	/// Scalar fields are overwritten, while the two nested rewards are merged into any objects
	/// already present.
	/// </summary>
	private static WelriMex.Logic.PVPClearResult Read(WelriMex.Logic.PVPClearResult valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					object rewardResultValue = valueBeingMutated.rewardResult;
					var tokenrewardResult = ProtoBuf.ProtoReader.StartSubItem(source);
					// The existing rewardResult, which may be null, is handed to the nested Read.
					// A null yields a new RewardResultInfo; otherwise the incoming fields are
					// layered onto the object already there.
					valueBeingMutated.rewardResult = (WelriMex.Logic.RewardResultInfo)Read((WelriMex.Logic.RewardResultInfo)rewardResultValue, source);
					ProtoBuf.ProtoReader.EndSubItem(tokenrewardResult, source);
					continue; // for fields that don't support packed encoding, can just loop
				case 2:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					int earnedPointValue = source.ReadInt32();
					valueBeingMutated.earnedPoint = earnedPointValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 3:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					object eventRewardResultValue = valueBeingMutated.eventRewardResult;
					var tokeneventRewardResult = ProtoBuf.ProtoReader.StartSubItem(source);
					// Same merge rule as field 1, applied to eventRewardResult, with its own token
					// so each sub-item is closed before the next header is read.
					valueBeingMutated.eventRewardResult = (WelriMex.Logic.RewardResultInfo)Read((WelriMex.Logic.RewardResultInfo)eventRewardResultValue, source);
					ProtoBuf.ProtoReader.EndSubItem(tokeneventRewardResult, source);
					continue; // for fields that don't support packed encoding, can just loop
				case 4:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					// A repeated field 4 simply overwrites ranking; the last occurrence on the
					// wire wins.
					long rankingValue = source.ReadInt64();
					valueBeingMutated.ranking = rankingValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 5:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					long rankLengthValue = source.ReadInt64();
					valueBeingMutated.rankLength = rankLengthValue;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PVPClearResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// The only field is rankingType at number 1. Because 0 is never written, a rankingType of 0
	/// produces an empty message, and the reader cannot tell it apart from a missing value.
	/// </summary>
	private static void Write(WelriMex.Logic.RankingRewardCheckRequest message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.RankingRewardCheckRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.RankingRewardCheckRequest), message.GetType());
		{
			uint value = message.rankingType;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
	}

	/// <summary>
	/// Reads rankingType from field 1 and skips everything else; an empty payload returns a default
	/// instance whose rankingType is 0.
	/// </summary>
	private static WelriMex.Logic.RankingRewardCheckRequest Read(WelriMex.Logic.RankingRewardCheckRequest valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					uint rankingTypeValue = source.ReadUInt32();
					valueBeingMutated.rankingType = rankingTypeValue;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// Writes isAvailable, score and ranking as fields 1 to 3, omitting false and zeros. Example:
	/// isAvailable true, score 0, ranking 12 emits fields 1 and 3 only.
	/// </summary>
	private static void Write(WelriMex.Logic.RankingRewardCheckResult message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.RankingRewardCheckResult))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.RankingRewardCheckResult), message.GetType());
		{
			bool value = message.isAvailable;
			if (value != default(bool))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(value, dest);
			}
		}
		{
			uint value = message.score;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
		{
			long value = message.ranking;
			if (value != default(long))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt64(value, dest);
			}
		}
	}

	/// <summary>
	/// Mirrors the RankingRewardCheckResult writer. A field that is not present keeps the value
	/// valueBeingMutated already had, which is the default on a freshly created instance.
	/// </summary>
	private static WelriMex.Logic.RankingRewardCheckResult Read(WelriMex.Logic.RankingRewardCheckResult valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					bool isAvailableValue = source.ReadBoolean();
					valueBeingMutated.isAvailable = isAvailableValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 2:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					uint scoreValue = source.ReadUInt32();
					valueBeingMutated.score = scoreValue;
					continue; // for fields that don't support packed encoding, can just loop
				case 3:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					long rankingValue = source.ReadInt64();
					valueBeingMutated.ranking = rankingValue;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardCheckResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// RankingRewardRequest uses the same layout as RankingRewardCheckRequest (uint rankingType at
	/// field 1), so the two encode to identical bytes; which type is decoded depends solely on
	/// which Read the caller chooses.
	/// </summary>
	private static void Write(WelriMex.Logic.RankingRewardRequest message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.RankingRewardRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.RankingRewardRequest), message.GetType());
		{
			uint value = message.rankingType;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
	}

	/// <summary>
	/// Reads field 1 into rankingType; any other field number is consumed by SkipField and ignored.
	/// </summary>
	private static WelriMex.Logic.RankingRewardRequest Read(WelriMex.Logic.RankingRewardRequest valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					uint rankingTypeValue = source.ReadUInt32();
					valueBeingMutated.rankingType = rankingTypeValue;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// rewardPackageId is a signed int written only when non-zero, with the same ten-byte cost for
	/// negative values as other WriteInt32 fields.
	/// </summary>
	private static void Write(WelriMex.Logic.RankingRewardResult message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.RankingRewardResult))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.RankingRewardResult), message.GetType());
		{
			int value = message.rewardPackageId;
			if (value != default(int))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(value, dest);
			}
		}
	}

	/// <summary>
	/// Reads rewardPackageId from field 1. As with every reader in this class, an empty message
	/// still returns a non-null instance.
	/// </summary>
	private static WelriMex.Logic.RankingRewardResult Read(WelriMex.Logic.RankingRewardResult valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					int rewardPackageIdValue = source.ReadInt32();
					valueBeingMutated.rewardPackageId = rewardPackageIdValue;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.RankingRewardResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// Writes each playerList entry as its own field 1 varint, in list order, instead of one packed
	/// block. There is no default check inside the loop, so a 0 entry is still written. A null or
	/// empty list writes nothing.
	/// </summary>
	private static void Write(WelriMex.Logic.PlayerDataRequest message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.PlayerDataRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlayerDataRequest), message.GetType());
		{
			// playerList
			if (message.playerList != null)
				foreach (var item in message.playerList)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteUInt64(item, dest);
				}
		}
		{
			// deckId follows the list as field 2 and is omitted when 0.
			uint value = message.deckId;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
	}

	/// <summary>
	/// Reads PlayerDataRequest. List entries for field 1 are appended rather than replacing the
	/// list, so reading into an existing object extends its playerList.
	/// </summary>
	private static WelriMex.Logic.PlayerDataRequest Read(WelriMex.Logic.PlayerDataRequest valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PlayerDataRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					// The object's existing list is reused when present. A new list is created
					// only if playerList is null.
					System.Collections.Generic.List<ulong> list = valueBeingMutated.playerList;
					if (list == null)
						list = new System.Collections.Generic.List<ulong>();
					// Both encodings of a repeated varint field are accepted. Individual Variant
					// entries are handled here, and a single length-delimited packed block is
					// handled in the else branch, even though the writer above only produces the
					// first form.
					if (source.WireType != ProtoBuf.WireType.String)
					{
						// The current field number is remembered so TryReadFieldHeader consumes
						// the next header only if it is field 1 again. Consecutive entries are
						// then gathered in one pass, and any other header is left for the outer
						// loop.
						int fieldnum = source.FieldNumber;
						do
						{
							ulong item = source.ReadUInt64();
							list.Add(item);
						}
						while (source.TryReadFieldHeader(fieldnum));
					}
					else
					{
						// Packed form: every varint inside the length-delimited block is read
						// until HasSubValue reports the block is exhausted. EndSubItem then
						// returns the reader to the outer message.
						var token = ProtoBuf.ProtoReader.StartSubItem(source);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
						{
							ulong item = source.ReadUInt64();
							list.Add(item);
						}
						ProtoBuf.ProtoReader.EndSubItem(token, source);
					}
					// The list is assigned back only when it is a newly created one. If it is the
					// object's own list, it was already filled in place. Example: existing
					// playerList [5] with entries 7 and 9 on the wire ends as [5, 7, 9].
					list = (object)list == (object)valueBeingMutated.playerList ? null : list;
					if (list != null)
						valueBeingMutated.playerList = list;
					continue; // for fields that don't support packed encoding, can just loop
				case 2:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PlayerDataRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					// deckId is a plain overwrite; a later field 2 replaces an earlier one.
					uint deckIdValue = source.ReadUInt32();
					valueBeingMutated.deckId = deckIdValue;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PlayerDataRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PlayerDataRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// Each PlayerInfo is written as a separate length-delimited field 1, framed by its own
	/// StartSubItem/EndSubItem pair and encoded by the PlayerInfo writer.
	/// </summary>
	private static void Write(WelriMex.Logic.PlayerDataResult message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.PlayerDataResult))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlayerDataResult), message.GetType());
		{
			// playerInfos
			if (message.playerInfos != null)
				foreach (var item in message.playerInfos)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
					Write((WelriMex.Logic.PlayerInfo)item, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
		}
	}

	/// <summary>
	/// Reads PlayerDataResult by appending decoded PlayerInfo items to playerInfos, creating the
	/// list only when it was null.
	/// </summary>
	private static WelriMex.Logic.PlayerDataResult Read(WelriMex.Logic.PlayerDataResult valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PlayerDataResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					System.Collections.Generic.List<WelriMex.Logic.PlayerInfo> list = valueBeingMutated.playerInfos;
					if (list == null)
						list = new System.Collections.Generic.List<WelriMex.Logic.PlayerInfo>();
					{
						int fieldNumber = source.FieldNumber;
						do
						{
							// Each element is read with null as the target, so every wire entry
							// becomes a new PlayerInfo appended in wire order; existing list items
							// are never merged with incoming ones.
							System.Collections.Generic.List<WelriMex.Logic.PlayerInfo> extendsrc = list; var itemToken = ProtoBuf.ProtoReader.StartSubItem(source); WelriMex.Logic.PlayerInfo readItem = Read((WelriMex.Logic.PlayerInfo)null, source); ProtoBuf.ProtoReader.EndSubItem(itemToken, source); extendsrc.Add(readItem);
						}
						while (source.TryReadFieldHeader(fieldNumber));
					}
					// As with playerList, the field is reassigned only when a new list was built;
					// otherwise the items were added to the object's own list.
					list = (object)list == (object)valueBeingMutated.playerInfos ? null : list;
					if (list != null)
						valueBeingMutated.playerInfos = list;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PlayerDataResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.PlayerDataResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// SocialDataRequest has no serialized members, so only the exact-type check runs and the
	/// encoded form is empty.
	/// </summary>
	private static void Write(WelriMex.Logic.SocialDataRequest message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.SocialDataRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.SocialDataRequest), message.GetType());
	}

	/// <summary>
	/// All incoming fields are skipped; the returned instance carries no data from the stream.
	/// </summary>
	private static WelriMex.Logic.SocialDataRequest Read(WelriMex.Logic.SocialDataRequest valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.SocialDataRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.SocialDataRequest(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// friendInfos is written like playerInfos: one length-delimited field 1 per FriendInfo, in
	/// list order, nothing at all for a null list.
	/// </summary>
	private static void Write(WelriMex.Logic.SocialDataResult message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.SocialDataResult))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.SocialDataResult), message.GetType());
		{
			// friendInfos
			if (message.friendInfos != null)
				foreach (var item in message.friendInfos)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
					Write((WelriMex.Logic.FriendInfo)item, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
		}
	}

	/// <summary>
	/// Reads SocialDataResult, appending each decoded FriendInfo to friendInfos; repeated reads
	/// into the same object keep extending the list.
	/// </summary>
	private static WelriMex.Logic.SocialDataResult Read(WelriMex.Logic.SocialDataResult valueBeingMutated, ProtoBuf.ProtoReader source)
	{
		int key;
		while ((key = source.ReadFieldHeader()) > 0)
		{
			switch (key)
			{
				case 1:
					if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.SocialDataResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
					System.Collections.Generic.List<WelriMex.Logic.FriendInfo> list = valueBeingMutated.friendInfos;
					if (list == null)
						list = new System.Collections.Generic.List<WelriMex.Logic.FriendInfo>();
					{
						int fieldNumber = source.FieldNumber;
						do
						{
							// Each FriendInfo is decoded into a new object (null target) inside
							// its own sub-item, then added to the list.
							System.Collections.Generic.List<WelriMex.Logic.FriendInfo> extendsrc = list; var itemToken = ProtoBuf.ProtoReader.StartSubItem(source); WelriMex.Logic.FriendInfo readItem = Read((WelriMex.Logic.FriendInfo)null, source); ProtoBuf.ProtoReader.EndSubItem(itemToken, source); extendsrc.Add(readItem);
						}
						while (source.TryReadFieldHeader(fieldNumber));
					}
					// The reassignment happens only for a list created above; an existing list was
					// already extended in place.
					list = (object)list == (object)valueBeingMutated.friendInfos ? null : list;
					if (list != null)
						valueBeingMutated.friendInfos = list;
					continue; // for fields that don't support packed encoding, can just loop
			}
			if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.SocialDataResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
			source.SkipField();
		}
		if ((object)valueBeingMutated == null) { var __tmp = new WelriMex.Logic.SocialDataResult(); ProtoBuf.ProtoReader.NoteObject(__tmp, source); valueBeingMutated = __tmp; }
		return valueBeingMutated;
	}

	/// <summary>
	/// Writes dataId as field 1 and level as field 2, both as uint varints omitted when 0. Example:
	/// dataId 4, level 0 emits only field 1.
	/// </summary>
	private static void Write(WelriMex.Logic.SpinboardUnlockRequest message, ProtoBuf.ProtoWriter dest)
	{
		if ((object)message.GetType() != typeof(WelriMex.Logic.SpinboardUnlockRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.SpinboardUnlockRequest), message.GetType());
		{
			uint value = message.dataId;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
		{
			uint value = message.level;
			if (value != default(uint))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
			}
		}
	}
}
