/*
 * Reads and writes six message types as protobuf wire data through protobuf-net's ProtoWriter and
 * ProtoReader, as one part of the ProtobufSerializer type model. Each Write overload first rejects
 * any runtime subtype of its message. It then emits only fields that hold a non-default value, and
 * it frames each nested message as a length-prefixed sub-item by calling the matching Write
 * overload recursively. Each Read overload loops over field headers until the reader reports the
 * end of the current message. It creates the target object lazily on the first field it sees and
 * registers it with the reader, skips field numbers it does not know, and returns a fresh empty
 * instance when the input holds no fields. Writes and reads are independent static calls; they
 * share no state beyond the writer or reader passed in.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtobufSerializer : ProtoBuf.Meta.TypeModel
{
    
    /// <summary>
    /// Encodes characterId as field 1 with varint wire type, and only when it is nonzero. A zero id
    /// therefore produces an empty message body, and a reader leaves the property at its default,
    /// so on the wire zero and absent are the same thing.
    /// </summary>
    private static void Write(WelriMex.Logic.CharacterChangeRequest obj, ProtoWriter writer) {
        // Only the exact type is accepted, because a subclass would silently lose any fields this
        // method does not know. A null obj fails here with a NullReferenceException from GetType,
        // so callers must pass a non-null instance.
        if (obj.GetType() != typeof(global::WelriMex.Logic.CharacterChangeRequest)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CharacterChangeRequest), obj.GetType());
        }
        ulong characterId = obj.characterId;
        // Worked example: characterId 300 writes the header byte 0x08, which is field 1 shifted
        // left three bits OR'd with varint wire type 0. The value follows as the varint bytes 0xAC
        // 0x02. characterId 0 writes nothing at all.
        if ((characterId != 0UL)) {
            // The header must come before the value; protobuf-net checks that each value write
            // follows a header with a compatible wire type.
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt64(characterId, writer);
        } else {
        }
    }
    
    /// <summary>
    /// obj may be null or an existing instance; an existing instance is updated in place, so fields
    /// absent from the input keep their current values. ReadFieldHeader returns 0 at the end of the
    /// stream or of the enclosing sub-item, and that ends the loop.
    /// </summary>
    private static global::WelriMex.Logic.CharacterChangeRequest Read(global::WelriMex.Logic.CharacterChangeRequest obj, ProtoReader reader) {
        int fieldNumber;
        while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
            switch (fieldNumber) {
                case 1:
                // The object is created on demand, so a caller-supplied instance is reused.
                // NoteObject registers the new instance with the reader before any of its fields
                // are filled in.
                if ((obj == null)) {
                    obj = new global::WelriMex.Logic.CharacterChangeRequest();
                    ProtoReader.NoteObject(obj, reader);
                }
                // If field 1 appears more than once, each occurrence overwrites the previous one,
                // so the last value in the stream wins.
                ulong characterId = reader.ReadUInt64();
                obj.characterId = characterId;
                break;
                // Unknown field numbers are consumed and discarded. This lets data that carries
                // extra fields still parse, while keeping the reader positioned at the next
                // header.
                default:
                if ((obj == null)) {
                    obj = new global::WelriMex.Logic.CharacterChangeRequest();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
            }
        }
        // An empty input, or one with only unknown fields, still yields a non-null default
        // instance; callers never receive null from this method.
        if ((obj == null)) {
            obj = new global::WelriMex.Logic.CharacterChangeRequest();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// CharacterChangeResult has no serialized fields, so after the subtype check nothing is
    /// written and the encoded body is empty, or a zero-length sub-item when it is nested.
    /// </summary>
    private static void Write(global::WelriMex.Logic.CharacterChangeResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.CharacterChangeResult)) {
            ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CharacterChangeResult), obj.GetType());
        }
    }
    
    /// <summary>
    /// Because no field numbers are mapped, every incoming field goes through SkipField. The result
    /// is always a default instance, or the passed-in obj unchanged.
    /// </summary>
    private static global::WelriMex.Logic.CharacterChangeResult Read(global::WelriMex.Logic.CharacterChangeResult obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
            switch (fieldNumber) {
                default:
                if ((obj == null)) {
                    obj = new global::WelriMex.Logic.CharacterChangeResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
            }
        }
        if ((obj == null)) {
            obj = new global::WelriMex.Logic.CharacterChangeResult();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Encodes coupon as field 1 with length-delimited wire type. A null coupon is omitted, but an
    /// empty string is still written as a header plus a zero length. For example, "AB" becomes 0x0A
    /// (field 1, wire type 2), then length 0x02, then the two UTF-8 bytes.
    /// </summary>
    private static void Write(global::WelriMex.Logic.CouponUseRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.CouponUseRequest)) {
            ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CouponUseRequest), obj.GetType());
        }
        string coupon = default(string);
        coupon = obj.coupon;
        if ((coupon == null)) {
        } else {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(coupon, writer);
        }
    }
    
    /// <summary>
    /// Maps field 1 to coupon and skips everything else. As with the other readers, the object is
    /// created lazily and a non-null instance is always returned.
    /// </summary>
    private static global::WelriMex.Logic.CouponUseRequest Read(global::WelriMex.Logic.CouponUseRequest obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
            switch (fieldNumber) {
                case 1:
                if ((obj == null)) {
                    obj = new global::WelriMex.Logic.CouponUseRequest();
                    ProtoReader.NoteObject(obj, reader);
                }
                string coupon = reader.ReadString();
                // Only a non-null result replaces coupon, so an existing value on a passed-in obj
                // is not cleared by this branch.
                if ((coupon != null)) {
                    obj.coupon = coupon;
                }
                break;
                default:
                if ((obj == null)) {
                    obj = new global::WelriMex.Logic.CouponUseRequest();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
            }
        }
        if ((obj == null)) {
            obj = new global::WelriMex.Logic.CouponUseRequest();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// CouponUseResult carries no fields; this only enforces the exact-type rule before producing
    /// an empty body.
    /// </summary>
    private static void Write(global::WelriMex.Logic.CouponUseResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.CouponUseResult)) {
            ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.CouponUseResult), obj.GetType());
        }
    }
    
    /// <summary>
    /// With no mapped fields, any field in the input is skipped, and a default CouponUseResult
    /// comes back when obj was null.
    /// </summary>
    private static global::WelriMex.Logic.CouponUseResult Read(global::WelriMex.Logic.CouponUseResult obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
            switch (fieldNumber) {
                default:
                if ((obj == null)) {
                    obj = new global::WelriMex.Logic.CouponUseResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
            }
        }
        if ((obj == null)) {
            obj = new global::WelriMex.Logic.CouponUseResult();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// GameLandingUserDataRequest has no fields to write, so a non-subtype instance always encodes
    /// to an empty body.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GameLandingUserDataRequest obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GameLandingUserDataRequest)) {
            ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GameLandingUserDataRequest), obj.GetType());
        }
    }
    
    /// <summary>
    /// Every field header is skipped; the method exists so the type can round-trip as an empty
    /// message.
    /// </summary>
    private static global::WelriMex.Logic.GameLandingUserDataRequest Read(global::WelriMex.Logic.GameLandingUserDataRequest obj, global::ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
            switch (fieldNumber) {
                default:
                if ((obj == null)) {
                    obj = new global::WelriMex.Logic.GameLandingUserDataRequest();
                    ProtoReader.NoteObject(obj, reader);
                }
                reader.SkipField();
                break;
            }
        }
        if ((obj == null)) {
            obj = new global::WelriMex.Logic.GameLandingUserDataRequest();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes fields 1 to 21 in ascending order. Fields 1 and 14 are single nested messages; every
    /// other field is a list whose elements are each written as a separate length-delimited record
    /// under the same field number. A null list and an empty list both write nothing, so a reader
    /// cannot tell them apart. Headers for fields 16 and above take two bytes, because (16 &lt;&lt;
    /// 3) | 2 = 130 exceeds the one-byte varint limit of 127.
    /// </summary>
    private static void Write(global::WelriMex.Logic.GameLandingUserDataResult obj, global::ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(global::WelriMex.Logic.GameLandingUserDataResult)) {
            ThrowUnexpectedSubtype(typeof(global::WelriMex.Logic.GameLandingUserDataResult), obj.GetType());
        }
        global::WelriMex.Logic.UserBasicInfo userInfo = default(global::WelriMex.Logic.UserBasicInfo);
        userInfo = obj.userInfo;
        // userInfo is optional on the wire: null writes no field 1 at all, and it is not encoded
        // as an empty sub-message.
        if ((userInfo == null)) {
        } else {
            // Nested messages use the String (length-delimited) wire type. The header value here
            // is (1 << 3) | 2 = 10.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // StartSubItem begins a length-prefixed region that EndSubItem closes once the body
            // length is known. Nested Write calls may open their own sub-items, and each must be
            // ended with its own token, innermost first, before this token is ended.
            global::ProtoBuf.SubItemToken token_ = ProtoWriter.StartSubItem(userInfo, writer);
            // The static type of userInfo selects the UserBasicInfo overload of Write on this
            // partial class. That overload applies its own exact-type check to the nested value.
            ProtobufSerializer.Write(userInfo, writer);
            ProtoWriter.EndSubItem(token_, writer);
        }
        // Each repeated field below follows the same pattern: read the list once, skip it when
        // null, and otherwise loop by index over a count taken before the loop starts.
        List<global::WelriMex.Logic.CharacterInfo> characterInfos = default(List<global::WelriMex.Logic.CharacterInfo>);
        characterInfos = obj.characterInfos;
        if ((characterInfos == null)) {
        } else {
            List<global::WelriMex.Logic.CharacterInfo> characterInfos_arr = characterInfos;
            int characterInfos_arr_count = characterInfos_arr.Count;
            // Each element becomes its own field-2 record. For example, a list of three
            // CharacterInfo entries writes three headers of 0x12, which is (2 << 3) | 2, each
            // followed by its own length-prefixed body. A reader appends them in the order
            // written.
            for (int i = 0; (i < characterInfos_arr_count); i = (i + 1)) {
                global::WelriMex.Logic.CharacterInfo item = characterInfos_arr[i];
                // Repeated messages cannot be packed, so the header is repeated for every element
                // rather than once for the whole list.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_0 = ProtoWriter.StartSubItem(item, writer);
                ProtobufSerializer.Write(item, writer);
                ProtoWriter.EndSubItem(token_0, writer);
            }
        }
        // itemInfos maps to field 3. On the wire, only the field number links these records to
        // this list.
        List<global::WelriMex.Logic.ItemInfo> itemInfos = default(List<global::WelriMex.Logic.ItemInfo>);
        itemInfos = obj.itemInfos;
        if ((itemInfos == null)) {
        } else {
            List<global::WelriMex.Logic.ItemInfo> itemInfos_arr = itemInfos;
            int itemInfos_arr_count = itemInfos_arr.Count;
            for (int i_0 = 0; (i_0 < itemInfos_arr_count); i_0 = (i_0 + 1)) {
                global::WelriMex.Logic.ItemInfo item_0 = itemInfos_arr[i_0];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_1 = ProtoWriter.StartSubItem(item_0, writer);
                ProtobufSerializer.Write(item_0, writer);
                ProtoWriter.EndSubItem(token_1, writer);
            }
        }
        // dungeonClearInfos elements are written as field 4 records, in list order.
        List<global::WelriMex.Logic.DungeonClearInfo> dungeonClearInfos = default(List<global::WelriMex.Logic.DungeonClearInfo>);
        dungeonClearInfos = obj.dungeonClearInfos;
        if ((dungeonClearInfos == null)) {
        } else {
            List<global::WelriMex.Logic.DungeonClearInfo> dungeonClearInfos_arr = dungeonClearInfos;
            int dungeonClearInfos_arr_count = dungeonClearInfos_arr.Count;
            for (int i_1 = 0; (i_1 < dungeonClearInfos_arr_count); i_1 = (i_1 + 1)) {
                global::WelriMex.Logic.DungeonClearInfo item_1 = dungeonClearInfos_arr[i_1];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_2 = ProtoWriter.StartSubItem(item_1, writer);
                ProtobufSerializer.Write(item_1, writer);
                ProtoWriter.EndSubItem(token_2, writer);
            }
        }
        // postInfos elements are written as field 5 records, in list order.
        List<global::WelriMex.Logic.PostInfo> postInfos = default(List<global::WelriMex.Logic.PostInfo>);
        postInfos = obj.postInfos;
        if ((postInfos == null)) {
        } else {
            List<global::WelriMex.Logic.PostInfo> postInfos_arr = postInfos;
            int postInfos_arr_count = postInfos_arr.Count;
            for (int i_2 = 0; (i_2 < postInfos_arr_count); i_2 = (i_2 + 1)) {
                global::WelriMex.Logic.PostInfo item_2 = postInfos_arr[i_2];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_3 = ProtoWriter.StartSubItem(item_2, writer);
                ProtobufSerializer.Write(item_2, writer);
                ProtoWriter.EndSubItem(token_3, writer);
            }
        }
        // monsterCardInfos maps to field 6, and monsterCardDeckInfos below maps to field 7. The
        // two lists stay apart on the wire only by these numbers.
        List<global::WelriMex.Logic.MonsterCardInfo> monsterCardInfos = default(List<global::WelriMex.Logic.MonsterCardInfo>);
        monsterCardInfos = obj.monsterCardInfos;
        if ((monsterCardInfos == null)) {
        } else {
            List<global::WelriMex.Logic.MonsterCardInfo> monsterCardInfos_arr = monsterCardInfos;
            int monsterCardInfos_arr_count = monsterCardInfos_arr.Count;
            for (int i_3 = 0; (i_3 < monsterCardInfos_arr_count); i_3 = (i_3 + 1)) {
                global::WelriMex.Logic.MonsterCardInfo item_3 = monsterCardInfos_arr[i_3];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_4 = ProtoWriter.StartSubItem(item_3, writer);
                ProtobufSerializer.Write(item_3, writer);
                ProtoWriter.EndSubItem(token_4, writer);
            }
        }
        // monsterCardDeckInfos elements go out as field 7 records.
        List<global::WelriMex.Logic.MonsterCardDeckInfo> monsterCardDeckInfos = default(List<global::WelriMex.Logic.MonsterCardDeckInfo>);
        monsterCardDeckInfos = obj.monsterCardDeckInfos;
        if ((monsterCardDeckInfos == null)) {
        } else {
            List<global::WelriMex.Logic.MonsterCardDeckInfo> monsterCardDeckInfos_arr = monsterCardDeckInfos;
            int monsterCardDeckInfos_arr_count = monsterCardDeckInfos_arr.Count;
            for (int i_4 = 0; (i_4 < monsterCardDeckInfos_arr_count); i_4 = (i_4 + 1)) {
                global::WelriMex.Logic.MonsterCardDeckInfo item_4 = monsterCardDeckInfos_arr[i_4];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_5 = ProtoWriter.StartSubItem(item_4, writer);
                ProtobufSerializer.Write(item_4, writer);
                ProtoWriter.EndSubItem(token_5, writer);
            }
        }
        // Three lists share the BuffInfo element type: userBuffInfos on field 8, guildBuffInfos on
        // field 9 and globalBuffInfos on field 10. Since the element encoding is identical,
        // changing any of these numbers would make a reader put buffs into the wrong list without
        // raising an error.
        List<global::WelriMex.Logic.BuffInfo> userBuffInfos = default(List<global::WelriMex.Logic.BuffInfo>);
        userBuffInfos = obj.userBuffInfos;
        if ((userBuffInfos == null)) {
        } else {
            List<global::WelriMex.Logic.BuffInfo> userBuffInfos_arr = userBuffInfos;
            int userBuffInfos_arr_count = userBuffInfos_arr.Count;
            for (int i_5 = 0; (i_5 < userBuffInfos_arr_count); i_5 = (i_5 + 1)) {
                global::WelriMex.Logic.BuffInfo item_5 = userBuffInfos_arr[i_5];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_6 = ProtoWriter.StartSubItem(item_5, writer);
                ProtobufSerializer.Write(item_5, writer);
                ProtoWriter.EndSubItem(token_6, writer);
            }
        }
        // guildBuffInfos uses field 9, so its header is (9 << 3) | 2 = 74.
        List<global::WelriMex.Logic.BuffInfo> guildBuffInfos = default(List<global::WelriMex.Logic.BuffInfo>);
        guildBuffInfos = obj.guildBuffInfos;
        if ((guildBuffInfos == null)) {
        } else {
            List<global::WelriMex.Logic.BuffInfo> guildBuffInfos_arr = guildBuffInfos;
            int guildBuffInfos_arr_count = guildBuffInfos_arr.Count;
            for (int i_6 = 0; (i_6 < guildBuffInfos_arr_count); i_6 = (i_6 + 1)) {
                global::WelriMex.Logic.BuffInfo item_6 = guildBuffInfos_arr[i_6];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_7 = ProtoWriter.StartSubItem(item_6, writer);
                ProtobufSerializer.Write(item_6, writer);
                ProtoWriter.EndSubItem(token_7, writer);
            }
        }
        // globalBuffInfos uses field 10, so its header is (10 << 3) | 2 = 82.
        List<global::WelriMex.Logic.BuffInfo> globalBuffInfos = default(List<global::WelriMex.Logic.BuffInfo>);
        globalBuffInfos = obj.globalBuffInfos;
        if ((globalBuffInfos == null)) {
        } else {
            List<global::WelriMex.Logic.BuffInfo> globalBuffInfos_arr = globalBuffInfos;
            int globalBuffInfos_arr_count = globalBuffInfos_arr.Count;
            for (int i_7 = 0; (i_7 < globalBuffInfos_arr_count); i_7 = (i_7 + 1)) {
                global::WelriMex.Logic.BuffInfo item_7 = globalBuffInfos_arr[i_7];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_8 = ProtoWriter.StartSubItem(item_7, writer);
                ProtobufSerializer.Write(item_7, writer);
                ProtoWriter.EndSubItem(token_8, writer);
            }
        }
        // tutorialInfos elements go out as field 11 records.
        List<global::WelriMex.Logic.TutorialInfo> tutorialInfos = default(List<global::WelriMex.Logic.TutorialInfo>);
        tutorialInfos = obj.tutorialInfos;
        if ((tutorialInfos == null)) {
        } else {
            List<global::WelriMex.Logic.TutorialInfo> tutorialInfos_arr = tutorialInfos;
            int tutorialInfos_arr_count = tutorialInfos_arr.Count;
            for (int i_8 = 0; (i_8 < tutorialInfos_arr_count); i_8 = (i_8 + 1)) {
                global::WelriMex.Logic.TutorialInfo item_8 = tutorialInfos_arr[i_8];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_9 = ProtoWriter.StartSubItem(item_8, writer);
                ProtobufSerializer.Write(item_8, writer);
                ProtoWriter.EndSubItem(token_9, writer);
            }
        }
        // userSkillInfos elements go out as field 12 records.
        List<global::WelriMex.Logic.UserSkillInfo> userSkillInfos = default(List<global::WelriMex.Logic.UserSkillInfo>);
        userSkillInfos = obj.userSkillInfos;
        if ((userSkillInfos == null)) {
        } else {
            List<global::WelriMex.Logic.UserSkillInfo> userSkillInfos_arr = userSkillInfos;
            int userSkillInfos_arr_count = userSkillInfos_arr.Count;
            for (int i_9 = 0; (i_9 < userSkillInfos_arr_count); i_9 = (i_9 + 1)) {
                global::WelriMex.Logic.UserSkillInfo item_9 = userSkillInfos_arr[i_9];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_10 = ProtoWriter.StartSubItem(item_9, writer);
                ProtobufSerializer.Write(item_9, writer);
                ProtoWriter.EndSubItem(token_10, writer);
            }
        }
        // spinboardInfos elements go out as field 13 records.
        List<global::WelriMex.Logic.SpinboardInfo> spinboardInfos = default(List<global::WelriMex.Logic.SpinboardInfo>);
        spinboardInfos = obj.spinboardInfos;
        if ((spinboardInfos == null)) {
        } else {
            List<global::WelriMex.Logic.SpinboardInfo> spinboardInfos_arr = spinboardInfos;
            int spinboardInfos_arr_count = spinboardInfos_arr.Count;
            for (int i_10 = 0; (i_10 < spinboardInfos_arr_count); i_10 = (i_10 + 1)) {
                global::WelriMex.Logic.SpinboardInfo item_10 = spinboardInfos_arr[i_10];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_11 = ProtoWriter.StartSubItem(item_10, writer);
                ProtobufSerializer.Write(item_10, writer);
                ProtoWriter.EndSubItem(token_11, writer);
            }
        }
        // battleInfiniteInfo is a single optional nested message on field 14, placed between
        // repeated fields to keep the field numbers in ascending order. When it is null, nothing
        // is written for it.
        global::WelriMex.Logic.BattleInfiniteInfo battleInfiniteInfo = default(global::WelriMex.Logic.BattleInfiniteInfo);
        battleInfiniteInfo = obj.battleInfiniteInfo;
        if ((battleInfiniteInfo == null)) {
        } else {
            // The header value is (14 << 3) | 2 = 114, which still fits in one varint byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token_12 = ProtoWriter.StartSubItem(battleInfiniteInfo, writer);
            ProtobufSerializer.Write(battleInfiniteInfo, writer);
            ProtoWriter.EndSubItem(token_12, writer);
        }
        // equipmentInfos elements go out as field 15 records. This is the last field whose header
        // fits in a single byte.
        List<global::WelriMex.Logic.EquipmentInfo> equipmentInfos = default(List<global::WelriMex.Logic.EquipmentInfo>);
        equipmentInfos = obj.equipmentInfos;
        if ((equipmentInfos == null)) {
        } else {
            List<global::WelriMex.Logic.EquipmentInfo> equipmentInfos_arr = equipmentInfos;
            int equipmentInfos_arr_count = equipmentInfos_arr.Count;
            for (int i_11 = 0; (i_11 < equipmentInfos_arr_count); i_11 = (i_11 + 1)) {
                global::WelriMex.Logic.EquipmentInfo item_11 = equipmentInfos_arr[i_11];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_13 = ProtoWriter.StartSubItem(item_11, writer);
                ProtobufSerializer.Write(item_11, writer);
                ProtoWriter.EndSubItem(token_13, writer);
            }
        }
        // monsterCardCollectionInfos uses field 16. Its header is 130, written as the two varint
        // bytes 0x82 0x01.
        List<global::WelriMex.Logic.MonsterCardCollectionInfo> monsterCardCollectionInfos = default(List<global::WelriMex.Logic.MonsterCardCollectionInfo>);
        monsterCardCollectionInfos = obj.monsterCardCollectionInfos;
        if ((monsterCardCollectionInfos == null)) {
        } else {
            List<global::WelriMex.Logic.MonsterCardCollectionInfo> monsterCardCollectionInfos_arr = monsterCardCollectionInfos;
            int monsterCardCollectionInfos_arr_count = monsterCardCollectionInfos_arr.Count;
            for (int i_12 = 0; (i_12 < monsterCardCollectionInfos_arr_count); i_12 = (i_12 + 1)) {
                global::WelriMex.Logic.MonsterCardCollectionInfo item_12 = monsterCardCollectionInfos_arr[i_12];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_14 = ProtoWriter.StartSubItem(item_12, writer);
                ProtobufSerializer.Write(item_12, writer);
                ProtoWriter.EndSubItem(token_14, writer);
            }
        }
        // monsterCardCollectionLevelInfos elements go out as field 17 records, each with a
        // two-byte header.
        List<global::WelriMex.Logic.MonsterCardCollectionLevelInfo> monsterCardCollectionLevelInfos = default(List<global::WelriMex.Logic.MonsterCardCollectionLevelInfo>);
        monsterCardCollectionLevelInfos = obj.monsterCardCollectionLevelInfos;
        if ((monsterCardCollectionLevelInfos == null)) {
        } else {
            List<global::WelriMex.Logic.MonsterCardCollectionLevelInfo> monsterCardCollectionLevelInfos_arr = monsterCardCollectionLevelInfos;
            int monsterCardCollectionLevelInfos_arr_count = monsterCardCollectionLevelInfos_arr.Count;
            for (int i_13 = 0; (i_13 < monsterCardCollectionLevelInfos_arr_count); i_13 = (i_13 + 1)) {
                global::WelriMex.Logic.MonsterCardCollectionLevelInfo item_13 = monsterCardCollectionLevelInfos_arr[i_13];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_15 = ProtoWriter.StartSubItem(item_13, writer);
                ProtobufSerializer.Write(item_13, writer);
                ProtoWriter.EndSubItem(token_15, writer);
            }
        }
        // timeEventInfos elements go out as field 18 records.
        List<global::WelriMex.Logic.TimeEventInfo> timeEventInfos = default(List<global::WelriMex.Logic.TimeEventInfo>);
        timeEventInfos = obj.timeEventInfos;
        if ((timeEventInfos == null)) {
        } else {
            List<global::WelriMex.Logic.TimeEventInfo> timeEventInfos_arr = timeEventInfos;
            int timeEventInfos_arr_count = timeEventInfos_arr.Count;
            for (int i_14 = 0; (i_14 < timeEventInfos_arr_count); i_14 = (i_14 + 1)) {
                global::WelriMex.Logic.TimeEventInfo item_14 = timeEventInfos_arr[i_14];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_16 = ProtoWriter.StartSubItem(item_14, writer);
                ProtobufSerializer.Write(item_14, writer);
                ProtoWriter.EndSubItem(token_16, writer);
            }
        }
        // purchasedIAPInfos holds PackagePurchaseInfo elements and maps to field 19.
        List<global::WelriMex.Logic.PackagePurchaseInfo> purchasedIAPInfos = default(List<global::WelriMex.Logic.PackagePurchaseInfo>);
        purchasedIAPInfos = obj.purchasedIAPInfos;
        if ((purchasedIAPInfos == null)) {
        } else {
            List<global::WelriMex.Logic.PackagePurchaseInfo> purchasedIAPInfos_arr = purchasedIAPInfos;
            int purchasedIAPInfos_arr_count = purchasedIAPInfos_arr.Count;
            for (int i_15 = 0; (i_15 < purchasedIAPInfos_arr_count); i_15 = (i_15 + 1)) {
                global::WelriMex.Logic.PackagePurchaseInfo item_15 = purchasedIAPInfos_arr[i_15];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_17 = ProtoWriter.StartSubItem(item_15, writer);
                ProtobufSerializer.Write(item_15, writer);
                ProtoWriter.EndSubItem(token_17, writer);
            }
        }
        // episodeClearRewardInfos elements go out as field 20 records.
        List<global::WelriMex.Logic.EpisodeClearRewardInfo> episodeClearRewardInfos = default(List<global::WelriMex.Logic.EpisodeClearRewardInfo>);
        episodeClearRewardInfos = obj.episodeClearRewardInfos;
        if ((episodeClearRewardInfos == null)) {
        } else {
            List<global::WelriMex.Logic.EpisodeClearRewardInfo> episodeClearRewardInfos_arr = episodeClearRewardInfos;
            int episodeClearRewardInfos_arr_count = episodeClearRewardInfos_arr.Count;
            for (int i_16 = 0; (i_16 < episodeClearRewardInfos_arr_count); i_16 = (i_16 + 1)) {
                global::WelriMex.Logic.EpisodeClearRewardInfo item_16 = episodeClearRewardInfos_arr[i_16];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_18 = ProtoWriter.StartSubItem(item_16, writer);
                ProtobufSerializer.Write(item_16, writer);
                ProtoWriter.EndSubItem(token_18, writer);
            }
        }
        // eventWordCollectRewardInfos is the last field, number 21. Its header (21 << 3) | 2 = 170
        // is written as the varint bytes 0xAA 0x01.
        List<global::WelriMex.Logic.EventWordCollectRewardInfo> eventWordCollectRewardInfos = default(List<global::WelriMex.Logic.EventWordCollectRewardInfo>);
        eventWordCollectRewardInfos = obj.eventWordCollectRewardInfos;
        if ((eventWordCollectRewardInfos == null)) {
        } else {
            List<global::WelriMex.Logic.EventWordCollectRewardInfo> eventWordCollectRewardInfos_arr = eventWordCollectRewardInfos;
            int eventWordCollectRewardInfos_arr_count = eventWordCollectRewardInfos_arr.Count;
            for (int i_17 = 0; (i_17 < eventWordCollectRewardInfos_arr_count); i_17 = (i_17 + 1)) {
                global::WelriMex.Logic.EventWordCollectRewardInfo item_17 = eventWordCollectRewardInfos_arr[i_17];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
                SubItemToken token_19 = ProtoWriter.StartSubItem(item_17, writer);
                ProtobufSerializer.Write(item_17, writer);
                ProtoWriter.EndSubItem(token_19, writer);
            }
        }
    }
}
