/*
 * Maps an integer type key to the strongly typed Write overload for one of 320 types, so that this
 * protobuf-net TypeModel can serialize a value it receives as object. The override gets the key,
 * the boxed value and the ProtoWriter, and a single switch casts the value to the type belonging
 * to that key and passes it with the writer to a Write overload of this partial class. Keys 0 to 3
 * are envelope types, 4 to 241 pair each request with its result, 242 to 309 are info types, 310
 * to 318 authentication types, and 319 is a KeyValuePair of int and MonsterInfo.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using WelriMex.Network;
using WelriMex.Logic;

public sealed partial class ProtobufSerializer : TypeModel
{
	/// <summary>
	/// protobuf-net calls this override with the key this model gives for the value's type. Each
	/// case number must therefore match the key the model hands out for the type cast in that case.
	/// If the two drift apart, a value reaches the wrong case, and the cast throws
	/// InvalidCastException unless the value happens to be of that other type too.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		// There is no default branch. A key outside 0 to 319, such as -1 or 320, matches no case,
		// so the method returns normally and writes nothing to dest. Every case returns right
		// after its one Write call, so a single call never writes more than one value.
		switch(key)
		{
		// The explicit cast makes the compiler bind the Write overload for that exact type at
		// compile time. At run time it also turns a value of the wrong type into an
		// InvalidCastException before anything reaches dest. Keys 0 to 3 are the four envelope
		// types that sit ahead of the feature pairs.
		case 0: Write((MessagePacket)value, dest); return;
		case 1: Write((Request)value, dest); return;
		case 2: Write((RequestResult)value, dest); return;
		case 3: Write((RequestMetadata)value, dest); return;
		// From here through key 241 the keys come in pairs: an even key k is a request type and k
		// + 1 is its result. So key 4 is AttendanceRewardRequest and key 5 is
		// AttendanceRewardResult, and 119 pairs fill these 238 keys. Inserting a pair instead of
		// appending it would force every later case number, and the model's matching keys, to
		// move.
		case 4: Write((AttendanceRewardRequest)value, dest); return;
		case 5: Write((AttendanceRewardResult)value, dest); return;
		// Keys 6 to 33 are fourteen Battle pairs for ComicsCoupon, DayOfWeek, FieldRaid, Infinite
		// and Week. The Infinite group alone spans keys 18 to 27 with five pairs: Data, Ranking,
		// UserRanking, Enter and Clear.
		case 6: Write((BattleComicsCouponRequest)value, dest); return;
		case 7: Write((BattleComicsCouponResult)value, dest); return;
		case 8: Write((BattleDayOfWeekEnterRequest)value, dest); return;
		case 9: Write((BattleDayOfWeekEnterResult)value, dest); return;
		case 10: Write((BattleDayOfWeekClearRequest)value, dest); return;
		case 11: Write((BattleDayOfWeekClearResult)value, dest); return;
		case 12: Write((BattleFieldRaidEnterRequest)value, dest); return;
		case 13: Write((BattleFieldRaidEnterResult)value, dest); return;
		case 14: Write((BattleFieldRaidClearRequest)value, dest); return;
		case 15: Write((BattleFieldRaidClearResult)value, dest); return;
		case 16: Write((BattleFieldRaidDataRequest)value, dest); return;
		case 17: Write((BattleFieldRaidDataResult)value, dest); return;
		case 18: Write((BattleInfiniteDataRequest)value, dest); return;
		case 19: Write((BattleInfiniteDataResult)value, dest); return;
		case 20: Write((BattleInfiniteRankingRequest)value, dest); return;
		case 21: Write((BattleInfiniteRankingResult)value, dest); return;
		case 22: Write((BattleInfiniteUserRankingRequest)value, dest); return;
		case 23: Write((BattleInfiniteUserRankingResult)value, dest); return;
		case 24: Write((BattleInfiniteEnterRequest)value, dest); return;
		case 25: Write((BattleInfiniteEnterResult)value, dest); return;
		case 26: Write((BattleInfiniteClearRequest)value, dest); return;
		case 27: Write((BattleInfiniteClearResult)value, dest); return;
		case 28: Write((BattleWeekEnterRequest)value, dest); return;
		case 29: Write((BattleWeekEnterResult)value, dest); return;
		case 30: Write((BattleWeekClearRequest)value, dest); return;
		case 31: Write((BattleWeekClearResult)value, dest); return;
		case 32: Write((BattleWeekDataRequest)value, dest); return;
		case 33: Write((BattleWeekDataResult)value, dest); return;
		// Keys 34 to 43 hold five small pairs (CBTCoupon, CharacterUnlock, CharacterChange,
		// CouponUse and GameLandingUserData), still with the request on the even key and the
		// result on the odd one.
		case 34: Write((CBTCouponRequest)value, dest); return;
		case 35: Write((CBTCouponResult)value, dest); return;
		case 36: Write((CharacterUnlockRequest)value, dest); return;
		case 37: Write((CharacterUnlockResult)value, dest); return;
		case 38: Write((CharacterChangeRequest)value, dest); return;
		case 39: Write((CharacterChangeResult)value, dest); return;
		case 40: Write((CouponUseRequest)value, dest); return;
		case 41: Write((CouponUseResult)value, dest); return;
		case 42: Write((GameLandingUserDataRequest)value, dest); return;
		case 43: Write((GameLandingUserDataResult)value, dest); return;
		// Keys 44 to 57 are seven Dungeon pairs. Enter at 44 and Clear at 46 come first, then
		// ClaimTresureBoxReward, Respin, UseClearTicket, Continue and Helper, ending with
		// DungeonHelperResult at 57.
		case 44: Write((DungeonEnterRequest)value, dest); return;
		case 45: Write((DungeonEnterResult)value, dest); return;
		case 46: Write((DungeonClearRequest)value, dest); return;
		case 47: Write((DungeonClearResult)value, dest); return;
		case 48: Write((DungeonClaimTresureBoxRewardRequest)value, dest); return;
		case 49: Write((DungeonClaimTresureBoxRewardResult)value, dest); return;
		case 50: Write((DungeonRespinRequest)value, dest); return;
		case 51: Write((DungeonRespinResult)value, dest); return;
		case 52: Write((DungeonUseClearTicketRequest)value, dest); return;
		case 53: Write((DungeonUseClearTicketResult)value, dest); return;
		case 54: Write((DungeonContinueRequest)value, dest); return;
		case 55: Write((DungeonContinueResult)value, dest); return;
		case 56: Write((DungeonHelperRequest)value, dest); return;
		case 57: Write((DungeonHelperResult)value, dest); return;
		// Key 58 starts the EpisodeClearReward pair. Keys 60 to 67 are the four Equipment pairs
		// (Enhance, Equip, Sell and SlotAdd), and EventWordCollectReward takes 68 and 69.
		case 58: Write((EpisodeClearRewardRequest)value, dest); return;
		case 59: Write((EpisodeClearRewardResult)value, dest); return;
		case 60: Write((EquipmentEnhanceRequest)value, dest); return;
		case 61: Write((EquipmentEnhanceResult)value, dest); return;
		case 62: Write((EquipmentEquipRequest)value, dest); return;
		case 63: Write((EquipmentEquipResult)value, dest); return;
		case 64: Write((EquipmentSellRequest)value, dest); return;
		case 65: Write((EquipmentSellResult)value, dest); return;
		case 66: Write((EquipmentSlotAddRequest)value, dest); return;
		case 67: Write((EquipmentSlotAddResult)value, dest); return;
		case 68: Write((EventWordCollectRewardRequest)value, dest); return;
		case 69: Write((EventWordCollectRewardResult)value, dest); return;
		// Keys 70 to 75 are the three Explore pairs. Their type names end in RequestMessage and
		// ResultMessage rather than Request and Result, but they keep the same even and odd
		// placement.
		case 70: Write((ExploreDataRequestMessage)value, dest); return;
		case 71: Write((ExploreDataResultMessage)value, dest); return;
		case 72: Write((ExploreStartRequestMessage)value, dest); return;
		case 73: Write((ExploreStartResultMessage)value, dest); return;
		case 74: Write((ExploreFinishRequestMessage)value, dest); return;
		case 75: Write((ExploreFinishResultMessage)value, dest); return;
		// Keys 76 to 87 are six Friend pairs. FriendRequestRequest at 78 is the request half and
		// FriendRequestResult at 79 its result, despite the doubled word.
		case 76: Write((FriendSearchRequest)value, dest); return;
		case 77: Write((FriendSearchResult)value, dest); return;
		case 78: Write((FriendRequestRequest)value, dest); return;
		case 79: Write((FriendRequestResult)value, dest); return;
		case 80: Write((FriendAcceptRequest)value, dest); return;
		case 81: Write((FriendAcceptResult)value, dest); return;
		case 82: Write((FriendDeleteRequest)value, dest); return;
		case 83: Write((FriendDeleteResult)value, dest); return;
		case 84: Write((FriendSendPointRequest)value, dest); return;
		case 85: Write((FriendSendPointResult)value, dest); return;
		case 86: Write((FriendRecommendRequest)value, dest); return;
		case 87: Write((FriendRecommendResult)value, dest); return;
		// Keys 88 to 147 are thirty Guild pairs, the largest block in the switch. The raid pairs
		// sit at 134 to 143 and the two ranking pairs at 144 to 147. GuildJoinRequestDataRequest
		// at 112 is again a request on an even key.
		case 88: Write((GuildCreateRequest)value, dest); return;
		case 89: Write((GuildCreateResult)value, dest); return;
		case 90: Write((GuildDeleteRequest)value, dest); return;
		case 91: Write((GuildDeleteResult)value, dest); return;
		case 92: Write((GuildJoinRequest)value, dest); return;
		case 93: Write((GuildJoinResult)value, dest); return;
		case 94: Write((GuildJoinCancelRequest)value, dest); return;
		case 95: Write((GuildJoinCancelResult)value, dest); return;
		case 96: Write((GuildJoinAcceptRequest)value, dest); return;
		case 97: Write((GuildJoinAcceptResult)value, dest); return;
		case 98: Write((GuildDataRequest)value, dest); return;
		case 99: Write((GuildDataResult)value, dest); return;
		case 100: Write((GuildMemberDataRequest)value, dest); return;
		case 101: Write((GuildMemberDataResult)value, dest); return;
		case 102: Write((GuildAttendanceRequest)value, dest); return;
		case 103: Write((GuildAttendanceResult)value, dest); return;
		case 104: Write((GuildAttendanceRewardRequest)value, dest); return;
		case 105: Write((GuildAttendanceRewardResult)value, dest); return;
		case 106: Write((GuildNoticeDataRequest)value, dest); return;
		case 107: Write((GuildNoticeDataResult)value, dest); return;
		case 108: Write((GuildNoticeRequest)value, dest); return;
		case 109: Write((GuildNoticeResult)value, dest); return;
		case 110: Write((GuildJoinDataRequest)value, dest); return;
		case 111: Write((GuildJoinDataResult)value, dest); return;
		case 112: Write((GuildJoinRequestDataRequest)value, dest); return;
		case 113: Write((GuildJoinRequestDataResult)value, dest); return;
		case 114: Write((GuildNameChangeRequest)value, dest); return;
		case 115: Write((GuildNameChangeResult)value, dest); return;
		case 116: Write((GuildDescChangeRequest)value, dest); return;
		case 117: Write((GuildDeskChangeResult)value, dest); return;
		case 118: Write((GuildEmblemChangeRequest)value, dest); return;
		case 119: Write((GuildEmblemChangeResult)value, dest); return;
		case 120: Write((GuildLeaveRequest)value, dest); return;
		case 121: Write((GuildLeaveResult)value, dest); return;
		case 122: Write((GuildBanRequest)value, dest); return;
		case 123: Write((GuildBanResult)value, dest); return;
		case 124: Write((GuildAdminChangeRequest)value, dest); return;
		case 125: Write((GuildAdminChangeResult)value, dest); return;
		case 126: Write((GuildSubAdminChangeRequest)value, dest); return;
		case 127: Write((GuildSubAdminChangeResult)value, dest); return;
		case 128: Write((GuildSearchRequest)value, dest); return;
		case 129: Write((GuildSearchResult)value, dest); return;
		case 130: Write((GuildRecommendRequest)value, dest); return;
		case 131: Write((GuildRecommendResult)value, dest); return;
		case 132: Write((GuildUserDataRequest)value, dest); return;
		case 133: Write((GuildUserDataResult)value, dest); return;
		case 134: Write((GuildRaidDataRequest)value, dest); return;
		case 135: Write((GuildRaidDataResult)value, dest); return;
		case 136: Write((GuildRaidEnterRequest)value, dest); return;
		case 137: Write((GuildRaidEnterResult)value, dest); return;
		case 138: Write((GuildRaidClearRequest)value, dest); return;
		case 139: Write((GuildRaidClearResult)value, dest); return;
		case 140: Write((GuildRaidAllRewardRequest)value, dest); return;
		case 141: Write((GuildRaidAllRewardResult)value, dest); return;
		case 142: Write((GuildRaidRewardRequest)value, dest); return;
		case 143: Write((GuildRaidRewardResult)value, dest); return;
		case 144: Write((GuildRankingRequest)value, dest); return;
		case 145: Write((GuildRankingResult)value, dest); return;
		case 146: Write((GuildRankingRangeRequest)value, dest); return;
		case 147: Write((GuildRankingRangeResult)value, dest); return;
		// Keys 148 to 151 are the PurchaseReady and PurchaseValidation pairs. Item Sell, Use and
		// Craft follow at 152 to 157, and the two Mission pairs take 158 to 161.
		case 148: Write((PurchaseReadyRequest)value, dest); return;
		case 149: Write((PurchaseReadyResult)value, dest); return;
		case 150: Write((PurchaseValidationRequest)value, dest); return;
		case 151: Write((PurchaseValidationResult)value, dest); return;
		case 152: Write((ItemSellRequest)value, dest); return;
		case 153: Write((ItemSellResult)value, dest); return;
		case 154: Write((ItemUseRequest)value, dest); return;
		case 155: Write((ItemUseResult)value, dest); return;
		case 156: Write((ItemCraftRequest)value, dest); return;
		case 157: Write((ItemCraftResult)value, dest); return;
		case 158: Write((MissionDataRequest)value, dest); return;
		case 159: Write((MissionDataResult)value, dest); return;
		case 160: Write((MissionClearRequest)value, dest); return;
		case 161: Write((MissionClearResult)value, dest); return;
		// Keys 162 to 181 are ten MonsterCard pairs, running from Equip at 162 to Synthesis at 180
		// and its result at 181.
		case 162: Write((MonsterCardEquipRequest)value, dest); return;
		case 163: Write((MonsterCardEquipResult)value, dest); return;
		case 164: Write((MonsterCardEquipAllRequest)value, dest); return;
		case 165: Write((MonsterCardEquipAllResult)value, dest); return;
		case 166: Write((MonsterCardLevelUpRequest)value, dest); return;
		case 167: Write((MonsterCardLevelUpResult)value, dest); return;
		case 168: Write((MonsterCardGradeUpgradeRequest)value, dest); return;
		case 169: Write((MonsterCardGradeUpgradeResult)value, dest); return;
		case 170: Write((MonsterCardActiveSkillLevelUpRequest)value, dest); return;
		case 171: Write((MonsterCardActiveSkillLevelUpResult)value, dest); return;
		case 172: Write((MonsterCardSellRequest)value, dest); return;
		case 173: Write((MonsterCardSellResult)value, dest); return;
		case 174: Write((MonsterCardLockRequest)value, dest); return;
		case 175: Write((MonsterCardLockResult)value, dest); return;
		case 176: Write((MonsterCardSlotAddRequest)value, dest); return;
		case 177: Write((MonsterCardSlotAddResult)value, dest); return;
		case 178: Write((MonsterCardDeckAddRequest)value, dest); return;
		case 179: Write((MonsterCardDeckAddResult)value, dest); return;
		case 180: Write((MonsterCardSynthesisRequest)value, dest); return;
		case 181: Write((MonsterCardSynthesisResult)value, dest); return;
		// Keys 182 to 189 hold two Platform pairs (Change and Overwrite) and two PostBox pairs
		// (Receive and Data).
		case 182: Write((PlatformChangeRequest)value, dest); return;
		case 183: Write((PlatformChangeResult)value, dest); return;
		case 184: Write((PlatformOverwriteRequest)value, dest); return;
		case 185: Write((PlatformOverwriteResult)value, dest); return;
		case 186: Write((PostBoxReceiveRequest)value, dest); return;
		case 187: Write((PostBoxReceiveResult)value, dest); return;
		case 188: Write((PostBoxDataRequest)value, dest); return;
		case 189: Write((PostBoxDataResult)value, dest); return;
		// Keys 190 to 201 are six PVP pairs. Data, Ranking and UserRanking come before Match at
		// 196, Enter at 198 and Clear at 200.
		case 190: Write((PVPDataRequest)value, dest); return;
		case 191: Write((PVPDataResult)value, dest); return;
		case 192: Write((PVPRankingRequest)value, dest); return;
		case 193: Write((PVPRankingResult)value, dest); return;
		case 194: Write((PVPUserRankingRequest)value, dest); return;
		case 195: Write((PVPUserRankingResult)value, dest); return;
		case 196: Write((PVPMatchRequest)value, dest); return;
		case 197: Write((PVPMatchResult)value, dest); return;
		case 198: Write((PVPEnterRequest)value, dest); return;
		case 199: Write((PVPEnterResult)value, dest); return;
		case 200: Write((PVPClearRequest)value, dest); return;
		case 201: Write((PVPClearResult)value, dest); return;
		// Keys 202 to 209 hold RankingRewardCheck, RankingReward, PlayerData and SocialData, four
		// pairs that follow the same even and odd rule.
		case 202: Write((RankingRewardCheckRequest)value, dest); return;
		case 203: Write((RankingRewardCheckResult)value, dest); return;
		case 204: Write((RankingRewardRequest)value, dest); return;
		case 205: Write((RankingRewardResult)value, dest); return;
		case 206: Write((PlayerDataRequest)value, dest); return;
		case 207: Write((PlayerDataResult)value, dest); return;
		case 208: Write((SocialDataRequest)value, dest); return;
		case 209: Write((SocialDataResult)value, dest); return;
		// Keys 210 to 213 are the two Spinboard pairs. Keys 214 to 227 then carry seven Store
		// pairs, with the summon pairs at 224 to 227.
		case 210: Write((SpinboardUnlockRequest)value, dest); return;
		case 211: Write((SpinboardUnlockResult)value, dest); return;
		case 212: Write((SpinboardEquipRequest)value, dest); return;
		case 213: Write((SpinboardEquipResult)value, dest); return;
		case 214: Write((StoreDataRequest)value, dest); return;
		case 215: Write((StoreDataResult)value, dest); return;
		case 216: Write((StoreUpdateRequest)value, dest); return;
		case 217: Write((StoreUpdateResult)value, dest); return;
		case 218: Write((StoreStockBuyRequest)value, dest); return;
		case 219: Write((StoreStockBuyResult)value, dest); return;
		case 220: Write((StoreSlotUnlockRequest)value, dest); return;
		case 221: Write((StoreSlotUnlockResult)value, dest); return;
		case 222: Write((StorePackageDataRequest)value, dest); return;
		case 223: Write((StorePackageDataResult)value, dest); return;
		case 224: Write((StoreSummonDataRequest)value, dest); return;
		case 225: Write((StoreSummonDataResult)value, dest); return;
		case 226: Write((StoreSummonStockBuyRequest)value, dest); return;
		case 227: Write((StoreSummonStockBuyResult)value, dest); return;
		// Keys 228 to 233 are the Tutorial Start, Clear and Skip pairs. Keys 234 to 237 hold the
		// profile monster card change pair and the user skill level-up pair.
		case 228: Write((TutorialStartRequest)value, dest); return;
		case 229: Write((TutorialStartResult)value, dest); return;
		case 230: Write((TutorialClearRequest)value, dest); return;
		case 231: Write((TutorialClearResult)value, dest); return;
		case 232: Write((TutorialSkipRequest)value, dest); return;
		case 233: Write((TutorialSkipResult)value, dest); return;
		case 234: Write((UserChangeProfileMonsterCardRequest)value, dest); return;
		case 235: Write((UserChangeProfileMonsterCardResult)value, dest); return;
		case 236: Write((UserSkillLevelUpRequest)value, dest); return;
		case 237: Write((UserSkillLevelUpResult)value, dest); return;
		// Keys 238 to 241 are the two Vip pairs and close the request and result range.
		// VipBenefitUseResult at 241 is the last result key.
		case 238: Write((VipDataRequest)value, dest); return;
		case 239: Write((VipDataResult)value, dest); return;
		case 240: Write((VipBenefitUseRequest)value, dest); return;
		case 241: Write((VipBenefitUseResult)value, dest); return;
		// From key 242 to 309 each key is one info type with no request and result pairing, so
		// even and odd mean nothing here. There are 68 types in all, from AttendanceInfo at 242 to
		// WaveInfo at 309.
		case 242: Write((AttendanceInfo)value, dest); return;
		case 243: Write((BattleComicsCouponInfo)value, dest); return;
		case 244: Write((BattleFieldRaidInfo)value, dest); return;
		case 245: Write((BattleInfiniteInfo)value, dest); return;
		case 246: Write((BuffInfo)value, dest); return;
		case 247: Write((CharacterComboInfo)value, dest); return;
		case 248: Write((CharacterInfo)value, dest); return;
		case 249: Write((CouponGroupUsedInfo)value, dest); return;
		case 250: Write((CouponInfo)value, dest); return;
		case 251: Write((DungeonClearInfo)value, dest); return;
		case 252: Write((DungeonInfo)value, dest); return;
		case 253: Write((DungeonValidationInfo)value, dest); return;
		case 254: Write((EpisodeClearRewardInfo)value, dest); return;
		case 255: Write((EquipmentInfo)value, dest); return;
		case 256: Write((EquipmentAbilityInfo)value, dest); return;
		case 257: Write((EventWordCollectRewardInfo)value, dest); return;
		case 258: Write((ExploreInfo)value, dest); return;
		case 259: Write((FriendInfo)value, dest); return;
		case 260: Write((GuildInfo)value, dest); return;
		case 261: Write((GuildMemberInfo)value, dest); return;
		case 262: Write((GuildNoticeInfo)value, dest); return;
		case 263: Write((GuildJoinInfo)value, dest); return;
		case 264: Write((GuildAttendanceInfo)value, dest); return;
		case 265: Write((GuildRaidInfo)value, dest); return;
		case 266: Write((GuildRaidRewardInfo)value, dest); return;
		// Closely named info types still get separate keys and separate casts. HelperEncdInfo is
		// 267 and HelperInfo is 268, just as PlayerInfo and PlayerRawInfo take 278 and 279.
		case 267: Write((HelperEncdInfo)value, dest); return;
		case 268: Write((HelperInfo)value, dest); return;
		case 269: Write((ItemInfo)value, dest); return;
		case 270: Write((LoginEventInfo)value, dest); return;
		case 271: Write((LoginEventReceiveInfo)value, dest); return;
		case 272: Write((MissionInfo)value, dest); return;
		case 273: Write((MonsterCardCollectionInfo)value, dest); return;
		case 274: Write((MonsterCardCollectionLevelInfo)value, dest); return;
		case 275: Write((MonsterCardDeckInfo)value, dest); return;
		case 276: Write((MonsterCardInfo)value, dest); return;
		case 277: Write((MonsterInfo)value, dest); return;
		case 278: Write((PlayerInfo)value, dest); return;
		case 279: Write((PlayerRawInfo)value, dest); return;
		case 280: Write((PackagePurchaseInfo)value, dest); return;
		case 281: Write((PackageInstanceInfo)value, dest); return;
		case 282: Write((PurchaseEventGroupInfo)value, dest); return;
		case 283: Write((PurchaseEventInfo)value, dest); return;
		case 284: Write((PurchaseEventReceiveInfo)value, dest); return;
		case 285: Write((PurchaseTransactionInfo)value, dest); return;
		case 286: Write((PVPInfo)value, dest); return;
		case 287: Write((PVPMatchInfo)value, dest); return;
		case 288: Write((RankingInfo)value, dest); return;
		case 289: Write((RewardContentInfo)value, dest); return;
		case 290: Write((SpinboardInfo)value, dest); return;
		case 291: Write((StorePackageInfo)value, dest); return;
		case 292: Write((StoreSummonFreeInfo)value, dest); return;
		case 293: Write((StoreSummonInfo)value, dest); return;
		// Keys 310 to 318 are the authentication types. They are written out with their full
		// namespace, unlike the WelriMex.Network and WelriMex.Logic types above, which are reached
		// through the using directives.
		case 294: Write((StoreSummonStockInfo)value, dest); return;
		// The info range goes on after StoreSummonStockInfo through WaveInfo at 309, and the
		// authentication keys begin only after that.
		case 295: Write((TimeEventInfo)value, dest); return;
		case 296: Write((UserSkillInfo)value, dest); return;
		case 297: Write((PostInfo)value, dest); return;
		case 298: Write((RewardBoxInfo)value, dest); return;
		case 299: Write((RewardClaimResultInfo)value, dest); return;
		case 300: Write((RewardInfo)value, dest); return;
		case 301: Write((RewardResultInfo)value, dest); return;
		case 302: Write((StoreInfo)value, dest); return;
		case 303: Write((StockBoxInfo)value, dest); return;
		case 304: Write((StoreStockInfo)value, dest); return;
		case 305: Write((TutorialInfo)value, dest); return;
		case 306: Write((UserBasicInfo)value, dest); return;
		case 307: Write((UserTrackingInfo)value, dest); return;
		case 308: Write((VipBenefitInfo)value, dest); return;
		case 309: Write((WaveInfo)value, dest); return;
		// RequestAuthenticationData takes 310. JoinRequestData and JoinResultData at 311 and 312,
		// and LoginRequest and LoginResult at 313 and 314, keep the request-then-result order, but
		// here each pair starts on an odd key.
		case 310: Write((WelriMex.Auth.RequestAuthenticationData)value, dest); return;
		case 311: Write((WelriMex.Auth.JoinRequestData)value, dest); return;
		case 312: Write((WelriMex.Auth.JoinResultData)value, dest); return;
		case 313: Write((WelriMex.Auth.LoginRequest)value, dest); return;
		case 314: Write((WelriMex.Auth.LoginResult)value, dest); return;
		// Keys 315 to 318 are the authentication data types: PlatformAuthenticationData first,
		// then one each for Dc, Google and Facebook.
		case 315: Write((WelriMex.Auth.PlatformAuthenticationData)value, dest); return;
		case 316: Write((WelriMex.Auth.DcAuthenticationData)value, dest); return;
		case 317: Write((WelriMex.Auth.GoogleAuthenticationData)value, dest); return;
		case 318: Write((WelriMex.Auth.FacebookAuthenticationData)value, dest); return;
		// Key 319 is the only value type in the switch, so this cast unboxes value. A null value
		// throws NullReferenceException, and a boxed KeyValuePair with other type arguments throws
		// InvalidCastException, both before Write is reached.
		case 319: Write((System.Collections.Generic.KeyValuePair<int,WelriMex.Logic.MonsterInfo>)value, dest); return;
		}
	}
}
