/*
 * Converts game data objects to and from the protobuf wire format through protobuf-net's low-level
 * ProtoReader and ProtoWriter calls, with one Read or Write overload per type. Each Write checks
 * the exact runtime type, then emits fields in ascending number order, leaving out zero numbers
 * and null references, and nests child objects as length-prefixed sub-items through the matching
 * overload. Each Read loops over field headers until its message or sub-item ends, creating the
 * target object when first needed, and assigning, merging or skipping each field. Repeated fields
 * append to existing lists, so reading into a filled object merges rather than replaces.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;




public sealed partial class ProtobufSerializer : TypeModel
{
    /// <summary>
    /// Fills a MonsterCardInfo from the current message. When the caller passes an instance it is
    /// changed in place; otherwise one is created, so the caller must keep the returned reference.
    /// Fields 1, 6 and 7 are read as unsigned 64-bit values, fields 2 to 5 and 8 as unsigned 32-bit
    /// values, and field 9 as a boolean. If a field number appears twice, the later value
    /// overwrites the earlier one. Fields may arrive in any order, because every header is
    /// dispatched on its own.
    /// </summary>
    private static WelriMex.Logic.MonsterCardInfo Read(WelriMex.Logic.MonsterCardInfo value, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, and 0 once the message or the enclosing
        // sub-item is used up. Returning 0 is the only way this loop ends, apart from an
        // exception.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Scratch variables shared by several branches; each one holds a single decoded value
            // just long enough to store it.
            ulong num2;
            
            
            if (num == 1)
            {
                // The object is created only when a field actually arrives. NoteObject registers
                // the new instance with the reader right after it is built and before any member
                // is set. The same three steps repeat in every branch, so it does not matter which
                // field comes first.
                if (value == null)
                {
                    WelriMex.Logic.MonsterCardInfo o = new WelriMex.Logic.MonsterCardInfo();
                    ProtoReader.NoteObject(o, source);
                    value = o;
                }
                // For example, a header for field 1 followed by the varint 300 sets cardId to 300.
                // The other members keep the values the instance already had.
                num2 = source.ReadUInt64();
                value.cardId = num2;
            }
            else
            {
                uint num3;
                
                
                if (num == 2)
                {
                    if (value == null)
                    {
                        WelriMex.Logic.MonsterCardInfo o2 = new WelriMex.Logic.MonsterCardInfo();
                        ProtoReader.NoteObject(o2, source);
                        value = o2;
                    }
                    num3 = source.ReadUInt32();
                    value.dataId = num3;
                }
                else
                {
                    
                    
                    if (num == 3)
                    {
                        if (value == null)
                        {
                            WelriMex.Logic.MonsterCardInfo o3 = new WelriMex.Logic.MonsterCardInfo();
                            ProtoReader.NoteObject(o3, source);
                            value = o3;
                        }
                        num3 = source.ReadUInt32();
                        value.grade = num3;
                    }
                    else
                    {
                        
                        
                        if (num == 4)
                        {
                            if (value == null)
                            {
                                WelriMex.Logic.MonsterCardInfo o4 = new WelriMex.Logic.MonsterCardInfo();
                                ProtoReader.NoteObject(o4, source);
                                value = o4;
                            }
                            num3 = source.ReadUInt32();
                            value.level = num3;
                        }
                        else
                        {
                            
                            
                            if (num == 5)
                            {
                                if (value == null)
                                {
                                    WelriMex.Logic.MonsterCardInfo o5 = new WelriMex.Logic.MonsterCardInfo();
                                    ProtoReader.NoteObject(o5, source);
                                    value = o5;
                                }
                                num3 = source.ReadUInt32();
                                value.exp = num3;
                            }
                            else
                            {
                                
                                
                                if (num == 6)
                                {
                                    if (value == null)
                                    {
                                        WelriMex.Logic.MonsterCardInfo o6 = new WelriMex.Logic.MonsterCardInfo();
                                        ProtoReader.NoteObject(o6, source);
                                        value = o6;
                                    }
                                    // Field 6 is read as unsigned 64-bit, like field 1, whereas
                                    // the neighbouring fields 5 and 8 are 32-bit; a change to one
                                    // member's width must be made on both the read and the write
                                    // side.
                                    num2 = source.ReadUInt64();
                                    value.explore = num2;
                                }
                                else
                                {
                                    
                                    
                                    if (num == 7)
                                    {
                                        if (value == null)
                                        {
                                            WelriMex.Logic.MonsterCardInfo o7 = new WelriMex.Logic.MonsterCardInfo();
                                            ProtoReader.NoteObject(o7, source);
                                            value = o7;
                                        }
                                        num2 = source.ReadUInt64();
                                        value.equip = num2;
                                    }
                                    else
                                    {
                                        
                                        
                                        if (num == 8)
                                        {
                                            if (value == null)
                                            {
                                                WelriMex.Logic.MonsterCardInfo o8 = new WelriMex.Logic.MonsterCardInfo();
                                                ProtoReader.NoteObject(o8, source);
                                                value = o8;
                                            }
                                            num3 = source.ReadUInt32();
                                            value.activeSkillLevel = num3;
                                        }
                                        else
                                        {
                                            bool flag;
                                            
                                            
                                            if (num == 9)
                                            {
                                                if (value == null)
                                                {
                                                    WelriMex.Logic.MonsterCardInfo o9 = new WelriMex.Logic.MonsterCardInfo();
                                                    ProtoReader.NoteObject(o9, source);
                                                    value = o9;
                                                }
                                                // Field 9 is the only boolean in this message; it
                                                // fills the flag member directly.
                                                flag = source.ReadBoolean();
                                                value.cardLock = flag;
                                            }
                                            else
                                            {
                                                // Any field number outside 1 to 9 still forces the
                                                // object to be created. SkipField then uses the
                                                // header's wire type to step over that field's
                                                // payload, so messages with extra fields still parse
                                                // and their other members are still read.
                                                if (value == null)
                                                {
                                                    WelriMex.Logic.MonsterCardInfo o10 = new WelriMex.Logic.MonsterCardInfo();
                                                    ProtoReader.NoteObject(o10, source);
                                                    value = o10;
                                                }
                                                source.SkipField();
                                            }
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                continue;
            }
            continue;
        }
        // Reached with value still null only when the message contained no fields, for example a
        // zero-length sub-item. Because of this branch the method never returns null.
        if (value == null)
        {
            WelriMex.Logic.MonsterCardInfo o11 = new WelriMex.Logic.MonsterCardInfo();
            ProtoReader.NoteObject(o11, source);
            value = o11;
        }
        return value;
    }

    /// <summary>
    /// Writes a MonsterInfo as fields 1 to 7 in ascending order. Any member equal to zero, and a
    /// null rewardBox, is left out, so when it is read back that member keeps whatever the new or
    /// passed-in instance already holds. value must not be null, because the first statement calls
    /// GetType on it.
    /// </summary>
    private static void Write(WelriMex.Logic.MonsterInfo value, ProtoWriter dest)
    {
        // Only an exact MonsterInfo is accepted. For an instance of a derived class,
        // ThrowUnexpectedSubtype throws instead of silently writing just the base members.
        if (value.GetType() != typeof(WelriMex.Logic.MonsterInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.MonsterInfo), value.GetType());
        int dataId = value.dataId;
        if (dataId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Int32 values go out as varints. A negative number is sign-extended to 64 bits, so
            // dataId = -1 takes ten bytes, while 1 takes one.
            ProtoWriter.WriteInt32(dataId, dest);
        }
        float life = value.life;
        // -0f compares equal to 0f and is therefore dropped, so it reads back as the instance's
        // own value. NaN is never equal to 0f, so it is always written.
        if (life != 0f)
        {
            // Floats use wire type Fixed32, which means four raw bytes rather than a varint.
            // ReadSingle on field 2 in the Read below decodes exactly that.
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(life, dest);
        }
        float defence = value.defence;
        if (defence != 0f)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(defence, dest);
        }
        // A null reward box writes no header at all. A non-null box with every member at its
        // default still writes field 4 with a short or empty body.
        WelriMex.Logic.RewardBoxInfo rewardBox = value.rewardBox;
        if (rewardBox != null)
        {
            // Header, StartSubItem, nested Write and EndSubItem must run in this order. The String
            // wire type announces a length-delimited field. StartSubItem opens a scope for the
            // child's bytes, and EndSubItem with the same token closes it, so the length prefix
            // covers exactly what the nested Write produced.
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(rewardBox, dest);
            // The static type RewardBoxInfo picks that type's own Write overload; its fields are
            // numbered inside the sub-item and do not clash with 1 to 7 here.
            Write(rewardBox, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        // Fields 5 to 7 follow the nested box because fields are written in number order. The Read
        // below accepts them in any order, so this order is for the output only.
        int pos = value.pos;
        if (pos != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            // pos is written only when non-zero. A negative position such as -3 is still emitted,
            // as a ten-byte sign-extended varint.
            ProtoWriter.WriteInt32(pos, dest);
        }
        int atk = value.atk;
        if (atk != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(atk, dest);
        }
        int def = value.def;
        if (def != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(def, dest);
        }
    }

    
    /// <summary>
    /// Reads a MonsterInfo: fields 1, 5, 6 and 7 as int32, fields 2 and 3 as float, and field 4 as
    /// a nested RewardBoxInfo. Unknown fields are skipped. If value is null and the message is
    /// empty, a new default instance is returned.
    /// </summary>
    private static WelriMex.Logic.MonsterInfo Read(WelriMex.Logic.MonsterInfo value, ProtoReader source)
    {
        
        int num;
        
        // The loop runs until the header read returns 0, which happens at the end of the message
        // or of the enclosing sub-item.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int num2;
        
            
            if (num == 1)
            {
                if (value == null)
                {
                    WelriMex.Logic.MonsterInfo o = new WelriMex.Logic.MonsterInfo();
                    ProtoReader.NoteObject(o, source);
                    value = o;
                }
                
                // ReadInt32 also accepts the ten-byte form that Write produces for negative
                // numbers, so -1 survives a round trip.
                num2 = source.ReadInt32();
                value.dataId = num2;
            }
            else
            {
                float num3;
            
                 
                if (num == 2)
                {
                    if (value == null)
                    {
                        WelriMex.Logic.MonsterInfo o2 = new WelriMex.Logic.MonsterInfo();
                        ProtoReader.NoteObject(o2, source);
                        value = o2;
                    }
                    
                    // ReadSingle decodes the four Fixed32 bytes written for field 2. NaN and
                    // infinities come back as they were written.
                    num3 = source.ReadSingle();
                    value.life = num3;
                }
                else
                {
                    
                    
                    if (num == 3)
                    {
                        if (value == null)
                        {
                            WelriMex.Logic.MonsterInfo o3 = new WelriMex.Logic.MonsterInfo();
                            ProtoReader.NoteObject(o3, source);
                            value = o3;
                        }
                        num3 = source.ReadSingle();
                        value.defence = num3;
                    }
                    else
                    {
                        
                        
                        if (num == 4)
                        {
                            if (value == null)
                            {
                                WelriMex.Logic.MonsterInfo o4 = new WelriMex.Logic.MonsterInfo();
                                ProtoReader.NoteObject(o4, source);
                                value = o4;
                            }
                            // The current rewardBox, possibly null, is passed to the nested Read.
                            // A second field 4 then merges into the same object instead of
                            // replacing it; with null, the nested Read creates a new box.
                            WelriMex.Logic.RewardBoxInfo rewardBox = value.rewardBox;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes, so the nested Read's header loop stops at the child's
                            // last byte. EndSubItem with the same token then returns to the outer
                            // message, so reading continues with fields 5 to 7.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            
                            WelriMex.Logic.RewardBoxInfo rewardBoxInfo = Read(rewardBox, source);
                            ProtoReader.EndSubItem(token, source);
                            WelriMex.Logic.RewardBoxInfo rewardBox2 = rewardBoxInfo;
                            // The nested Read returns either the passed instance or a new one. The
                            // property is assigned only when that result is non-null, so a null
                            // result leaves the existing member untouched.
                            if (rewardBox2 != null)
                                value.rewardBox = rewardBox2;
                        }
                        else
                        {
                            
                            
                            if (num == 5)
                            {
                                if (value == null)
                                {
                                    WelriMex.Logic.MonsterInfo o5 = new WelriMex.Logic.MonsterInfo();
                                    ProtoReader.NoteObject(o5, source);
                                    value = o5;
                                }
                                num2 = source.ReadInt32();
                                value.pos = num2;
                            }
                            else
                            {
                                
                                
                                if (num == 6)
                                {
                                    if (value == null)
                                    {
                                        WelriMex.Logic.MonsterInfo o6 = new WelriMex.Logic.MonsterInfo();
                                        ProtoReader.NoteObject(o6, source);
                                        value = o6;
                                    }
                                    num2 = source.ReadInt32();
                                    value.atk = num2;
                                }
                                else
                                {
                                    
                                    
                                    if (num == 7)
                                    {
                                        if (value == null)
                                        {
                                            WelriMex.Logic.MonsterInfo o7 = new WelriMex.Logic.MonsterInfo();
                                            ProtoReader.NoteObject(o7, source);
                                            value = o7;
                                        }
                                        num2 = source.ReadInt32();
                                        value.def = num2;
                                    }
                                    else
                                    {
                                        // Field numbers other than 1 to 7 still create the object,
                                        // and SkipField steps over their payload by wire type.
                                        if (value == null)
                                        {
                                            WelriMex.Logic.MonsterInfo o8 = new WelriMex.Logic.MonsterInfo();
                                            ProtoReader.NoteObject(o8, source);
                                            value = o8;
                                        }
                                        source.SkipField();
                                    }
                                    continue;
                                }
                            }
                            continue;
                        }
                        continue;
                    }
                    continue;
                }
                continue;
            }
            continue;
        }
        // Only an empty message with a null value reaches this point, so the method always returns
        // an instance.
        if (value == null)
        {
            WelriMex.Logic.MonsterInfo o9 = new WelriMex.Logic.MonsterInfo();
            ProtoReader.NoteObject(o9, source);
            value = o9;
        }
        return value;
    }

    /// <summary>
    /// Writes a PlayerInfo as fields 1 to 13 in number order. Scalars equal to zero and null
    /// references are left out, but a non-null empty nickname is still written as a zero-length
    /// string. The five lists are written unpacked: one header and one sub-item per element. A list
    /// of three CharacterInfo entries therefore produces three field-4 entries, and a null or empty
    /// list produces none.
    /// </summary>
    private static void Write(WelriMex.Logic.PlayerInfo value, ProtoWriter dest)
    {
        // Only an exact PlayerInfo is accepted. A derived type makes ThrowUnexpectedSubtype throw,
        // so the derived members are never dropped silently.
        if (value.GetType() != typeof(WelriMex.Logic.PlayerInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlayerInfo), value.GetType());
        ulong uid = value.uid;
        if (uid != 0ul)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // uid goes out as an unsigned varint; for example, 150 takes two bytes and 0 is left
            // out entirely.
            ProtoWriter.WriteUInt64(uid, dest);
        }
        string nickname = value.nickname;
        if (nickname != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            // The String wire type makes the nickname a length-prefixed run of bytes, which
            // ReadString decodes on field 2 in the Read below.
            ProtoWriter.WriteString(nickname, dest);
        }
        uint level = value.level;
        if (level != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(level, dest);
        }
        List<WelriMex.Logic.CharacterInfo> characterInfos = value.characterInfos;
        if (characterInfos != null)
        {
            // Elements are written in list order. The Read appends them in stream order, so a
            // round trip keeps the list order.
            foreach (WelriMex.Logic.CharacterInfo item in characterInfos)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                // Each element's own Write runs inside its sub-item, so its fields are numbered
                // inside that scope and do not clash with the outer fields 1 to 13.
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<WelriMex.Logic.MonsterCardInfo> monsterCardInfos = value.monsterCardInfos;
        if (monsterCardInfos != null)
        {
            foreach (WelriMex.Logic.MonsterCardInfo item in monsterCardInfos)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                // Cards are written with field number 5. The Read decodes each one with the
                // MonsterCardInfo Read at the top of this file.
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<WelriMex.Logic.MonsterCardDeckInfo> monsterCardDeckInfos = value.monsterCardDeckInfos;
        if (monsterCardDeckInfos != null)
        {
            foreach (WelriMex.Logic.MonsterCardDeckInfo item in monsterCardDeckInfos)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<WelriMex.Logic.SpinboardInfo> spinboardInfos = value.spinboardInfos;
        if (spinboardInfos != null)
        {
            foreach (WelriMex.Logic.SpinboardInfo item in spinboardInfos)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Fields 8, 9 and 11 are unsigned 64-bit varints and field 10 is unsigned 32-bit. Each is
        // left out when zero, so 0 cannot be told apart from "not set" after reading.
        ulong currentCharacterId = value.currentCharacterId;
        if (currentCharacterId != 0ul)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteUInt64(currentCharacterId, dest);
        }
        ulong currentSpinboardId = value.currentSpinboardId;
        if (currentSpinboardId != 0ul)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteUInt64(currentSpinboardId, dest);
        }
        uint currentDeckId = value.currentDeckId;
        if (currentDeckId != 0u)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(currentDeckId, dest);
        }
        ulong profileMonsterCardId = value.profileMonsterCardId;
        if (profileMonsterCardId != 0ul)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteUInt64(profileMonsterCardId, dest);
        }
        // lastRequestTime is a signed 64-bit varint. Any negative value takes ten bytes, and 0 is
        // treated as unset.
        long lastRequestTime = value.lastRequestTime;
        if (lastRequestTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt64(lastRequestTime, dest);
        }
        // Field 13 is written last, after the scalars 8 to 12. The Read does not depend on that
        // position, because it dispatches each header separately.
        List<WelriMex.Logic.EquipmentInfo> equipmentInfos = value.equipmentInfos;
        if (equipmentInfos != null)
        {
            foreach (WelriMex.Logic.EquipmentInfo item in equipmentInfos)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    
    /// <summary>
    /// Reads fields 1 to 13 into value, creating the object on first need. Scalar fields overwrite.
    /// Field 2 replaces nickname only with a non-null string. The five list fields append to the
    /// existing list, or to a new list that is then assigned. Calling this with a filled PlayerInfo
    /// therefore merges: lists grow instead of being cleared.
    /// </summary>
    private static WelriMex.Logic.PlayerInfo Read(WelriMex.Logic.PlayerInfo value, ProtoReader source)
    {
        
        int num;
        // Returns 0 at the end of the message or sub-item. A header with a number this method does
        // not know goes to the skip branch at the bottom.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            ulong num2;
            
            
            if (num == 1)
            {
                if (value == null)
                {
                    WelriMex.Logic.PlayerInfo o = new WelriMex.Logic.PlayerInfo();
                    ProtoReader.NoteObject(o, source);
                    value = o;
                }
                // Unlike the lists, scalars have no merge behaviour: a second field 1 simply
                // replaces uid.
                num2 = source.ReadUInt64();
                value.uid = num2;
            }
            else
            {
                string text;
                if (num == 2)
                {
                    if (value == null)
                    {
                        WelriMex.Logic.PlayerInfo o2 = new WelriMex.Logic.PlayerInfo();
                        ProtoReader.NoteObject(o2, source);
                        value = o2;
                    }
                    // ReadString decodes the length-prefixed bytes. The null check keeps the
                    // existing nickname when no string comes back, while an empty string does
                    // replace it.
                    text = source.ReadString();
                    if (text != null)
                        value.nickname = text;
                }
                else
                {
                    uint num3;
                    
                     
                    if (num == 3)
                    {
                        if (value == null)
                        {
                            WelriMex.Logic.PlayerInfo o3 = new WelriMex.Logic.PlayerInfo();
                            ProtoReader.NoteObject(o3, source);
                            value = o3;
                        }
                        // level is read as an unsigned 32-bit value, matching the WriteUInt32 on
                        // field 3.
                        num3 = source.ReadUInt32();
                        value.level = num3;
                    }
                    else
                    {
                        if (num == 4)
                        {
                            if (value == null)
                            {
                                WelriMex.Logic.PlayerInfo o4 = new WelriMex.Logic.PlayerInfo();
                                ProtoReader.NoteObject(o4, source);
                                value = o4;
                            }
                            // list is the working list and list2 remembers what the property held.
                            // After reading, comparing the two tells whether a new list was
                            // created that still has to be stored.
                            List<WelriMex.Logic.CharacterInfo> list = value.characterInfos;
                            List<WelriMex.Logic.CharacterInfo> list2 = list;
                            if (list == null)
                                list = new List<WelriMex.Logic.CharacterInfo>();
                            
                            // FieldNumber is the header just read by ReadFieldHeader. The loop
                            // body reads that first element. TryReadFieldHeader then consumes the
                            // next header only when it has the same number, so a run of
                            // consecutive field-4 entries is read in one pass, and any other
                            // header is left for the outer loop.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                
                                List<WelriMex.Logic.CharacterInfo> target = list;
                                // Each element is its own length-delimited sub-item. StartSubItem
                                // limits the nested Read to that element's bytes, and EndSubItem
                                // returns to this message before the next header is checked.
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // Each element is read into a fresh object (the existing value
                                // passed is null), so two entries are never merged into one
                                // element.
                                WelriMex.Logic.CharacterInfo item = Read((WelriMex.Logic.CharacterInfo)null, source);
                                ProtoReader.EndSubItem(token, source);
                                target.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        
                            
                            // Worked case: characterInfos is null and the stream holds field 4
                            // twice. list2 is null, a new list gets two items, and list2 differs
                            // from list, so the new list is assigned. If a list already existed,
                            // list2 equals list, the items were added in place, and no assignment
                            // is needed. A later, non-adjacent field 4 comes back into this branch
                            // and appends to the list assigned here.
                            list2 = (list2 == list ? null : list);
                            if (list2 != null)
                                value.characterInfos = list2;
                        }
                        else
                        {
                            
                            
                            if (num == 5)
                            {
                                if (value == null)
                                {
                                    WelriMex.Logic.PlayerInfo o5 = new WelriMex.Logic.PlayerInfo();
                                    ProtoReader.NoteObject(o5, source);
                                    value = o5;
                                }
                                
                                
                                
                                // Field 5 follows the same scheme as field 4: items are appended
                                // in place to an existing list, or a new list is built and
                                // assigned at the end.
                                List<WelriMex.Logic.MonsterCardInfo> list3 = value.monsterCardInfos;
                                List<WelriMex.Logic.MonsterCardInfo> list4 = list3;
                                if (list3 == null)
                                    list3 = new List<WelriMex.Logic.MonsterCardInfo>();
                                {
                                    int fieldNumber = source.FieldNumber;
                                    do
                                    {
                                        List<WelriMex.Logic.MonsterCardInfo> target = list3;
                                        SubItemToken token = ProtoReader.StartSubItem(source);
                                        // Each entry goes through the MonsterCardInfo Read at the
                                        // top of this file with a null value, so every card
                                        // becomes a new object.
                                        WelriMex.Logic.MonsterCardInfo item = Read((WelriMex.Logic.MonsterCardInfo)null, source);
                                        ProtoReader.EndSubItem(token, source);
                                        target.Add(item);
                                    }
                                    while (source.TryReadFieldHeader(fieldNumber));
                                    // The new list is assigned only when the property was null.
                                    // Otherwise the cards were already appended to the instance's
                                    // own list.
                                    list4 = (list4 == list3 ? null : list3);
                                    if (list4 != null)
                                        value.monsterCardInfos = list4;
                                }
                            }
                            else
                            {
                                
                                
                                if (num == 6)
                                {
                                    if (value == null)
                                    {
                                        WelriMex.Logic.PlayerInfo o6 = new WelriMex.Logic.PlayerInfo();
                                        ProtoReader.NoteObject(o6, source);
                                        value = o6;
                                    }
                                    // Field 6 holds decks; it is collected the same way, by
                                    // appending to the existing list or creating one.
                                    List<WelriMex.Logic.MonsterCardDeckInfo> list5 = value.monsterCardDeckInfos;
                                    List<WelriMex.Logic.MonsterCardDeckInfo> list6 = list5;
                                    if (list5 == null)
                                        list5 = new List<WelriMex.Logic.MonsterCardDeckInfo>();
                                    {
                                        int fieldNumber = source.FieldNumber;
                                        do
                                        {
                                            List<WelriMex.Logic.MonsterCardDeckInfo> target = list5;
                                            SubItemToken token = ProtoReader.StartSubItem(source);
                                            // Each deck is decoded inside its own sub-item scope
                                            // by the MonsterCardDeckInfo overload, starting from
                                            // null.
                                            WelriMex.Logic.MonsterCardDeckInfo item2 = Read((WelriMex.Logic.MonsterCardDeckInfo)null, source);
                                            ProtoReader.EndSubItem(token, source);
                                            target.Add(item2);
                                        }
                                        while (source.TryReadFieldHeader(fieldNumber));
                                        list6 = (list6 == list5 ? null : list5);
                                        if (list6 != null)
                                            value.monsterCardDeckInfos = list6;
                                    
                                    }
                                }
                                else
                                {
                                    
                                    
                                    if (num == 7)
                                    {
                                        if (value == null)
                                        {
                                            WelriMex.Logic.PlayerInfo o7 = new WelriMex.Logic.PlayerInfo();
                                            ProtoReader.NoteObject(o7, source);
                                            value = o7;
                                        }
                                        
                                        
                                        // Field 7 holds spinboards and is accumulated like the
                                        // other list fields, so repeated runs of field 7 add to
                                        // one list.
                                        List<WelriMex.Logic.SpinboardInfo> list7 = value.spinboardInfos;
                                        List<WelriMex.Logic.SpinboardInfo> list8 = list7;
                                        if (list7 == null)
                                            list7 = new List<WelriMex.Logic.SpinboardInfo>();
                                        {
                                            int fieldNumber = source.FieldNumber;
                                            do
                                            {
                                                List<WelriMex.Logic.SpinboardInfo> target = list7;
                                                SubItemToken token = ProtoReader.StartSubItem(source);
                                                WelriMex.Logic.SpinboardInfo item3 = Read((WelriMex.Logic.SpinboardInfo)null, source);
                                                ProtoReader.EndSubItem(token, source);
                                                target.Add(item3);
                                            }
                                            while (source.TryReadFieldHeader(fieldNumber));
                                            // The assignment happens only for a newly created
                                            // list. When the property already had a list, it
                                            // already holds the appended spinboards.
                                            list8 = (list8 == list7 ? null : list7);
                                            if (list8 != null)
                                                value.spinboardInfos = list8;
                                        }
                                    }
                                    else
                                    {
                                        
                                        
                                        if (num == 8)
                                        {
                                            if (value == null)
                                            {
                                                WelriMex.Logic.PlayerInfo o8 = new WelriMex.Logic.PlayerInfo();
                                                ProtoReader.NoteObject(o8, source);
                                                value = o8;
                                            }
                                            // Fields 8 to 11 are plain overwrites. If a field
                                            // appears more than once, the last occurrence wins.
                                            num2 = source.ReadUInt64();
                                            value.currentCharacterId = num2;
                                        }
                                        else
                                        {
                                            
                                            
                                            if (num == 9)
                                            {
                                                if (value == null)
                                                {
                                                    WelriMex.Logic.PlayerInfo o9 = new WelriMex.Logic.PlayerInfo();
                                                    ProtoReader.NoteObject(o9, source);
                                                    value = o9;
                                                }
                                                num2 = source.ReadUInt64();
                                                value.currentSpinboardId = num2;
                                            }
                                            else
                                            {
                                                
                                                
                                                if (num == 10)
                                                {
                                                    if (value == null)
                                                    {
                                                        WelriMex.Logic.PlayerInfo o10 = new WelriMex.Logic.PlayerInfo();
                                                        ProtoReader.NoteObject(o10, source);
                                                        value = o10;
                                                    }
                                                    num3 = source.ReadUInt32();
                                                    value.currentDeckId = num3;
                                                }
                                                else
                                                {
                                                    
                                                    
                                                    if (num == 11)
                                                    {
                                                        if (value == null)
                                                        {
                                                            WelriMex.Logic.PlayerInfo o11 = new WelriMex.Logic.PlayerInfo();
                                                            ProtoReader.NoteObject(o11, source);
                                                            value = o11;
                                                        }
                                                        num2 = source.ReadUInt64();
                                                        value.profileMonsterCardId = num2;
                                                    }
                                                    else
                                                    {
                                                        
                                                        
                                                        if (num == 12)
                                                        {
                                                            if (value == null)
                                                            {
                                                                WelriMex.Logic.PlayerInfo o12 = new WelriMex.Logic.PlayerInfo();
                                                                ProtoReader.NoteObject(o12, source);
                                                                value = o12;
                                                            }
                                                            // Field 12 is read as a signed 64-bit varint, so the
                                                            // ten-byte negative values written by Write decode
                                                            // back to the same number.
                                                            long num4 = source.ReadInt64();
                                                            value.lastRequestTime = num4;
                                                        }
                                                        else
                                                        {
                                                            
                                                            
                                                            if (num == 13)
                                                            {
                                                                if (value == null)
                                                                {
                                                                    WelriMex.Logic.PlayerInfo o13 = new WelriMex.Logic.PlayerInfo();
                                                                    ProtoReader.NoteObject(o13, source);
                                                                    value = o13;
                                                                }
                                                                
                                                                
                                                                // Field 13 is equipment and is gathered like fields
                                                                // 4 to 7. Because TryReadFieldHeader matches on 13,
                                                                // a following header such as 14 ends the run and
                                                                // goes to the skip branch.
                                                                List<WelriMex.Logic.EquipmentInfo> list9 = value.equipmentInfos;
                                                                List<WelriMex.Logic.EquipmentInfo> list10 = list9;
                                                                if (list9 == null)
                                                                    list9 = new List<WelriMex.Logic.EquipmentInfo>();
                                                                {
                                                                    int fieldNumber = source.FieldNumber;
                                                                    do
                                                                    {
                                                                        List<WelriMex.Logic.EquipmentInfo> target = list9;
                                                                        SubItemToken token = ProtoReader.StartSubItem(source);
                                                                        // Each item is read into a new EquipmentInfo,
                                                                        // bounded by its own sub-item scope.
                                                                        WelriMex.Logic.EquipmentInfo item4 = Read((WelriMex.Logic.EquipmentInfo)null, source);
                                                                        ProtoReader.EndSubItem(token, source);
                                                                        target.Add(item4);
                                                                    }
                                                                    while (source.TryReadFieldHeader(fieldNumber));
                                                                    // A new list is stored only if none existed;
                                                                    // otherwise the items are already in the instance's
                                                                    // list.
                                                                    list10 = (list10 == list9 ? null : list9); if (list10 != null)
                                                                        value.equipmentInfos = list10;                                                                
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Field numbers above 13, or any other unknown
                                                                // number, create the object if needed and are then
                                                                // skipped by wire type, so the rest of the message
                                                                // is still read.
                                                                if (value == null)
                                                                {
                                                                    WelriMex.Logic.PlayerInfo o14 = new WelriMex.Logic.PlayerInfo();
                                                                    ProtoReader.NoteObject(o14, source);
                                                                    value = o14;
                                                                }
                                                                source.SkipField();
                                                            }
                                                            continue;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            }
                            continue;
                        }
                        continue;
                    }
                    continue;
                }
                continue;
            }
            continue;
        }
        // Only an empty message with a null value reaches this point; a non-null instance is
        // always returned.
        if (value == null)
        {
            WelriMex.Logic.PlayerInfo o15 = new WelriMex.Logic.PlayerInfo();
            ProtoReader.NoteObject(o15, source);
            value = o15;
        }
        return value;
    }

    /// <summary>
    /// Writes a PlayerRawInfo: a nested UserBasicInfo as field 1, then five repeated sub-item lists
    /// as fields 2 to 6. The lists have the same element types as in PlayerInfo but different
    /// numbers (characterInfos is 2 here and 4 there), so bytes written for one type do not match
    /// the other's field layout.
    /// </summary>
    private static void Write(WelriMex.Logic.PlayerRawInfo value, ProtoWriter dest)
    {
        // An exact type match is required. A derived instance makes ThrowUnexpectedSubtype throw
        // before any bytes are written for this object.
        if (value.GetType() != typeof(WelriMex.Logic.PlayerRawInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(WelriMex.Logic.PlayerRawInfo), value.GetType());
        WelriMex.Logic.UserBasicInfo userInfo = value.userInfo;
        if (userInfo != null)
        {
            // userInfo is a single nested message. When it is null, no field 1 is written, and a
            // reader keeps its own value for that member.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(userInfo, dest);
            Write(userInfo, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        List<WelriMex.Logic.CharacterInfo> characterInfos = value.characterInfos;
        if (characterInfos != null)
        {
            // Lists are written unpacked: each element gets its own field-2 header and
            // length-prefixed body, and a null or empty list writes nothing.
            foreach (WelriMex.Logic.CharacterInfo item in characterInfos)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<WelriMex.Logic.MonsterCardInfo> monsterCardInfos = value.monsterCardInfos;
        if (monsterCardInfos != null)
        {
            foreach (WelriMex.Logic.MonsterCardInfo item in monsterCardInfos)
            {
                // Cards use field 3 here, whereas PlayerInfo uses field 5 for the same element
                // type; each message's numbers must stay as they are for data already written to
                // remain readable.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<WelriMex.Logic.MonsterCardDeckInfo> monsterCardDeckInfos = value.monsterCardDeckInfos;
        if (monsterCardDeckInfos != null)
        {
            foreach (WelriMex.Logic.MonsterCardDeckInfo item in monsterCardDeckInfos)
            {
                // Decks use field 4, with one sub-item per element. The header, StartSubItem,
                // nested Write and EndSubItem steps must stay paired for each element.
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<WelriMex.Logic.SpinboardInfo> spinboardInfos = value.spinboardInfos;
        if (spinboardInfos != null)
        {
            foreach (WelriMex.Logic.SpinboardInfo item in spinboardInfos)
            {
                // Spinboards use field 5, in list order.
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Equipment is field 6 here, compared with field 13 in PlayerInfo. It is written last,
        // after the other lists, because fields go out in number order.
        List<WelriMex.Logic.EquipmentInfo> equipmentInfos = value.equipmentInfos;
        if (equipmentInfos != null)
        {
            foreach (WelriMex.Logic.EquipmentInfo item in equipmentInfos)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
}
