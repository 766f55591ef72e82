// Part of the game server stand-in (see GameServer.cs): one handler per request type the client sends,
// each computing its result from the request and the account's state. What a request costs is taken,
// what it gives is added, and what is not allowed is refused with its RequestErrorType.
using System;
using System.Collections.Generic;
using System.Linq;
using WelriMex.Auth;
using WelriMex.Logic;
using WelriMex.Network;

namespace WelriMex.GameServer
{
	public class Handler
	{
		public Type m_requestType;
		public Func<Account, object, IMessage> m_handle;
	}

	public partial class World
	{
		public readonly Dictionary<MessageType, Handler> Handlers = new Dictionary<MessageType, Handler>();
		readonly Dictionary<string, bool> m_coupons = new Dictionary<string, bool>();
		readonly HashSet<string> m_couponDevices = new HashSet<string>();
		// Coupon codes the stand-in knows, with the package_table id each gives: GAMESERVER_COUPONS,
		// "CODE=PACKAGE" pairs separated by commas.
		readonly Dictionary<string, long> m_settingCoupons = ( Environment.GetEnvironmentVariable( "GAMESERVER_COUPONS" ) ?? string.Empty ).Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries )
			.Select( x => x.Split( '=' ) ).Where( x => 2 == x.Length ).ToDictionary( x => x[0].Trim(), x => long.Parse( x[1] ) );

		// Store id (the client's StoreIDType) -> StoreType (kCurrency 1, kBlackMarket 2, kSocial 3,
		// kGuild 4); a store's stocks are its rows of product.xml (product id = store id * 100 + slot).
		// A cost in real cash (101) is sold only through the platform store, so not here.
		static readonly Dictionary<uint, int> ms_stores = new Dictionary<uint, int>
		{
			{ 1, 1 }, { 2, 1 }, { 3, 1 }, { 5, 2 }, { 8, 3 }, { 9, 4 }, { 10, 4 }, { 11, 4 },
		};

		void on<T>( MessageType type, Func<Account, T, IMessage> handle )
		{
			Handlers[type] = new Handler { m_requestType = typeof( T ), m_handle = ( a, message ) => handle( a, (T)message ) };
		}

		public World( Tables tables )
		{
			m_tables = tables;
			// user
			on<GameLandingUserDataRequest>( MessageType.kGameLandingUserDataRequest, ( a, r ) => landing( a ) );
			on<CharacterUnlockRequest>( MessageType.kCharacterUnlockRequest, characterUnlock );
			on<CharacterChangeRequest>( MessageType.kCharacterChangeRequest, ( a, r ) =>
			{
				check( a.m_data.characterInfos.Exists( x => x.characterId == r.characterId ), RequestErrorType.kCharacterNotExists );
				check( a.User.gameCharacter != r.characterId, RequestErrorType.kCharacterAlreadyEquiped );
				a.User.gameCharacter = r.characterId;
				return new CharacterChangeResult();
			} );
			on<UserChangeProfileMonsterCardRequest>( MessageType.kUserChangeProfileMonsterCardRequest, ( a, r ) =>
			{
				check( null != a.Card( r.monsterCardId ), RequestErrorType.kMonsterCardNotExists );
				a.User.profileMonsterCard = r.monsterCardId;
				return new UserChangeProfileMonsterCardResult();
			} );
			on<UserSkillLevelUpRequest>( MessageType.kUserSkillLevelUpRequest, ( a, r ) =>
			{
				check( 0 != r.skillId, RequestErrorType.kUserSkillInvalidId );
				UserSkillInfo skill = a.m_data.userSkillInfos.Find( x => x.skillId == r.skillId );
				check( r.level == ( null == skill ? 1 : skill.level + 1 ), RequestErrorType.kUserSkillInvalidLevel );
				pay( a, kGold, 100 * r.level );
				if( null == skill )
				{
					a.m_data.userSkillInfos.Add( skill = new UserSkillInfo { skillId = r.skillId } );
				}
				skill.level = r.level;
				return new UserSkillLevelUpResult();
			} );
			on<TutorialStartRequest>( MessageType.kTutorialStartRequest, ( a, r ) =>
			{
				check( 0 != r.tutorialId, RequestErrorType.kTutorialInvalidId );
				// A tutorial started but not cleared is played again from its start at the next login.
				TutorialInfo tutorial = a.m_data.tutorialInfos.Find( x => x.tutorialId == r.tutorialId );
				check( null == tutorial || 1 == tutorial.state, RequestErrorType.kTutorialAlreadyStart );
				if( null == tutorial )
				{
					a.m_data.tutorialInfos.Add( tutorial = new TutorialInfo { tutorialId = r.tutorialId, state = 1 } );
				}
				return new TutorialStartResult { tutorial = tutorial, material = snapshot( a ) };
			} );
			on<TutorialClearRequest>( MessageType.kTutorialClearRequest, ( a, r ) =>
			{
				TutorialInfo tutorial = a.m_data.tutorialInfos.Find( x => x.tutorialId == r.tutorialId );
				check( null != tutorial, RequestErrorType.kTutorialInvalidId );
				check( 1 == tutorial.state, RequestErrorType.kTutorialInvalidState );
				tutorial.state = 2;
				return new TutorialClearResult();
			} );
			on<TutorialSkipRequest>( MessageType.kTutorialSkipRequest, ( a, r ) =>
			{
				a.m_data.tutorialInfos.ForEach( x => x.state = 2 );
				return new TutorialSkipResult { clearTutorialInfos = a.m_data.tutorialInfos };
			} );
			on<VipDataRequest>( MessageType.kVipDataRequest, ( a, r ) =>
			{
				a.m_vipBenefits.ForEach( x => refill( a, x ) );
				return new VipDataResult { grade = a.User.vipGrade, vipInfos = a.m_vipBenefits };
			} );
			on<VipBenefitUseRequest>( MessageType.kVipBenefitUseRequest, ( a, r ) =>
			{
				check( 0 < a.User.vipGrade, RequestErrorType.kVipNotExists );
				VipBenefitInfo benefit = a.m_vipBenefits.Find( x => x.benefitType == r.benefitType );
				check( null != benefit, RequestErrorType.kVipInvalidId );
				refill( a, benefit );
				check( 0 < benefit.value, RequestErrorType.kVipBenefitValueNotEnough );
				benefit.value--;
				return new VipBenefitUseResult();
			} );
			on<AttendanceRewardRequest>( MessageType.kAttendanceRewardRequest, attendanceReward );
			on<PlatformChangeRequest>( MessageType.kPlatformChangeRequest, ( a, r ) => { bindPlatform( a, r.authData, false ); return new PlatformChangeResult(); } );
			on<PlatformOverwriteRequest>( MessageType.kPlatformOverwriteRequest, ( a, r ) => { bindPlatform( a, r.authData, true ); return new PlatformOverwriteResult(); } );

			// mail, missions, coupons, events
			on<PostBoxDataRequest>( MessageType.kPostBoxDataRequest, ( a, r ) =>
			{
				a.m_data.postInfos.RemoveAll( x => x.expireDateTimestamp < Now );
				return new PostBoxDataResult { postList = a.m_data.postInfos };
			} );
			on<PostBoxReceiveRequest>( MessageType.kPostBoxReceiveRequest, ( a, r ) =>
			{
				List<PostInfo> posts = ( r.posts ?? new List<ulong>() ).Select( id => a.m_data.postInfos.Find( x => x.postId == id ) ).ToList();
				check( false == posts.Contains( null ), RequestErrorType.kPostNotExists );
				check( posts.All( x => x.expireDateTimestamp >= Now ), RequestErrorType.kPostExpired );
				posts.ForEach( x => a.m_data.postInfos.Remove( x ) );
				return new PostBoxReceiveResult { rewardResult = give( a, posts.Where( x => null != x.reward ).Select( x => x.reward ) ) };
			} );
			on<MissionDataRequest>( MessageType.kMissionDataRequest, ( a, r ) =>
			{
				foreach( MissionInfo daily in a.m_missions.Where( x => 0 != x.expireTimestamp && x.expireTimestamp < Now ) )
				{
					daily.currentValue = 0;
					daily.isCleared = false;
					daily.expireTimestamp = ( Now / kDay + 1 ) * kDay;
				}
				return new MissionDataResult { missionList = a.m_missions };
			} );
			on<MissionClearRequest>( MessageType.kMissionClearRequest, ( a, r ) =>
			{
				MissionInfo mission = a.m_missions.Find( x => x.missionId == r.missionId );
				check( null != mission, RequestErrorType.kMissionNotExists );
				check( false == mission.isCleared, RequestErrorType.kMissionAlreadyCleared );
				check( mission.currentValue >= mission.clearValue, RequestErrorType.kMissionNotCleared );
				mission.isCleared = true;
				MissionInfo next = null;
				string following = m_tables.Row( "mission" ).Where( x => mission.missionId == Tables.Int( (Dictionary<string, object>)x.Value, "pre_mission" ) ).Select( x => x.Key ).FirstOrDefault();
				if( 3 == mission.missionType && null != following )
				{
					next = newMission( uint.Parse( following ) );
					a.m_missions.Remove( mission );
					a.m_missions.Add( next );
				}
				return new MissionClearResult { nextMission = next, rewardResult = give( a, packageRewards( Tables.Int( m_tables.Row( "mission", mission.missionId ), "reward_ID" ) ) ) };
			} );
			on<CouponUseRequest>( MessageType.kCouponUseRequest, ( a, r ) =>
			{
				// A code of the setting gives its package once to each account.
				long package;
				if( null != r.coupon && m_settingCoupons.TryGetValue( r.coupon, out package ) )
				{
					check( a.m_coupons.Add( r.coupon ), RequestErrorType.kCouponAlreadyUsedKey );
					packageRewards( package ).ForEach( x => sendPost( a, "coupon", x ) );
					return new CouponUseResult();
				}
				check( null != r.coupon && m_coupons.ContainsKey( r.coupon ), RequestErrorType.kCouponInvalidKey );
				check( false == m_coupons[r.coupon], RequestErrorType.kCouponAlreadyUsedKey );
				m_coupons[r.coupon] = true;
				sendPost( a, "coupon", reward( kRewardCash, 0, 30 ) );
				return new CouponUseResult();
			} );
			on<BattleComicsCouponRequest>( MessageType.kBattleComicsCouponRequest, ( a, r ) =>
			{
				check( m_couponDevices.Add( r.deviceId ?? string.Empty ), RequestErrorType.kBattleComicsCouponAlreadyReceivedByDevice );
				string coupon = Guid.NewGuid().ToString( "N" ).Substring( 0, 12 ).ToUpperInvariant();
				m_coupons.Add( coupon, false );
				return new BattleComicsCouponResult { coupon = coupon };
			} );
			on<CBTCouponRequest>( MessageType.kCBTCouponRequest, ( a, r ) =>
			{
				check( false == a.m_cbtCoupon, RequestErrorType.kCBTCouponAlreadyRequested );
				a.m_cbtCoupon = true;
				sendPost( a, "cbt", reward( kRewardCash, 0, 100 ) );
				return new CBTCouponResult();
			} );
			// event_wordcollect.xml: a word's letters (items, one each) are given up for its reward
			// package, sent to the post box, at most reward_count times (UIEventLetter).
			on<EventWordCollectRewardRequest>( MessageType.kEventWordCollectRewardRequest, ( a, r ) =>
			{
				Dictionary<string, object> collect = m_tables.Row( "event_wordcollect", r.eventId );
				check( null != collect, RequestErrorType.kEventWordCollectInvalidId );
				Dictionary<string, object> word = ( (List<object>)collect["event_wordcollect_list"] ).Cast<Dictionary<string, object>>().FirstOrDefault( x => Tables.Int( x, "word" ) == r.word );
				check( null != word, RequestErrorType.kEventWordCollectInvalidWord );
				EventWordCollectRewardInfo claimed = a.m_data.eventWordCollectRewardInfos.Find( x => x.eventId == r.eventId && x.word == r.word );
				check( null == claimed || claimed.count < Tables.Int( word, "reward_count" ), RequestErrorType.kEventWordCollectAlreadyReceivedMax );
				List<uint> letters = Enumerable.Range( 1, 8 ).Select( i => (uint)Tables.Int( word, "letter" + i ) ).Where( x => 0 != x ).ToList();
				check( letters.All( x => a.m_data.itemInfos.Exists( y => y.dataId == x && y.count >= letters.Count( z => z == x ) ) ), RequestErrorType.kItemNotEnough );
				letters.ForEach( x => takeItem( a, x, 1 ) );
				if( null == claimed )
				{
					a.m_data.eventWordCollectRewardInfos.Add( claimed = new EventWordCollectRewardInfo { eventId = r.eventId, word = r.word } );
				}
				claimed.count++;
				packageRewards( Tables.Int( word, "reward" ) ).ForEach( x => sendPost( a, "event", x ) );
				return new EventWordCollectRewardResult();
			} );
			on<RankingRewardCheckRequest>( MessageType.kRankingRewardCheckRequest, ( a, r ) =>
			{
				RankingInfo entry;
				long package = rankingReward( a, r.rankingType, out entry );
				return new RankingRewardCheckResult { isAvailable = 0 != package, score = null == entry ? 0 : (uint)entry.score, ranking = null == entry ? 0 : entry.ranking };
			} );
			on<RankingRewardRequest>( MessageType.kRankingRewardRequest, ( a, r ) =>
			{
				RankingInfo entry;
				long package = rankingReward( a, r.rankingType, out entry );
				check( 0 != package, RequestErrorType.kRankingRewardNotAvailable );
				a.m_rankingRewards[r.rankingType] = Now / ( 7 * kDay );
				packageRewards( package ).ForEach( x => sendPost( a, "ranking", x ) );
				return new RankingRewardResult { rewardPackageId = (int)package };
			} );

			// store and purchases
			on<StoreDataRequest>( MessageType.kStoreDataRequest, ( a, r ) =>
			{
				foreach( uint storeId in ms_stores.Keys.Where( x => ms_stores[x] == r.storeType && false == a.m_stores.Exists( s => s.storeId == x ) ) )
				{
					a.m_stores.Add( newStore( storeId ) );
				}
				return new StoreDataResult { storeList = a.m_stores.Where( x => x.storeType == r.storeType ).ToList() };
			} );
			on<StoreUpdateRequest>( MessageType.kStoreUpdateRequest, ( a, r ) =>
			{
				StoreInfo store = a.m_stores.Find( x => x.storeId == r.storeId );
				check( null != store, RequestErrorType.kStoreNotExists );
				check( r.isForce || store.expireTimestamp <= Now, RequestErrorType.kStoreNotExpired );
				if( r.isForce && false == r.isVip )
				{
					pay( a, (int)store.renewCostId, store.renewCostValue );
				}
				a.m_stores[a.m_stores.IndexOf( store )] = store = newStore( store.storeId );
				return new StoreDataResult { storeList = new List<StoreInfo> { store } };
			} );
			on<StoreStockBuyRequest>( MessageType.kStoreStockBuyRequest, ( a, r ) =>
			{
				StoreInfo store = a.m_stores.Find( x => x.storeId == r.storeId );
				check( null != store, RequestErrorType.kStoreNotExists );
				StoreStockInfo stock = store.stockBoxInfo.stockList.Find( x => x.productId == r.productId );
				check( null != stock, RequestErrorType.kStoreStockNotExists );
				check( 0 < stock.stock, RequestErrorType.kStoreStockSoldOut );
				check( 101 != stock.costType, RequestErrorType.kStoreInvalidCurrencyType );
				checkSlots( a, stock.rewardBox.rewardList );
				pay( a, (int)stock.costType, stock.costValue );
				stock.stock--;
				return new StoreStockBuyResult { rewardResult = give( a, stock.rewardBox.rewardList ) };
			} );
			on<StoreSlotUnlockRequest>( MessageType.kStoreSlotUnlockRequest, ( a, r ) =>
			{
				StoreInfo store = a.m_stores.Find( x => x.storeId == r.storeId );
				check( null != store, RequestErrorType.kStoreNotExists );
				List<StoreStockInfo> stocks = store.stockBoxInfo.stockList;
				check( r.slotPos == stocks.Count + 1 && stocks.Count < 8 && null != m_tables.Row( "product", r.storeId * 100 + r.slotPos ), RequestErrorType.kStoreInvalidSlot );
				pay( a, r.isCash ? kCash : kGold, r.isCash ? 20 * stocks.Count : 2000 * stocks.Count );
				StoreStockInfo stock = newStock( store.storeId, r.slotPos );
				stocks.Add( stock );
				return new StoreSlotUnlockResult { storeStock = stock };
			} );
			on<StoreSummonDataRequest>( MessageType.kStoreSummonDataRequest, ( a, r ) => new StoreSummonDataResult { storeSummonList = new List<StoreSummonInfo> { summonStore( a ) } } );
			on<StoreSummonStockBuyRequest>( MessageType.kStoreSummonStockBuyRequest, ( a, r ) =>
			{
				check( 1 == r.storeSummonId, RequestErrorType.kStoreSummonInvalidId );
				StoreSummonStockInfo stock = summonStore( a ).stockList.Find( x => x.button == r.button );
				check( null != stock, RequestErrorType.kStoreSummonStockNotExists );
				int count = 3 == r.button ? 11 : 1;
				check( a.m_data.monsterCardInfos.Count + count <= a.User.monstercardSlot, RequestErrorType.kUserMonsterCardSlotNotEnough );
				if( r.isFree )
				{
					check( stock.freeable, RequestErrorType.kStoreSummonFreeNotAllow );
					check( a.m_freeSummon <= Now, RequestErrorType.kStoreSummonFreeNotTime );
					a.m_freeSummon = Now + kDay;
				}
				else
				{
					pay( a, (int)stock.costType, stock.costValue );
				}
				return new StoreSummonStockBuyResult { rewardResult = give( a, Enumerable.Range( 0, count ).Select( x => reward( kRewardMonsterCard, (ulong)m_random.Next( 1, 11 ), 1 ) ).ToList() ), coolTime = Math.Max( 0, a.m_freeSummon - Now ) };
			} );
			// One package (IAP 1, the event store's tab 1), bought at most once; it is never paid here.
			on<StorePackageDataRequest>( MessageType.kStorePackageDataRequest, ( a, r ) => new StorePackageDataResult { storePackageList = new List<StorePackageInfo>
			{
				new StorePackageInfo { packageId = 1, iapId = 1, name = "package", tabType = 1, buyType = 2, buyValue = 1, buyCount = a.m_data.purchasedIAPInfos.Where( x => 1 == x.packageId ).Select( x => x.count ).FirstOrDefault(), startTimestamp = Now / kDay * kDay, endTimestamp = ( Now / kDay + 30 ) * kDay },
			} } );
			on<PurchaseReadyRequest>( MessageType.kPurchaseReadyRequest, ( a, r ) => new PurchaseReadyResult { developerPayload = Guid.NewGuid().ToString( "N" ) } );
			on<PurchaseValidationRequest>( MessageType.kPurchaseValidationRequest, ( a, r ) =>
			{
				throw new Refusal( RequestErrorType.kPurchaseInvalidReceipt );
			} );

			// items and equipment
			on<ItemSellRequest>( MessageType.kItemSellRequest, ( a, r ) =>
			{
				List<ItemInfo> items = r.targetItemList ?? new List<ItemInfo>();
				items.ForEach( x => check( a.m_data.itemInfos.Exists( y => y.dataId == x.dataId && y.count >= x.count ), RequestErrorType.kItemNotEnough ) );
				items.ForEach( x => takeItem( a, x.dataId, x.count ) );
				int gold = (int)items.Sum( x => Tables.Int( m_tables.Row( "item", x.dataId ), "price" ) * x.count );
				a.User.gold += (ulong)gold;
				return new ItemSellResult { earnedGold = gold };
			} );
			on<ItemUseRequest>( MessageType.kItemUseRequest, ( a, r ) =>
			{
				check( null != r.itemUseInfo && 0 < r.itemUseInfo.count, RequestErrorType.kInvalidRequestData );
				takeItem( a, r.itemUseInfo.dataId, r.itemUseInfo.count );
				return new ItemUseResult { rewardResult = snapshot( a ) };
			} );
			on<ItemCraftRequest>( MessageType.kItemCraftRequest, ( a, r ) =>
			{
				// craft.xml: materials and gold per count; the client takes the result as the item
				// result_value names (UIItemCraft) and adds the answer's itemList.
				Dictionary<string, object> craft = m_tables.Row( "craft", r.craftId );
				check( null != craft, RequestErrorType.kItemInvalidCraftId );
				check( 0 < r.count, RequestErrorType.kInvalidRequestData );
				List<ItemInfo> materials = Enumerable.Range( 1, 5 ).Where( i => 0 != Tables.Int( craft, "material" + i ) ).Select( i => new ItemInfo( (uint)Tables.Int( craft, "material" + i ), (uint)( Tables.Int( craft, "material" + i + "_count" ) * r.count ) ) ).ToList();
				materials.ForEach( x => check( a.m_data.itemInfos.Exists( y => y.dataId == x.dataId && y.count >= x.count ), RequestErrorType.kItemNotEnough ) );
				pay( a, kGold, Tables.Int( craft, "cost" ) * r.count );
				materials.ForEach( x => takeItem( a, x.dataId, x.count ) );
				return new ItemCraftResult { rewardResult = give( a, reward( kRewardItem, (ulong)Tables.Int( craft, "result_value" ), r.count ) ) };
			} );
			on<EquipmentEnhanceRequest>( MessageType.kEquipmentEnhanceRequest, ( a, r ) =>
			{
				EquipmentInfo equipment = a.Equipment( r.equipId );
				check( null != equipment, RequestErrorType.kEquipmentNotExists );
				Dictionary<string, object> data = m_tables.Row( "equipment", equipment.dataId );
				Dictionary<string, object> step = m_tables.Row( "equip_enhance", Tables.Int( data, "enhance_ID" ), equipment.level );
				check( equipment.level < Tables.Int( data, "enhance_level_max" ) && null != step, RequestErrorType.kEquipmentLevelMax );
				List<ItemInfo> materials = stepMaterials( a, step );
				pay( a, kGold, Tables.Int( step, "gold_cost" ) );
				materials.ForEach( x => takeItem( a, x.dataId, x.count ) );
				equipment.level++;
				// Each ability rises by a value in its equip_ability.xml range, as the enhance view shows.
				foreach( EquipmentAbilityInfo ability in equipment.ability.Where( x => 0 != x.abilityId ) )
				{
					Dictionary<string, object> rise = m_tables.Row( "equip_ability", ability.abilityId );
					ability.stat += (uint)m_random.Next( (int)Tables.Int( rise, "level_up_value_min" ), (int)Tables.Int( rise, "level_up_value_max" ) + 1 );
				}
				return new EquipmentEnhanceResult { enhancedEquip = equipment };
			} );
			on<EquipmentEquipRequest>( MessageType.kEquipmentEquipRequest, ( a, r ) =>
			{
				EquipmentInfo equipment = a.Equipment( r.equipId );
				MonsterCardInfo card = a.Card( r.monsterCardId );
				check( null != equipment, RequestErrorType.kEquipmentNotExists );
				check( 0 == r.monsterCardId || null != card, RequestErrorType.kMonsterCardNotExists );
				foreach( MonsterCardInfo holder in a.m_data.monsterCardInfos.Where( x => x.equip == r.equipId ) )
				{
					holder.equip = 0;
				}
				if( null != card )
				{
					// The piece worn before leaves the bag, as the client removes it (UserMonsterCardBag).
					EquipmentInfo previous = a.Equipment( card.equip );
					if( null != previous )
					{
						a.m_data.equipmentInfos.Remove( previous );
					}
					card.equip = r.equipId;
				}
				equipment.equiped = null != card;
				return new EquipmentEquipResult();
			} );
			on<EquipmentSellRequest>( MessageType.kEquipmentSellRequest, ( a, r ) =>
			{
				List<EquipmentInfo> equipments = ( r.equipIds ?? new List<ulong>() ).Select( a.Equipment ).ToList();
				check( false == equipments.Contains( null ), RequestErrorType.kEquipmentNotExists );
				check( false == equipments.Exists( x => x.equiped ), RequestErrorType.kEquipmentAlreadyEquiped );
				equipments.ForEach( x => a.m_data.equipmentInfos.Remove( x ) );
				return new EquipmentSellResult { rewardResult = give( a, reward( kRewardGold, 0, (int)equipments.Sum( x => Tables.Int( m_tables.Row( "equipment", x.dataId ), "sell_price" ) ) ) ) };
			} );
			on<EquipmentSlotAddRequest>( MessageType.kEquipmentSlotAddRequest, ( a, r ) =>
			{
				check( a.User.equipmentSlot < m_tables.Global( "equipment_inventory_slot_max" ), RequestErrorType.kEquipmentSlotAddMaxLimit );
				pay( a, kCash, slotPrice( a.User.equipmentSlot, "equipment" ) );
				a.User.equipmentSlot += (uint)m_tables.Global( "equipment_inventory_slot_increment" );
				return new EquipmentSlotAddResult();
			} );
			on<SpinboardUnlockRequest>( MessageType.kSpinboardUnlockRequest, ( a, r ) =>
			{
				check( null != m_tables.Row( "spinboard", r.dataId ), RequestErrorType.kSpinboardInvalidDataId );
				Dictionary<string, object> step = m_tables.Row( "spinboard", r.dataId, Math.Max( 1, r.level ) );
				check( null != step, RequestErrorType.kSpinboardInvalidLevel );
				SpinboardInfo board = a.m_data.spinboardInfos.Find( x => x.dataId == r.dataId );
				check( null == board || board.level < r.level, RequestErrorType.kSpinboardAlreadyExists );
				check( ( null == board ? 0 : board.level ) + 1 == Math.Max( 1, r.level ), RequestErrorType.kSpinboardLevelNotMatched );
				List<ItemInfo> materials = stepMaterials( a, step );
				pay( a, (int)Tables.Int( step, "cost_type" ), Tables.Int( step, "cost" ) );
				materials.ForEach( x => takeItem( a, x.dataId, x.count ) );
				if( null == board )
				{
					a.m_data.spinboardInfos.Add( board = new SpinboardInfo { spinboardId = nextId(), dataId = r.dataId } );
				}
				board.level = Math.Max( 1, r.level );
				return new SpinboardUnlockResult { spinboardInfo = board };
			} );
			on<SpinboardEquipRequest>( MessageType.kSpinboardEquipRequest, ( a, r ) =>
			{
				check( a.m_data.spinboardInfos.Exists( x => x.spinboardId == r.spinboardId ), RequestErrorType.kSpinboardNotExsits );
				check( a.User.spinboard != r.spinboardId, RequestErrorType.kSpinboardAlreadyEquiped );
				a.User.spinboard = r.spinboardId;
				return new SpinboardEquipResult();
			} );

			// monster cards
			on<MonsterCardEquipRequest>( MessageType.kMonsterCardEquipRequest, ( a, r ) =>
			{
				check( a.m_decks.Contains( r.deckId ), RequestErrorType.kMonsterCardDeckNotExists );
				check( 0 == r.cardId || null != a.Card( r.cardId ), RequestErrorType.kMonsterCardNotExists );
				a.m_data.monsterCardDeckInfos.RemoveAll( x => x.deckId == r.deckId && ( x.symbol == r.pos || x.cardId == r.cardId ) );
				if( 0 != r.cardId )
				{
					a.m_data.monsterCardDeckInfos.Add( new MonsterCardDeckInfo { deckId = r.deckId, symbol = r.pos, cardId = r.cardId, equipTimestamp = Now } );
				}
				return new MonsterCardEquipResult();
			} );
			on<MonsterCardEquipAllRequest>( MessageType.kMonsterCardEquipAllRequest, ( a, r ) =>
			{
				List<ulong> cardIds = r.cardIds ?? new List<ulong>();
				check( a.m_decks.Contains( r.deckId ), RequestErrorType.kMonsterCardDeckNotExists );
				check( cardIds.All( x => 0 == x || null != a.Card( x ) ), RequestErrorType.kMonsterCardNotExists );
				a.m_data.monsterCardDeckInfos.RemoveAll( x => x.deckId == r.deckId );
				for( int i = 0; i < cardIds.Count; i++ )
				{
					if( 0 != cardIds[i] )
					{
						a.m_data.monsterCardDeckInfos.Add( new MonsterCardDeckInfo { deckId = r.deckId, symbol = (uint)i + 1, cardId = cardIds[i], equipTimestamp = Now } );
					}
				}
				return new MonsterCardEquipAllResult();
			} );
			on<MonsterCardLevelUpRequest>( MessageType.kMonsterCardLevelUpRequest, ( a, r ) =>
			{
				MonsterCardInfo card = a.Card( r.cardId );
				check( null != card, RequestErrorType.kMonsterCardNotExists );
				List<MonsterCardInfo> materials = checkMaterials( a, r.cardId, r.materialList );
				List<ItemInfo> items = r.itemUseList ?? new List<ItemInfo>();
				items.ForEach( x => check( a.m_data.itemInfos.Exists( y => y.dataId == x.dataId && y.count >= x.count ), RequestErrorType.kItemNotEnough ) );
				check( 0 < materials.Count + items.Count, RequestErrorType.kMonsterCardMaterialNotExists );
				pay( a, kGold, materials.Sum( x => Tables.Int( m_tables.CardGrade( x.dataId, x.grade ), "feed_gold" ) ) );
				long exp = materials.Sum( feedExp ) + items.Sum( itemExp );
				materials.ForEach( x => a.m_data.monsterCardInfos.Remove( x ) );
				items.ForEach( x => takeItem( a, x.dataId, x.count ) );
				addCardExp( card, (uint)exp );
				return new MonsterCardLevelUpResult();
			} );
			on<MonsterCardGradeUpgradeRequest>( MessageType.kMonsterCardGradeUpgradeRequest, ( a, r ) =>
			{
				MonsterCardInfo card = a.Card( r.cardId );
				check( null != card, RequestErrorType.kMonsterCardNotExists );
				check( null != m_tables.CardGrade( card.dataId, card.grade + 1 ), RequestErrorType.kMonsterCardInvalidGrade );
				List<MonsterCardInfo> materials = checkMaterials( a, r.cardId, new List<ulong> { r.material } );
				pay( a, kGold, Tables.Int( m_tables.CardGrade( card.dataId, card.grade ), "grade_up_gold" ) );
				a.m_data.monsterCardInfos.Remove( materials[0] );
				card.grade++;
				return new MonsterCardGradeUpgradeResult();
			} );
			on<MonsterCardActiveSkillLevelUpRequest>( MessageType.kMonsterCardActiveSkillLevelUpRequest, ( a, r ) =>
			{
				MonsterCardInfo card = a.Card( r.cardId );
				check( null != card, RequestErrorType.kMonsterCardNotExists );
				Dictionary<string, object> grade = m_tables.CardGrade( card.dataId, card.grade );
				Dictionary<string, object> step = m_tables.Row( "skill_active", Tables.Int( grade, "active_skill" ), "skill_active_level", card.activeSkillLevel );
				check( card.activeSkillLevel < Tables.Int( grade, "skill_level_max" ) && null != step, RequestErrorType.kMonsterCardActiveSkillInvalidLevel );
				List<ItemInfo> materials = stepMaterials( a, step );
				pay( a, kGold, Tables.Int( step, "level_up_gold" ) );
				materials.ForEach( x => takeItem( a, x.dataId, x.count ) );
				card.activeSkillLevel++;
				return new MonsterCardActiveSkillLevelUpResult();
			} );
			on<MonsterCardSellRequest>( MessageType.kMonsterCardSellRequest, ( a, r ) =>
			{
				List<MonsterCardInfo> cards = checkMaterials( a, 0, r.targetList );
				cards.ForEach( x => a.m_data.monsterCardInfos.Remove( x ) );
				int gold = (int)cards.Sum( x => Tables.Int( m_tables.CardGrade( x.dataId, x.grade ), "sell_price" ) );
				a.User.gold += (ulong)gold;
				return new MonsterCardSellResult { earnedGold = gold };
			} );
			on<MonsterCardLockRequest>( MessageType.kMonsterCardLockRequest, ( a, r ) =>
			{
				MonsterCardInfo card = a.Card( r.cardId );
				check( null != card, RequestErrorType.kMonsterCardNotExists );
				check( card.cardLock != r.isLock, RequestErrorType.kMonsterCardLockAlreadyStated );
				card.cardLock = r.isLock;
				return new MonsterCardLockResult();
			} );
			on<MonsterCardSlotAddRequest>( MessageType.kMonsterCardSlotAddRequest, ( a, r ) =>
			{
				check( a.User.monstercardSlot < m_tables.Global( "card_inventory_slot_max" ), RequestErrorType.kMonsterCardSlotAddMaxLimit );
				pay( a, kCash, slotPrice( a.User.monstercardSlot, "card" ) );
				a.User.monstercardSlot += (uint)m_tables.Global( "card_inventory_slot_increment" );
				return new MonsterCardSlotAddResult();
			} );
			on<MonsterCardDeckAddRequest>( MessageType.kMonsterCardDeckAddRequest, ( a, r ) =>
			{
				check( false == a.m_decks.Contains( r.deckId ), RequestErrorType.kMonsterCardDeckAlreadyExists );
				// card_deck_max counts the story decks (ids below 11: 11 is the week deck, 21 and 22 PvP).
				check( a.m_decks.Count( x => x < 11 ) < m_tables.Global( "card_deck_max" ), RequestErrorType.kMonsterCardDeckMax );
				pay( a, kGold, m_tables.Global( "card_deck_cost" ) );
				a.m_decks.Add( r.deckId );
				return new MonsterCardDeckAddResult();
			} );
			on<MonsterCardSynthesisRequest>( MessageType.kMonsterCardSynthesisRequest, ( a, r ) =>
			{
				List<MonsterCardInfo> cards = checkMaterials( a, 0, r.targetList );
				check( 3 == cards.Count, RequestErrorType.kMonsterCardSynthesisMaterialCountInvalid );
				check( cards.All( x => x.grade == cards[0].grade && x.grade < 6 ), RequestErrorType.kMonsterCardSynthesisInvalidGrade );
				pay( a, kGold, m_tables.Global( "synthesis_" + cards[0].grade + "_to_" + ( cards[0].grade + 1 ) + "_cost" ) );
				cards.ForEach( x => a.m_data.monsterCardInfos.Remove( x ) );
				RewardResultInfo result = give( a, reward( kRewardMonsterCard, cards[m_random.Next( 3 )].dataId, 1 ) );
				result.monsterCardList[0].grade = cards[0].grade + 1;
				return new MonsterCardSynthesisResult { rewardResult = result };
			} );

			// expeditions
			on<ExploreDataRequestMessage>( MessageType.kExploreDataRequest, ( a, r ) => new ExploreDataResultMessage { exploreList = a.m_explores } );
			on<ExploreStartRequestMessage>( MessageType.kExploreStartRequest, ( a, r ) =>
			{
				ExploreInfo explore = a.m_explores.Find( x => x.exploreId == r.exploreId );
				check( null != explore, RequestErrorType.kExploreNotExists );
				check( 1 == explore.state, RequestErrorType.kExploreInvalidState );
				List<ulong> ids = new List<ulong> { r.member1, r.member2, r.member3, r.member4 }.Where( x => 0 != x ).ToList();
				check( 0 < ids.Count && ids.All( x => null != a.Card( x ) ), RequestErrorType.kMonsterCardNotExists );
				check( ids.All( x => 0 == a.Card( x ).explore ), RequestErrorType.kMonsterCardInExplore );
				Dictionary<string, object> quest = m_tables.Row( "explore_quest", explore.dataId );
				pay( a, kGold, Tables.Int( quest, "required_gold" ) );
				ids.ForEach( x => a.Card( x ).explore = explore.exploreId );
				explore.state = 2;
				// explore_quest's required_time is in minutes; cards below the quest's level add a tenth
				// of it per level short (UIExplorationDetailView.setExploration).
				long levels = ids.Sum( x => (long)a.Card( x ).level );
				int extra = (int)( Tables.Int( quest, "required_time" ) * 60 * ( ( Tables.Int( quest, "level" ) - levels ) * 0.1f ) );
				explore.expireTimstamp = Now + Tables.Int( quest, "required_time" ) * 60 + Math.Max( 0, extra );
				return new ExploreStartResultMessage { explore = explore };
			} );
			on<ExploreFinishRequestMessage>( MessageType.kExploreFinishRequest, ( a, r ) =>
			{
				ExploreInfo explore = a.m_explores.Find( x => x.exploreId == r.exploreId );
				check( null != explore, RequestErrorType.kExploreNotExists );
				check( 2 == explore.state, RequestErrorType.kExploreInvalidState );
				check( r.isCash || explore.expireTimstamp <= Now, RequestErrorType.kExploreNotFinish );
				long price = 0;
				if( explore.expireTimstamp > Now )
				{
					// One gem per started block of explore_complete_cost minutes left (UICave.OnClickCompleteNowButton).
					long block = m_tables.Global( "explore_complete_cost" ) * 60;
					long left = explore.expireTimstamp - Now;
					price = left / block + ( 0 < left % block ? 1 : 0 );
					check( a.User.cash >= price, RequestErrorType.kUserCashNotEnough );
				}
				uint exp = (uint)Tables.Int( m_tables.Row( "explore_quest", explore.dataId ), "character_exp" );
				foreach( MonsterCardInfo card in a.m_data.monsterCardInfos.Where( x => x.explore == explore.exploreId ) )
				{
					card.explore = 0;
					addCardExp( card, exp );
				}
				ExploreInfo next = newExplore( explore.slot );
				a.m_explores[a.m_explores.IndexOf( explore )] = next;
				RewardResultInfo result = give( a, explore.reward.rewardList );
				// Paid after the totals the answer carries: the client takes the price off them itself (UICave.OnClickCompleteNowButton).
				pay( a, kCash, price );
				return new ExploreFinishResultMessage { rewardResult = result, newExplore = next, earnedExp = (int)exp };
			} );

			// dungeons
			on<DungeonEnterRequest>( MessageType.kDungeonEnterRequest, ( a, r ) =>
			{
				check( isOpen( a, r.chapter, r.stage ), RequestErrorType.kDungeonNotOpened );
				Dictionary<string, object> stage = m_tables.StoryStage( r.chapter, r.stage );
				payStamina( a, (uint)Tables.Int( stage, "energy" ) );
				return new DungeonEnterResult { dungeonInfo = storyStage( enterDungeon( a, kNormalDungeon, r.chapter, r.stage, r.deckId, r.helper ), stage ) };
			} );
			on<DungeonClearRequest>( MessageType.kDungeonClearRequest, ( a, r ) =>
			{
				DungeonInfo d = clearDungeon( a, r.instanceId, kNormalDungeon, r.isSuccess );
				return new DungeonClearResult { rewardResult = clearReward( a, d, r.isSuccess ), treasureBoxList = d.treasureBoxList, earnedExp = r.isSuccess ? (int)Tables.Int( m_tables.StoryStage( d.chapter, d.stage ), "player_exp" ) : 0 };
			} );
			on<DungeonClaimTresureBoxRewardRequest>( MessageType.kDungeonClaimTresureBoxRewardRequest, ( a, r ) =>
			{
				DungeonInfo d;
				check( a.m_dungeons.TryGetValue( r.instanceId, out d ), RequestErrorType.kDungeonNotExits );
				check( 2 == d.state && d.claimTreasueBoxCount < d.treasureBoxList.Count, RequestErrorType.kDungeonInvalidState );
				return new DungeonClaimTresureBoxRewardResult { rewardResult = give( a, d.treasureBoxList[d.claimTreasueBoxCount++].rewardList ) };
			} );
			on<DungeonRespinRequest>( MessageType.kDungeonRespinRequest, ( a, r ) =>
			{
				DungeonInfo d = playing( a, r.instanceId );
				check( r.respinCount == d.respinCount + 1, RequestErrorType.kDungeonInvalidRespinCount );
				pay( a, kCash, 10 );
				d.respinCount = r.respinCount;
				d.totalRespinCount++;
				d.turnRespinCount = d.lastRespinTurn == r.turn ? d.turnRespinCount + 1 : 1;
				d.lastRespinTurn = r.turn;
				return new DungeonRespinResult();
			} );
			on<DungeonContinueRequest>( MessageType.kDungeonContinueRequest, ( a, r ) =>
			{
				DungeonInfo d = playing( a, r.instanceId );
				check( d.continueCount < 3 && ( false == r.isVip || 0 < a.User.vipGrade ), RequestErrorType.kDungeonContinueNotAllow );
				if( false == r.isVip )
				{
					pay( a, kCash, 20 );
				}
				d.continueCount++;
				return new DungeonContinueResult();
			} );
			on<DungeonUseClearTicketRequest>( MessageType.kDungeonUseClearTicketRequest, ( a, r ) =>
			{
				// The tickets are VIP benefit 6 (kDungeonClearTicket), which the client counts down.
				VipBenefitInfo tickets = a.m_vipBenefits.Find( x => 6 == x.benefitType );
				check( null != tickets, RequestErrorType.kVipInvalidId );
				refill( a, tickets );
				check( tickets.value >= r.count, RequestErrorType.kVipBenefitValueNotEnough );
				check( a.m_data.dungeonClearInfos.Exists( x => x.playType == kNormalDungeon && x.chapter == r.chapter && x.stage == r.stage ), RequestErrorType.kDungeonNotOpened );
				check( 0 < r.count, RequestErrorType.kInvalidRequestData );
				Dictionary<string, object> stage = m_tables.StoryStage( r.chapter, r.stage );
				payStamina( a, (uint)Tables.Int( stage, "energy" ) * r.count );
				var results = new List<RewardResultInfo>();
				for( int i = 0; i < r.count; i++ )
				{
					results.Add( give( a, storyReward( stage ).rewardList ) );
				}
				tickets.value -= r.count;
				return new DungeonUseClearTicketResult { rewardResults = results };
			} );
			// Other players lend their profile cards, friends first; with none, a bot (DungeonHelperType
			// kBot) lends monster card 1 at the player's level.
			on<DungeonHelperRequest>( MessageType.kDungeonHelperRequest, ( a, r ) =>
			{
				List<HelperInfo> helpers = m_accounts.Values.Where( x => x != a && null != x.Card( x.User.profileMonsterCard ) ).OrderBy( x => null == a.Friend( x.Uid ) ).Take( 5 )
					.Select( x => new HelperInfo { uid = x.Uid, nickname = x.User.nickname, profileMonster = x.Card( x.User.profileMonsterCard ), helperType = null == a.Friend( x.Uid ) ? 2 : 1, equipInfo = null == x.Card( x.User.profileMonsterCard ) ? null : x.Equipment( x.Card( x.User.profileMonsterCard ).equip ) } ).ToList();
				if( 0 == helpers.Count )
				{
					helpers.Add( new HelperInfo { nickname = "bot", helperType = 4, profileMonster = new MonsterCardInfo { dataId = 1, grade = 1, level = a.User.level, activeSkillLevel = 1 } } );
				}
				return new DungeonHelperResult { helpers = helpers };
			} );
			on<EpisodeClearRewardRequest>( MessageType.kEpisodeClearRewardRequest, ( a, r ) =>
			{
				check( a.m_data.dungeonClearInfos.Exists( x => x.playType == kNormalDungeon && x.chapter == r.episode ), RequestErrorType.kDungeonInvalidEpisode );
				check( false == a.m_data.episodeClearRewardInfos.Exists( x => x.episode == r.episode && x.mode == r.mode ), RequestErrorType.kEpisodeClearRewardAlreadyClaimed );
				a.m_data.episodeClearRewardInfos.Add( new EpisodeClearRewardInfo { episode = r.episode, mode = r.mode } );
				return new EpisodeClearRewardResult { reward = give( a, reward( kRewardCash, 0, 50 ) ) };
			} );
			on<BattleDayOfWeekEnterRequest>( MessageType.kBattleDayOfWeekEnterRequest, ( a, r ) =>
			{
				check( 0 < a.User.dayOfWeekEnergy, RequestErrorType.kBattleDayOfWeekEnergyNotEnough );
				a.User.dayOfWeekEnergy--;
				a.User.dayOfWeekLastCheck = Now;
				return new BattleDayOfWeekEnterResult { dungeonInfo = enterDungeon( a, kDayOfWeek, r.chapter, r.stage, r.deckId, r.helper ) };
			} );
			on<BattleDayOfWeekClearRequest>( MessageType.kBattleDayOfWeekClearRequest, ( a, r ) =>
			{
				DungeonInfo d = clearDungeon( a, r.instanceId, kDayOfWeek, r.isSuccess );
				return new BattleDayOfWeekClearResult { rewardResult = clearReward( a, d, r.isSuccess ), earnedExp = r.isSuccess ? 20 : 0 };
			} );
			on<BattleWeekDataRequest>( MessageType.kBattleWeekDataRequest, ( a, r ) => new BattleWeekDataResult { weekId = (uint)( Now / ( 7 * kDay ) ), easyChapter = 1, hardChapter = 1, startDate = Now / ( 7 * kDay ) * 7 * kDay, endDate = ( Now / ( 7 * kDay ) + 1 ) * 7 * kDay } );
			on<BattleWeekEnterRequest>( MessageType.kBattleWeekEnterRequest, ( a, r ) =>
			{
				check( r.weekId == (uint)( Now / ( 7 * kDay ) ), RequestErrorType.kBattleWeekChanged );
				check( 1 == r.chapter, RequestErrorType.kBattleWeekScheduleNotExists );
				check( 0 < a.User.battleWeekEnergy, RequestErrorType.kBattleWeekEnergyNotEnough );
				a.User.battleWeekEnergy--;
				a.User.battleWeekLastCheck = Now;
				return new BattleWeekEnterResult { dungeonInfo = enterDungeon( a, kWeek, r.chapter, r.stage, 11, 0 ) };
			} );
			on<BattleWeekClearRequest>( MessageType.kBattleWeekClearRequest, ( a, r ) =>
			{
				DungeonInfo d = clearDungeon( a, r.instanceId, kWeek, r.isSuccess );
				return new BattleWeekClearResult { rewardResult = clearReward( a, d, r.isSuccess ), earnedExp = r.isSuccess ? 20 : 0 };
			} );
			on<BattleFieldRaidDataRequest>( MessageType.kBattleFieldRaidDataRequest, ( a, r ) => new BattleFieldRaidDataResult { raidInfos = a.m_fieldRaids.Where( x => x.endTimestamp > Now ).ToList() } );
			on<BattleFieldRaidEnterRequest>( MessageType.kBattleFieldRaidEnterRequest, ( a, r ) =>
			{
				BattleFieldRaidInfo raid = a.m_fieldRaids.Find( x => x.raidId == r.fieldRaidId );
				check( null != raid, RequestErrorType.kBattleFieldRaidNotExists );
				check( raid.endTimestamp > Now, RequestErrorType.kBattleFieldRaidClosed );
				check( false == raid.isClear, RequestErrorType.kBattleFieldRaidAlreadyCleared );
				payStamina( a, 5 );
				raid.tryCount++;
				DungeonInfo d = enterDungeon( a, kFieldRaid, r.fieldRaidId, r.stage, r.deckId, r.helper );
				d.indexId = raid.raidId;
				return new BattleFieldRaidEnterResult { dungeonInfo = d, damage = raid.damage };
			} );
			on<BattleFieldRaidClearRequest>( MessageType.kBattleFieldRaidClearRequest, ( a, r ) =>
			{
				DungeonInfo d = clearDungeon( a, r.instanceId, kFieldRaid, r.isSuccess );
				BattleFieldRaidInfo raid = a.m_fieldRaids.Find( x => x.raidId == d.indexId );
				raid.damage += r.damage;
				// The raid ends when its boss falls or its last stage (battle_fieldraid.xml) is won: the
				// client opens the raid on the stage after the last one won.
				raid.isClear = raid.damage >= raid.boss.life || ( r.isSuccess && null == m_tables.Row( "battle_fieldraid", raid.raidId, "battle_fieldraid_stage", d.stage + 1 ) );
				return new BattleFieldRaidClearResult { rewardResult = clearReward( a, d, r.isSuccess ) };
			} );
			on<BattleInfiniteDataRequest>( MessageType.kBattleInfiniteDataRequest, ( a, r ) =>
			{
				List<RankingInfo> ranking = infiniteRanking();
				return new BattleInfiniteDataResult { battleInfiniteInfo = a.m_data.battleInfiniteInfo, rankingInfos = ranking.Take( 10 ).ToList(), myRanking = ranking.Find( x => x.uid == a.Uid ).ranking, rankLength = ranking.Count };
			} );
			on<BattleInfiniteEnterRequest>( MessageType.kBattleInfiniteEnterRequest, ( a, r ) =>
			{
				BattleInfiniteInfo info = a.m_data.battleInfiniteInfo;
				check( info.lastClearLevel < m_tables.Row( "battle_infinite" ).Count, RequestErrorType.kBattleInfiniteInvalidLevel );
				check( 0 < info.stamina, RequestErrorType.kBattleInfiniteStaminaNotEnough );
				info.stamina--;
				info.lastStaminaUpdateTimestamp = Now;
				return new BattleInfiniteEnterResult { dungeonInfo = enterDungeon( a, kBattleInfinite, info.lastClearLevel + 1, 1, r.deckId, r.helper ) };
			} );
			on<BattleInfiniteClearRequest>( MessageType.kBattleInfiniteClearRequest, ( a, r ) =>
			{
				DungeonInfo d = clearDungeon( a, r.instanceId, kBattleInfinite, r.isSuccess );
				BattleInfiniteInfo info = a.m_data.battleInfiniteInfo;
				info.cumulativeUseTurn += r.clearTurn;
				if( r.isSuccess )
				{
					info.lastClearLevel = Math.Max( info.lastClearLevel, d.chapter );
					info.lastClearTurn = r.clearTurn;
					info.lastClearTime = Now;
				}
				List<RankingInfo> ranking = infiniteRanking();
				return new BattleInfiniteClearResult { rewardResult = clearReward( a, d, r.isSuccess ), ranking = ranking.Find( x => x.uid == a.Uid ).ranking, rankLength = ranking.Count, earnedExp = r.isSuccess ? 20 : 0 };
			} );
			on<BattleInfiniteRankingRequest>( MessageType.kBattleInfiniteRankingRequest, ( a, r ) => new BattleInfiniteRankingResult { rankingInfos = slice( infiniteRanking(), r.start, r.stop, a.Uid ) } );
			on<BattleInfiniteUserRankingRequest>( MessageType.kBattleInfiniteUserRankingRequest, ( a, r ) => new BattleInfiniteUserRankingResult { rankingInfos = infiniteRanking().Where( x => null != r.uids && r.uids.Contains( x.uid ) ).ToList() } );

			// PvP
			on<PVPDataRequest>( MessageType.kPVPDataRequest, ( a, r ) =>
			{
				List<RankingInfo> ranking = pvpRanking();
				a.m_pvp.uid = a.Uid;
				return new PVPDataResult { pvpInfo = a.m_pvp, rank = ranking.Find( x => x.uid == a.Uid ).ranking, length = ranking.Count };
			} );
			on<PVPMatchRequest>( MessageType.kPVPMatchRequest, ( a, r ) =>
			{
				check( 0 < a.Deck( 21 ).Count, RequestErrorType.kPVPDeckEmptyNotAvailable );
				List<Account> opponents = m_accounts.Values.Where( x => x != a && 0 < x.PvPDefence.Count ).ToList();
				check( 0 < opponents.Count, RequestErrorType.kPVPMatchingFailed );
				// A rematch counts on from the match it replaces (a new match starts at 0), and the
				// nth costs pvp_match_search_gold plus its increment n - 1 times, as the ready screen's
				// button shows it (UIPvPReady) and the client takes it (UserManager.RequestPvPMatch).
				uint rematch = r.isRematch ? ( null == a.m_match ? 0 : a.m_match.rematch ) + 1 : 0;
				if( r.isRematch )
				{
					pay( a, kGold, m_tables.Global( "pvp_match_search_gold" ) + m_tables.Global( "pvp_match_search_gold_increment" ) * ( rematch - 1 ) );
				}
				Account opponent = opponents[m_random.Next( opponents.Count )];
				List<MonsterCardDeckInfo> deck = opponent.PvPDefence;
				List<MonsterCardInfo> cards = opponent.m_data.monsterCardInfos.FindAll( x => deck.Exists( y => y.cardId == x.cardId ) );
				a.m_match = new PVPMatchInfo { uid = opponent.Uid, nickname = opponent.User.nickname, level = opponent.User.level, monsterCardDeckInfos = deck, monsterCardInfos = cards, profileMonsterCardId = opponent.User.profileMonsterCard, equipmentInfos = opponent.m_data.equipmentInfos.FindAll( x => cards.Exists( y => y.equip == x.equipId ) ), matchId = nextId(), rematch = rematch, expireTimestamp = Now + 600 };
				a.m_matchEntered = false;
				return new PVPMatchResult { matchInfo = a.m_match, ranking = pvpRanking().Find( x => x.uid == opponent.Uid ).ranking, point = opponent.m_pvp.point };
			} );
			on<PVPEnterRequest>( MessageType.kPVPEnterRequest, ( a, r ) =>
			{
				check( null != a.m_match && a.m_match.matchId == r.matchId && false == a.m_matchEntered, RequestErrorType.kPVPInfoNotExists );
				check( a.m_match.expireTimestamp > Now, RequestErrorType.kPVPMatchAlreadyExpired );
				check( 0 < a.m_pvp.stamina, RequestErrorType.kPVPStaminaNotEnough );
				a.m_pvp.stamina--;
				a.m_pvp.lastStaminaUpdateTimestamp = Now;
				a.m_matchEntered = true;
				return new PVPEnterResult();
			} );
			on<PVPClearRequest>( MessageType.kPVPClearRequest, ( a, r ) =>
			{
				check( null != a.m_match && a.m_match.matchId == r.matchId && a.m_matchEntered, RequestErrorType.kPVPInfoNotExists );
				PVPInfo opponent = Find( a.m_match.uid ).m_pvp;
				a.m_match = null;
				int points = r.isSuccess ? 10 : -(int)Math.Min( 5u, a.m_pvp.point );
				a.m_pvp.point = (uint)( a.m_pvp.point + points );
				a.m_pvp.lastClearTime = Now;
				if( r.isSuccess )
				{
					a.m_pvp.win++;
					a.m_pvp.continuous++;
					opponent.defence_lose++;
				}
				else
				{
					a.m_pvp.lose++;
					a.m_pvp.continuous = 0;
					opponent.defence_win++;
				}
				List<RankingInfo> ranking = pvpRanking();
				return new PVPClearResult { rewardResult = r.isSuccess ? give( a, reward( kRewardGold, 0, 200 ) ) : snapshot( a ), earnedPoint = points, ranking = ranking.Find( x => x.uid == a.Uid ).ranking, rankLength = ranking.Count };
			} );
			on<PVPRankingRequest>( MessageType.kPVPRankingRequest, ( a, r ) => new PVPRankingResult { rankingInfos = slice( pvpRanking(), r.start, r.stop, a.Uid ) } );
			on<PVPUserRankingRequest>( MessageType.kPVPUserRankingRequest, ( a, r ) => new PVPUserRankingResult { rankingInfos = pvpRanking().Where( x => null != r.uids && r.uids.Contains( x.uid ) ).ToList() } );

			// other players and friends
			on<PlayerDataRequest>( MessageType.kPlayerDataRequest, ( a, r ) => new PlayerDataResult { playerInfos = ( r.playerList ?? new List<ulong>() ).Select( Find ).Where( x => null != x ).Select( x => playerInfo( x, r.deckId ) ).ToList() } );
			on<SocialDataRequest>( MessageType.kSocialDataRequest, ( a, r ) => new SocialDataResult { friendInfos = a.m_friends } );
			on<FriendSearchRequest>( MessageType.kFriendSearchRequest, ( a, r ) =>
			{
				Account found = FindByNickname( r.nickname );
				check( null != found, RequestErrorType.kFriendNicknameNotAvailable );
				return new FriendSearchResult { uid = found.Uid };
			} );
			on<FriendRecommendRequest>( MessageType.kFriendRecommendRequest, ( a, r ) => new FriendRecommendResult { recommendFriends = m_accounts.Values.Where( x => x != a && null == a.Friend( x.Uid ) ).Take( 5 ).Select( x => x.Uid ).ToList() } );
			on<FriendRequestRequest>( MessageType.kFriendRequestReqeust, ( a, r ) =>
			{
				Account other = Find( r.friendUid );
				check( null != other && other != a, RequestErrorType.kFriendRequestNotAllow );
				FriendInfo friend = a.Friend( r.friendUid );
				check( null == friend || 3 != friend.state, RequestErrorType.kFriendAlreadyAccepted );
				check( null == friend || 1 != friend.state, RequestErrorType.kFriendAlreadyRequested );
				check( null == friend, RequestErrorType.kFriendAlreadyReceiveReqeust );
				check( a.m_friends.Count( x => 3 == x.state ) < m_tables.Global( "friend_max" ), RequestErrorType.kFriendCountLimit );
				check( other.m_friends.Count( x => 3 == x.state ) < m_tables.Global( "friend_max" ), RequestErrorType.kFriendTargetFriendCountLimit );
				a.m_friends.Add( new FriendInfo { friendUid = other.Uid, state = 1 } );
				other.m_friends.Add( new FriendInfo { friendUid = a.Uid, state = 2 } );
				return new FriendRequestResult();
			} );
			on<FriendAcceptRequest>( MessageType.kFriendAcceptRequest, ( a, r ) =>
			{
				FriendInfo friend = a.Friend( r.friendUid );
				check( null != friend && 2 == friend.state, RequestErrorType.kFriendNotRequested );
				Account other = Find( r.friendUid );
				if( r.accept )
				{
					friend.state = 3;
					other.Friend( a.Uid ).state = 3;
				}
				else
				{
					a.m_friends.Remove( friend );
					other.m_friends.RemoveAll( x => x.friendUid == a.Uid );
				}
				return new FriendAcceptResult();
			} );
			on<FriendDeleteRequest>( MessageType.kFriendDeleteRequest, ( a, r ) =>
			{
				FriendInfo friend = a.Friend( r.friendUid );
				check( null != friend && 3 == friend.state, RequestErrorType.kFriendNotFriend );
				a.m_friends.Remove( friend );
				Find( r.friendUid ).m_friends.RemoveAll( x => x.friendUid == a.Uid );
				return new FriendDeleteResult();
			} );
			on<FriendSendPointRequest>( MessageType.kFriendSendFriendPointRequest, ( a, r ) =>
			{
				FriendInfo friend = a.Friend( r.friendUid );
				check( null != friend && 3 == friend.state, RequestErrorType.kFriendNotFriend );
				check( friend.lastFriendPointSendTimestamp / kDay != Now / kDay, RequestErrorType.kFriendAlreadySendPoint );
				UserBasicInfo other = Find( r.friendUid ).User;
				check( other.friendPoint + m_tables.Global( "fp_gift" ) <= m_tables.Global( "fp_max" ), RequestErrorType.kFriendTargetFriendPointMax );
				other.friendPoint += (uint)m_tables.Global( "fp_gift" );
				// The sender gains the same points (SocialManager.RequestFriendSendPoint adds them on its side).
				a.User.friendPoint += (uint)m_tables.Global( "fp_gift" );
				friend.lastFriendPointSendTimestamp = Now;
				return new FriendSendPointResult();
			} );

			// guilds
			on<GuildCreateRequest>( MessageType.kGuildCreateRequest, ( a, r ) =>
			{
				check( null == a.m_guild, RequestErrorType.kGuildAlreadyJoined );
				checkGuildName( r.name );
				check( null == r.desc || r.desc.Length <= m_tables.GuildValue( "guild_introduce_length" ), RequestErrorType.kGuildDescOverflow );
				pay( a, kGold, m_tables.GuildValue( "guild_found_cost" ) );
				var guild = new Guild { m_info = new GuildInfo { guildId = nextId(), name = r.name, desc = r.desc, emblem = r.emblem, admin = a.Uid, createTimestamp = Now }, m_raid = newGuildRaid( 1 ) };
				m_guilds.Add( guild.m_info.guildId, guild );
				addMember( guild, a, 1 );
				return new GuildCreateResult { guildId = guild.m_info.guildId };
			} );
			on<GuildJoinRequest>( MessageType.kGuildJoinRequest, ( a, r ) =>
			{
				check( null == a.m_guild, RequestErrorType.kGuildAlreadyJoined );
				Guild guild = guildOf( r.guildId );
				check( guild.m_members.Count < 30, RequestErrorType.kGuildMemberMax );
				check( false == guild.m_joins.Exists( x => x.uid == a.Uid ), RequestErrorType.kGuildRequestInsertFailed );
				guild.m_joins.Add( new GuildJoinInfo { uid = a.Uid, guildId = r.guildId, requestTimestamp = Now } );
				return new GuildJoinResult();
			} );
			on<GuildJoinCancelRequest>( MessageType.kGuildJoinCancelRequest, ( a, r ) =>
			{
				check( 0 < guildOf( r.guildId ).m_joins.RemoveAll( x => x.uid == a.Uid ), RequestErrorType.kGuildJoinNotRequested );
				return new GuildJoinCancelResult();
			} );
			on<GuildJoinAcceptRequest>( MessageType.kGuildJoinAcceptRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 2 );
				check( guild.m_joins.Exists( x => x.uid == r.uid ), RequestErrorType.kGuildJoinNotRequested );
				Account other = Find( r.uid );
				check( false == r.accept || null == other.m_guild, RequestErrorType.kGuildAlreadyJoined );
				check( false == r.accept || guild.m_members.Count < 30, RequestErrorType.kGuildMemberMax );
				guild.m_joins.RemoveAll( x => x.uid == r.uid );
				if( r.accept )
				{
					m_guilds.Values.ToList().ForEach( x => x.m_joins.RemoveAll( y => y.uid == r.uid ) );
					addMember( guild, other, 3 );
				}
				return new GuildJoinAcceptResult();
			} );
			// The player's own join requests; the requests to the player's guild.
			on<GuildJoinDataRequest>( MessageType.kGuildJoinDataRequest, ( a, r ) => new GuildJoinDataResult { joinInfos = m_guilds.Values.SelectMany( x => x.m_joins ).Where( x => x.uid == a.Uid ).ToList() } );
			on<GuildJoinRequestDataRequest>( MessageType.kGuildJoinRequestDataRequest, ( a, r ) => new GuildJoinRequestDataResult { joinInfos = myGuild( a, 3 ).m_joins } );
			on<GuildDataRequest>( MessageType.kGuildDataRequest, ( a, r ) => new GuildDataResult { guildInfos = ( r.guildIds ?? new List<ulong>() ).Where( m_guilds.ContainsKey ).Select( x => m_guilds[x].m_info ).ToList() } );
			on<GuildMemberDataRequest>( MessageType.kGuildMemberDataRequest, ( a, r ) => new GuildMemberDataResult { memberInfos = guildOf( r.guildId ).m_members } );
			on<GuildUserDataRequest>( MessageType.kGuildUserDataRequest, ( a, r ) =>
			{
				List<Account> users = ( r.uids ?? new List<ulong>() ).Select( Find ).Where( x => null != x && null != x.m_guild ).ToList();
				return new GuildUserDataResult { memberInfos = users.Select( x => x.Member ).ToList(), guildInfos = users.Select( x => x.m_guild.m_info ).Distinct().ToList() };
			} );
			on<GuildAttendanceRequest>( MessageType.kGuildAttendanceRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				long today = Now / kDay;
				GuildAttendanceInfo attendance = guild.m_attendances.Find( x => x.uid == a.Uid );
				bool isNew = null == attendance || attendance.attendanceTimestamp / kDay != today;
				if( null == attendance )
				{
					guild.m_attendances.Add( attendance = new GuildAttendanceInfo { uid = a.Uid } );
				}
				if( isNew )
				{
					attendance.continuous = attendance.attendanceTimestamp / kDay == today - 1 ? attendance.continuous + 1 : 1;
					attendance.attendanceTimestamp = Now;
					// The client adds guild_value.xml gp_attendance for a new check-in.
					give( a, reward( kRewardGuildPoint, 0, (int)m_tables.GuildValue( "gp_attendance" ) ) );
				}
				return new GuildAttendanceResult
				{
					today = (uint)guild.m_attendances.Count( x => x.attendanceTimestamp / kDay == today ),
					yesterday = (uint)guild.m_attendances.Count( x => x.attendanceTimestamp / kDay == today - 1 ),
					continuous = attendance.continuous, lastAttendanceTimestamp = attendance.attendanceTimestamp, isNew = isNew,
				};
			} );
			on<GuildAttendanceRewardRequest>( MessageType.kGuildAttendanceRewardReqeust, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				check( guild.m_attendances.Exists( x => x.uid == a.Uid && x.attendanceTimestamp / kDay == Now / kDay ), RequestErrorType.kGuildNotAttendance );
				check( a.Member.attendanceRewardTimestamp / kDay != Now / kDay, RequestErrorType.kGuildAttendanceRewardAlreadyGive );
				a.Member.attendanceRewardTimestamp = Now;
				return new GuildAttendanceRewardResult { resultInfo = give( a, reward( kRewardGuildPoint, 0, 10 ) ) };
			} );
			on<GuildDeleteRequest>( MessageType.kGuildDeleteRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 1 );
				check( 1 == guild.m_members.Count, RequestErrorType.kGuildDeleteFailed );
				m_guilds.Remove( guild.m_info.guildId );
				a.m_guild = null;
				return new GuildDeleteResult();
			} );
			on<GuildLeaveRequest>( MessageType.kGuildLeaveRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				check( 1 != a.Member.memberType, RequestErrorType.kGuildAdmin );
				removeMember( guild, a );
				return new GuildLeaveResult();
			} );
			on<GuildBanRequest>( MessageType.kGuildBanRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 2 );
				GuildMemberInfo member = guild.Member( r.uid );
				check( null != member, RequestErrorType.kGuildNotMember );
				check( member.memberType > a.Member.memberType, RequestErrorType.kGuildNotAdmin );
				removeMember( guild, Find( r.uid ) );
				return new GuildBanResult();
			} );
			on<GuildAdminChangeRequest>( MessageType.kGuildAdminChangeRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 1 );
				GuildMemberInfo member = guild.Member( r.uid );
				check( null != member && member != a.Member, RequestErrorType.kGuildNotMember );
				member.memberType = 1;
				a.Member.memberType = 3;
				guild.m_info.admin = r.uid;
				return new GuildAdminChangeResult();
			} );
			on<GuildSubAdminChangeRequest>( MessageType.kGuildSubAdminChangeRequest, ( a, r ) =>
			{
				GuildMemberInfo member = myGuild( a, 1 ).Member( r.uid );
				check( null != member && member != a.Member, RequestErrorType.kGuildNotMember );
				check( ( 2 == member.memberType ) != r.isSubAdmin, RequestErrorType.kGuildSubAdminAlreadyChanged );
				member.memberType = r.isSubAdmin ? 2u : 3u;
				return new GuildSubAdminChangeResult();
			} );
			on<GuildNameChangeRequest>( MessageType.kGuildNameChangeRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 1 );
				checkGuildName( r.name );
				pay( a, kCash, m_tables.GuildValue( "guild_name_change_cost" ) );
				guild.m_info.name = r.name;
				return new GuildNameChangeResult();
			} );
			on<GuildEmblemChangeRequest>( MessageType.kGuildEmblemChangeRequest, ( a, r ) => { myGuild( a, 1 ).m_info.emblem = r.emblem; return new GuildEmblemChangeResult(); } );
			on<GuildDescChangeRequest>( MessageType.kGuildDescChangeRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 2 );
				check( null == r.desc || r.desc.Length <= m_tables.GuildValue( "guild_introduce_length" ), RequestErrorType.kGuildDescOverflow );
				guild.m_info.desc = r.desc;
				return new GuildDeskChangeResult();
			} );
			on<GuildNoticeDataRequest>( MessageType.kGuildNoticeDataRequest, ( a, r ) => new GuildNoticeDataResult { noticeInfos = myGuild( a, 3 ).m_notices } );
			on<GuildNoticeRequest>( MessageType.kGuildNoticeRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				check( false == string.IsNullOrWhiteSpace( r.notice ), RequestErrorType.kGuildInvalidNotice );
				check( r.notice.Length <= m_tables.GuildValue( "guild_notice_length" ), RequestErrorType.kGuildNoticeOverflow );
				var notice = new GuildNoticeInfo { noticeId = nextId(), uid = a.Uid, notice = r.notice, writeTimestamp = Now, writer = a.User.nickname, writerType = a.Member.memberType };
				guild.m_notices.Add( notice );
				return new GuildNoticeResult { noticeId = notice.noticeId };
			} );
			on<GuildSearchRequest>( MessageType.kGuildSearchRequest, ( a, r ) =>
			{
				Guild guild = m_guilds.Values.FirstOrDefault( x => x.m_info.name == r.name );
				check( null != guild, RequestErrorType.kGuildNotExists );
				return new GuildSearchResult { guildInfo = guild.m_info };
			} );
			on<GuildRecommendRequest>( MessageType.kGuildRecommendRequest, ( a, r ) => new GuildRecommendResult { recommendGuilds = m_guilds.Values.Where( x => x != a.m_guild && x.m_members.Count < 30 ).Take( 5 ).Select( x => x.m_info.guildId ).ToList() } );
			on<GuildRankingRangeRequest>( MessageType.kGuildRankingRangeRequest, ( a, r ) => new GuildRankingRangeResult { rankingInfos = slice( guildRanking( 1 == r.rankingType ), r.start, r.stop, null == a.m_guild ? 0 : a.m_guild.m_info.guildId ) } );
			on<GuildRankingRequest>( MessageType.kGuildRankingRequest, ( a, r ) => new GuildRankingResult
			{
				weekly = guildRanking( true ).Where( x => null != r.guildIds && r.guildIds.Contains( x.uid ) ).ToList(),
				alltime = guildRanking( false ).Where( x => null != r.guildIds && r.guildIds.Contains( x.uid ) ).ToList(),
			} );
			on<GuildRaidDataRequest>( MessageType.kGuildRaidDataRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				return new GuildRaidDataResult { raidInfo = guild.m_raid, raidRewardInfos = guild.m_raidRewards.FindAll( x => x.uid == a.Uid ) };
			} );
			on<GuildRaidEnterRequest>( MessageType.kGuildRaidEnterRequest, ( a, r ) =>
			{
				GuildRaidInfo raid = myGuild( a, 3 ).m_raid;
				check( raid.chapter == r.chapter && raid.stage == r.stage, RequestErrorType.kGuildRaidNotExists );
				check( 0 < a.Member.guildRaidEnergy, RequestErrorType.kGuildRaidEnergyNotEnough );
				a.Member.guildRaidEnergy--;
				a.Member.guildRaidTimestamp = Now;
				// The last wave holds the raid's boss at its full life: the client takes lastWaveDamage off it.
				DungeonInfo d = enterDungeon( a, kGuildRaid, r.chapter, r.stage, r.deckId, r.helper );
				d.waveList[d.waveNum - 1].monsterList[kBoss] = new MonsterInfo { dataId = raid.boss.dataId, life = raid.boss.life, atk = raid.boss.atk, defence = 10, pos = kBoss };
				return new GuildRaidEnterResult { dungeonInfo = d, clearWave = raid.clearWave, lastWaveDamage = raid.lastWaveDamage };
			} );
			on<GuildRaidClearRequest>( MessageType.kGuildRaidClearRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				DungeonInfo d = clearDungeon( a, r.instanceId, kGuildRaid, r.isSucess );
				a.Member.raidDamage += r.allDamage;
				a.Member.currentDamage = r.allDamage;
				// A won battle has taken the boss's remaining life; a lost one adds its damage to the wave's
				// earlier damage, or starts a later wave's damage anew.
				if( d.chapter == guild.m_raid.chapter && d.stage == guild.m_raid.stage )
				{
					if( r.isSucess )
					{
						guild.m_raid = newGuildRaid( guild.m_raid.stage + 1 );
					}
					else if( r.clearWave >= guild.m_raid.clearWave )
					{
						guild.m_raid.lastWaveDamage = ( r.clearWave == guild.m_raid.clearWave ? guild.m_raid.lastWaveDamage : 0 ) + r.lastWaveDamage;
						guild.m_raid.clearWave = r.clearWave;
					}
				}
				return new GuildRaidClearResult { rewardResult = give( a, reward( kRewardGuildPoint, 0, r.isSucess ? 20 : 5 ) ) };
			} );
			on<GuildRaidRewardRequest>( MessageType.kGuildRaidRewardRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				check( r.chapter == guild.m_raid.chapter && r.stage < guild.m_raid.stage, RequestErrorType.kGuildRaidNotCleared );
				raidReward( a, guild, r.stage );
				return new GuildRaidRewardResult();
			} );
			on<GuildRaidAllRewardRequest>( MessageType.kGuildRaidAllRewardRequest, ( a, r ) =>
			{
				Guild guild = myGuild( a, 3 );
				for( uint stage = 1; stage < guild.m_raid.stage; stage++ )
				{
					if( false == guild.m_raidRewards.Exists( x => x.uid == a.Uid && x.stage == stage ) )
					{
						raidReward( a, guild, stage );
					}
				}
				return new GuildRaidAllRewardResult();
			} );
		}

		#region handler helpers

		/// <summary>
		/// The landing data, each deck the account holds sent as its four slots (card 0 when empty):
		/// the client knows a deck only from these entries (UserMonsterCardBag.InitializeMonsterCardDeck).
		/// </summary>
		static GameLandingUserDataResult landing( Account a )
		{
			var data = (GameLandingUserDataResult)Decode( Encode( a.m_data ), typeof( GameLandingUserDataResult ) );
			data.monsterCardDeckInfos = data.monsterCardDeckInfos ?? new List<MonsterCardDeckInfo>();
			foreach( uint deckId in a.m_decks )
			{
				for( uint symbol = 1; symbol <= 4; symbol++ )
				{
					if( false == a.Deck( deckId ).Exists( x => x.symbol == symbol ) )
					{
						data.monsterCardDeckInfos.Add( new MonsterCardDeckInfo { deckId = deckId, symbol = symbol } );
					}
				}
			}
			return data;
		}

		IMessage characterUnlock( Account a, CharacterUnlockRequest r )
		{
			Dictionary<string, object> data = m_tables.Row( "char", r.dataId );
			check( null != data, RequestErrorType.kCharacterDataNotExists );
			check( false == a.m_data.characterInfos.Exists( x => x.dataId == r.dataId ), RequestErrorType.kCharacterAlreadyExists );
			check( false == r.isFirst || 0 == a.m_data.characterInfos.Count, RequestErrorType.kCharacterFreeAlreadyGiven );
			check( r.isFirst == ( 1 == Tables.Int( data, "free" ) ), RequestErrorType.kCharacterFreeGiveNotAllow );
			if( false == r.isFirst )
			{
				pay( a, r.isCash ? kCash : kGold, Tables.Int( data, r.isCash ? "cash_cost" : "gold_cost" ) );
			}
			var character = new CharacterInfo { owner_uid = a.Uid, characterId = nextId(), dataId = r.dataId };
			a.m_data.characterInfos.Add( character );
			if( 0 == a.User.gameCharacter )
			{
				a.User.gameCharacter = character.characterId;
			}
			return new CharacterUnlockResult { characterInfo = character };
		}

		/// <summary>
		/// The day's reward (attendance.xml) goes to the post box, where the check-in popup sends the
		/// player; the client does not add the result's reward itself. A book already checked today
		/// answers as it stands, with isNew false.
		/// </summary>
		IMessage attendanceReward( Account a, AttendanceRewardRequest r )
		{
			check( null != m_tables.Row( "attendance", r.attendanceId ), RequestErrorType.kAttendanceInvalidId );
			long today = Now / kDay;
			AttendanceInfo attendance = a.m_attendances.Find( x => x.attendanceId == r.attendanceId );
			bool isNew = null == attendance;
			if( isNew )
			{
				a.m_attendances.Add( attendance = new AttendanceInfo { attendanceId = r.attendanceId } );
			}
			else
			{
				if( attendance.rewardLastcheck / kDay == today )
				{
					return new AttendanceRewardResult { attendance = attendance, isNew = false, reward = snapshot( a ) };
				}
			}
			attendance.continuous = false == isNew && attendance.rewardLastcheck / kDay == today - 1 ? attendance.continuous + 1 : 1;
			List<object> days = (List<object>)m_tables.Row( "attendance", r.attendanceId )["attendance_reward"];
			attendance.day = attendance.day % (uint)days.Count + 1;
			attendance.rewardLastcheck = Now;
			Dictionary<string, object> day = days.Cast<Dictionary<string, object>>().First( x => Tables.Int( x, "date" ) == attendance.day );
			sendPost( a, "attendance", reward( (int)Tables.Int( day, "reward_type" ), (ulong)Tables.Int( day, "reward_ID" ), (int)Tables.Int( day, "reward_value" ) ) );
			return new AttendanceRewardResult { attendance = attendance, isNew = isNew, reward = snapshot( a ) };
		}

		/// <summary>
		/// A VIP benefit gives its benefit_value for the player's grade (vip.xml) a day, none when the
		/// grade lacks it; value is what is left.
		/// </summary>
		void refill( Account a, VipBenefitInfo benefit )
		{
			if( benefit.lastcheck / kDay != Now / kDay )
			{
				Dictionary<string, object> grade = m_tables.Row( "vip", a.User.vipGrade );
				Dictionary<string, object> row = null == grade ? null : ( (List<object>)grade["benefit"] ).Cast<Dictionary<string, object>>().FirstOrDefault( x => Tables.Int( x, "benefit_type" ) == benefit.benefitType );
				benefit.value = null == row ? 0 : (uint)Tables.Int( row, "benefit_value" );
				benefit.lastcheck = Now;
			}
		}

		void bindPlatform( Account a, PlatformAuthenticationData auth, bool overwrite )
		{
			string password;
			string key = platformKey( auth, out password );
			check( null != key, RequestErrorType.kPlatformInvalid );
			Account owner;
			if( m_platforms.TryGetValue( key, out owner ) && owner != a )
			{
				check( overwrite, RequestErrorType.kPlatformAlreadyJoined );
				owner.m_platformKey = null;
			}
			m_platforms.Remove( a.m_platformKey ?? string.Empty );
			m_platforms[key] = a;
			a.m_platformKey = key;
			a.m_password = password;
		}

		StoreInfo newStore( uint storeId )
		{
			var stocks = new List<StoreStockInfo>();
			for( uint slot = 1; slot <= 4; slot++ )
			{
				stocks.Add( newStock( storeId, slot ) );
			}
			bool market = 3 < storeId;
			return new StoreInfo { storeId = storeId, storeType = (uint)ms_stores[storeId], stockBoxInfo = new StockBoxInfo { stockList = stocks }, expireTimestamp = Now + kDay, renewCostId = market ? (uint)kCash : 0, renewCostValue = market ? 10u : 0 };
		}

		StoreStockInfo newStock( uint storeId, uint slot )
		{
			Dictionary<string, object> row = m_tables.Row( "product", storeId * 100 + slot );
			bool market = 3 < storeId;
			return new StoreStockInfo { productId = storeId * 100 + slot, rewardBox = box( reward( (int)Tables.Int( row, "type" ), (ulong)Tables.Int( row, "type_ID" ), (int)Tables.Int( row, "count" ) ) ), costType = (uint)Tables.Int( row, "cost_ID" ), costValue = (uint)Tables.Int( row, "cost_value" ), stock = market ? 1u : 99u };
		}

		static StoreSummonInfo summonStore( Account a )
		{
			return new StoreSummonInfo
			{
				storeId = 1, name = "monster", buttonNum = 3, startTimestamp = Now / kDay * kDay, endTimestamp = ( Now / kDay + 30 ) * kDay,
				stockList = new List<StoreSummonStockInfo>
				{
					new StoreSummonStockInfo { button = 1, costType = (uint)kGold, costValue = 1000, freeable = true, freeAvaialableTimestamp = a.m_freeSummon },
					new StoreSummonStockInfo { button = 2, costType = (uint)kCash, costValue = 100 },
					new StoreSummonStockInfo { button = 3, costType = (uint)kCash, costValue = 1000 },
				},
			};
		}

		static void checkSlots( Account a, List<RewardInfo> rewards )
		{
			check( a.m_data.monsterCardInfos.Count + rewards.Count( x => kRewardMonsterCard == x.rewardType ) <= a.User.monstercardSlot, RequestErrorType.kUserMonsterCardSlotNotEnough );
		}

		/// <summary>
		/// Cards given up as material or sold must exist, be other than the target, and be neither
		/// locked, in a deck, exploring nor the profile card.
		/// </summary>
		static List<MonsterCardInfo> checkMaterials( Account a, ulong target, List<ulong> ids )
		{
			List<MonsterCardInfo> cards = ( ids ?? new List<ulong>() ).Distinct().Select( a.Card ).ToList();
			check( false == cards.Contains( null ) && false == cards.Exists( x => x.cardId == target ), RequestErrorType.kMonsterCardMaterialNotExists );
			check( false == cards.Exists( x => x.cardLock ), RequestErrorType.kMonsterCardLocked );
			check( false == cards.Exists( x => a.InDeck( x.cardId ) ), RequestErrorType.kMonsterCardEquiped );
			check( false == cards.Exists( x => 0 != x.explore ), RequestErrorType.kMonsterCardInExplore );
			check( false == cards.Exists( x => x.cardId == a.User.profileMonsterCard ), RequestErrorType.kMonsterCardInProfile );
			return cards;
		}

		/// <summary>
		/// A card levels up while its experience reaches its level's need (monster_card_status), up to
		/// its grade's max_level, where what is left is dropped (ClientMonsterCard.IncreaseExp).
		/// </summary>
		void addCardExp( MonsterCardInfo card, uint exp )
		{
			Dictionary<string, object> grade = m_tables.CardGrade( card.dataId, card.grade );
			card.exp += exp;
			while( card.level < Tables.Int( grade, "max_level" ) && card.exp >= m_tables.CardExpToNext( card.level, grade ) )
			{
				card.exp -= (uint)m_tables.CardExpToNext( card.level, grade );
				card.level++;
			}
			if( card.level >= Tables.Int( grade, "max_level" ) )
			{
				card.exp = 0;
			}
		}

		/// <summary>
		/// What a card given up in growth feeds: its grade's feed_exp plus feed_exp_inc per level
		/// (UserManager.GrowUpMonsterCard); an item feeds its effect's value per count.
		/// </summary>
		long feedExp( MonsterCardInfo card )
		{
			Dictionary<string, object> grade = m_tables.CardGrade( card.dataId, card.grade );
			return Tables.Int( grade, "feed_exp" ) + card.level * Tables.Int( grade, "feed_exp_inc" );
		}

		long itemExp( ItemInfo item )
		{
			Dictionary<string, object> data = m_tables.Row( "item", item.dataId );
			Dictionary<string, object> effect = null == data ? null : m_tables.Row( "effect", Tables.Int( data, "effect_ID" ) );
			return null == effect ? 0 : (int)( Convert.ToSingle( effect["value"] ) * (float)item.count );
		}

		/// <summary>
		/// The items a step of a table (equip_enhance, skill_active) takes, material1 to material3 with
		/// their counts; refused when the account lacks one.
		/// </summary>
		static List<ItemInfo> stepMaterials( Account a, Dictionary<string, object> step )
		{
			List<ItemInfo> materials = Enumerable.Range( 1, 3 ).Where( i => 0 != Tables.Int( step, "material" + i ) ).Select( i => new ItemInfo( (uint)Tables.Int( step, "material" + i ), (uint)Tables.Int( step, "material" + i + "_count" ) ) ).ToList();
			materials.ForEach( x => check( a.m_data.itemInfos.Exists( y => y.dataId == x.dataId && y.count >= x.count ), RequestErrorType.kItemNotEnough ) );
			return materials;
		}

		/// <summary>
		/// The price of the next slots (UIMonsterCard, UIInventoryEquipView), kind "card" or
		/// "equipment": its cost, plus its cost increment for each whole slot increment bought past the
		/// base.
		/// </summary>
		long slotPrice( uint slots, string kind )
		{
			long bought = slots - m_tables.Global( kind + "_inventory_slot_base" );
			return m_tables.Global( kind + "_inventory_cost" ) + ( 0 < bought ? bought / m_tables.Global( kind + "_inventory_slot_increment" ) * m_tables.Global( kind + "_inventory_cost_increment" ) : 0 );
		}

		/// <summary>
		/// Chapter 1 stage 1 is open; after it, a stage opens when the one before it is cleared, and a
		/// hard chapter (100 + n) when normal chapter n is (its last stage, battle_story.xml stage_num).
		/// </summary>
		bool isOpen( Account a, uint chapter, uint stage )
		{
			if( null == m_tables.StoryStage( chapter, stage ) )
			{
				return false;
			}
			if( 1 == stage )
			{
				uint before = chapter > 100 ? chapter - 100 : chapter - 1;
				return 1 == chapter || ( null != m_tables.StoryChapter( before ) && a.m_data.dungeonClearInfos.Exists( x => x.playType == kNormalDungeon && x.chapter == before && x.stage == Tables.Int( m_tables.StoryChapter( before ), "stage_num" ) ) );
			}
			return a.m_data.dungeonClearInfos.Exists( x => x.playType == kNormalDungeon && x.chapter == chapter && x.stage == stage - 1 );
		}

		/// <summary>
		/// The missions' clear kind (MissionClearType) of entering and of clearing each play type
		/// (story 1 and 2, infinite 22 and 23, day-of-week 18 and 19, field raid 20 and 21, week 28
		/// and 29, guild raid 34); 0 counts none.
		/// </summary>
		static readonly uint[] ms_enterMissions = { 0, 1, 22, 18, 20, 28, 34 }, ms_clearMissions = { 0, 2, 23, 19, 21, 29, 0 };

		/// <summary>
		/// Three waves of monsters, as the tables' waves: monsters 1 and 2 at positions 1 and 2, then the
		/// boss (monster 9 at position 9), stronger each wave; a reward box and one treasure box.
		/// </summary>
		DungeonInfo enterDungeon( Account a, int playType, uint chapter, uint stage, uint deckId, ulong helper )
		{
			var d = new DungeonInfo { instanceId = nextId(), playType = playType, chapter = chapter, stage = stage, deckId = deckId, helper = helper, state = 1, waveNum = 3, waveList = new List<WaveInfo>() };
			for( int wave = 1; wave <= 3; wave++ )
			{
				var monsters = new Dictionary<int, MonsterInfo>();
				foreach( int pos in 3 == wave ? new[] { kBoss } : new[] { 1, 2 } )
				{
					monsters.Add( pos, new MonsterInfo { dataId = pos, life = 100 * wave * Math.Max( 1, chapter ), atk = 10 * wave * (int)Math.Max( 1, chapter ), defence = 10, pos = pos } );
				}
				d.waveList.Add( new WaveInfo { waveOrder = wave, monsterList = monsters } );
			}
			d.rewardBox = box( reward( kRewardGold, 0, (int)( 100 + 10 * stage ) ), reward( kRewardExp, 0, 20 ) );
			d.treasureBoxList = new List<RewardBoxInfo> { box( reward( kRewardGold, 0, 50 ) ) };
			a.m_dungeons[d.instanceId] = d;
			progress( a, ms_enterMissions[playType] );
			return d;
		}

		/// <summary>
		/// A story stage as battle_story.xml has it: each wave's monsters at their positions (pos1 to
		/// pos8) and its boss at position kBoss, as strong as enterDungeon makes them; its rewards.
		/// </summary>
		DungeonInfo storyStage( DungeonInfo d, Dictionary<string, object> stage )
		{
			d.waveNum = (int)Tables.Int( stage, "wave_num" );
			d.waveList = new List<WaveInfo>();
			for( int wave = 1; wave <= d.waveNum; wave++ )
			{
				Dictionary<string, object> row = Tables.Sub( (Dictionary<string, object>)stage["wave"], wave );
				var monsters = new Dictionary<int, MonsterInfo>();
				for( int pos = 1; pos <= kBoss; pos++ )
				{
					int id = (int)Tables.Int( row, kBoss == pos ? "boss" : "pos" + pos );
					if( 0 != id )
					{
						monsters.Add( pos, new MonsterInfo { dataId = id, life = 100 * wave * Math.Max( 1, d.chapter ), atk = 10 * wave * (int)Math.Max( 1, d.chapter ), defence = 10, pos = pos } );
					}
				}
				d.waveList.Add( new WaveInfo { waveOrder = wave, monsterList = monsters } );
			}
			d.rewardBox = storyReward( stage );
			return d;
		}

		/// <summary>
		/// A story stage's clear: gold from clear_gold_min to clear_gold_max and player_exp.
		/// </summary>
		RewardBoxInfo storyReward( Dictionary<string, object> stage )
		{
			return box( reward( kRewardGold, 0, m_random.Next( (int)Tables.Int( stage, "clear_gold_min" ), (int)Tables.Int( stage, "clear_gold_max" ) + 1 ) ), reward( kRewardExp, 0, (int)Tables.Int( stage, "player_exp" ) ) );
		}

		static DungeonInfo playing( Account a, ulong instanceId )
		{
			DungeonInfo d;
			check( a.m_dungeons.TryGetValue( instanceId, out d ), RequestErrorType.kDungeonNotExits );
			check( 1 == d.state, RequestErrorType.kDungeonInvalidState );
			return d;
		}

		DungeonInfo clearDungeon( Account a, ulong instanceId, int playType, bool success )
		{
			DungeonInfo d = playing( a, instanceId );
			check( d.playType == playType, RequestErrorType.kDungeonClearInvalidPlayType );
			d.state = success ? 2 : 3;
			if( success )
			{
				DungeonClearInfo clear = a.m_data.dungeonClearInfos.Find( x => x.playType == playType && x.chapter == d.chapter && x.stage == d.stage );
				if( null == clear )
				{
					a.m_data.dungeonClearInfos.Add( clear = new DungeonClearInfo { playType = (uint)playType, chapter = d.chapter, stage = d.stage } );
				}
				clear.clearCount++;
				progress( a, ms_clearMissions[playType] );
			}
			return d;
		}

		RewardResultInfo clearReward( Account a, DungeonInfo d, bool success )
		{
			return success ? give( a, d.rewardBox.rewardList ) : snapshot( a );
		}

		static List<RankingInfo> rank( IEnumerable<RankingInfo> entries )
		{
			List<RankingInfo> list = entries.OrderByDescending( x => x.score ).ToList();
			for( int i = 0; i < list.Count; i++ )
			{
				list[i].ranking = i + 1;
			}
			return list;
		}

		/// <summary>
		/// Ranks start to stop, 1-based with stop left out, as the client asks (RankingManager); an
		/// empty range answers the asking entry (own), or the empty reply (one entry of uid 0).
		/// </summary>
		static List<RankingInfo> slice( List<RankingInfo> ranking, long start, long stop, ulong own )
		{
			List<RankingInfo> list = ranking.Where( x => x.ranking >= start && x.ranking < stop ).ToList();
			return 0 < list.Count ? list : new List<RankingInfo> { ranking.Find( x => x.uid == own ) ?? new RankingInfo() };
		}

		// The rankings, best first: every account by its endless dungeon's last cleared level or its PvP
		// points, the guilds by their points (the week's or all).
		List<RankingInfo> infiniteRanking() { return rank( m_accounts.Values.Select( x => new RankingInfo { uid = x.Uid, score = x.m_data.battleInfiniteInfo.lastClearLevel } ) ); }
		List<RankingInfo> pvpRanking() { return rank( m_accounts.Values.Select( x => new RankingInfo { uid = x.Uid, score = x.m_pvp.point } ) ); }
		List<RankingInfo> guildRanking( bool weekly ) { return rank( m_guilds.Values.Select( x => new RankingInfo { uid = x.m_info.guildId, score = weekly ? x.m_info.point_weekly : x.m_info.point } ) ); }

		/// <summary>
		/// Another player as others see them: the current character, spinboard, every deck (the asked one
		/// as the current) with their cards and their equipment, and the profile card. Every deck goes,
		/// since the client copies one answer's deck and card lists into each deck it caches for the
		/// player (SocialManager.AddPlayerInfo); only filled slots, in slot order, since the profile
		/// finds each listed slot's card (UIUserProfilePopup.GetCurrentDeckMonsterCards).
		/// </summary>
		static PlayerInfo playerInfo( Account x, uint deckId )
		{
			List<MonsterCardDeckInfo> deck = x.m_data.monsterCardDeckInfos.OrderBy( d => d.symbol ).ToList();
			List<MonsterCardInfo> cards = x.m_data.monsterCardInfos.FindAll( c => c.cardId == x.User.profileMonsterCard || deck.Exists( d => d.cardId == c.cardId ) );
			return new PlayerInfo
			{
				uid = x.Uid, nickname = x.User.nickname, level = x.User.level, currentCharacterId = x.User.gameCharacter, currentSpinboardId = x.User.spinboard, currentDeckId = deckId,
				profileMonsterCardId = x.User.profileMonsterCard, lastRequestTime = x.User.lastRequestTime, monsterCardDeckInfos = deck, monsterCardInfos = cards,
				characterInfos = x.m_data.characterInfos.FindAll( c => c.characterId == x.User.gameCharacter ),
				spinboardInfos = x.m_data.spinboardInfos.FindAll( s => s.spinboardId == x.User.spinboard ),
				equipmentInfos = x.m_data.equipmentInfos.FindAll( e => cards.Exists( c => c.equip == e.equipId ) ),
			};
		}

		void checkGuildName( string name )
		{
			check( false == string.IsNullOrWhiteSpace( name ) && name.All( char.IsLetterOrDigit ), RequestErrorType.kGuildInvalidName );
			check( name.Length <= m_tables.GuildValue( "guild_name_length" ), RequestErrorType.kGuildNameOverflow );
		}

		Guild guildOf( ulong guildId )
		{
			Guild guild;
			check( m_guilds.TryGetValue( guildId, out guild ), RequestErrorType.kGuildNotExists );
			return guild;
		}

		/// <summary>
		/// The account's guild, when its member type (kAdmin 1, kSubAdmin 2, kMember 3) is at least the
		/// one asked.
		/// </summary>
		static Guild myGuild( Account a, uint memberType )
		{
			check( null != a.m_guild, RequestErrorType.kGuildNotJoined );
			check( a.Member.memberType <= memberType, RequestErrorType.kGuildNotAdmin );
			return a.m_guild;
		}

		void addMember( Guild guild, Account a, uint memberType )
		{
			guild.m_members.Add( new GuildMemberInfo { uid = a.Uid, guildId = guild.m_info.guildId, memberType = memberType, joinTimestamp = Now, nickname = a.User.nickname, guildRaidEnergy = raidEnergy( guild ) } );
			guild.m_info.member = (uint)guild.m_members.Count;
			a.m_guild = guild;
		}

		/// <summary>
		/// The guild raids a member may enter a day: guild.xml's guild_raid_enter_count at the guild's
		/// level (SocialManager.setGuildRaidEnergy).
		/// </summary>
		uint raidEnergy( Guild guild )
		{
			return (uint)Tables.Int( m_tables.Row( "guild", m_tables.GuildLevel( guild.m_info.point ) ), "guild_raid_enter_count" );
		}

		static void removeMember( Guild guild, Account a )
		{
			guild.m_members.RemoveAll( x => x.uid == a.Uid );
			guild.m_info.member = (uint)guild.m_members.Count;
			a.m_guild = null;
		}

		/// <summary>
		/// A raid stage's boss: life 5000 a stage, its attack battle_guildraid.xml's enemy_atk (none past
		/// the table's stages).
		/// </summary>
		GuildRaidInfo newGuildRaid( uint stage )
		{
			Dictionary<string, object> row = m_tables.Row( "battle_guildraid", 1, "battle_guildraid_stage", stage );
			return new GuildRaidInfo { chapter = 1, stage = stage, boss = new MonsterInfo { dataId = kBoss, life = 5000 * stage, atk = null == row ? 0 : (int)Tables.Int( row, "enemy_atk" ) }, week = (uint)( Now / ( 7 * kDay ) ) };
		}

		/// <summary>
		/// A package of package_table.xml: each row's target is a reward type, option its id, count its
		/// amount.
		/// </summary>
		List<RewardInfo> packageRewards( long packageId )
		{
			var rows = (List<object>)m_tables.Row( "package_table" )[packageId.ToString()];
			return rows.Cast<Dictionary<string, object>>().Select( x => reward( (int)Tables.Int( x, "target" ), string.IsNullOrEmpty( (string)x["option"] ) ? 0 : ulong.Parse( (string)x["option"] ), (int)Tables.Int( x, "count" ) ) ).ToList();
		}

		/// <summary>
		/// The reward package a ranking (the client's RankingType: 1 infinite, 2 and 3 guild weekly and
		/// all time, 4 PvP) holds for the player this week, 0 when none: the player (or its guild) has
		/// scored, and its rank falls in a tier of contents_rank.xml (rank_type 1 up to rank_max, 2 in
		/// the top rank_max percent), and it is not yet claimed this week. The table's ids are those
		/// the client's reward information shows: 1 infinite, 2 guild (both rankings), 3 PvP.
		/// </summary>
		long rankingReward( Account a, uint rankingType, out RankingInfo entry )
		{
			List<RankingInfo> ranking = 1 == rankingType ? infiniteRanking() : 4 == rankingType ? pvpRanking() : guildRanking( 2 == rankingType );
			entry = ranking.Find( x => x.uid == ( 1 == rankingType || 4 == rankingType ? a.Uid : null == a.m_guild ? 0 : a.m_guild.m_info.guildId ) );
			object tiers;
			long week;
			if( null == entry || 0 == entry.score || false == m_tables.Row( "contents_rank" ).TryGetValue( 1 == rankingType ? "1" : 4 == rankingType ? "3" : "2", out tiers )
				|| ( a.m_rankingRewards.TryGetValue( rankingType, out week ) && week == Now / ( 7 * kDay ) ) )
			{
				return 0;
			}
			long rank = entry.ranking;
			Dictionary<string, object> tier = ( (List<object>)tiers ).Cast<Dictionary<string, object>>().FirstOrDefault( x => rank <= ( 1 == Tables.Int( x, "rank_type" ) ? Tables.Int( x, "rank_max" ) : ( ranking.Count * Tables.Int( x, "rank_max" ) + 99 ) / 100 ) );
			return null == tier ? 0 : Tables.Int( tier, "rank_reward" );
		}

		void raidReward( Account a, Guild guild, uint stage )
		{
			check( false == guild.m_raidRewards.Exists( x => x.uid == a.Uid && x.stage == stage ), RequestErrorType.kGuildRaidRewardAlreadyReceived );
			guild.m_raidRewards.Add( new GuildRaidRewardInfo { uid = a.Uid, chapter = guild.m_raid.chapter, stage = stage } );
			sendPost( a, "guild raid", reward( kRewardCash, 0, 20 ) );
		}

		#endregion
	}
}
