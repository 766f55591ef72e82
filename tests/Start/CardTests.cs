using System;
using System.IO;
using System.Linq;
using PelbeLor.Library;
using UnityEngine;
using WelriMex.Host;
using WelriMex.Logic;
using Xunit;

namespace WelriMex.Tests.Start
{
	/// <summary>
	/// Lobby jobs played in the start with a new guest: growing a monster card with another card,
	/// starting an expedition, creating a guild.
	/// </summary>
	[Collection("EnginePlayer")]
	public class CardTests
	{
		static void play(params string[] commands)
		{
			GuestPlay.Play(commands);
		}

		// Expeditions open at level 3 and guilds at 8 (global_value.xml), many battles away for a
		// new guest: the game server stand-in starts new accounts at the level of its setting
		// (GAMESERVER_START_LEVEL), which the host passes on.
		internal static void AtLevel(int level, Action<UserManager> job)
		{
			Environment.SetEnvironmentVariable("GAMESERVER_START_LEVEL", level.ToString());
			try
			{
				GuestPlay.AtMain(user =>
				{
					Assert.Equal(level, user.Level);
					job(user);
				});
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAMESERVER_START_LEVEL", null);
			}
		}

		static void run(Action job, int level = 1)
		{
			AtLevel(level, user => job());
		}

		// A cell of a screen's card list (named by the screen and index), its card.
		static ClientMonsterCard card(string name)
		{
			GameObject cell = GameObject.Find(name);
			return cell == null ? null : cell.GetComponent<UIMonsterCardSlot>().GetCurrentMonsterCard();
		}

		// Taps a cell as its button would.
		static void tapSlot(string name)
		{
			GameObject.Find(name).GetComponent<UIMonsterCardSlot>().OnSelectSlot();
			GameStart.Settle();
		}

		[Fact]
		public void MonsterCardGrowsUpWithAnotherCardAsMaterial()
		{
			run(() =>
			{
				UserManager user = TMonoSingleton<UserManager>.Instance;
				Func<ClientMonsterCard, bool> spare = c => c != null && !user.UserMonsterCardBag.GetMonsterCardsInAllDecks().Contains(c);
				int cards = user.UserMonsterCardBag.MonsterCards.Count;
				long gold = user.Gold;

				// A card outside the deck is picked in the inventory, opened and grown with the
				// other spare card (deck cards are refused as material).
				play("tap OnClickMonsterCard");
				string cell = "UIMonsterCardDeck" + Enumerable.Range(0, cards).First(i => spare(card("UIMonsterCardDeck" + i)));
				ClientMonsterCard target = card(cell);
				int exp = target.Exp;
				int level = target.Level;
				tapSlot(cell);
				play("tap OnClickInventorySelectedMonsterCardInformationButton", "tap OnClickDetailInformationViewMonsterCardGrowupButton");
				Assert.True(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardGrowUp).IsActive());
				tapSlot("UIMonsterCardSelectMaterialCardView" + Enumerable.Range(0, cards - 1).First(i => spare(card("UIMonsterCardSelectMaterialCardView" + i))));
				play("tap OnClickOkayButton", "tap OnClickGrowupMonsterCardViewGrowupButton");

				Assert.Equal(cards - 1, user.UserMonsterCardBag.MonsterCards.Count);
				Assert.True(user.Gold < gold);
				Assert.True(target.Level > level || target.Exp > exp);
			});
		}

		[Fact]
		public void ExpeditionRunsWithCardsAndCompletesNowForGems()
		{
			run(() =>
			{
				UserManager user = TMonoSingleton<UserManager>.Instance;
				int cash = user.Cash;
				play("tap OnClickDungeon");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kCave));

				// The first offer is opened, its team filled by the auto button and sent off.
				play("tap UIExplorationCell.OnClickStartExplorationButton", "tap OnClickAutoEquipButton", "tap UICave.OnClickStartExplorationButton");
				ClientExploration exploration = user.ExploreBag.GetExploreListTimeTypeAt(1).Single(e => e.state == WelriMex.Logic.ExploreState.kInProgress);
				Assert.True(exploration.expireTime > DateTime.UtcNow);
				Assert.NotEmpty(user.UserMonsterCardBag.FindExploreMonsterCards(exploration.info.exploreId));

				// It runs for hours; the cell offers to complete it now for a gem per started block
				// of explore_complete_cost minutes left, taken once.
				int block = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.explore_complete_cost * 60;
				int price = (int)Math.Ceiling((exploration.expireTime - DateTime.UtcNow).TotalSeconds / block);
				play("tap UIExplorationCell.OnClickCompleteNowButton", "tap UICave.OnClickCompleteNowButton");
				Assert.Equal(cash - price, user.Cash);
				Assert.Empty(user.UserMonsterCardBag.FindExploreMonsterCards(exploration.info.exploreId));

				// The next offer's detail holds no start text of the last one: it lies under the hidden start overlay.
				StringBagStorage strings = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage;
				string started = string.Format(strings.GetString("message_explorationstarted"), strings.GetString("title_exploration"));
				Assert.DoesNotContain(started, GuestPlay.Play("tap UIExplorationCell#1.OnClickStartExplorationButton", "show"));

				// Another try today costs explore_try_count_cost gems, as the table gives it.
				int resetPrice = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.explore_try_count_cost;
				Assert.True(resetPrice > 0);
				Assert.Contains(string.Format(strings.GetString("message_overnumberofexplorationdescription"), CommonDCUILogic.GetCurrencyName((int)RewardType.kCash), resetPrice),
					GuestPlay.Play("tap UICave.OnClickPurchaseExplorationTicketButton", "show"));

				// The long and training tabs list their own offers.
				Assert.NotEmpty(user.ExploreBag.GetExploreListTimeTypeAt(2));
				Assert.NotEmpty(user.ExploreBag.GetExploreListTimeTypeAt(3));
			}, 3);
		}

		[Fact]
		public void GuildIsFoundedWithANameAndItsFounderIsMaster()
		{
			run(() =>
			{
				UserManager user = TMonoSingleton<UserManager>.Instance;
				long gold = user.Gold;
				play("tap OnClickGuild");
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kGuild));

				// An emblem is picked (the picker starts on the first), the name filled in, and the
				// guild founded for its price in gold.
				play("tap OnClickSetEmblemButton", "tap OnClickSelectDoneButton", "fill m_inputFieldGuildName Hammers", "tap OnClickFoundGuildButton");
				Assert.Equal(gold - TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_found_cost, user.Gold);
				WelriMex.Logic.GuildInfo guild = TMonoSingleton<SocialManager>.Instance.MyGuildInfo;
				Assert.Equal("Hammers", guild.name);
				Assert.Equal(user.UserProperty.uid, guild.admin);
				Assert.True(GameStart.IsShowing(SceneType.kMain, UIType.kGuild));
				Assert.Contains("Master : Tester", GameStart.Execute("show"));

				// The first guild check-in of the day credits gp_attendance, as the member list asked again shows.
				play("tap OnClickAttendanceRewardButton");
				string listed = null;
				TMonoSingleton<SocialManager>.Instance.RequestGuildMemberData(guild.guildId, error => listed = error);
				Assert.True(GameStart.RunUntil(() => null != listed, 600));
				Assert.Equal((uint)TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.gp_attendance, TMonoSingleton<SocialManager>.Instance.MyGuildMemberList.Single().guildPoint);
			}, 8);
		}

		// A join request sent from the guild screen to another player's guild: the screen's list of
		// the player's requests (GuildJoinDataRequest) shows that guild, the master's list
		// (GuildJoinRequestDataRequest) the player.
		[Fact]
		public void AJoinRequestToAnotherPlayersGuildIsListedOnBothSides()
		{
			AtLevel(8, user =>
			{
				var master = new GuestPlay.OtherPlayer("Master");
				ulong guildId = master.Request<GuildCreateResult>(new GuildCreateRequest { name = "Hammers", emblem = 1 }).guildId;
				var deputy = new GuestPlay.OtherPlayer("Marta");
				deputy.Request<GuildJoinResult>(new GuildJoinRequest { guildId = guildId });
				master.Request<GuildJoinAcceptResult>(new GuildJoinAcceptRequest { uid = deputy.Uid, accept = true });
				master.Request<GuildSubAdminChangeResult>(new GuildSubAdminChangeRequest { uid = deputy.Uid, isSubAdmin = true });
				play("tap OnClickGuild", "tap TabView.Tab 1", "fill m_inputFieldSearch Hammers", "tap OnClickSearchButton", "tap UIGuildRegisterGuildCell#0.OnClickRegisterButton", "tap TabView.Tab 2");
				Assert.Equal(guildId, TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Single().guildId);
				Assert.Contains("Hammers", GameStart.Execute("show"));
				Assert.Equal(user.UserProperty.uid, master.Request<GuildJoinRequestDataResult>(new GuildJoinRequestDataRequest()).joinInfos.Single().uid);
				// The guild's summary names its deputy.
				Assert.Contains("Marta", GuestPlay.Play("tap UIGuildRegisterGuildCell#0.OnClickInfomationButton", "show"));
			});
		}
	}
}
