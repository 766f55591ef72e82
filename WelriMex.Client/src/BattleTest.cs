/*
 * Prepares a standalone battle test without a server. On Awake it raises the static Test flag,
 * creates the manager singletons, and then fills UserManager with fixed local data. Creation must
 * come first because the seeding step reads each manager through its Instance. The seeded player
 * has one character, two monster cards and a deck built from them.
 */
using WelriMex;
using WelriMex.Logic;
using System;
using System.Collections.Generic;
using UnityEngine;


public class BattleTest : MonoBehaviour
{
	/// <summary>
	/// Stays false until Awake runs. Because it is static, it can be read without a reference to
	/// this component.
	/// </summary>
	public static bool Test=false;
	void Awake()
    {
		Test = true;
		loadData();
		RequestUserData();
	}
	void loadData()
	{
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		Application.targetFrameRate = 60;

		// Each Create call sets up one singleton. RequestUserData below relies on
		// NotificationSystemManager, UserManager and DungeonManager already existing.
		PelbeLor.Library.TMonoSingleton<MissionManager>.Create();
		PelbeLor.Library.TMonoSingleton<StoreManager>.Create();
		PelbeLor.Library.TMonoSingleton<SoundManager>.Create();
		PelbeLor.Library.TMonoSingleton<SystemManager>.Create();
		PelbeLor.Library.TMonoSingleton<OptionManager>.Create();
		PelbeLor.Library.TMonoSingleton<LogicDataManager>.Create();
		PelbeLor.Library.TMonoSingleton<PelbeLor.Library.UpdateManager>.Create();
		PelbeLor.Library.TMonoSingleton<NotificationSystemManager>.Create();
		PelbeLor.Library.TMonoSingleton<SceneManager>.Create();
		PelbeLor.Library.TMonoSingleton<UIManager>.Create();
		PelbeLor.Library.TMonoSingleton<PelbeLor.Library.ResourceManager>.Create();
		PelbeLor.Library.TMonoSingleton<TutorialManager>.Create();
		PelbeLor.Library.TMonoSingleton<PelbeLor.Library.ProcessManager>.Create();
		PelbeLor.Library.TMonoSingleton<RendererManager>.Create();
		PelbeLor.Library.TMonoSingleton<UserManager>.Create();
		PelbeLor.Library.TMonoSingleton<PlatformManager>.Create();
		PelbeLor.Library.TMonoSingleton<NetworkManager>.Create();
		PelbeLor.Library.TMonoSingleton<DungeonManager>.Create();
		PelbeLor.Library.TMonoSingleton<EffectManager>.Create();
		PelbeLor.Library.TMonoSingleton<PelbeLor.Library.SpriteSortingManager>.Create();
		PelbeLor.Library.TMonoSingleton<StoryManager>.Create();
		PelbeLor.Library.TMonoSingleton<FormulaManager>.Create();

	}
	void RequestUserData()
	{
		PelbeLor.Library.TMonoSingleton<NotificationSystemManager>.Instance.LoadKeyList();
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.Level = 1;
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.EXP = 0;
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.Gold = 0;
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.Cash = 0;
		// Clearing the stamina timestamp before setting Stamina makes the test start from a
		// stamina of 10.
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserProperty.staminaLastCheckTimestamp = 0;
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.Stamina = 10;
		// Every bag is emptied so the seeded entries below are its only contents.
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.RemoveAllItem();
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.CharacterBag.RemoveAllCharacters();
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.PostBag.RemoveAll();
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.BuffBag.Clear();

		WelriMex.Logic.CharacterInfo characterInfo = new WelriMex.Logic.CharacterInfo();
		characterInfo.owner_uid = 0;
		characterInfo.characterId = 1;
		characterInfo.dataId = 3;
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.CharacterBag.AddCharacter(characterInfo);

		List<MonsterCardInfo> monCardLst = new List<MonsterCardInfo>();
		MonsterCardInfo monsterCardInfo;

		// The card bag is initialized first. Cards 1000 and 1001, with data ids 111 and 421, are
		// then built and added together in one call.
		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.InitializeMonsterCards();
		monsterCardInfo = new MonsterCardInfo();
		monsterCardInfo.exp = 0;
		monsterCardInfo.cardId = 1000;
		monsterCardInfo.dataId = 111;
		monsterCardInfo.explore = 0;
		monsterCardInfo.level = 1;
		monCardLst.Add(monsterCardInfo);

		monsterCardInfo = new MonsterCardInfo();
		monsterCardInfo.exp = 0;
		monsterCardInfo.cardId = 1001;
		monsterCardInfo.dataId = 421;
		monsterCardInfo.explore = 0;
		monsterCardInfo.level = 1;
		monCardLst.Add(monsterCardInfo);

		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.AddMonsterCardList(monCardLst, true);

		// Deck 1 refers to the two cards by cardId, so these ids must match the cards added above.
		// Card 1000 takes symbol 1 and card 1001 takes symbol 4.
		List<MonsterCardDeckInfo> monCardDeckLst = new List<MonsterCardDeckInfo>();
		MonsterCardDeckInfo monsterCardDeckInfo = new MonsterCardDeckInfo();
		monsterCardDeckInfo.cardId = 1000;
		monsterCardDeckInfo.deckId = 1;
		monsterCardDeckInfo.symbol = 1;
		monCardDeckLst.Add(monsterCardDeckInfo);

		monsterCardDeckInfo = new MonsterCardDeckInfo();
		monsterCardDeckInfo.cardId = 1001;
		monsterCardDeckInfo.deckId = 1;
		monsterCardDeckInfo.symbol = 4;
		monCardDeckLst.Add(monsterCardDeckInfo);

		PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.InitializeMonsterCardDeck(monCardDeckLst);

		// An empty list rather than null leaves the dungeon manager with no clears recorded.
		PelbeLor.Library.TMonoSingleton<DungeonManager>.Instance.DungeonClearInfos = new List<DungeonClearInfo>();
	}
}
