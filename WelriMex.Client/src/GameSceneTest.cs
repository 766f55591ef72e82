/*
 * Builds a playable game scene for testing without going through the lobby. It loads audio and
 * renderer resources, creates the dungeon and slot-machine player, applies skills, prepares the
 * in-game UI, fills effect pools, then starts the idle animation and background music. Each step
 * takes a taskDone callback of (finished, progress) and calls it with true and 1 when done. Steps
 * share state only through singleton managers. LoadEffectAndStartRoutine reads the current dungeon
 * and its user, so it relies on SetPlayerDataRoutine having built them first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WelriMex.Logic;
using DCClient.Data;
using PelbeLor.Library;

// LobbyScene 이후의 게임 씬 import 하여 모의 테스트하기위한 임시 스크립트 
public class GameSceneTest : MonoBehaviour
{
	/// <summary>
	/// 필요한 리소스 가져오기
	/// </summary>
	void LoadAudioResources(System.Action<bool, float> taskDone)
	{
		// The clip box is added as a component on this object. PlayBGM later fetches its clip
		// through the static DCAudioClipBox.GetAudioClip.
		DCAudioClipBox audioClipBox = gameObject.AddComponent< DCAudioClipBox >();
		audioClipBox.LoadAudioClips(taskDone);
	}
		
	void LoadResultLine(System.Action<bool, float> taskDone)
	{
		RendererManager.Instance.Load(taskDone);
	}

	void SetPlayerData(System.Action<bool, float> taskDone)
	{
		// Runs as a coroutine so creature creation can spread over several frames and report
		// progress between them.
		StartCoroutine(SetPlayerDataRoutine(taskDone));
	}

	IEnumerator SetPlayerDataRoutine(System.Action<bool, float> taskDone)
	{
		// Per-run counters are reset before the dungeon is built. The free respin allowance is
		// taken from the global respin_free_count value.
		DungeonManager.Instance.NumberOfFreeRespinUsed = 0;
		DungeonManager.Instance.MakeNormalDungeon();
		DungeonManager.Instance.GetCurrentDungeon().SetInfo();
		DungeonManager.Instance.GetCurrentDungeon().SetDungeonBg();
		DungeonManager.Instance.GetCurrentDungeon().EnableAttack(false);

		DungeonManager.Instance.ScatterBonus = 0;
		DungeonManager.Instance.UseableFreeRespin = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.respin_free_count;

		// The camera is found by object name, registered with the renderer and then deactivated,
		// and the renderer is switched to the character camera.
		GameObject cameraObj = GameObject.Find("Event Camera");
		RendererManager.Instance.SetEventCamera(cameraObj.GetComponent<Camera>());
		cameraObj.SetActive(false);
		RendererManager.Instance.CurrentCameraType = RendererManager.CameraType.Character;
		
		// The cast assumes the factory returns a SlotMachinePlayer for kSlotMachine. The same
		// player is registered with both the dungeon and the renderer.
		SlotMachinePlayer player = (SlotMachinePlayer)PlayerFactory.CreatePlayer(PlayerType.kSlotMachine, UserManager.Instance.GetPlayerInfo());
		DungeonManager.Instance.GetCurrentDungeon().AddUser(player);
		RendererManager.Instance.SetSlotPlayer(player);

		List<CreatureInfo> creatureInfos = UserManager.Instance.GetPlayerInfo().creatureInfos;
		// A friend card is turned into a kMonsterCard CreatureInfo so that it also gets an
		// animation dummy in the loop below.
		ClientMonsterCard friendCard = UserManager.Instance.UserMonsterCardBag.FriendMonsterCard;
		if (null != friendCard)
		{
			CreatureInfo friendInfo = new CreatureInfo();
			friendInfo.id = friendCard.MonsterId;
			friendInfo.instanceId = friendCard.UniqueId;
			friendInfo.type = CreatureType.kMonsterCard;
			creatureInfos.Add(friendInfo);
		}			
		player.AnimationDummyCreatureList = new List<Creature>();
		for(int i = 0; i < creatureInfos.Count; ++i)
		{			
			player.AnimationDummyCreatureList.Add(CreatureFactory.CreateCreature(creatureInfos[i]));
			// Creature creation fills progress from 0 up to just under 0.7. With 4 creatures it
			// reports 0, 0.175, 0.35 and 0.525, one frame apart. With no creatures nothing is
			// reported until 0.8.
			taskDone.Invoke(false, (float)i/(float)creatureInfos.Count * 0.7f);
			yield return null;
		}			
		// 처음에는 보지 않으니, 멀리 보내 놓자.
		for(int i = 0; i < player.AnimationDummyCreatureList.Count; ++i)
		{
			player.AnimationDummyCreatureList[i].GetRenderer().SetPosition(new Vector3(-100,0,0));
		}

		// The first creature in the player's group is the main character, and the info views are
		// bound to it.
		UIInGame gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
		gameui.InitializeMonsterCardView();
		gameui.GetMonsterCardView().Init();
		gameui.AttachCreatureProperty(player.GetCreatureGroup().GetCreatures()[0]);
		gameui.GetCreatureInfoView().SetCharacter(player.GetCreatureGroup().GetCreatures()[0]);
		gameui.GetBottomMenuView().SetButtons();

		// 스킬 적용
		applyLeaderMonsterCardSkill();
		// Spinboard and character passives follow the leader skills. They go through the same
		// ApplyLeaderSkill call, with a null card.
		applySpinboardPassiveSkills();
		applyCharacterPassiveSkill();

		Creature character = player.GetCreatureGroup().GetCreatures()[0];
		//체력바 채우기
		character.RefillHp();
		// Progress stays at 0.8 until PreActiveCardAnimation finishes. Only after that are the
		// tutorial check and helper reset run, and completion reported.
		taskDone.Invoke(false, 0.8f);
		yield return StartCoroutine(gameui.PreActiveCardAnimation());
		checkAndApplyTutorialStage();
		DungeonManager.Instance.ResetHelperList();
		taskDone.Invoke(true, 1f);
	}

	void applyLeaderMonsterCardSkill()
	{	
		// Slot 0 of the current deck is the leader card. A friend card's leader skill counts only
		// if its owner is a real friend, or if this is a guild raid, the player has a guild and
		// the owner is in its member list. A friend card that fails these checks leaves the UI
		// friend skill untouched, while having no friend card sets it to null.
		UIInGame ui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
		// 리더 몬스터 카드 스킬 적용
		ClientMonsterCard leaderMonsterCard = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards()[0];
		SkillLeader leaderSkill = leaderMonsterCard.skillLeader;
		SkillLeaderHelper.ApplyLeaderSkill(leaderSkill, leaderMonsterCard);
		ui.SetLeaderCardSkill(leaderSkill);

		// 친구 리더스킬도 적용
		ClientMonsterCard friendMonsterCard = UserManager.Instance.UserMonsterCardBag.FriendMonsterCard;
		if (friendMonsterCard != null) 
		{
			bool IsApply = false;
			if (null != UserManager.Instance.FriendBag.GetRealFriends().Find (info => info.friendUid == UserManager.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid))
			{				
				IsApply = true;
			}
			else
			{
				if(DungeonManager.Instance.playType == PlayType.kGuildRaid)
				{
					if(null != SocialManager.Instance.MyGuildInfo)
					{
						if(null != SocialManager.Instance.MyGuildMemberList.Find (info => info.uid == UserManager.Instance.UserMonsterCardBag.FriendMonsterCardOwnerUid))
						{
							IsApply = true;
						}
					}
				}
			}

			if(IsApply)
			{
				SkillLeader friendSkill = friendMonsterCard.skillLeader;			
				SkillLeaderHelper.ApplyLeaderSkill(friendSkill, friendMonsterCard);
				ui.SetFriendCardSkill(friendSkill);
			}
		}
		else
		{
			ui.SetFriendCardSkill(null);
		}
	}

	void applySpinboardPassiveSkills()
	{		
		// The spinboard is looked up by slot machine id, and its level data by the slot machine
		// level. Skill ids with no SkillLeaderDataDict entry are skipped.
		SpinboardData currentSpinboard = LogicDataManager.Instance.SpinboardDataStorage.SpinboardDataDict[UserManager.Instance.GetPlayerInfo().slotmachineInfo.slotMachineId];
		if (currentSpinboard != null)
		{
			int level = UserManager.Instance.GetPlayerInfo().slotmachineInfo.slotMachineLevel;
			SpinboardLevelData levelData = currentSpinboard.spinboardLevelDataDict[level];
			for (int i = 0; i < levelData.skillList.Count; i++)
			{
				if (LogicDataManager.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.ContainsKey (levelData.skillList [i]))
				{
					SkillLeader skill = new SkillLeader(levelData.skillList [i]);
					SkillLeaderHelper.ApplyLeaderSkill(skill, null);
				}
			}
		}
	}

	void applyCharacterPassiveSkill()
	{
		// The character is found by UserProperty.gameCharacter. Only passive ids defined in
		// SkillLeaderDataDict are applied.
		ClientCharacter curCharacter = UserManager.Instance.CharacterBag.FindCharacter(UserManager.Instance.UserProperty.gameCharacter);
		foreach(int skillID in curCharacter.CharacterData.skillList)
		{
			if (LogicDataManager.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.ContainsKey (skillID))
			{
				SkillLeader curCharacterSkill = new SkillLeader (skillID);
				SkillLeaderHelper.ApplyLeaderSkill (curCharacterSkill, null);					
			}
		}
	}

	void checkAndApplyTutorialStage()
	{
		int stageId;
		int dungeonId;
		DungeonManager.Instance.GetCurrentDungeonID(out stageId, out dungeonId);

		// These checks only matter while story clear info for (1, 3) is missing. For stage 1,
		// dungeons 1 to 5 outside repeat mode, all three branches reset the fast and auto buttons.
		if (DungeonManager.Instance.FindStoryDungeonClearInfo (1, 3) == null) 
		{
			UIInGame ui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
			if (stageId == 1 && (dungeonId ==1 || dungeonId == 2)) 
			{
				if (!DungeonManager.Instance.IsRepeatMode ()) 
				{
					ui.GetBottomMenuView ().ResetFast ();
					ui.GetBottomMenuView ().ResetAuto ();
				}
			} 
			else if (stageId == 1 && (dungeonId == 3 || dungeonId == 4)) 
			{
				if (!DungeonManager.Instance.IsRepeatMode ()) 
				{
					ui.GetBottomMenuView ().ResetFast ();
					ui.GetBottomMenuView ().ResetAuto ();
				}
			}
			else if (stageId == 1 && dungeonId == 5)
			{
				if (!DungeonManager.Instance.IsRepeatMode ()) 
				{
					ui.GetBottomMenuView ().ResetFast ();
					ui.GetBottomMenuView ().ResetAuto ();
				}				
			}			
		}		
	}

	void InitializeUI(System.Action<bool, float> taskDone)
	{
		UIResult resultUI = UIManager.Instance.GetUI(UIType.kResult) as UIResult;
		// The current level and EXP are stored on the result UI before the in-game screen opens.
		resultUI.SetBeforeLevelExp(UserManager.Instance.Level, UserManager.Instance.EXP);

		UIInGame gameui = UIManager.Instance.GetUI(UIType.kInGame) as UIInGame;
		// The character, monster and boss views are hidden before the in-game UI opens. This step
		// reports completion at once, without yielding.
		gameui.GetCreatureInfoView().DisableCharacterView();
		gameui.GetCreatureInfoView().EnableMonsterView(false);
		gameui.GetCreatureInfoView().EnableBossView(false);

		UIManager.Instance.Open(UIType.kInGame, 0, false);

		taskDone.Invoke(true, 1f);
	}

	void LoadEffectAndStart(System.Action<bool, float> taskDone)
	{
		StartCoroutine(LoadEffectAndStartRoutine(taskDone));
	}

	IEnumerator LoadEffectAndStartRoutine(System.Action<bool, float> taskDone)
	{
		// 미리 로드할 이펙트 가져오기
		List<ClientMonsterCard> monsterDeck = UserManager.Instance.UserMonsterCardBag.GetCurrentDeckCards();
		// The friend card is appended to the deck list that is scanned for effects.
		if (UserManager.Instance.UserMonsterCardBag.FriendMonsterCard != null) 
		{
			monsterDeck.Add (UserManager.Instance.UserMonsterCardBag.FriendMonsterCard);
		}

		List<EffectType> effectList = new List<EffectType> ();
		// Every non-empty effect name on the active and passive skills is parsed
		// case-insensitively into EffectType. Enum.Parse throws ArgumentException for a name that
		// is not in the enum. The Contains checks keep each type only once.
		for (int i = 0; i < monsterDeck.Count; i++) 
		{
			if (!string.IsNullOrEmpty(monsterDeck[i].skillActive.baseEffect))
			{
				string effectString = monsterDeck[i].skillActive.baseEffect;
				EffectType effectType = (EffectType)System.Enum.Parse(typeof(EffectType), effectString, true);;
				if(!effectList.Contains(effectType))
					effectList.Add (effectType);
			}
			if (!string.IsNullOrEmpty(monsterDeck[i].skillActive.targetEffect))
			{
				string effectString = monsterDeck[i].skillActive.targetEffect;
				EffectType effectType = (EffectType)System.Enum.Parse(typeof(EffectType), effectString, true);;
				if(!effectList.Contains(effectType))
					effectList.Add (effectType);
			}
			if (!string.IsNullOrEmpty(monsterDeck [i].skillActive.target_board_effect))
			{
				string effectString = monsterDeck [i].skillActive.target_board_effect;
				EffectType effectType = (EffectType)System.Enum.Parse (typeof(EffectType), effectString, true);;
				if (!effectList.Contains (effectType))
					effectList.Add (effectType);
			}
			if (!string.IsNullOrEmpty(monsterDeck[i].skillPassive.effect))
			{
				string effectString = monsterDeck[i].skillPassive.effect;
				EffectType effectType = (EffectType)System.Enum.Parse(typeof(EffectType), effectString, true);;
				if(!effectList.Contains(effectType))
					effectList.Add (effectType);
			}
		}		

		List<WaveInfo> waveList = DungeonManager.Instance.GetCurrentDungeon().GetDungeonInfo().waveList;
		for (int i=0; i<waveList.Count; i++) 
		{
			MonsterInfo bossMonsterInfo;
			// The entry under key 9 of a wave's monsterList is read as its boss. Waves without
			// that key add nothing.
			if (waveList [i].monsterList.TryGetValue (9, out bossMonsterInfo)) 
			{
				MonsterData monData = LogicDataManager.Instance.MonsterDataStorage.MonsterDataDict [bossMonsterInfo.dataId];
				foreach (KeyValuePair<int, List<System.Tuple<MonsterPatternData, int>>> aPattern in monData.patternData) 
				{
					for (int j = 0; j<aPattern.Value.Count; j++) 
					{
						// For each skill used in the boss's patterns, its base, target and board
						// effect names are added, with the same parse and dedupe rules as the deck
						// cards.
						SkillMonsterData skillData = LogicDataManager.Instance.SkillMonsterDataStorage.SkillMonsterDataDict [aPattern.Value [j].Item1.skill_id];

						if (!string.IsNullOrEmpty(skillData.base_effect))
						{
							string effectString = skillData.base_effect;
							EffectType effectType = (EffectType)System.Enum.Parse(typeof(EffectType), effectString, true);;
							if(!effectList.Contains(effectType))
								effectList.Add (effectType);
						}

						if (!string.IsNullOrEmpty(skillData.target_effect))
						{
							string effectString = skillData.target_effect;
							EffectType effectType = (EffectType)System.Enum.Parse(typeof(EffectType), effectString, true);;
							if(!effectList.Contains(effectType))
								effectList.Add (effectType);
						}

						if (!string.IsNullOrEmpty(skillData.target_board_effect))
						{
							string effectString = skillData.target_board_effect;
							EffectType effectType = (EffectType)System.Enum.Parse(typeof(EffectType), effectString, true);;
							if(!effectList.Contains(effectType))
								effectList.Add (effectType);
						}
					}
				}
			}
		}		

		// damage_effect is appended outside the dedupe checks, so it is in every pool request.
		effectList.Add (EffectType.damage_effect);
		
		// 이펙트 생성
		yield return StartCoroutine(EffectManager.Instance.InitializeEffectTypeObjectPool(effectList, taskDone));

		// Once the pools are ready, the main creature goes idle and progress is set to 0.95. The
		// music starts one frame later, followed by the final completion report.
		PlayStartAnimation();
		taskDone.Invoke(false, 0.95f);
		yield return null;
		PlayBGM();
		taskDone.Invoke(true, 1f);
	}

	void PlayStartAnimation()
	{
		// Uses the first creature of the dungeon's user, which is the player added in
		// SetPlayerDataRoutine.
		DungeonManager.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].ChangeState(CreatureState.kIdle);		
	}

	void PlayBGM()
	{
		SoundManager.Instance.PlayBGM (DCAudioClipBox.GetAudioClip (InGameAudioClipType.bgm_normalBattle));
	}
}
