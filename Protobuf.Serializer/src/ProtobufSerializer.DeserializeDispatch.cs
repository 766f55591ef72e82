/*
 * Turns a numeric type key from a protobuf-net TypeModel into a typed read. Deserialize switches
 * on the key, casts the incoming value to the type that key stands for, and passes it with the
 * ProtoReader to the Read overload for that type, returning that call's result. Keys 0 to 319 are
 * covered with no gaps, grouped by namespace: network envelope types first, then game request and
 * result pairs, then Info records, then authentication types, and a last key passed on uncast.
 * Nothing here checks that a key and value agree beyond the cast, so this numbering must match the
 * keys the model gives each type. Any other key yields null.
 */
using ProtoBuf.Meta;

public sealed partial class ProtobufSerializer : TypeModel {
    /// <summary>
    /// Takes a key, an existing value and the reader for the incoming data. The key alone picks the
    /// branch. Value is only cast, never inspected, so a non-null value whose runtime type does not
    /// fit the type for that key throws InvalidCastException before the reader is passed on. A null
    /// value passes a cast to a class type unchanged, so whether null is accepted is up to the Read
    /// overload it reaches. The result comes back typed as object, so a caller that wants the
    /// concrete type has to cast it again.
    /// </summary>
    protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
    {
        // A switch over a dense run of integer keys, one case per type. Every case ends in return,
        // so none falls through and each key has exactly one exit. Case labels must be unique, so
        // a new type takes the next free number, which is 320 with the current list, in a case
        // placed before default. Renumbering an existing case without changing the model's key for
        // that type would send that key to another type's reader.
        switch (key)
        {
            // Keys 0 to 3 are the four WelriMex.Network types, and they go through the same switch
            // as every other type. The global:: prefix resolves each type name from the root
            // namespace, so a namespace or type named WelriMex declared inside the current scope
            // cannot capture the lookup. The same prefix is used on every case below.
            case 0: return Read((global::WelriMex.Network.MessagePacket)value, source);
            case 1: return Read((global::WelriMex.Network.Request)value, source);
            case 2: return Read((global::WelriMex.Network.RequestResult)value, source);
            case 3: return Read((global::WelriMex.Network.RequestMetadata)value, source);
            // From key 4 through key 241, every type comes from WelriMex.Logic in pairs. Each even
            // key holds a type whose name ends in Request or RequestMessage, and the odd key after
            // it holds the matching Result or ResultMessage. For example, key 4 casts to
            // AttendanceRewardRequest and key 5 to AttendanceRewardResult. Inserting a single type
            // inside this run shifts every later key by one and breaks that parity for all the
            // pairs after it.
            case 4: return Read((global::WelriMex.Logic.AttendanceRewardRequest)value, source);
            case 5: return Read((global::WelriMex.Logic.AttendanceRewardResult)value, source);
            // The target type of the cast, not the runtime type of value, decides which Read
            // overload is called. Overload resolution uses the static type, so changing a cast
            // here changes the reader that runs even when the same object is passed in.
            case 6: return Read((global::WelriMex.Logic.BattleComicsCouponRequest)value, source);
            case 7: return Read((global::WelriMex.Logic.BattleComicsCouponResult)value, source);
            // The Battle types fill keys 6 to 33, which is 28 keys or 14 pairs. Each mode keeps
            // its enter, clear and data requests as separate pairs, so key 8 and key 10 reach
            // different readers even though both are day-of-week battle requests.
            case 8: return Read((global::WelriMex.Logic.BattleDayOfWeekEnterRequest)value, source);
            case 9: return Read((global::WelriMex.Logic.BattleDayOfWeekEnterResult)value, source);
            case 10: return Read((global::WelriMex.Logic.BattleDayOfWeekClearRequest)value, source);
            case 11: return Read((global::WelriMex.Logic.BattleDayOfWeekClearResult)value, source);
            case 12: return Read((global::WelriMex.Logic.BattleFieldRaidEnterRequest)value, source);
            case 13: return Read((global::WelriMex.Logic.BattleFieldRaidEnterResult)value, source);
            case 14: return Read((global::WelriMex.Logic.BattleFieldRaidClearRequest)value, source);
            case 15: return Read((global::WelriMex.Logic.BattleFieldRaidClearResult)value, source);
            case 16: return Read((global::WelriMex.Logic.BattleFieldRaidDataRequest)value, source);
            case 17: return Read((global::WelriMex.Logic.BattleFieldRaidDataResult)value, source);
            case 18: return Read((global::WelriMex.Logic.BattleInfiniteDataRequest)value, source);
            case 19: return Read((global::WelriMex.Logic.BattleInfiniteDataResult)value, source);
            case 20: return Read((global::WelriMex.Logic.BattleInfiniteRankingRequest)value, source);
            case 21: return Read((global::WelriMex.Logic.BattleInfiniteRankingResult)value, source);
            case 22: return Read((global::WelriMex.Logic.BattleInfiniteUserRankingRequest)value, source);
            case 23: return Read((global::WelriMex.Logic.BattleInfiniteUserRankingResult)value, source);
            case 24: return Read((global::WelriMex.Logic.BattleInfiniteEnterRequest)value, source);
            case 25: return Read((global::WelriMex.Logic.BattleInfiniteEnterResult)value, source);
            case 26: return Read((global::WelriMex.Logic.BattleInfiniteClearRequest)value, source);
            case 27: return Read((global::WelriMex.Logic.BattleInfiniteClearResult)value, source);
            case 28: return Read((global::WelriMex.Logic.BattleWeekEnterRequest)value, source);
            case 29: return Read((global::WelriMex.Logic.BattleWeekEnterResult)value, source);
            case 30: return Read((global::WelriMex.Logic.BattleWeekClearRequest)value, source);
            case 31: return Read((global::WelriMex.Logic.BattleWeekClearResult)value, source);
            case 32: return Read((global::WelriMex.Logic.BattleWeekDataRequest)value, source);
            case 33: return Read((global::WelriMex.Logic.BattleWeekDataResult)value, source);
            case 34: return Read((global::WelriMex.Logic.CBTCouponRequest)value, source);
            case 35: return Read((global::WelriMex.Logic.CBTCouponResult)value, source);
            case 36: return Read((global::WelriMex.Logic.CharacterUnlockRequest)value, source);
            case 37: return Read((global::WelriMex.Logic.CharacterUnlockResult)value, source);
            case 38: return Read((global::WelriMex.Logic.CharacterChangeRequest)value, source);
            case 39: return Read((global::WelriMex.Logic.CharacterChangeResult)value, source);
            case 40: return Read((global::WelriMex.Logic.CouponUseRequest)value, source);
            case 41: return Read((global::WelriMex.Logic.CouponUseResult)value, source);
            case 42: return Read((global::WelriMex.Logic.GameLandingUserDataRequest)value, source);
            case 43: return Read((global::WelriMex.Logic.GameLandingUserDataResult)value, source);
            // Dungeon types take keys 44 to 57, seven pairs, and each type name is used exactly as
            // it is declared. When you add a dungeon operation here, every key from the next entry
            // onward moves up by two.
            case 44: return Read((global::WelriMex.Logic.DungeonEnterRequest)value, source);
            case 45: return Read((global::WelriMex.Logic.DungeonEnterResult)value, source);
            case 46: return Read((global::WelriMex.Logic.DungeonClearRequest)value, source);
            case 47: return Read((global::WelriMex.Logic.DungeonClearResult)value, source);
            // Trace for key 57. The switch jumps here and casts value to DungeonHelperResult. If
            // value is null and that type is a class, the cast yields null. If value holds a
            // DungeonHelperRequest, the type for key 56, the cast throws InvalidCastException.
            // Otherwise Read receives the typed value together with source, and its result is
            // returned as object.
            case 48: return Read((global::WelriMex.Logic.DungeonClaimTresureBoxRewardRequest)value, source);
            case 49: return Read((global::WelriMex.Logic.DungeonClaimTresureBoxRewardResult)value, source);
            case 50: return Read((global::WelriMex.Logic.DungeonRespinRequest)value, source);
            case 51: return Read((global::WelriMex.Logic.DungeonRespinResult)value, source);
            case 52: return Read((global::WelriMex.Logic.DungeonUseClearTicketRequest)value, source);
            case 53: return Read((global::WelriMex.Logic.DungeonUseClearTicketResult)value, source);
            case 54: return Read((global::WelriMex.Logic.DungeonContinueRequest)value, source);
            case 55: return Read((global::WelriMex.Logic.DungeonContinueResult)value, source);
            case 56: return Read((global::WelriMex.Logic.DungeonHelperRequest)value, source);
            case 57: return Read((global::WelriMex.Logic.DungeonHelperResult)value, source);
            case 58: return Read((global::WelriMex.Logic.EpisodeClearRewardRequest)value, source);
            case 59: return Read((global::WelriMex.Logic.EpisodeClearRewardResult)value, source);
            case 60: return Read((global::WelriMex.Logic.EquipmentEnhanceRequest)value, source);
            case 61: return Read((global::WelriMex.Logic.EquipmentEnhanceResult)value, source);
            case 62: return Read((global::WelriMex.Logic.EquipmentEquipRequest)value, source);
            case 63: return Read((global::WelriMex.Logic.EquipmentEquipResult)value, source);
            case 64: return Read((global::WelriMex.Logic.EquipmentSellRequest)value, source);
            case 65: return Read((global::WelriMex.Logic.EquipmentSellResult)value, source);
            case 66: return Read((global::WelriMex.Logic.EquipmentSlotAddRequest)value, source);
            case 67: return Read((global::WelriMex.Logic.EquipmentSlotAddResult)value, source);
            case 68: return Read((global::WelriMex.Logic.EventWordCollectRewardRequest)value, source);
            case 69: return Read((global::WelriMex.Logic.EventWordCollectRewardResult)value, source);
            case 70: return Read((global::WelriMex.Logic.ExploreDataRequestMessage)value, source);
            case 71: return Read((global::WelriMex.Logic.ExploreDataResultMessage)value, source);
            case 72: return Read((global::WelriMex.Logic.ExploreStartRequestMessage)value, source);
            case 73: return Read((global::WelriMex.Logic.ExploreStartResultMessage)value, source);
            case 74: return Read((global::WelriMex.Logic.ExploreFinishRequestMessage)value, source);
            case 75: return Read((global::WelriMex.Logic.ExploreFinishResultMessage)value, source);
            // Friend types take keys 76 to 87, six pairs. FriendRequestRequest at 78 still follows
            // the pairing rule, because only the final Request in a name marks the request side of
            // a pair.
            case 76: return Read((global::WelriMex.Logic.FriendSearchRequest)value, source);
            case 77: return Read((global::WelriMex.Logic.FriendSearchResult)value, source);
            case 78: return Read((global::WelriMex.Logic.FriendRequestRequest)value, source);
            case 79: return Read((global::WelriMex.Logic.FriendRequestResult)value, source);
            case 80: return Read((global::WelriMex.Logic.FriendAcceptRequest)value, source);
            case 81: return Read((global::WelriMex.Logic.FriendAcceptResult)value, source);
            case 82: return Read((global::WelriMex.Logic.FriendDeleteRequest)value, source);
            case 83: return Read((global::WelriMex.Logic.FriendDeleteResult)value, source);
            case 84: return Read((global::WelriMex.Logic.FriendSendPointRequest)value, source);
            case 85: return Read((global::WelriMex.Logic.FriendSendPointResult)value, source);
            case 86: return Read((global::WelriMex.Logic.FriendRecommendRequest)value, source);
            case 87: return Read((global::WelriMex.Logic.FriendRecommendResult)value, source);
            // Keys 88 to 147 are the longest single feature run: guild operations, 30 request and
            // result pairs in a row. A guild type added at the end of this run instead of after
            // 319 would push every later key up by two, starting with the purchase pair at 148.
            case 88: return Read((global::WelriMex.Logic.GuildCreateRequest)value, source);
            case 89: return Read((global::WelriMex.Logic.GuildCreateResult)value, source);
            case 90: return Read((global::WelriMex.Logic.GuildDeleteRequest)value, source);
            case 91: return Read((global::WelriMex.Logic.GuildDeleteResult)value, source);
            case 92: return Read((global::WelriMex.Logic.GuildJoinRequest)value, source);
            case 93: return Read((global::WelriMex.Logic.GuildJoinResult)value, source);
            case 94: return Read((global::WelriMex.Logic.GuildJoinCancelRequest)value, source);
            case 95: return Read((global::WelriMex.Logic.GuildJoinCancelResult)value, source);
            case 96: return Read((global::WelriMex.Logic.GuildJoinAcceptRequest)value, source);
            case 97: return Read((global::WelriMex.Logic.GuildJoinAcceptResult)value, source);
            case 98: return Read((global::WelriMex.Logic.GuildDataRequest)value, source);
            case 99: return Read((global::WelriMex.Logic.GuildDataResult)value, source);
            case 100: return Read((global::WelriMex.Logic.GuildMemberDataRequest)value, source);
            case 101: return Read((global::WelriMex.Logic.GuildMemberDataResult)value, source);
            case 102: return Read((global::WelriMex.Logic.GuildAttendanceRequest)value, source);
            case 103: return Read((global::WelriMex.Logic.GuildAttendanceResult)value, source);
            case 104: return Read((global::WelriMex.Logic.GuildAttendanceRewardRequest)value, source);
            case 105: return Read((global::WelriMex.Logic.GuildAttendanceRewardResult)value, source);
            case 106: return Read((global::WelriMex.Logic.GuildNoticeDataRequest)value, source);
            case 107: return Read((global::WelriMex.Logic.GuildNoticeDataResult)value, source);
            case 108: return Read((global::WelriMex.Logic.GuildNoticeRequest)value, source);
            case 109: return Read((global::WelriMex.Logic.GuildNoticeResult)value, source);
            case 110: return Read((global::WelriMex.Logic.GuildJoinDataRequest)value, source);
            case 111: return Read((global::WelriMex.Logic.GuildJoinDataResult)value, source);
            case 112: return Read((global::WelriMex.Logic.GuildJoinRequestDataRequest)value, source);
            case 113: return Read((global::WelriMex.Logic.GuildJoinRequestDataResult)value, source);
            case 114: return Read((global::WelriMex.Logic.GuildNameChangeRequest)value, source);
            case 115: return Read((global::WelriMex.Logic.GuildNameChangeResult)value, source);
            case 116: return Read((global::WelriMex.Logic.GuildDescChangeRequest)value, source);
            case 117: return Read((global::WelriMex.Logic.GuildDeskChangeResult)value, source);
            case 118: return Read((global::WelriMex.Logic.GuildEmblemChangeRequest)value, source);
            case 119: return Read((global::WelriMex.Logic.GuildEmblemChangeResult)value, source);
            case 120: return Read((global::WelriMex.Logic.GuildLeaveRequest)value, source);
            case 121: return Read((global::WelriMex.Logic.GuildLeaveResult)value, source);
            case 122: return Read((global::WelriMex.Logic.GuildBanRequest)value, source);
            case 123: return Read((global::WelriMex.Logic.GuildBanResult)value, source);
            case 124: return Read((global::WelriMex.Logic.GuildAdminChangeRequest)value, source);
            case 125: return Read((global::WelriMex.Logic.GuildAdminChangeResult)value, source);
            case 126: return Read((global::WelriMex.Logic.GuildSubAdminChangeRequest)value, source);
            case 127: return Read((global::WelriMex.Logic.GuildSubAdminChangeResult)value, source);
            case 128: return Read((global::WelriMex.Logic.GuildSearchRequest)value, source);
            case 129: return Read((global::WelriMex.Logic.GuildSearchResult)value, source);
            case 130: return Read((global::WelriMex.Logic.GuildRecommendRequest)value, source);
            case 131: return Read((global::WelriMex.Logic.GuildRecommendResult)value, source);
            case 132: return Read((global::WelriMex.Logic.GuildUserDataRequest)value, source);
            case 133: return Read((global::WelriMex.Logic.GuildUserDataResult)value, source);
            case 134: return Read((global::WelriMex.Logic.GuildRaidDataRequest)value, source);
            case 135: return Read((global::WelriMex.Logic.GuildRaidDataResult)value, source);
            case 136: return Read((global::WelriMex.Logic.GuildRaidEnterRequest)value, source);
            case 137: return Read((global::WelriMex.Logic.GuildRaidEnterResult)value, source);
            case 138: return Read((global::WelriMex.Logic.GuildRaidClearRequest)value, source);
            case 139: return Read((global::WelriMex.Logic.GuildRaidClearResult)value, source);
            case 140: return Read((global::WelriMex.Logic.GuildRaidAllRewardRequest)value, source);
            case 141: return Read((global::WelriMex.Logic.GuildRaidAllRewardResult)value, source);
            case 142: return Read((global::WelriMex.Logic.GuildRaidRewardRequest)value, source);
            case 143: return Read((global::WelriMex.Logic.GuildRaidRewardResult)value, source);
            case 144: return Read((global::WelriMex.Logic.GuildRankingRequest)value, source);
            case 145: return Read((global::WelriMex.Logic.GuildRankingResult)value, source);
            case 146: return Read((global::WelriMex.Logic.GuildRankingRangeRequest)value, source);
            case 147: return Read((global::WelriMex.Logic.GuildRankingRangeResult)value, source);
            case 148: return Read((global::WelriMex.Logic.PurchaseReadyRequest)value, source);
            case 149: return Read((global::WelriMex.Logic.PurchaseReadyResult)value, source);
            case 150: return Read((global::WelriMex.Logic.PurchaseValidationRequest)value, source);
            case 151: return Read((global::WelriMex.Logic.PurchaseValidationResult)value, source);
            case 152: return Read((global::WelriMex.Logic.ItemSellRequest)value, source);
            case 153: return Read((global::WelriMex.Logic.ItemSellResult)value, source);
            case 154: return Read((global::WelriMex.Logic.ItemUseRequest)value, source);
            case 155: return Read((global::WelriMex.Logic.ItemUseResult)value, source);
            case 156: return Read((global::WelriMex.Logic.ItemCraftRequest)value, source);
            case 157: return Read((global::WelriMex.Logic.ItemCraftResult)value, source);
            case 158: return Read((global::WelriMex.Logic.MissionDataRequest)value, source);
            case 159: return Read((global::WelriMex.Logic.MissionDataResult)value, source);
            case 160: return Read((global::WelriMex.Logic.MissionClearRequest)value, source);
            case 161: return Read((global::WelriMex.Logic.MissionClearResult)value, source);
            case 162: return Read((global::WelriMex.Logic.MonsterCardEquipRequest)value, source);
            case 163: return Read((global::WelriMex.Logic.MonsterCardEquipResult)value, source);
            case 164: return Read((global::WelriMex.Logic.MonsterCardEquipAllRequest)value, source);
            case 165: return Read((global::WelriMex.Logic.MonsterCardEquipAllResult)value, source);
            // Monster card types take keys 162 to 181, ten pairs in all. As with the other runs,
            // each type in the run has one case of its own and shares its key with no other type.
            case 166: return Read((global::WelriMex.Logic.MonsterCardLevelUpRequest)value, source);
            case 167: return Read((global::WelriMex.Logic.MonsterCardLevelUpResult)value, source);
            case 168: return Read((global::WelriMex.Logic.MonsterCardGradeUpgradeRequest)value, source);
            case 169: return Read((global::WelriMex.Logic.MonsterCardGradeUpgradeResult)value, source);
            case 170: return Read((global::WelriMex.Logic.MonsterCardActiveSkillLevelUpRequest)value, source);
            case 171: return Read((global::WelriMex.Logic.MonsterCardActiveSkillLevelUpResult)value, source);
            case 172: return Read((global::WelriMex.Logic.MonsterCardSellRequest)value, source);
            case 173: return Read((global::WelriMex.Logic.MonsterCardSellResult)value, source);
            case 174: return Read((global::WelriMex.Logic.MonsterCardLockRequest)value, source);
            case 175: return Read((global::WelriMex.Logic.MonsterCardLockResult)value, source);
            case 176: return Read((global::WelriMex.Logic.MonsterCardSlotAddRequest)value, source);
            case 177: return Read((global::WelriMex.Logic.MonsterCardSlotAddResult)value, source);
            case 178: return Read((global::WelriMex.Logic.MonsterCardDeckAddRequest)value, source);
            case 179: return Read((global::WelriMex.Logic.MonsterCardDeckAddResult)value, source);
            case 180: return Read((global::WelriMex.Logic.MonsterCardSynthesisRequest)value, source);
            case 181: return Read((global::WelriMex.Logic.MonsterCardSynthesisResult)value, source);
            case 182: return Read((global::WelriMex.Logic.PlatformChangeRequest)value, source);
            case 183: return Read((global::WelriMex.Logic.PlatformChangeResult)value, source);
            case 184: return Read((global::WelriMex.Logic.PlatformOverwriteRequest)value, source);
            case 185: return Read((global::WelriMex.Logic.PlatformOverwriteResult)value, source);
            case 186: return Read((global::WelriMex.Logic.PostBoxReceiveRequest)value, source);
            case 187: return Read((global::WelriMex.Logic.PostBoxReceiveResult)value, source);
            case 188: return Read((global::WelriMex.Logic.PostBoxDataRequest)value, source);
            case 189: return Read((global::WelriMex.Logic.PostBoxDataResult)value, source);
            // PVP types take keys 190 to 201, six pairs. Each pair is reached only through its own
            // key, so passing the result type of one step with the key of another step fails at
            // the cast.
            case 190: return Read((global::WelriMex.Logic.PVPDataRequest)value, source);
            case 191: return Read((global::WelriMex.Logic.PVPDataResult)value, source);
            case 192: return Read((global::WelriMex.Logic.PVPRankingRequest)value, source);
            case 193: return Read((global::WelriMex.Logic.PVPRankingResult)value, source);
            case 194: return Read((global::WelriMex.Logic.PVPUserRankingRequest)value, source);
            case 195: return Read((global::WelriMex.Logic.PVPUserRankingResult)value, source);
            case 196: return Read((global::WelriMex.Logic.PVPMatchRequest)value, source);
            case 197: return Read((global::WelriMex.Logic.PVPMatchResult)value, source);
            case 198: return Read((global::WelriMex.Logic.PVPEnterRequest)value, source);
            case 199: return Read((global::WelriMex.Logic.PVPEnterResult)value, source);
            case 200: return Read((global::WelriMex.Logic.PVPClearRequest)value, source);
            case 201: return Read((global::WelriMex.Logic.PVPClearResult)value, source);
            case 202: return Read((global::WelriMex.Logic.RankingRewardCheckRequest)value, source);
            case 203: return Read((global::WelriMex.Logic.RankingRewardCheckResult)value, source);
            case 204: return Read((global::WelriMex.Logic.RankingRewardRequest)value, source);
            case 205: return Read((global::WelriMex.Logic.RankingRewardResult)value, source);
            case 206: return Read((global::WelriMex.Logic.PlayerDataRequest)value, source);
            case 207: return Read((global::WelriMex.Logic.PlayerDataResult)value, source);
            case 208: return Read((global::WelriMex.Logic.SocialDataRequest)value, source);
            case 209: return Read((global::WelriMex.Logic.SocialDataResult)value, source);
            case 210: return Read((global::WelriMex.Logic.SpinboardUnlockRequest)value, source);
            case 211: return Read((global::WelriMex.Logic.SpinboardUnlockResult)value, source);
            case 212: return Read((global::WelriMex.Logic.SpinboardEquipRequest)value, source);
            case 213: return Read((global::WelriMex.Logic.SpinboardEquipResult)value, source);
            // Store types take keys 214 to 227, seven pairs, with the summon pairs last in the
            // run. The tutorial run that follows starts at 228.
            case 214: return Read((global::WelriMex.Logic.StoreDataRequest)value, source);
            case 215: return Read((global::WelriMex.Logic.StoreDataResult)value, source);
            case 216: return Read((global::WelriMex.Logic.StoreUpdateRequest)value, source);
            case 217: return Read((global::WelriMex.Logic.StoreUpdateResult)value, source);
            case 218: return Read((global::WelriMex.Logic.StoreStockBuyRequest)value, source);
            case 219: return Read((global::WelriMex.Logic.StoreStockBuyResult)value, source);
            case 220: return Read((global::WelriMex.Logic.StoreSlotUnlockRequest)value, source);
            case 221: return Read((global::WelriMex.Logic.StoreSlotUnlockResult)value, source);
            case 222: return Read((global::WelriMex.Logic.StorePackageDataRequest)value, source);
            case 223: return Read((global::WelriMex.Logic.StorePackageDataResult)value, source);
            case 224: return Read((global::WelriMex.Logic.StoreSummonDataRequest)value, source);
            case 225: return Read((global::WelriMex.Logic.StoreSummonDataResult)value, source);
            case 226: return Read((global::WelriMex.Logic.StoreSummonStockBuyRequest)value, source);
            case 227: return Read((global::WelriMex.Logic.StoreSummonStockBuyResult)value, source);
            case 228: return Read((global::WelriMex.Logic.TutorialStartRequest)value, source);
            case 229: return Read((global::WelriMex.Logic.TutorialStartResult)value, source);
            case 230: return Read((global::WelriMex.Logic.TutorialClearRequest)value, source);
            case 231: return Read((global::WelriMex.Logic.TutorialClearResult)value, source);
            case 232: return Read((global::WelriMex.Logic.TutorialSkipRequest)value, source);
            // Keys 242 to 309 switch from request and result pairs to single WelriMex.Logic types
            // whose names end in Info, one key per type, 68 in all. The even and odd pattern above
            // no longer holds here. These records follow the same route as the pairs: a cast to
            // the type for the key, then the matching Read.
            case 233: return Read((global::WelriMex.Logic.TutorialSkipResult)value, source);
            case 234: return Read((global::WelriMex.Logic.UserChangeProfileMonsterCardRequest)value, source);
            case 235: return Read((global::WelriMex.Logic.UserChangeProfileMonsterCardResult)value, source);
            case 236: return Read((global::WelriMex.Logic.UserSkillLevelUpRequest)value, source);
            case 237: return Read((global::WelriMex.Logic.UserSkillLevelUpResult)value, source);
            case 238: return Read((global::WelriMex.Logic.VipDataRequest)value, source);
            case 239: return Read((global::WelriMex.Logic.VipDataResult)value, source);
            case 240: return Read((global::WelriMex.Logic.VipBenefitUseRequest)value, source);
            case 241: return Read((global::WelriMex.Logic.VipBenefitUseResult)value, source);
            case 242: return Read((global::WelriMex.Logic.AttendanceInfo)value, source);
            case 243: return Read((global::WelriMex.Logic.BattleComicsCouponInfo)value, source);
            case 244: return Read((global::WelriMex.Logic.BattleFieldRaidInfo)value, source);
            case 245: return Read((global::WelriMex.Logic.BattleInfiniteInfo)value, source);
            case 246: return Read((global::WelriMex.Logic.BuffInfo)value, source);
            case 247: return Read((global::WelriMex.Logic.CharacterComboInfo)value, source);
            case 248: return Read((global::WelriMex.Logic.CharacterInfo)value, source);
            case 249: return Read((global::WelriMex.Logic.CouponGroupUsedInfo)value, source);
            case 250: return Read((global::WelriMex.Logic.CouponInfo)value, source);
            case 251: return Read((global::WelriMex.Logic.DungeonClearInfo)value, source);
            case 252: return Read((global::WelriMex.Logic.DungeonInfo)value, source);
            case 253: return Read((global::WelriMex.Logic.DungeonValidationInfo)value, source);
            case 254: return Read((global::WelriMex.Logic.EpisodeClearRewardInfo)value, source);
            case 255: return Read((global::WelriMex.Logic.EquipmentInfo)value, source);
            case 256: return Read((global::WelriMex.Logic.EquipmentAbilityInfo)value, source);
            case 257: return Read((global::WelriMex.Logic.EventWordCollectRewardInfo)value, source);
            case 258: return Read((global::WelriMex.Logic.ExploreInfo)value, source);
            case 259: return Read((global::WelriMex.Logic.FriendInfo)value, source);
            case 260: return Read((global::WelriMex.Logic.GuildInfo)value, source);
            case 261: return Read((global::WelriMex.Logic.GuildMemberInfo)value, source);
            case 262: return Read((global::WelriMex.Logic.GuildNoticeInfo)value, source);
            case 263: return Read((global::WelriMex.Logic.GuildJoinInfo)value, source);
            case 264: return Read((global::WelriMex.Logic.GuildAttendanceInfo)value, source);
            case 265: return Read((global::WelriMex.Logic.GuildRaidInfo)value, source);
            case 266: return Read((global::WelriMex.Logic.GuildRaidRewardInfo)value, source);
            case 267: return Read((global::WelriMex.Logic.HelperEncdInfo)value, source);
            case 268: return Read((global::WelriMex.Logic.HelperInfo)value, source);
            case 269: return Read((global::WelriMex.Logic.ItemInfo)value, source);
            case 270: return Read((global::WelriMex.Logic.LoginEventInfo)value, source);
            case 271: return Read((global::WelriMex.Logic.LoginEventReceiveInfo)value, source);
            case 272: return Read((global::WelriMex.Logic.MissionInfo)value, source);
            case 273: return Read((global::WelriMex.Logic.MonsterCardCollectionInfo)value, source);
            case 274: return Read((global::WelriMex.Logic.MonsterCardCollectionLevelInfo)value, source);
            case 275: return Read((global::WelriMex.Logic.MonsterCardDeckInfo)value, source);
            case 276: return Read((global::WelriMex.Logic.MonsterCardInfo)value, source);
            case 277: return Read((global::WelriMex.Logic.MonsterInfo)value, source);
            case 278: return Read((global::WelriMex.Logic.PlayerInfo)value, source);
            case 279: return Read((global::WelriMex.Logic.PlayerRawInfo)value, source);
            case 280: return Read((global::WelriMex.Logic.PackagePurchaseInfo)value, source);
            case 281: return Read((global::WelriMex.Logic.PackageInstanceInfo)value, source);
            case 282: return Read((global::WelriMex.Logic.PurchaseEventGroupInfo)value, source);
            case 283: return Read((global::WelriMex.Logic.PurchaseEventInfo)value, source);
            case 284: return Read((global::WelriMex.Logic.PurchaseEventReceiveInfo)value, source);
            case 285: return Read((global::WelriMex.Logic.PurchaseTransactionInfo)value, source);
            case 286: return Read((global::WelriMex.Logic.PVPInfo)value, source);
            case 287: return Read((global::WelriMex.Logic.PVPMatchInfo)value, source);
            case 288: return Read((global::WelriMex.Logic.RankingInfo)value, source);
            case 289: return Read((global::WelriMex.Logic.RewardContentInfo)value, source);
            case 290: return Read((global::WelriMex.Logic.SpinboardInfo)value, source);
            case 291: return Read((global::WelriMex.Logic.StorePackageInfo)value, source);
            case 292: return Read((global::WelriMex.Logic.StoreSummonFreeInfo)value, source);
            case 293: return Read((global::WelriMex.Logic.StoreSummonInfo)value, source);
            case 294: return Read((global::WelriMex.Logic.StoreSummonStockInfo)value, source);
            case 295: return Read((global::WelriMex.Logic.TimeEventInfo)value, source);
            case 296: return Read((global::WelriMex.Logic.UserSkillInfo)value, source);
            case 297: return Read((global::WelriMex.Logic.PostInfo)value, source);
            case 298: return Read((global::WelriMex.Logic.RewardBoxInfo)value, source);
            case 299: return Read((global::WelriMex.Logic.RewardClaimResultInfo)value, source);
            // WaveInfo is the last Info type. The Info run ends one key before the Auth run
            // begins, so no key between 0 and 319 is left unmapped.
            case 300: return Read((global::WelriMex.Logic.RewardInfo)value, source);
            // Keys 310 to 318 are the nine WelriMex.Auth types: join and login requests and
            // results plus several authentication data records. A value of a type from another
            // namespace passed with one of these keys fails at the cast.
            case 301: return Read((global::WelriMex.Logic.RewardResultInfo)value, source);
            case 302: return Read((global::WelriMex.Logic.StoreInfo)value, source);
            case 303: return Read((global::WelriMex.Logic.StockBoxInfo)value, source);
            case 304: return Read((global::WelriMex.Logic.StoreStockInfo)value, source);
            case 305: return Read((global::WelriMex.Logic.TutorialInfo)value, source);
            // These four authentication data types each have their own key and their own case. The
            // switch matches keys exactly, so a value reaches only the Read for the key it was
            // passed with, whatever its runtime type, provided it passes the cast.
            case 306: return Read((global::WelriMex.Logic.UserBasicInfo)value, source);
            case 307: return Read((global::WelriMex.Logic.UserTrackingInfo)value, source);
            case 308: return Read((global::WelriMex.Logic.VipBenefitInfo)value, source);
            case 309: return Read((global::WelriMex.Logic.WaveInfo)value, source);
            case 310: return Read((global::WelriMex.Auth.RequestAuthenticationData)value, source);
            case 311: return Read((global::WelriMex.Auth.JoinRequestData)value, source);
            case 312: return Read((global::WelriMex.Auth.JoinResultData)value, source);
            case 313: return Read((global::WelriMex.Auth.LoginRequest)value, source);
            case 314: return Read((global::WelriMex.Auth.LoginResult)value, source);
            case 315: return Read((global::WelriMex.Auth.PlatformAuthenticationData)value, source);
            case 316: return Read((global::WelriMex.Auth.DcAuthenticationData)value, source);
            case 317: return Read((global::WelriMex.Auth.GoogleAuthenticationData)value, source);
            case 318: return Read((global::WelriMex.Auth.FacebookAuthenticationData)value, source);
            // Key 319 is the only case that hands value to _319 as object with no cast. No
            // InvalidCastException can come from this line, and any check on the type of value is
            // left to _319.
            case 319: return _319(value, source);
            // Any other key, whether negative or 320 and above, ends up here. It returns null
            // without passing source to any reader and without throwing, so null is the only sign
            // that the key was not mapped.
            default: return null;
        }
    }
}
