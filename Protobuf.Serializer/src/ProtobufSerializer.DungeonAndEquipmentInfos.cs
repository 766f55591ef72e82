/*
 * Converts five data types (DungeonInfo, DungeonValidationInfo, EpisodeClearRewardInfo,
 * EquipmentInfo and EquipmentAbilityInfo) to and from the protobuf wire format through paired
 * static Write and Read overloads on a protobuf-net TypeModel. Each Write rejects subclasses, then
 * emits fields in ascending field number and leaves out zero, false and null values. Nested
 * messages are framed with StartSubItem/EndSubItem around a recursive call to the overload for the
 * nested type. Each Read loops over field headers until the message ends, creating the target only
 * when it was passed as null and merging into a supplied instance otherwise. Field numbers without
 * a case are skipped.
 */
#pragma warning disable CS1591, CS0612, CS3021
using WelriMex.Logic;
using ProtoBuf;
using System;
using System.Collections.Generic;
  public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
  {
    #pragma warning disable CS0169, CS0649, CS1570, CS1591, IDE1007

    /// <summary>
    /// Writes DungeonInfo as fields 1 to 18. A field equal to its type's default sends no bytes, so
    /// a reader cannot tell a zero chapter from a chapter that was never sent.
    /// </summary>
    private static void Write(DungeonInfo obj, ProtoWriter dest)
    {
      // Exact-type check: a subclass instance throws here rather than being written with only the
      // base fields.
      if(obj.GetType() != typeof(DungeonInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DungeonInfo), obj.GetType());
      ulong val_instanceId = obj.instanceId;
      if(val_instanceId != default(ulong))
      {
        // A header is (field << 3) | wire type, so field 1 as a varint is the single byte 8. The
        // ulong that follows takes one byte per 7 bits of value; for example, 300 takes two bytes.
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt64(val_instanceId, dest);
      }
      int val_playType = obj.playType;
      if(val_playType != default(int))
      {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        // Int fields such as playType are plain varints rather than zigzag. A negative value is
        // sign-extended and takes ten bytes, while 0 to 127 takes one.
        ProtoWriter.WriteInt32(val_playType, dest);
      }
      uint val_chapter = obj.chapter;
      if(val_chapter != default(uint))
      {
        ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_chapter, dest);
      }
      uint val_stage = obj.stage;
      if(val_stage != default(uint))
      {
        ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_stage, dest);
      }
      int val_waveNum = obj.waveNum;
      if(val_waveNum != default(int))
      {
        ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteInt32(val_waveNum, dest);
      }
      List<WaveInfo> list_waveList = obj.waveList;
      if(list_waveList != null)
      {
        // The repeated message is sent unpacked: each element gets its own field-6 header (byte
        // 50, wire type 2) and a length prefix. Three waves yield three separate records, and an
        // empty list writes nothing, like a null one.
        foreach(WaveInfo nestedObj in list_waveList)
        {
          ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
          SubItemToken subToken = ProtoWriter.StartSubItem(nestedObj, dest);
          Write(nestedObj, dest);
          ProtoWriter.EndSubItem(subToken, dest);
        }
      }
      RewardBoxInfo obj_rewardBox = obj.rewardBox;
      if(obj_rewardBox != null)
      {
        // rewardBox is a single length-delimited sub-message. A null box leaves field 7 out
        // entirely.
        ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
        SubItemToken subToken_rewardBox = ProtoWriter.StartSubItem(obj_rewardBox, dest);
        Write(obj_rewardBox, dest);
        ProtoWriter.EndSubItem(subToken_rewardBox, dest);
      }
      int val_state = obj.state;
      if(val_state != default(int))
      {
        ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteInt32(val_state, dest);
      }
      List<RewardBoxInfo> list_treasureBoxList = obj.treasureBoxList;
      if(list_treasureBoxList != null)
      {
        foreach(RewardBoxInfo nestedObj in list_treasureBoxList)
        {
          // Same unpacked scheme as waveList, with one field-9 record per treasure box in list
          // order.
          ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
          SubItemToken subToken = ProtoWriter.StartSubItem(nestedObj, dest);
          Write(nestedObj, dest);
          ProtoWriter.EndSubItem(subToken, dest);
        }
      }
      int val_claimTreasueBoxCount = obj.claimTreasueBoxCount;
      if(val_claimTreasueBoxCount != default(int))
      {
        ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteInt32(val_claimTreasueBoxCount, dest);
      }
      int val_respinCount = obj.respinCount;
      if(val_respinCount != default(int))
      {
        ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteInt32(val_respinCount, dest);
      }
      uint val_deckId = obj.deckId;
      if(val_deckId != default(uint))
      {
        ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_deckId, dest);
      }
      int val_continueCount = obj.continueCount;
      if(val_continueCount != default(int))
      {
        ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteInt32(val_continueCount, dest);
      }
      ulong val_helper = obj.helper;
      if(val_helper != default(ulong))
      {
        ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt64(val_helper, dest);
      }
      uint val_indexId = obj.indexId;
      if(val_indexId != default(uint))
      {
        ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_indexId, dest);
      }
      uint val_lastRespinTurn = obj.lastRespinTurn;
      if(val_lastRespinTurn != default(uint))
      {
        ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_lastRespinTurn, dest);
      }
      uint val_totalRespinCount = obj.totalRespinCount;
      if(val_totalRespinCount != default(uint))
      {
        ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_totalRespinCount, dest);
      }
      uint val_turnRespinCount = obj.turnRespinCount;
      if(val_turnRespinCount != default(uint))
      {
        ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_turnRespinCount, dest);
      }
    }

    /// <summary>
    /// Merges the fields of the current message into obj. A new DungeonInfo is created only if obj
    /// is null. The loop ends when ReadFieldHeader returns 0 at the end of the message or enclosing
    /// sub-item.
    /// </summary>
    private static DungeonInfo Read(DungeonInfo obj, ProtoReader source)
    {
      int tag;
      while((tag = source.ReadFieldHeader()) > 0) switch(tag)
      {
        case 1:
          // Each case creates the target lazily and registers it with the reader through
          // NoteObject before assigning. If a scalar field appears twice, the later value
          // overwrites the earlier one.
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.instanceId = source.ReadUInt64();
          continue;
        case 2:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.playType = source.ReadInt32();
          continue;
        case 3:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.chapter = source.ReadUInt32();
          continue;
        case 4:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.stage = source.ReadUInt32();
          continue;
        case 5:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.waveNum = source.ReadInt32();
          continue;
        case 6:
          // Appends to the list the object already holds. newVal_waveList keeps the original
          // reference so that the property is assigned only when a fresh list had to be made.
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);List<WaveInfo> list_waveList = obj.waveList, newVal_waveList = list_waveList;
          if(list_waveList == null) list_waveList = new List<WaveInfo>();
          // The field number is captured so the do-while keeps consuming consecutive field-6
          // records. TryReadFieldHeader leaves a header with a different number for the outer loop
          // to handle.
          int fieldNumber_9f3aed52 = source.FieldNumber;
          do
          {
            List<WaveInfo> list_obj = list_waveList;
            SubItemToken subToken_9f3aed52 = ProtoReader.StartSubItem(source);
            // Each element is read into a fresh instance by passing null as the target, so
            // consecutive records never merge into one wave.
            WaveInfo nestedVal_9f3aed52 = Read((WaveInfo)null, source);
            ProtoReader.EndSubItem(subToken_9f3aed52, source);
            list_obj.Add(nestedVal_9f3aed52);
          } while(source.TryReadFieldHeader(fieldNumber_9f3aed52));
          
          // If waveList was null, a new list was created, the references differ and the new list
          // is assigned. If it already held 2 waves and 3 arrive, they are appended in place, the
          // references match, no assignment happens, and the list ends with 5.
          newVal_waveList = ReferenceEquals(newVal_waveList, list_waveList) ? null : list_waveList;
          if(newVal_waveList != null) obj.waveList = newVal_waveList;
          continue;
        case 7:
          // Unlike the list fields, the existing rewardBox is passed as the merge target. A second
          // field-7 record therefore updates the same box instead of replacing it.
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);RewardBoxInfo obj_rewardBox = obj.rewardBox;
          SubItemToken subToken_rewardBox = ProtoReader.StartSubItem(source);
          RewardBoxInfo newVal_rewardBox = Read((RewardBoxInfo)obj_rewardBox, source);
          ProtoReader.EndSubItem(subToken_rewardBox, source);
          if(newVal_rewardBox != null) obj.rewardBox = newVal_rewardBox;
          continue;
        case 8:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.state = source.ReadInt32();
          continue;
        case 9:
          // Same append-in-place rule as waveList, applied to field 9. Field-9 runs separated by
          // other fields still land in one list, because each run appends to what the object
          // holds.
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);List<RewardBoxInfo> list_treasureBoxList = obj.treasureBoxList, newVal_treasureBoxList = list_treasureBoxList;
          if(list_treasureBoxList == null) list_treasureBoxList = new List<RewardBoxInfo>();
          int fieldNumber_df6c07be = source.FieldNumber;
          do
          {
            List<RewardBoxInfo> list_obj = list_treasureBoxList;
            SubItemToken subToken_df6c07be = ProtoReader.StartSubItem(source);
            RewardBoxInfo nestedVal_df6c07be = Read((RewardBoxInfo)null, source);
            ProtoReader.EndSubItem(subToken_df6c07be, source);
            list_obj.Add(nestedVal_df6c07be);
          } while(source.TryReadFieldHeader(fieldNumber_df6c07be));
          
          newVal_treasureBoxList = ReferenceEquals(newVal_treasureBoxList, list_treasureBoxList) ? null : list_treasureBoxList;
          if(newVal_treasureBoxList != null) obj.treasureBoxList = newVal_treasureBoxList;
          continue;
        case 10:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.claimTreasueBoxCount = source.ReadInt32();
          continue;
        case 11:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.respinCount = source.ReadInt32();
          continue;
        case 12:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.deckId = source.ReadUInt32();
          continue;
        case 13:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.continueCount = source.ReadInt32();
          continue;
        case 14:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.helper = source.ReadUInt64();
          continue;
        case 15:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.indexId = source.ReadUInt32();
          continue;
        case 16:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.lastRespinTurn = source.ReadUInt32();
          continue;
        case 17:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.totalRespinCount = source.ReadUInt32();
          continue;
        case 18:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          obj.turnRespinCount = source.ReadUInt32();
          continue;
        // Unknown field numbers are skipped rather than rejected, so input carrying extra fields
        // still loads. The object is still created first.
        default:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
          source.SkipField();
          continue;
      }
      // An empty message reaches this point with obj still null, so a new DungeonInfo is returned
      // rather than null.
      if(obj == null) ProtoReader.NoteObject(obj = new DungeonInfo(), source);
      return obj;
    }

    /// <summary>
    /// Writes three uint totals as fields 1 to 3 and two uint lists as fields 4 and 5. The lists
    /// are unpacked, so each element costs its own header byte on top of its varint.
    /// </summary>
    private static void Write(DungeonValidationInfo obj, ProtoWriter dest)
    {
      if(obj.GetType() != typeof(DungeonValidationInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DungeonValidationInfo), obj.GetType());
      uint val_allHit = obj.allHit;
      if(val_allHit != default(uint))
      {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_allHit, dest);
      }
      uint val_allDamage = obj.allDamage;
      if(val_allDamage != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_allDamage, dest);
      }
      uint val_allTurn = obj.allTurn;
      if(val_allTurn != default(uint))
      {
        ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_allTurn, dest);
      }
      List<uint> list_hitList = obj.hitList;
      if(list_hitList != null)
      {
        foreach(uint nestedObj in list_hitList)
        {
          ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
          // For example, a hit value of 5 produces header byte 32 ((4 << 3) | 0) followed by byte
          // 5.
          ProtoWriter.WriteUInt32(nestedObj, dest);
        }
      }
      List<uint> list_damageList = obj.damageList;
      if(list_damageList != null)
      {
        foreach(uint nestedObj in list_damageList)
        {
          ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
          ProtoWriter.WriteUInt32(nestedObj, dest);
        }
      }
    }

    /// <summary>
    /// Merges DungeonValidationInfo fields into obj using the same lazy creation and
    /// last-value-wins rule as the other Read overloads, but with two encodings accepted for the
    /// repeated numbers.
    /// </summary>
    private static DungeonValidationInfo Read(DungeonValidationInfo obj, ProtoReader source)
    {
      int tag;
      while((tag = source.ReadFieldHeader()) > 0) switch(tag)
      {
        case 1:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonValidationInfo(), source);
          obj.allHit = source.ReadUInt32();
          continue;
        case 2:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonValidationInfo(), source);
          obj.allDamage = source.ReadUInt32();
          continue;
        case 3:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonValidationInfo(), source);
          obj.allTurn = source.ReadUInt32();
          continue;
        case 4:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonValidationInfo(), source);List<uint> list_hitList = obj.hitList, newVal_hitList = list_hitList;
          if(list_hitList == null) list_hitList = new List<uint>();
          // For the repeated uint field, wire type 0 means one value per header, read as a run of
          // consecutive field-4 headers. Wire type 2 means a packed, length-delimited block of
          // varints.
          if(source.WireType != ProtoBuf.WireType.String)
          {
            int fieldNumber_3af51818 = source.FieldNumber;
            do
            {
              list_hitList.Add(source.ReadUInt32());
            } while(source.TryReadFieldHeader(fieldNumber_3af51818));
          }
          else
          {
            // Packed branch: varints are read until the block is used up. A 3-byte block holding
            // 1, 2 and 3 adds three entries. EndSubItem then returns the reader to the outer
            // message.
            SubItemToken token_13af5181 = ProtoReader.StartSubItem(source);
            while(ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) list_hitList.Add(source.ReadUInt32());
            ProtoReader.EndSubItem(token_13af5181, source);
          }
          
          // As with the message lists, the property is assigned only when a new list was created;
          // otherwise values were appended to the existing list.
          newVal_hitList = ReferenceEquals(newVal_hitList, list_hitList) ? null : list_hitList;
          if(newVal_hitList != null) obj.hitList = newVal_hitList;
          continue;
        case 5:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonValidationInfo(), source);List<uint> list_damageList = obj.damageList, newVal_damageList = list_damageList;
          if(list_damageList == null) list_damageList = new List<uint>();
          // damageList accepts both the unpacked and packed forms, exactly as hitList does for
          // field 4.
          if(source.WireType != ProtoBuf.WireType.String)
          {
            int fieldNumber_0cf51723 = source.FieldNumber;
            do
            {
              list_damageList.Add(source.ReadUInt32());
            } while(source.TryReadFieldHeader(fieldNumber_0cf51723));
          }
          else
          {
            SubItemToken token_1cf51723 = ProtoReader.StartSubItem(source);
            while(ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) list_damageList.Add(source.ReadUInt32());
            ProtoReader.EndSubItem(token_1cf51723, source);
          }
          
          newVal_damageList = ReferenceEquals(newVal_damageList, list_damageList) ? null : list_damageList;
          if(newVal_damageList != null) obj.damageList = newVal_damageList;
          continue;
        default:
          if(obj == null) ProtoReader.NoteObject(obj = new DungeonValidationInfo(), source);
          source.SkipField();
          continue;
      }
      if(obj == null) ProtoReader.NoteObject(obj = new DungeonValidationInfo(), source);
      return obj;
    }

    /// <summary>
    /// Two uint fields. When both are zero nothing is written, and the body of the enclosing
    /// message is empty.
    /// </summary>
    private static void Write(EpisodeClearRewardInfo obj, ProtoWriter dest)
    {
      if(obj.GetType() != typeof(EpisodeClearRewardInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EpisodeClearRewardInfo), obj.GetType());
      uint val_episode = obj.episode;
      if(val_episode != default(uint))
      {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_episode, dest);
      }
      uint val_mode = obj.mode;
      if(val_mode != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_mode, dest);
      }
    }

    /// <summary>
    /// With an empty body the loop exits at once, and the final check still returns a new
    /// EpisodeClearRewardInfo. Unknown fields are skipped.
    /// </summary>
    private static EpisodeClearRewardInfo Read(EpisodeClearRewardInfo obj, ProtoReader source)
    {
      int tag;
      while((tag = source.ReadFieldHeader()) > 0) switch(tag)
      {
        case 1:
          if(obj == null) ProtoReader.NoteObject(obj = new EpisodeClearRewardInfo(), source);
          obj.episode = source.ReadUInt32();
          continue;
        case 2:
          if(obj == null) ProtoReader.NoteObject(obj = new EpisodeClearRewardInfo(), source);
          obj.mode = source.ReadUInt32();
          continue;
        default:
          if(obj == null) ProtoReader.NoteObject(obj = new EpisodeClearRewardInfo(), source);
          source.SkipField();
          continue;
      }
      if(obj == null) ProtoReader.NoteObject(obj = new EpisodeClearRewardInfo(), source);
      return obj;
    }

    /// <summary>
    /// Writes equipment fields 1 to 4 as varints, then each ability as its own field-5 sub-message
    /// through the EquipmentAbilityInfo overload.
    /// </summary>
    private static void Write(EquipmentInfo obj, ProtoWriter dest)
    {
      if(obj.GetType() != typeof(EquipmentInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EquipmentInfo), obj.GetType());
      ulong val_equipId = obj.equipId;
      if(val_equipId != default(ulong))
      {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt64(val_equipId, dest);
      }
      uint val_dataId = obj.dataId;
      if(val_dataId != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_dataId, dest);
      }
      uint val_level = obj.level;
      if(val_level != default(uint))
      {
        ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_level, dest);
      }
      // A false flag is omitted; true is written as varint 1.
      bool val_equiped = obj.equiped;
      if(val_equiped != default(bool))
      {
        ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteBoolean(val_equiped, dest);
      }
      List<EquipmentAbilityInfo> list_ability = obj.ability;
      if(list_ability != null)
      {
        foreach(EquipmentAbilityInfo nestedObj in list_ability)
        {
          ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
          SubItemToken subToken = ProtoWriter.StartSubItem(nestedObj, dest);
          Write(nestedObj, dest);
          ProtoWriter.EndSubItem(subToken, dest);
        }
      }
    }

    /// <summary>
    /// Merges EquipmentInfo fields into obj. Abilities are appended to any list obj already holds
    /// rather than replacing it.
    /// </summary>
    private static EquipmentInfo Read(EquipmentInfo obj, ProtoReader source)
    {
      int tag;
      while((tag = source.ReadFieldHeader()) > 0) switch(tag)
      {
        case 1:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentInfo(), source);
          obj.equipId = source.ReadUInt64();
          continue;
        case 2:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentInfo(), source);
          obj.dataId = source.ReadUInt32();
          continue;
        case 3:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentInfo(), source);
          obj.level = source.ReadUInt32();
          continue;
        case 4:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentInfo(), source);
          // ReadBoolean turns the varint into a bool; an absent field leaves equiped at whatever
          // value obj already has.
          obj.equiped = source.ReadBoolean();
          continue;
        case 5:
          // Same append-in-place and assign-only-if-new rule as the DungeonInfo lists. Each
          // field-5 record becomes a separate EquipmentAbilityInfo.
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentInfo(), source);List<EquipmentAbilityInfo> list_ability = obj.ability, newVal_ability = list_ability;
          if(list_ability == null) list_ability = new List<EquipmentAbilityInfo>();
          int fieldNumber_1bc0decf = source.FieldNumber;
          do
          {
            List<EquipmentAbilityInfo> list_obj = list_ability;
            SubItemToken subToken_1bc0decf = ProtoReader.StartSubItem(source);
            EquipmentAbilityInfo nestedVal_1bc0decf = Read((EquipmentAbilityInfo)null, source);
            ProtoReader.EndSubItem(subToken_1bc0decf, source);
            list_obj.Add(nestedVal_1bc0decf);
          } while(source.TryReadFieldHeader(fieldNumber_1bc0decf));
          
          newVal_ability = ReferenceEquals(newVal_ability, list_ability) ? null : list_ability;
          if(newVal_ability != null) obj.ability = newVal_ability;
          continue;
        default:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentInfo(), source);
          source.SkipField();
          continue;
      }
      if(obj == null) ProtoReader.NoteObject(obj = new EquipmentInfo(), source);
      return obj;
    }

    /// <summary>
    /// Leaf message with two uint fields and no nested data, so the recursion that starts in the
    /// EquipmentInfo overloads stops here.
    /// </summary>
    private static void Write(EquipmentAbilityInfo obj, ProtoWriter dest)
    {
      if(obj.GetType() != typeof(EquipmentAbilityInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EquipmentAbilityInfo), obj.GetType());
      uint val_abilityId = obj.abilityId;
      if(val_abilityId != default(uint))
      {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_abilityId, dest);
      }
      uint val_stat = obj.stat;
      if(val_stat != default(uint))
      {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteUInt32(val_stat, dest);
      }
    }

    /// <summary>
    /// Reads the two ability fields into obj, creating it if needed. Repeated headers keep the last
    /// value, and other field numbers are skipped.
    /// </summary>
    private static EquipmentAbilityInfo Read(EquipmentAbilityInfo obj, ProtoReader source)
    {
      int tag;
      while((tag = source.ReadFieldHeader()) > 0) switch(tag)
      {
        case 1:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentAbilityInfo(), source);
          obj.abilityId = source.ReadUInt32();
          continue;
        case 2:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentAbilityInfo(), source);
          obj.stat = source.ReadUInt32();
          continue;
        default:
          if(obj == null) ProtoReader.NoteObject(obj = new EquipmentAbilityInfo(), source);
          source.SkipField();
          continue;
      }
      if(obj == null) ProtoReader.NoteObject(obj = new EquipmentAbilityInfo(), source);
      return obj;
    }
    #pragma warning restore CS0169, CS0649, CS1570, CS1591, IDE1007
  }
#pragma warning restore CS1591, CS0612, CS3021
