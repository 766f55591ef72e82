/*
 * Drives one PvP wave. Begin hides the monster and boss views, then either ends the match with the
 * victory state that matches DungeonManager.playType or starts a wave. A wave puts the user's
 * creatures into kRun and clears enemy buffs. It builds the enemy player from the current match
 * data on first use and applies the enemy leader skill. After m_kRunTime seconds it moves the
 * dungeon to kOnTurn through the shared m_timer. bossAppearEvent and the dragonIntroPlay chain are
 * boss entrances that end by calling a supplied action, and each intro step hands control on
 * through its taskDone callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using WelriMex.Logic;
using PelbeLor.Library;

public class PvPDungeonTurnBasePlayProcessor : IStateProcessor
{
	enum SoundType
	{
		NormalMonster,
		BossMonster,
		Victory
	}

	private DungeonTurnBase m_parent;
	/// <summary>
	/// A single timer is reused for the turn-on delay instead of a new timer on each call.
	/// </summary>
	private UpdateTimer m_timer;

	private MovePositionComponent m_movePosision;
	/// <summary>
	/// Seconds between the start of a wave and the switch to kOnTurn.
	/// </summary>
	private float m_kRunTime = 4.0f;

	/// <summary>
	/// Cache for the prefab loaded by GetCreaturePropertyPrefab.
	/// </summary>
	private GameObject m_creaturePropertyPrefab;

	private bool m_isFirstWave = true;

	private PvPDungeonTurnBasePlayProcessor()
	{
	}

	public PvPDungeonTurnBasePlayProcessor(DungeonTurnBase parent)
	{
		m_parent = parent;
		m_timer = new UpdateTimer();
		m_isFirstWave = true;
	}

	public void Begin()
	{
		UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		ui.GetCreatureInfoView().EnableMonsterView(false);
		ui.GetCreatureInfoView().EnableBossView(false);

		// When the match is over, only the victory state is set and no wave is built. A play type
		// not listed here leaves the user's state unchanged.
		if (m_parent.IsPvPEnd())
		{
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_stageClear));
			if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
			{
				m_parent.GetUser().ChangeState(PlayerState.kVictory, true);
			}
			else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite)
			{
				m_parent.GetUser().ChangeState(PlayerState.kInfiniteVictory, true);
			}
			else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kDayOfWeek)
			{
				m_parent.GetUser().ChangeState(PlayerState.kDayVictory, true);
			}
			else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kFieldRaid)
			{
				m_parent.GetUser().ChangeState(PlayerState.kRaidVictory, true);
			}
			else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kGuildRaid)
			{
				m_parent.GetUser().ChangeState(PlayerState.kGuildRaidVictory, true);
			}
			else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kWeek)
			{
				m_parent.GetUser().ChangeState(PlayerState.kWeekVictory, true);
			}
			else if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP)
			{
				m_parent.GetUser().ChangeState(PlayerState.kPvPVictory, true);
			}
		}
		else
		{
			playWave();
		}
	}

	private void playWave()
	{
		m_parent.GetUser().GetCreatureGroup().ChangeState(CreatureState.kRun);

		// Enemy buffs are cleared before makeMonster applies the enemy leader skill.
		resetEnemyBuff();
		makeMonster();

		UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		gameUI.GetPvPEnemyStartAnimationObject().SetActive(true);

		gameUI.GetPvPMonsterCardView().gameObject.SetActive(true);
		gameUI.GetPvPMonsterCardView().GetComponent<Animator>().Play("UI_MonsterCard_PVP_enemy");

		Action bossIntroComplete = () => {
			changeTurnOn(m_kRunTime);
		};
		// The action runs at once, so the kOnTurn timer starts right away and the turn begins 4.0
		// s later with the default m_kRunTime.
		bossIntroComplete();


	}

	/// <summary>
	/// The chain lasts 2.3 s back, 13.2 s waiting and 2.0 s forward, so taskDone runs about 17.5 s
	/// after the start. The boss attack-turn indicator stays hidden for all of it. The entrance
	/// sound is on its own 2.5 s timer, outside the chain.
	/// </summary>
	private void dragonIntroPlay(Action taskDone)
	{
		// Uses the first creature of the user group and of the enemy group, so both groups must be
		// non-empty.
		Character dummy = m_parent.GetUser().GetCreatureGroup().GetCreatures()[0] as Character;
		Transform dummyTransform = dummy.GetRenderer().GetRootObject().transform;
		Vector3 defaultPosition = dummyTransform.position;
		Monster dragon = m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[0] as Monster;
		UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		gameUI.GetCreatureInfoView().GetBossView().EnableAttackTurn(false);

		UpdateTimer timer_Sound = new UpdateTimer();
		timer_Sound.Start(2.5f, () => {
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.boss_dragon_enter));
		});

		dragonIntroPlay_Back(dummy, dummyTransform, defaultPosition, () => {
			dragonIntroPlay_Wait(dummy, 13.2f, () => {
				dragonIntroPlay_Go(dummy, dummyTransform, defaultPosition, () => {
					gameUI.GetCreatureInfoView().GetBossView().EnableAttackTurn(true);
					taskDone();
				});
			});
		});
	}

	private void dragonIntroPlay_Wait(Character character, float waitSeconds, Action taskDone)
	{
		character.ChangeState(CreatureState.kIdle);
		UpdateTimer waitTimer = new UpdateTimer();
		waitTimer.Start(waitSeconds, () => {
			taskDone();
		});
	}

	/// <summary>
	/// Runs the character 7 units toward -x over 2.3 s. At the end it parks the character a further
	/// 1000 units along -x for the duration of the wait.
	/// </summary>
	private void dragonIntroPlay_Back(Character character, Transform characterTransform, Vector3 defaultPosition, Action taskDone)
	{
		character.ChangeState(CreatureState.kRun);
		float backSeconds = 2.3f;
		Vector3 moveBackDistance = new Vector3(7.0f, 0.0f, 0.0f);
		Vector3 moveBackTargetPosition = defaultPosition - moveBackDistance;

        new UpdateTimer().Start(backSeconds, ()=> {
			characterTransform.position = moveBackTargetPosition - new Vector3(1000.0f, 0.0f, 0.0f);
			taskDone();
        }, delegate(float t1, float t2) {
			characterTransform.position = Vector3.Lerp(defaultPosition, moveBackTargetPosition, (t1 - t2 - 0.2f) / t1);
		});
	}

	/// <summary>
	/// Snaps the character to 7 units left of its slot and runs it back over 2 s. The final
	/// callback sets the exact default position and kBattleIdle.
	/// </summary>
	private void dragonIntroPlay_Go(Character character, Transform characterTransform, Vector3 defaultPosition, Action taskDone)
	{
		character.ChangeState(CreatureState.kRun);
		float goSeconds = 2.0f;
		Vector3 moveBackDistance = new Vector3(7.0f, 0.0f, 0.0f);
		Vector3 startPosition = defaultPosition - moveBackDistance;
		characterTransform.position = startPosition;

        new UpdateTimer().Start(goSeconds, ()=> {
			characterTransform.position = defaultPosition;
			character.ChangeState(CreatureState.kBattleIdle);
			taskDone();
        }, delegate(float t1, float t2) {
			characterTransform.position = Vector3.Lerp(startPosition, defaultPosition, (t1 - t2) / t1);
		});
	}

	private void changeTurnOn(float time)
	{
		// Inside the callback, the enemy remain-turn text and the wave text start first, then the
		// user goes to kIdle, and the dungeon state changes last.
		m_timer.Start(time, () => {
			if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
			{
				return;
			}
			
			enemyMosterCardAnimation();
			showText();
			m_parent.GetUser().ChangeState(PlayerState.kIdle, false);
			m_parent.ChangeState(DungeonState.kOnTurn);
		});
	}

	void enemyMosterCardAnimation()
	{
		UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		foreach(MonsterCardSlot slot in gameUI.GetPvPMonsterCardView().GetSlots())
		{
			slot.StartAnimationRemainTurnText();
		}
	}

	/// <summary>
	/// Returns false only for appear_effect 2, where turnOnAction runs at the end of the dragon
	/// chain. For 1 and 3 it runs on a 1.8 s timer, and for any other value it runs immediately.
	/// </summary>
	bool bossAppearEvent(Action turnOnAction)
	{
		UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		TMonoSingleton<SoundManager>.Instance.PlayBGM(DCAudioClipBox.GetAudioClip(InGameAudioClipType.bgm_bossBattle));
		Monster boss = m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[0] as Monster;

		if(boss.GetMonsterData().appear_effect == 1 || boss.GetMonsterData().appear_effect == 3)
		{
			GameObject bossIn = ui.GetBossInObject();
			bossIn.SetActive(true);
			bossIn.GetComponent<BossIn>().SetName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[0].GetName()));

			// The portrait is loaded from the story bundle by the monster's texture value. The
			// copy takes the prefab's world position as its local position under the image base.
			GameObject texture = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>("story", string.Format("{0}", boss.GetMonsterData().texture));
			if(null != texture)
			{
				Vector3 originPos = texture.transform.position;
				texture = InstantiationHelper.Instantiate(texture, bossIn.GetComponent<BossIn>().GetImageBaseObject().transform);
				texture.transform.SetParent(bossIn.GetComponent<BossIn>().GetImageBaseObject().transform);
				texture.transform.localPosition = originPos;
			}

			bossIn.GetComponent<BossIn>().Play(boss.GetMonsterData().appear_effect);

			UpdateTimer foreGround = new UpdateTimer();
			// At 1.0 s the user creatures stop running and the background renderer stops, 0.8 s
			// before the turn action.
			foreGround.Start(1.0f, () => {
				m_parent.GetUser().GetCreatureGroup().ChangeState(CreatureState.kIdle);
				m_parent.GetRenderer().GetBgRenderer().Stop();
			});
			UpdateTimer timer = new UpdateTimer();
			timer.Start(1.8f, () => {
				turnOnAction();
			});

			return true;
		}
		else if(boss.GetMonsterData().appear_effect == 2)
		{
			dragonIntroPlay(turnOnAction);
			return false;
		}
		else
		{
			turnOnAction();
			return true;
		}
	}

	void resetEnemyBuff()
	{
		UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		ui.GetBuffMenuView().ClearEnemyBuff();
	}

	void showText()
	{
		if (m_parent.IsBoss())
		{
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).DisplayInformationText("Boss Battle", UIInGame.InformationTextType.Enemy, null, 3.0f, 1);
		}
		else
		{
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).DisplayInformationText("Battle", UIInGame.InformationTextType.Enemy, null, 3.0f, 1);
		}
	}

	void makeMonster()
	{
		UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		gameUI.GetCreatureInfoView().DisplayPvPEnemy();

		// The enemy player is built only once. Later waves reuse it and only redo the card view
		// init, the leader skill and the info view.
		if (m_parent.GetEnemy() == null)
		{
			PlayerInfo info = new PlayerInfo();
			info.level = (uint)TMonoSingleton<UserManager>.Instance.CurrentMatchData.matchInfo.level;
			info.name = TMonoSingleton<UserManager>.Instance.CurrentMatchData.matchInfo.nickname;

			info.creatureInfos = new List<CreatureInfo>();
			// One CreatureInfo is added per deck card, in deck order, so creature idx matches deck
			// card idx and card slot idx.
			for (int i = 0; i < TMonoSingleton<UserManager>.Instance.CurrentMatchData.deckMonsterCards.Count; ++i)
			{
				info.creatureInfos.Add(TMonoSingleton<UserManager>.Instance.CurrentMatchData.deckMonsterCards[i].GetNewCreatureInfo(CreatureType.kMonsterCard));
			}

			Player player = PlayerFactory.CreatePlayer(PlayerType.kPvPEnemy, info);
			m_parent.AddEnemy(player);
			List<Creature> monsters = player.GetCreatureGroup().GetCreatures();

			m_parent.LastWaveDamage = 0.0f;

			// Creature idx goes to start object idx and its Died event to card slot idx, so both
			// need as many entries as there are creatures.
			List<GameObject> listPvPMonsterObject = gameUI.GetStartPvPMonsterObjectList();

			float MONSTER_SCALE = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_monster_scale * 0.01f;
			for(int idx = 0; idx < m_parent.GetEnemy().GetCreatureGroup().GetCreatures().Count; ++idx)
			{
				Creature monster = m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[idx];
				monster.GetRenderer().SetParent(listPvPMonsterObject[idx].transform);
				monster.GetRenderer().SetPosition(listPvPMonsterObject[idx].transform.position);
				monster.Died += gameUI.GetPvPMonsterCardView().GetMonsterSlot(idx).SetMonsterDie;

				listPvPMonsterObject[idx].transform.localScale = new Vector3(MONSTER_SCALE, MONSTER_SCALE, 1.0f);
			}
			m_parent.GetEnemy().GetCreatureGroup().SortOrder(SpriteSortingManager.SortingType.kZ);

		}
		gameUI.GetPvPMonsterCardView().PvPInit(true);
		// The first enemy creature is the leader. This runs on every wave, not only when the enemy
		// is created, and an empty creature list makes the index throw.
		applyLeaderMonsterCardSkill(m_parent.GetEnemy().GetCreatureGroup().GetCreatures()[0]);
		gameUI.GetCreatureInfoView().SetPvPEnemyMonster();
	}

	void applyLeaderMonsterCardSkill(Creature leader)
	{
		UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		ClientMonsterCard card = leader.GetInfo().monsterCard;
		SkillLeader skill = card.skillLeader;
		// A pvp_use_defence value of 2 skips the skill. Otherwise it is applied for the enemy
		// leader with true and shown as the enemy card skill.
		if(skill != null && skill.pvp_use_defence != 2)
		{
			PvPSkillLeaderHelper.ApplyLeaderSkill(skill, card, true);
			gameUI.SetEnemyCardSkill(skill);
		}
	}

	GameObject GetCreaturePropertyPrefab()
	{
		// Resources.Load returns null for a missing asset, so a failed load is tried again on the
		// next call.
		if(null == m_creaturePropertyPrefab)
		{
			m_creaturePropertyPrefab = Resources.Load<GameObject>("Prefabs/InGame/Monster Property");
		}
		
		return m_creaturePropertyPrefab;
	}

	public void Update(float dt)
	{
	}

	public void End()
	{
	}

	public bool IsInterruptable()
	{
		return true;
	}

	public void Pause(float time)
	{
	}
}
