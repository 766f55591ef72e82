/*
 * Maps a fixed set of message and data types to integer keys inside a protobuf-net TypeModel
 * subclass, and provides a static helper that reads a KeyValuePair<int, MonsterInfo>. The static
 * constructor fills the static knownTypes dictionary once. It runs before any static member such
 * as _319 is used or any instance is created, so the table is always complete by the time the
 * public constructor runs. Keys run without gaps from 0 to 319 in the order they are added. The
 * helper _319 carries the same number as the key given to the KeyValuePair type. All state in this
 * class is that single static table, shared by every instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using WelriMex.Network;
using WelriMex.Logic;
using WelriMex.Auth;
public sealed partial class ProtobufSerializer : TypeModel
{
    /// <summary>
    /// Gets its result by unboxing value as a KeyValuePair&lt;int, MonsterInfo&gt; and passing it,
    /// together with reader, to the Read overload for that pair type, then returning whatever that
    /// call returns. The object parameter and return type let callers pass a boxed pair without
    /// knowing its concrete type. The number in the name matches the key 319 that the static
    /// constructor assigns to this same pair type, so the two must be changed together.
    /// </summary>
    internal static object _319(object value, ProtoReader reader)
    {
        // A null value cannot be unboxed to a struct, so it is replaced by
        // default(KeyValuePair<int, MonsterInfo>), which has Key 0 and Value null. For example,
        // null goes in as Key 0 and Value null, while a boxed pair with Key 5 goes in as Key 5
        // with its MonsterInfo reference. A non-null value of any other type throws
        // InvalidCastException at the cast, because unboxing needs the exact struct type.
        return (value == null) ? Read(default(System.Collections.Generic.KeyValuePair<System.Int32, global::WelriMex.Logic.MonsterInfo>), reader) : Read((KeyValuePair<int, global::WelriMex.Logic.MonsterInfo>)value, reader);
    }
    /// <summary>
    /// Runs once per application domain, before the first access to any static member or the first
    /// instance creation. Any exception thrown here becomes a TypeInitializationException, and the
    /// class is then unusable for the rest of the process.
    /// </summary>
    static ProtobufSerializer()
    {
        // The capacity of 320 equals the number of Add calls below (keys 0 through 319), so the
        // dictionary never resizes while it fills. Dictionary.Add throws ArgumentException if a
        // type is already present, and here that breaks type initialization, so each Type may
        // appear only once. The int values are not checked for uniqueness, so keeping the 0..319
        // sequence without gaps is up to whoever edits the list. A new type would take key 320,
        // and the capacity would need to rise to match.
        knownTypes = new Dictionary<Type, int>(320);
        // Keys 0 through 3 go to the four general types that open the table, before the paired
        // entries begin at key 4.
        knownTypes.Add(typeof (MessagePacket), 0);
        knownTypes.Add(typeof (Request), 1);
        knownTypes.Add(typeof (RequestResult), 2);
        knownTypes.Add(typeof (RequestMetadata), 3);
        // From key 4 through 241 the entries come in request/result pairs: the request type takes
        // the even key and its matching result type takes the next odd key. For example,
        // AttendanceRewardRequest is 4 and AttendanceRewardResult is 5, and VipBenefitUseRequest
        // is 240 and VipBenefitUseResult is 241. Inserting a type in the middle would shift every
        // later key and break that even/odd pattern, so new entries belong at the end.
        knownTypes.Add(typeof (AttendanceRewardRequest), 4);
        knownTypes.Add(typeof (AttendanceRewardResult), 5);
        knownTypes.Add(typeof (BattleComicsCouponRequest), 6);
        knownTypes.Add(typeof (BattleComicsCouponResult), 7);
        knownTypes.Add(typeof (BattleDayOfWeekEnterRequest), 8);
        knownTypes.Add(typeof (BattleDayOfWeekEnterResult), 9);
        knownTypes.Add(typeof (BattleDayOfWeekClearRequest), 10);
        knownTypes.Add(typeof (BattleDayOfWeekClearResult), 11);
        knownTypes.Add(typeof (BattleFieldRaidEnterRequest), 12);
        knownTypes.Add(typeof (BattleFieldRaidEnterResult), 13);
        knownTypes.Add(typeof (BattleFieldRaidClearRequest), 14);
        knownTypes.Add(typeof (BattleFieldRaidClearResult), 15);
        knownTypes.Add(typeof (BattleFieldRaidDataRequest), 16);
        knownTypes.Add(typeof (BattleFieldRaidDataResult), 17);
        knownTypes.Add(typeof (BattleInfiniteDataRequest), 18);
        knownTypes.Add(typeof (BattleInfiniteDataResult), 19);
        knownTypes.Add(typeof (BattleInfiniteRankingRequest), 20);
        knownTypes.Add(typeof (BattleInfiniteRankingResult), 21);
        knownTypes.Add(typeof (BattleInfiniteUserRankingRequest), 22);
        knownTypes.Add(typeof (BattleInfiniteUserRankingResult), 23);
        knownTypes.Add(typeof (BattleInfiniteEnterRequest), 24);
        knownTypes.Add(typeof (BattleInfiniteEnterResult), 25);
        knownTypes.Add(typeof (BattleInfiniteClearRequest), 26);
        knownTypes.Add(typeof (BattleInfiniteClearResult), 27);
        knownTypes.Add(typeof (BattleWeekEnterRequest), 28);
        knownTypes.Add(typeof (BattleWeekEnterResult), 29);
        knownTypes.Add(typeof (BattleWeekClearRequest), 30);
        knownTypes.Add(typeof (BattleWeekClearResult), 31);
        knownTypes.Add(typeof (BattleWeekDataRequest), 32);
        knownTypes.Add(typeof (BattleWeekDataResult), 33);
        knownTypes.Add(typeof (CBTCouponRequest), 34);
        knownTypes.Add(typeof (CBTCouponResult), 35);
        knownTypes.Add(typeof (CharacterUnlockRequest), 36);
        knownTypes.Add(typeof (CharacterUnlockResult), 37);
        knownTypes.Add(typeof (CharacterChangeRequest), 38);
        knownTypes.Add(typeof (CharacterChangeResult), 39);
        knownTypes.Add(typeof (CouponUseRequest), 40);
        knownTypes.Add(typeof (CouponUseResult), 41);
        knownTypes.Add(typeof (GameLandingUserDataRequest), 42);
        knownTypes.Add(typeof (GameLandingUserDataResult), 43);
        knownTypes.Add(typeof (DungeonEnterRequest), 44);
        knownTypes.Add(typeof (DungeonEnterResult), 45);
        knownTypes.Add(typeof (DungeonClearRequest), 46);
        knownTypes.Add(typeof (DungeonClearResult), 47);
        knownTypes.Add(typeof (DungeonClaimTresureBoxRewardRequest), 48);
        knownTypes.Add(typeof (DungeonClaimTresureBoxRewardResult), 49);
        knownTypes.Add(typeof (DungeonRespinRequest), 50);
        knownTypes.Add(typeof (DungeonRespinResult), 51);
        knownTypes.Add(typeof (DungeonUseClearTicketRequest), 52);
        knownTypes.Add(typeof (DungeonUseClearTicketResult), 53);
        knownTypes.Add(typeof (DungeonContinueRequest), 54);
        knownTypes.Add(typeof (DungeonContinueResult), 55);
        knownTypes.Add(typeof (DungeonHelperRequest), 56);
        knownTypes.Add(typeof (DungeonHelperResult), 57);
        knownTypes.Add(typeof (EpisodeClearRewardRequest), 58);
        knownTypes.Add(typeof (EpisodeClearRewardResult), 59);
        knownTypes.Add(typeof (EquipmentEnhanceRequest), 60);
        knownTypes.Add(typeof (EquipmentEnhanceResult), 61);
        knownTypes.Add(typeof (EquipmentEquipRequest), 62);
        knownTypes.Add(typeof (EquipmentEquipResult), 63);
        knownTypes.Add(typeof (EquipmentSellRequest), 64);
        knownTypes.Add(typeof (EquipmentSellResult), 65);
        knownTypes.Add(typeof (EquipmentSlotAddRequest), 66);
        knownTypes.Add(typeof (EquipmentSlotAddResult), 67);
        knownTypes.Add(typeof (EventWordCollectRewardRequest), 68);
        knownTypes.Add(typeof (EventWordCollectRewardResult), 69);
        // These four pairs use a Message suffix on both sides, but they still follow the same
        // even/odd key pattern as the pairs around them.
        knownTypes.Add(typeof (ExploreDataRequestMessage), 70);
        knownTypes.Add(typeof (ExploreDataResultMessage), 71);
        knownTypes.Add(typeof (ExploreStartRequestMessage), 72);
        knownTypes.Add(typeof (ExploreStartResultMessage), 73);
        knownTypes.Add(typeof (ExploreFinishRequestMessage), 74);
        knownTypes.Add(typeof (ExploreFinishResultMessage), 75);
        knownTypes.Add(typeof (FriendSearchRequest), 76);
        knownTypes.Add(typeof (FriendSearchResult), 77);
        knownTypes.Add(typeof (FriendRequestRequest), 78);
        knownTypes.Add(typeof (FriendRequestResult), 79);
        knownTypes.Add(typeof (FriendAcceptRequest), 80);
        knownTypes.Add(typeof (FriendAcceptResult), 81);
        knownTypes.Add(typeof (FriendDeleteRequest), 82);
        knownTypes.Add(typeof (FriendDeleteResult), 83);
        knownTypes.Add(typeof (FriendSendPointRequest), 84);
        knownTypes.Add(typeof (FriendSendPointResult), 85);
        knownTypes.Add(typeof (FriendRecommendRequest), 86);
        knownTypes.Add(typeof (FriendRecommendResult), 87);
        knownTypes.Add(typeof (GuildCreateRequest), 88);
        knownTypes.Add(typeof (GuildCreateResult), 89);
        knownTypes.Add(typeof (GuildDeleteRequest), 90);
        knownTypes.Add(typeof (GuildDeleteResult), 91);
        knownTypes.Add(typeof (GuildJoinRequest), 92);
        knownTypes.Add(typeof (GuildJoinResult), 93);
        knownTypes.Add(typeof (GuildJoinCancelRequest), 94);
        knownTypes.Add(typeof (GuildJoinCancelResult), 95);
        knownTypes.Add(typeof (GuildJoinAcceptRequest), 96);
        knownTypes.Add(typeof (GuildJoinAcceptResult), 97);
        knownTypes.Add(typeof (GuildDataRequest), 98);
        knownTypes.Add(typeof (GuildDataResult), 99);
        knownTypes.Add(typeof (GuildMemberDataRequest), 100);
        knownTypes.Add(typeof (GuildMemberDataResult), 101);
        knownTypes.Add(typeof (GuildAttendanceRequest), 102);
        knownTypes.Add(typeof (GuildAttendanceResult), 103);
        knownTypes.Add(typeof (GuildAttendanceRewardRequest), 104);
        knownTypes.Add(typeof (GuildAttendanceRewardResult), 105);
        knownTypes.Add(typeof (GuildNoticeDataRequest), 106);
        knownTypes.Add(typeof (GuildNoticeDataResult), 107);
        knownTypes.Add(typeof (GuildNoticeRequest), 108);
        knownTypes.Add(typeof (GuildNoticeResult), 109);
        knownTypes.Add(typeof (GuildJoinDataRequest), 110);
        knownTypes.Add(typeof (GuildJoinDataResult), 111);
        knownTypes.Add(typeof (GuildJoinRequestDataRequest), 112);
        knownTypes.Add(typeof (GuildJoinRequestDataResult), 113);
        knownTypes.Add(typeof (GuildNameChangeRequest), 114);
        knownTypes.Add(typeof (GuildNameChangeResult), 115);
        knownTypes.Add(typeof (GuildDescChangeRequest), 116);
        knownTypes.Add(typeof (GuildDeskChangeResult), 117);
        knownTypes.Add(typeof (GuildEmblemChangeRequest), 118);
        knownTypes.Add(typeof (GuildEmblemChangeResult), 119);
        knownTypes.Add(typeof (GuildLeaveRequest), 120);
        knownTypes.Add(typeof (GuildLeaveResult), 121);
        knownTypes.Add(typeof (GuildBanRequest), 122);
        knownTypes.Add(typeof (GuildBanResult), 123);
        knownTypes.Add(typeof (GuildAdminChangeRequest), 124);
        knownTypes.Add(typeof (GuildAdminChangeResult), 125);
        knownTypes.Add(typeof (GuildSubAdminChangeRequest), 126);
        knownTypes.Add(typeof (GuildSubAdminChangeResult), 127);
        knownTypes.Add(typeof (GuildSearchRequest), 128);
        knownTypes.Add(typeof (GuildSearchResult), 129);
        knownTypes.Add(typeof (GuildRecommendRequest), 130);
        knownTypes.Add(typeof (GuildRecommendResult), 131);
        knownTypes.Add(typeof (GuildUserDataRequest), 132);
        knownTypes.Add(typeof (GuildUserDataResult), 133);
        knownTypes.Add(typeof (GuildRaidDataRequest), 134);
        knownTypes.Add(typeof (GuildRaidDataResult), 135);
        knownTypes.Add(typeof (GuildRaidEnterRequest), 136);
        knownTypes.Add(typeof (GuildRaidEnterResult), 137);
        knownTypes.Add(typeof (GuildRaidClearRequest), 138);
        knownTypes.Add(typeof (GuildRaidClearResult), 139);
        knownTypes.Add(typeof (GuildRaidAllRewardRequest), 140);
        knownTypes.Add(typeof (GuildRaidAllRewardResult), 141);
        knownTypes.Add(typeof (GuildRaidRewardRequest), 142);
        knownTypes.Add(typeof (GuildRaidRewardResult), 143);
        knownTypes.Add(typeof (GuildRankingRequest), 144);
        knownTypes.Add(typeof (GuildRankingResult), 145);
        knownTypes.Add(typeof (GuildRankingRangeRequest), 146);
        knownTypes.Add(typeof (GuildRankingRangeResult), 147);
        knownTypes.Add(typeof (PurchaseReadyRequest), 148);
        knownTypes.Add(typeof (PurchaseReadyResult), 149);
        knownTypes.Add(typeof (PurchaseValidationRequest), 150);
        knownTypes.Add(typeof (PurchaseValidationResult), 151);
        knownTypes.Add(typeof (ItemSellRequest), 152);
        knownTypes.Add(typeof (ItemSellResult), 153);
        knownTypes.Add(typeof (ItemUseRequest), 154);
        knownTypes.Add(typeof (ItemUseResult), 155);
        knownTypes.Add(typeof (ItemCraftRequest), 156);
        knownTypes.Add(typeof (ItemCraftResult), 157);
        knownTypes.Add(typeof (MissionDataRequest), 158);
        knownTypes.Add(typeof (MissionDataResult), 159);
        knownTypes.Add(typeof (MissionClearRequest), 160);
        knownTypes.Add(typeof (MissionClearResult), 161);
        knownTypes.Add(typeof (MonsterCardEquipRequest), 162);
        knownTypes.Add(typeof (MonsterCardEquipResult), 163);
        knownTypes.Add(typeof (MonsterCardEquipAllRequest), 164);
        knownTypes.Add(typeof (MonsterCardEquipAllResult), 165);
        knownTypes.Add(typeof (MonsterCardLevelUpRequest), 166);
        knownTypes.Add(typeof (MonsterCardLevelUpResult), 167);
        knownTypes.Add(typeof (MonsterCardGradeUpgradeRequest), 168);
        knownTypes.Add(typeof (MonsterCardGradeUpgradeResult), 169);
        knownTypes.Add(typeof (MonsterCardActiveSkillLevelUpRequest), 170);
        knownTypes.Add(typeof (MonsterCardActiveSkillLevelUpResult), 171);
        knownTypes.Add(typeof (MonsterCardSellRequest), 172);
        knownTypes.Add(typeof (MonsterCardSellResult), 173);
        knownTypes.Add(typeof (MonsterCardLockRequest), 174);
        knownTypes.Add(typeof (MonsterCardLockResult), 175);
        knownTypes.Add(typeof (MonsterCardSlotAddRequest), 176);
        knownTypes.Add(typeof (MonsterCardSlotAddResult), 177);
        knownTypes.Add(typeof (MonsterCardDeckAddRequest), 178);
        knownTypes.Add(typeof (MonsterCardDeckAddResult), 179);
        knownTypes.Add(typeof (MonsterCardSynthesisRequest), 180);
        knownTypes.Add(typeof (MonsterCardSynthesisResult), 181);
        knownTypes.Add(typeof (PlatformChangeRequest), 182);
        knownTypes.Add(typeof (PlatformChangeResult), 183);
        knownTypes.Add(typeof (PlatformOverwriteRequest), 184);
        knownTypes.Add(typeof (PlatformOverwriteResult), 185);
        knownTypes.Add(typeof (PostBoxReceiveRequest), 186);
        knownTypes.Add(typeof (PostBoxReceiveResult), 187);
        knownTypes.Add(typeof (PostBoxDataRequest), 188);
        knownTypes.Add(typeof (PostBoxDataResult), 189);
        knownTypes.Add(typeof (PVPDataRequest), 190);
        knownTypes.Add(typeof (PVPDataResult), 191);
        knownTypes.Add(typeof (PVPRankingRequest), 192);
        knownTypes.Add(typeof (PVPRankingResult), 193);
        knownTypes.Add(typeof (PVPUserRankingRequest), 194);
        knownTypes.Add(typeof (PVPUserRankingResult), 195);
        knownTypes.Add(typeof (PVPMatchRequest), 196);
        knownTypes.Add(typeof (PVPMatchResult), 197);
        knownTypes.Add(typeof (PVPEnterRequest), 198);
        knownTypes.Add(typeof (PVPEnterResult), 199);
        knownTypes.Add(typeof (PVPClearRequest), 200);
        knownTypes.Add(typeof (PVPClearResult), 201);
        knownTypes.Add(typeof (RankingRewardCheckRequest), 202);
        knownTypes.Add(typeof (RankingRewardCheckResult), 203);
        knownTypes.Add(typeof (RankingRewardRequest), 204);
        knownTypes.Add(typeof (RankingRewardResult), 205);
        knownTypes.Add(typeof (PlayerDataRequest), 206);
        knownTypes.Add(typeof (PlayerDataResult), 207);
        knownTypes.Add(typeof (SocialDataRequest), 208);
        knownTypes.Add(typeof (SocialDataResult), 209);
        knownTypes.Add(typeof (SpinboardUnlockRequest), 210);
        knownTypes.Add(typeof (SpinboardUnlockResult), 211);
        knownTypes.Add(typeof (SpinboardEquipRequest), 212);
        knownTypes.Add(typeof (SpinboardEquipResult), 213);
        knownTypes.Add(typeof (StoreDataRequest), 214);
        knownTypes.Add(typeof (StoreDataResult), 215);
        knownTypes.Add(typeof (StoreUpdateRequest), 216);
        knownTypes.Add(typeof (StoreUpdateResult), 217);
        knownTypes.Add(typeof (StoreStockBuyRequest), 218);
        knownTypes.Add(typeof (StoreStockBuyResult), 219);
        knownTypes.Add(typeof (StoreSlotUnlockRequest), 220);
        knownTypes.Add(typeof (StoreSlotUnlockResult), 221);
        knownTypes.Add(typeof (StorePackageDataRequest), 222);
        knownTypes.Add(typeof (StorePackageDataResult), 223);
        knownTypes.Add(typeof (StoreSummonDataRequest), 224);
        knownTypes.Add(typeof (StoreSummonDataResult), 225);
        knownTypes.Add(typeof (StoreSummonStockBuyRequest), 226);
        knownTypes.Add(typeof (StoreSummonStockBuyResult), 227);
        knownTypes.Add(typeof (TutorialStartRequest), 228);
        knownTypes.Add(typeof (TutorialStartResult), 229);
        knownTypes.Add(typeof (TutorialClearRequest), 230);
        knownTypes.Add(typeof (TutorialClearResult), 231);
        knownTypes.Add(typeof (TutorialSkipRequest), 232);
        knownTypes.Add(typeof (TutorialSkipResult), 233);
        knownTypes.Add(typeof (UserChangeProfileMonsterCardRequest), 234);
        knownTypes.Add(typeof (UserChangeProfileMonsterCardResult), 235);
        knownTypes.Add(typeof (UserSkillLevelUpRequest), 236);
        knownTypes.Add(typeof (UserSkillLevelUpResult), 237);
        knownTypes.Add(typeof (VipDataRequest), 238);
        knownTypes.Add(typeof (VipDataResult), 239);
        knownTypes.Add(typeof (VipBenefitUseRequest), 240);
        knownTypes.Add(typeof (VipBenefitUseResult), 241);
        // From key 242 through 309 each entry is a standalone Info type with no request/result
        // pairing. For example, MonsterInfo takes key 277, and the pair type at key 319 uses it as
        // its value type.
        knownTypes.Add(typeof (AttendanceInfo), 242);
        knownTypes.Add(typeof (BattleComicsCouponInfo), 243);
        knownTypes.Add(typeof (BattleFieldRaidInfo), 244);
        knownTypes.Add(typeof (BattleInfiniteInfo), 245);
        knownTypes.Add(typeof (BuffInfo), 246);
        knownTypes.Add(typeof (CharacterComboInfo), 247);
        knownTypes.Add(typeof (CharacterInfo), 248);
        knownTypes.Add(typeof (CouponGroupUsedInfo), 249);
        knownTypes.Add(typeof (CouponInfo), 250);
        knownTypes.Add(typeof (DungeonClearInfo), 251);
        knownTypes.Add(typeof (DungeonInfo), 252);
        knownTypes.Add(typeof (DungeonValidationInfo), 253);
        knownTypes.Add(typeof (EpisodeClearRewardInfo), 254);
        knownTypes.Add(typeof (EquipmentInfo), 255);
        knownTypes.Add(typeof (EquipmentAbilityInfo), 256);
        knownTypes.Add(typeof (EventWordCollectRewardInfo), 257);
        knownTypes.Add(typeof (ExploreInfo), 258);
        knownTypes.Add(typeof (FriendInfo), 259);
        knownTypes.Add(typeof (GuildInfo), 260);
        knownTypes.Add(typeof (GuildMemberInfo), 261);
        knownTypes.Add(typeof (GuildNoticeInfo), 262);
        knownTypes.Add(typeof (GuildJoinInfo), 263);
        knownTypes.Add(typeof (GuildAttendanceInfo), 264);
        knownTypes.Add(typeof (GuildRaidInfo), 265);
        knownTypes.Add(typeof (GuildRaidRewardInfo), 266);
        knownTypes.Add(typeof (HelperEncdInfo), 267);
        knownTypes.Add(typeof (HelperInfo), 268);
        knownTypes.Add(typeof (ItemInfo), 269);
        knownTypes.Add(typeof (LoginEventInfo), 270);
        knownTypes.Add(typeof (LoginEventReceiveInfo), 271);
        knownTypes.Add(typeof (MissionInfo), 272);
        knownTypes.Add(typeof (MonsterCardCollectionInfo), 273);
        knownTypes.Add(typeof (MonsterCardCollectionLevelInfo), 274);
        knownTypes.Add(typeof (MonsterCardDeckInfo), 275);
        knownTypes.Add(typeof (MonsterCardInfo), 276);
        // MonsterInfo is registered on its own here as well as appearing inside the closed generic
        // pair at key 319. Those are two distinct Type objects, so they get separate keys.
        knownTypes.Add(typeof (MonsterInfo), 277);
        knownTypes.Add(typeof (PlayerInfo), 278);
        knownTypes.Add(typeof (PlayerRawInfo), 279);
        knownTypes.Add(typeof (PackagePurchaseInfo), 280);
        knownTypes.Add(typeof (PackageInstanceInfo), 281);
        knownTypes.Add(typeof (PurchaseEventGroupInfo), 282);
        knownTypes.Add(typeof (PurchaseEventInfo), 283);
        knownTypes.Add(typeof (PurchaseEventReceiveInfo), 284);
        knownTypes.Add(typeof (PurchaseTransactionInfo), 285);
        knownTypes.Add(typeof (PVPInfo), 286);
        knownTypes.Add(typeof (PVPMatchInfo), 287);
        knownTypes.Add(typeof (RankingInfo), 288);
        knownTypes.Add(typeof (RewardContentInfo), 289);
        knownTypes.Add(typeof (SpinboardInfo), 290);
        knownTypes.Add(typeof (StorePackageInfo), 291);
        knownTypes.Add(typeof (StoreSummonFreeInfo), 292);
        knownTypes.Add(typeof (StoreSummonInfo), 293);
        knownTypes.Add(typeof (StoreSummonStockInfo), 294);
        knownTypes.Add(typeof (TimeEventInfo), 295);
        knownTypes.Add(typeof (UserSkillInfo), 296);
        knownTypes.Add(typeof (PostInfo), 297);
        knownTypes.Add(typeof (RewardBoxInfo), 298);
        knownTypes.Add(typeof (RewardClaimResultInfo), 299);
        knownTypes.Add(typeof (RewardInfo), 300);
        knownTypes.Add(typeof (RewardResultInfo), 301);
        knownTypes.Add(typeof (StoreInfo), 302);
        knownTypes.Add(typeof (StockBoxInfo), 303);
        knownTypes.Add(typeof (StoreStockInfo), 304);
        knownTypes.Add(typeof (TutorialInfo), 305);
        knownTypes.Add(typeof (UserBasicInfo), 306);
        knownTypes.Add(typeof (UserTrackingInfo), 307);
        knownTypes.Add(typeof (VipBenefitInfo), 308);
        knownTypes.Add(typeof (WaveInfo), 309);
        // Keys 310 through 318 cover the authentication, join and login data types. LoginRequest
        // and LoginResult at 313 and 314 fall on odd and even keys, the reverse of the pairing
        // used from 4 to 241.
        knownTypes.Add(typeof (RequestAuthenticationData), 310);
        knownTypes.Add(typeof (JoinRequestData), 311);
        knownTypes.Add(typeof (JoinResultData), 312);
        knownTypes.Add(typeof (LoginRequest), 313);
        knownTypes.Add(typeof (LoginResult), 314);
        knownTypes.Add(typeof (PlatformAuthenticationData), 315);
        knownTypes.Add(typeof (DcAuthenticationData), 316);
        knownTypes.Add(typeof (GoogleAuthenticationData), 317);
        knownTypes.Add(typeof (FacebookAuthenticationData), 318);
        // This is the only generic type in the table and the last key handed out. typeof on a
        // closed generic produces a Type that matches only that exact combination, so a
        // KeyValuePair with any other key or value type is not found under this entry. _319 is the
        // reader for this type, and the shared number 319 ties the two together.
        knownTypes.Add(typeof(System.Collections.Generic.KeyValuePair<System.Int32, global::WelriMex.Logic.MonsterInfo>), 319);
    }
    /// <summary>
    /// Adds no work of its own beyond the base TypeModel construction. By the time it runs, the
    /// static constructor has already filled knownTypes, so every instance sees the same complete
    /// table.
    /// </summary>
    public ProtobufSerializer()
    {
    }
}
