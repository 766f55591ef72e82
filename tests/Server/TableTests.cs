using System;
using System.IO;
using System.Linq;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.GameServer;
using WelriMex.Host;
using WelriMex.Logic;
using WelriMex.Network;
using WelriMex.Tests.Start;
using Xunit;

namespace WelriMex.Tests.Server
{
	/// <summary>
	/// The game server stand-in's costs and rewards against the shipped logic-data tables as the
	/// client reads them (its PList reader and data classes), asked as the client asks: packets
	/// encoded by the client's serializer, answered through the stand-in's routes.
	/// </summary>
	public class TableTests
	{
		readonly GameServer.Server m_server = new GameServer.Server( 0 );
		readonly ulong m_uid;
		readonly string m_session;
		ulong m_serial;

		static PList table( string name )
		{
			return new PList( Path.Combine( Tables.FindData(), "logicdata", name + ".xml" ) );
		}

		T answer<T>( string route, object packet )
		{
			string sent = HttpBinaryEncodingUtility.ToBase64UrlString( BradeRixfUtil<object>.Serialize( packet ) );
			return BradeRixfUtil<T>.Deserialize( HttpBinaryEncodingUtility.FromBase64UrlString( m_server.Answer( route, sent ) ) );
		}

		public TableTests()
		{
			var auth = new PlatformAuthenticationData { platformType = (int)AccountPlatformType.kDC, payload = new DcAuthenticationData { id = "tables", password = "pw" }.serialize() };
			Assert.True( answer<JoinResultData>( "join", new JoinRequestData { authData = auth, nickname = "Tables" } ).isJoinSuccess );
			LoginResult login = answer<LoginResult>( "login", new LoginRequest { authenticationData = auth } );
			m_uid = login.uid;
			m_session = login.sessionKey;
		}

		T request<T>( IMessage message ) where T : class
		{
			var packet = new Request { authenticationData = new RequestAuthenticationData { uid = m_uid, sessionKey = m_session, serialNumber = ++m_serial }, requestedMessage = MessagePacket.packMessage( message ) };
			RequestResult result = answer<RequestResult>( "rq", packet );
			Assert.True( result.isRequestSuccess, ( (RequestErrorType)result.requestErrorCode ).ToString() );
			return BradeRixfUtil<T>.Deserialize( result.processedMessage.payload ?? new byte[0] );
		}

		GameLandingUserDataResult landing() { return request<GameLandingUserDataResult>( new GameLandingUserDataRequest() ); }

		/// <summary>
		/// Two card slot purchases cost what UIMonsterCard shows: the base cost, then one cost
		/// increment more for the slot increment bought.
		/// </summary>
		[Fact]
		public void CardSlotsCostWhatTheClientCharges()
		{
			GlobalValueData values = GlobalValueData.LoadFromPlist( table( "global_value" ) );
			UserBasicInfo before = landing().userInfo;
			request<MonsterCardSlotAddResult>( new MonsterCardSlotAddRequest() );
			request<MonsterCardSlotAddResult>( new MonsterCardSlotAddRequest() );
			UserBasicInfo after = landing().userInfo;

			Assert.Equal( (uint)values.card_inventory_slot_base, before.monstercardSlot );
			Assert.Equal( before.monstercardSlot + 2 * (uint)values.card_inventory_slot_increment, after.monstercardSlot );
			Assert.Equal( before.cash - 2 * values.card_inventory_cost - values.card_inventory_cost_increment, (long)after.cash );
		}

		/// <summary>
		/// Growing a card with another feeds the material's feed_exp plus feed_exp_inc per level and
		/// costs its feed_gold (UserManager.GrowUpMonsterCard).
		/// </summary>
		[Fact]
		public void CardGrowthFeedsWhatTheClientAdds()
		{
			GameLandingUserDataResult user = landing();
			MonsterCardInfo[] spare = user.monsterCardInfos.Where( x => false == user.monsterCardDeckInfos.Exists( d => d.cardId == x.cardId ) ).ToArray();
			MonsterCardGradeData grade = MonsterCardData.LoadFromPlist( (PList)table( "monster_card" )[spare[1].dataId.ToString()] ).gradeData[(int)spare[1].grade];
			ulong gold = user.userInfo.gold;
			request<MonsterCardLevelUpResult>( new MonsterCardLevelUpRequest { cardId = spare[0].cardId, materialList = new System.Collections.Generic.List<ulong> { spare[1].cardId } } );
			user = landing();

			Assert.Equal( (uint)( grade.feed_exp + spare[1].level * grade.feed_exp_inc ), user.monsterCardInfos.Find( x => x.cardId == spare[0].cardId ).exp );
			Assert.Equal( gold - (ulong)grade.feed_gold, user.userInfo.gold );
		}

		/// <summary>
		/// An expedition costs its quest's required_gold and, completed at once, a gem per started
		/// block of explore_complete_cost minutes left (UICave.OnClickCompleteNowButton).
		/// </summary>
		[Fact]
		public void ExpeditionCostsWhatTheClientCharges()
		{
			GlobalValueData values = GlobalValueData.LoadFromPlist( table( "global_value" ) );
			GameLandingUserDataResult user = landing();
			ExploreInfo explore = request<ExploreDataResultMessage>( new ExploreDataRequestMessage() ).exploreList[0];
			ExploreQuestData quest = ExploreQuestData.LoadFromPlist( (PList)table( "explore_quest" )[explore.dataId.ToString()] );
			ulong card = user.monsterCardInfos.First( x => false == user.monsterCardDeckInfos.Exists( d => d.cardId == x.cardId ) ).cardId;
			explore = request<ExploreStartResultMessage>( new ExploreStartRequestMessage { exploreId = explore.exploreId, member1 = card } ).explore;
			Assert.Equal( user.userInfo.gold - (ulong)quest.required_gold, landing().userInfo.gold );

			double left = ( explore.expireTimstamp.GetTimeFromTimestamp() - DateTime.UtcNow ).TotalSeconds;
			int block = values.explore_complete_cost * 60;
			int price = (int)( left / block ) + ( left % block > 0 ? 1 : 0 );
			request<ExploreFinishResultMessage>( new ExploreFinishRequestMessage { exploreId = explore.exploreId, isCash = true } );
			Assert.Equal( user.userInfo.cash - price, (long)landing().userInfo.cash );
		}

		/// <summary>
		/// Story stage 1-1 is battle_story.xml's: its waves' monsters with the boss under key 9, its
		/// energy, gold from clear_gold_min to clear_gold_max and player_exp.
		/// </summary>
		[Fact]
		public void StoryStageIsTheTablesStage()
		{
			StageData stage = BattleEpisodeData.LoadFromPlist( (PList)table( "battle_story" )["1"] ).chapterList[1].stageList[1];
			uint stamina = landing().userInfo.stamina;
			DungeonInfo dungeon = request<DungeonEnterResult>( new DungeonEnterRequest { chapter = 1, stage = 1, deckId = 1 } ).dungeonInfo;
			Assert.Equal( stamina - (uint)stage.energy, landing().userInfo.stamina );
			Assert.Equal( stage.wave_num, dungeon.waveList.Count );
			for( int wave = 0; wave < stage.wave_num; wave++ )
			{
				Assert.Equal( stage.waveList[wave + 1].monsterGroupDict.OrderBy( x => x.Key ), dungeon.waveList[wave].monsterList.Select( x => new System.Collections.Generic.KeyValuePair<int, int>( x.Key, x.Value.dataId ) ).OrderBy( x => x.Key ) );
			}

			DungeonClearResult clear = request<DungeonClearResult>( new DungeonClearRequest { instanceId = dungeon.instanceId, isSuccess = true } );
			Assert.InRange( clear.rewardResult.gold, stage.clear_gold_min, stage.clear_gold_max );
			Assert.Equal( stage.player_exp, clear.earnedExp );
		}
	}

	/// <summary>
	/// In the start, what the client charges on the monster card screen for a deck and card slots
	/// is what the stand-in takes: its landing data, as a new login brings it, has the same figures.
	/// </summary>
	[Collection( "EnginePlayer" )]
	public class TableStartTests
	{
		[Fact]
		public void DeckAndSlotPurchasesLeaveTheSameFiguresOnBothSides()
		{
			GuestPlay.AtMain( user =>
			{
				long gold = user.Gold;
				long cash = user.Cash;
				GuestPlay.Play( "tap OnClickMonsterCard", "tap OnClickDeckNumberButton 2", "tap OnClickDeckBuyButton", "tap OnClickMonsterSlotPurchaseButton", "tap OnClickPurchaseButton" );
				Assert.True( user.Gold < gold && user.Cash < cash );
				gold = user.Gold;
				cash = user.Cash;
				int slots = user.UserProperty.monsterCardSlot;

				string received = null;
				user.RequestUserData( error => received = error );
				Assert.True( GameStart.RunUntil( () => null != received, 3000 ) );
				UserBasicInfo server = user.GetGameLandingUserDataResult().userInfo;
				Assert.Equal( gold, (long)server.gold );
				Assert.Equal( cash, (long)server.cash );
				Assert.Equal( slots, (int)server.monstercardSlot );
			} );
		}
	}
}
