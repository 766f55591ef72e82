/*
 * Converts three game message types between objects and the protobuf wire format, using
 * protobuf-net's ProtoReader and ProtoWriter. Each Read method loops over field headers until the
 * reader reports no more fields and dispatches on the field number. It creates the target object
 * when the first field arrives, notes it with the reader and skips unknown fields. Nested messages
 * and repeated entries go through the matching Read or Write overload inside
 * StartSubItem/EndSubItem pairs, so these methods call one another recursively. Reads merge into a
 * passed-in instance, and each Read shown here returns a non-null object even for empty input.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : TypeModel
{
    /// <summary>
    /// Fills a GameLandingUserDataResult from the current message. Fields 1 and 14 are single
    /// nested messages that are merged into the existing values. Every other known field, 2 to 13
    /// and 15 to 21, is a repeated nested message appended to a list. Passing null makes the method
    /// create the object; passing an instance merges into it and returns that same reference.
    /// </summary>
    static global::WelriMex.Logic.GameLandingUserDataResult Read(global::WelriMex.Logic.GameLandingUserDataResult instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the current message or sub-item has no more fields, which
        // ends the loop; a positive result is the field number of the next entry.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // One token variable serves every case, because each StartSubItem is closed by its
            // EndSubItem before the case finishes.
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The object is created only when a field actually arrives, and NoteObject
                        // registers it with the reader right after construction, before any nested
                        // read begins.
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        // The current userInfo is handed to the nested Read, so a second field 1
                        // in the stream merges into the object from the first instead of
                        // discarding it.
                        global::WelriMex.Logic.UserBasicInfo value = instance.userInfo;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read's own field loop stops at the end of this
                        // sub-message.
                        token = ProtoReader.StartSubItem(source);
                        var tmp = Read(value, source);
                        // EndSubItem restores the outer message's limit, so reading continues with
                        // the next field of GameLandingUserDataResult.
                        ProtoReader.EndSubItem(token, source);
                        global::WelriMex.Logic.UserBasicInfo newValue = tmp;
                        // The property is assigned only for a non-null result; otherwise the
                        // previous value stays in place.
                        if (newValue != null) instance.userInfo = newValue;
                    }
                    continue;
                // Field 2 is a repeated sub-message; this case shows the list pattern that every
                // later list field repeats with a different property and element type.
                case 2:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        // oldList remembers the list the object already had, so a reference
                        // comparison later shows whether a new list was made here.
                        var tmpList = instance.characterInfos; var oldList = tmpList;
                        // A missing list is replaced by a new one, while an existing list, for
                        // example one on an instance the caller passed in, is appended to and
                        // never cleared.
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.CharacterInfo>();
                        // The field number is captured so the loop below can take consecutive
                        // entries of the same repeated field in one pass.
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            // A null instance is passed, so each element is read into its own new
                            // object rather than merged into an earlier element.
                            var tmp = Read((global::WelriMex.Logic.CharacterInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            // Elements are added in wire order, without any filtering.
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        // Trace: with no list on the object, tmpList is new, the references differ
                        // and the list is stored. If field 2 appears again later, oldList is that
                        // stored list, finalValue is null, and the new entries are appended to it
                        // without reassignment.
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.characterInfos = finalValue;
                    }
                    continue;
                // Field 3 fills itemInfos the same way, with one ItemInfo per length-delimited
                // entry.
                case 3:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.itemInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.ItemInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.ItemInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.itemInfos = finalValue;
                    }
                    continue;
                // Field 4 collects DungeonClearInfo entries into dungeonClearInfos, appending to
                // any list the object already holds.
                case 4:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.dungeonClearInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.DungeonClearInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.DungeonClearInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.dungeonClearInfos = finalValue;
                    }
                    continue;
                // Field 5 collects PostInfo entries; runs of this field that are split by other
                // fields still end up in one list.
                case 5:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.postInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.PostInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.PostInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.postInfos = finalValue;
                    }
                    continue;
                // Field 6 collects MonsterCardInfo entries into monsterCardInfos.
                case 6:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.monsterCardInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.MonsterCardInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.MonsterCardInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.monsterCardInfos = finalValue;
                    }
                    continue;
                // Field 7 collects MonsterCardDeckInfo entries into monsterCardDeckInfos.
                case 7:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.monsterCardDeckInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.MonsterCardDeckInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.MonsterCardDeckInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.monsterCardDeckInfos = finalValue;
                    }
                    continue;
                // Fields 8, 9 and 10 all hold BuffInfo elements, but each field number fills its
                // own list, so the field number alone decides where an entry lands.
                case 8:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.userBuffInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.BuffInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.BuffInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.userBuffInfos = finalValue;
                    }
                    continue;
                // Field 9 fills guildBuffInfos; a BuffInfo that arrives under this number never
                // reaches userBuffInfos or globalBuffInfos.
                case 9:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.guildBuffInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.BuffInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.BuffInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.guildBuffInfos = finalValue;
                    }
                    continue;
                // Field 10 fills globalBuffInfos through the same BuffInfo Read overload as fields
                // 8 and 9.
                case 10:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.globalBuffInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.BuffInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.BuffInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.globalBuffInfos = finalValue;
                    }
                    continue;
                // Field 11 collects TutorialInfo entries into tutorialInfos.
                case 11:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.tutorialInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.TutorialInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.TutorialInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.tutorialInfos = finalValue;
                    }
                    continue;
                // Field 12 collects UserSkillInfo entries into userSkillInfos.
                case 12:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.userSkillInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.UserSkillInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.UserSkillInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.userSkillInfos = finalValue;
                    }
                    continue;
                // Field 13 collects SpinboardInfo entries into spinboardInfos.
                case 13:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.spinboardInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.SpinboardInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.SpinboardInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.spinboardInfos = finalValue;
                    }
                    continue;
                // Field 14 is a single nested message, handled like field 1: the existing
                // battleInfiniteInfo is passed in so repeated occurrences merge.
                case 14:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        global::WelriMex.Logic.BattleInfiniteInfo value = instance.battleInfiniteInfo;
                        token = ProtoReader.StartSubItem(source);
                        var tmp = Read(value, source);
                        ProtoReader.EndSubItem(token, source);
                        global::WelriMex.Logic.BattleInfiniteInfo newValue = tmp;
                        // A null result from the nested Read leaves the previous
                        // battleInfiniteInfo in place.
                        if (newValue != null) instance.battleInfiniteInfo = newValue;
                    }
                    continue;
                // Field 15 collects EquipmentInfo entries into equipmentInfos.
                case 15:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.equipmentInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.EquipmentInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.EquipmentInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.equipmentInfos = finalValue;
                    }
                    continue;
                // Field 16 collects MonsterCardCollectionInfo entries into
                // monsterCardCollectionInfos.
                case 16:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.monsterCardCollectionInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.MonsterCardCollectionInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.MonsterCardCollectionInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.monsterCardCollectionInfos = finalValue;
                    }
                    continue;
                // Field 17 collects MonsterCardCollectionLevelInfo entries into
                // monsterCardCollectionLevelInfos.
                case 17:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.monsterCardCollectionLevelInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.MonsterCardCollectionLevelInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.MonsterCardCollectionLevelInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.monsterCardCollectionLevelInfos = finalValue;
                    }
                    continue;
                // Field 18 collects TimeEventInfo entries into timeEventInfos.
                case 18:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.timeEventInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.TimeEventInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.TimeEventInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.timeEventInfos = finalValue;
                    }
                    continue;
                // Field 19 stores PackagePurchaseInfo elements in the purchasedIAPInfos property;
                // the property name and the element type differ, but the list logic is unchanged.
                case 19:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.purchasedIAPInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.PackagePurchaseInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.PackagePurchaseInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.purchasedIAPInfos = finalValue;
                    }
                    continue;
                // Field 20 collects EpisodeClearRewardInfo entries into episodeClearRewardInfos.
                case 20:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.episodeClearRewardInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.EpisodeClearRewardInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.EpisodeClearRewardInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.episodeClearRewardInfos = finalValue;
                    }
                    continue;
                // Field 21 is the highest field number this method recognises; it collects
                // EventWordCollectRewardInfo entries.
                case 21:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
                        var tmpList = instance.eventWordCollectRewardInfos; var oldList = tmpList;
                        if (tmpList == null) tmpList = new List<global::WelriMex.Logic.EventWordCollectRewardInfo>();
                        var field = source.FieldNumber;
                        do
                        {
                            var listValue = tmpList;
                            token = ProtoReader.StartSubItem(source);
                            var tmp = Read((global::WelriMex.Logic.EventWordCollectRewardInfo)null, source);
                            ProtoReader.EndSubItem(token, source);
                            listValue.Add(tmp);
                        } while (source.TryReadFieldHeader(field));
                        var finalValue = ReferenceEquals(tmpList, oldList) ? null : tmpList;
                        if (finalValue != null) instance.eventWordCollectRewardInfos = finalValue;
                    }
                    continue;
            }
            // Any field number outside 1 to 21 falls through the switch. The object is still
            // created so the result is non-null, and SkipField discards the field's value
            // according to its wire type.
            if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
            source.SkipField();
        }
        // An empty message never enters the loop, so the object is created here; the method
        // therefore never returns null.
        if (instance == null) { instance = new global::WelriMex.Logic.GameLandingUserDataResult() { }; ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a DungeonEnterRequest as up to four varint fields, leaving out each one whose value
    /// is zero.
    /// </summary>
    static void Write(global::WelriMex.Logic.DungeonEnterRequest instance, ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance throws through
        // ThrowUnexpectedSubtype instead of being written with only the base fields.
        if (instance.GetType() != typeof(global::WelriMex.Logic.DungeonEnterRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.DungeonEnterRequest), instance.GetType());
        uint val1 = instance.chapter;
        // Zero is not written, so a reader sees no field 1 and leaves chapter unchanged on the
        // object it builds.
        if (val1 != default(uint))
        {
            // Example: chapter 3 produces the header byte 0x08, from field 1 shifted left by three
            // combined with wire type 0, followed by the varint byte 0x03.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val1, dest);
        }
        uint val2 = instance.stage;
        // With stage 0 nothing is emitted for field 2, and the output goes straight from field 1
        // to field 3.
        if (val2 != default(uint))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val2, dest);
        }
        // deckId follows the same rule as field 1: its header byte is 0x18, and it is written only
        // when non-zero.
        uint val3 = instance.deckId;
        if (val3 != default(uint))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val3, dest);
        }
        // helper is 64-bit and is written with WriteUInt64; a value of 300 takes two varint bytes,
        // 0xAC then 0x02.
        ulong val4 = instance.helper;
        if (val4 != default(ulong))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt64(val4, dest);
        }
    }
    /// <summary>
    /// Reads a DungeonEnterRequest by assigning each known field as it arrives; if a field number
    /// repeats, the last value read wins.
    /// </summary>
    static global::WelriMex.Logic.DungeonEnterRequest Read(global::WelriMex.Logic.DungeonEnterRequest instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterRequest() { }; ProtoReader.NoteObject(instance, source); }
                        // ReadUInt32 decodes the varint that the matching Write produced for field
                        // 1.
                        uint val1 = source.ReadUInt32();
                        instance.chapter = val1;
                    }
                    continue;
                case 2:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterRequest() { }; ProtoReader.NoteObject(instance, source); }
                        uint val2 = source.ReadUInt32();
                        instance.stage = val2;
                    }
                    continue;
                case 3:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterRequest() { }; ProtoReader.NoteObject(instance, source); }
                        uint val3 = source.ReadUInt32();
                        instance.deckId = val3;
                    }
                    continue;
                case 4:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterRequest() { }; ProtoReader.NoteObject(instance, source); }
                        // Field 4 is decoded as 64-bit, matching the WriteUInt64 used when writing
                        // helper.
                        ulong val4 = source.ReadUInt64();
                        instance.helper = val4;
                    }
                    continue;
            }
            // Unknown fields are skipped after making sure the object exists, so extra fields in
            // newer messages do not stop the read.
            if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterRequest() { }; ProtoReader.NoteObject(instance, source); }
            source.SkipField();
        }
        // An empty request still yields a new object, whose fields keep whatever values the
        // constructor gives them.
        if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterRequest() { }; ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a DungeonEnterResult, whose only field is the nested dungeonInfo message.
    /// </summary>
    static void Write(global::WelriMex.Logic.DungeonEnterResult instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::WelriMex.Logic.DungeonEnterResult)) TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.DungeonEnterResult), instance.GetType());
        global::WelriMex.Logic.DungeonInfo value = instance.dungeonInfo;
        // A null dungeonInfo writes nothing, which produces an empty message; reading it back
        // gives an object whose dungeonInfo is left as constructed.
        if (value != null)
        {
            // WireType.String marks a length-delimited field, so the header byte for field 1 is
            // 0x0A.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem opens a length-prefixed region for the nested message, and the returned
            // token pairs it with the EndSubItem below.
            var len = ProtoWriter.StartSubItem(value, dest);
            // This calls the Write overload for DungeonInfo, which writes the nested fields inside
            // the open region.
            Write(value, dest);
            // EndSubItem closes the region, and the length prefix then matches the bytes written
            // for dungeonInfo.
            ProtoWriter.EndSubItem(len, dest);
        }
    }
    /// <summary>
    /// Reads a DungeonEnterResult, merging field 1 into any dungeonInfo the instance already has.
    /// </summary>
    static global::WelriMex.Logic.DungeonEnterResult Read(global::WelriMex.Logic.DungeonEnterResult instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterResult() { }; ProtoReader.NoteObject(instance, source); }
                        // Passing the existing dungeonInfo lets repeated field 1 entries merge
                        // into one object.
                        global::WelriMex.Logic.DungeonInfo value = instance.dungeonInfo;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        var tmp = Read(value, source);
                        ProtoReader.EndSubItem(token, source);
                        global::WelriMex.Logic.DungeonInfo newValue = tmp;
                        // Only a non-null result replaces the stored dungeonInfo.
                        if (newValue != null) instance.dungeonInfo = newValue;
                    }
                    continue;
            }
            // Unknown fields are skipped after the object is created.
            if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterResult() { }; ProtoReader.NoteObject(instance, source); }
            source.SkipField();
        }
        // As in the other Read methods, an empty message still returns a new, non-null
        // DungeonEnterResult.
        if (instance == null) { instance = new global::WelriMex.Logic.DungeonEnterResult() { }; ProtoReader.NoteObject(instance, source); }
        return instance;
    }
}
