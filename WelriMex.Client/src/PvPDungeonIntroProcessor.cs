/*
 * Runs the opening of a PvP dungeon. Begin clears the parent Dungeon's damage totals and the wave
 * display. Two seconds later it places the player's creatures on the PvP start slots, sets the
 * leader card skill and schedules the card and turn-text animations. About two seconds after that,
 * play moves the dungeon to kPlay, in some play types after a start story. Every delayed callback
 * re-checks DungeonManager's current dungeon and stops if it is gone, so leaving the dungeon
 * cancels the rest of the chain.
 */
using WelriMex.Logic;
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library;

public class PvPDungeonIntroProcessor : IStateProcessor
{
	private Dungeon m_parent;
	private PvPDungeonIntroProcessor()
	{
	}

	public PvPDungeonIntroProcessor(Dungeon parent)
	{		
		m_parent = parent;
	}

	public void Begin()
	{		
		init ();
		moveAnimation ();
	}

	/// <summary>
	/// Runs before moveAnimation so the match starts with empty totals on the parent and a reset
	/// wave display.
	/// </summary>
	void init()
	{
		m_parent.LastWaveDamage = 0.0f;
		m_parent.AllDamage = 0.0f;
		m_parent.MagSum = 0.0f;
		UIInGame gameui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		gameui.GetCreatureInfoView().ResetWave();
	}

	void moveAnimation()
	{
		if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
		{
			return;
		}

		TMonoSingleton<RendererManager>.Instance.GetEventCamera().gameObject.SetActive(true);
		UpdateTimer timer = new UpdateTimer();

		// The null check is repeated here because the dungeon can be left during the 2 second
		// wait.
		timer.Start(2.0f, () => {
			if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
			{
				return;
			}
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_recover));
			monsterAppearAnimation();
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).DisplayLeaderSkillDescriptionAnimation();
		});
	}

	void cameraAnimation()
	{
		TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_StartWalk", 1.0f);
		m_parent.GetRenderer().GetBgRenderer().Start();
	}

	void monsterAppearAnimation()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_battle_enter));

		UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
		gameui.GetPvPUserStartAnimationObject().SetActive(true);
		List<GameObject> listPvPMonsterObject = gameui.GetStartPvPUserObjectList();

		// pvp_monster_scale is a percentage: a value of 80 gives a scale of 0.8.
		float MONSTER_SCALE = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_monster_scale * 0.01f;
		// Creature idx goes on start slot object idx, so the slot list needs at least as many
		// entries as the user has creatures.
		for(int idx = 0; idx < m_parent.GetUser().GetCreatureGroup().GetCreatures().Count; ++idx)
		{
			Creature monster = m_parent.GetUser().GetCreatureGroup().GetCreatures()[idx];
			monster.GetRenderer().SetParent(listPvPMonsterObject[idx].transform);
			monster.GetRenderer().SetPosition(listPvPMonsterObject[idx].transform.position);
			// Negative X mirrors the player's side, while the enemy side in
			// PvPDungeonTurnBasePlayProcessor uses positive X.
			listPvPMonsterObject[idx].transform.localScale = new Vector3(-MONSTER_SCALE, MONSTER_SCALE, 1.0f);
		}
		m_parent.GetUser().GetCreatureGroup().SortOrder(PelbeLor.Library.SpriteSortingManager.SortingType.kZ);

		// The first card of the current deck is treated as the leader.
		ClientMonsterCard card = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards()[0];
		SkillLeader skill = card.skillLeader;
		// A null skill, or a pvp_use_attack value of 2, leaves the leader skill off the UI.
		if(skill != null && skill.pvp_use_attack != 2)
		{
			gameui.SetLeaderCardSkill(skill);
		}

		// Measured from the creatures appearing, the card view shows at 0.7 s, the remain-turn
		// text starts at 0.7 + 1.5 = 2.2 s, and play runs at 2.0 s.
		UpdateTimer timer1 = new UpdateTimer();
		timer1.Start(0.7f, () => {
			if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
			{
				return;
			}
			gameui.GetMonsterCardView().gameObject.SetActive(true);
			TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_recoveryUp));
			mosterCardAnimation();
		});

		// Guarded for a missing dungeon, like the other timers.
		UpdateTimer timer2 = new UpdateTimer();
		timer2.Start(2.0f, () => {
			if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
			{
				return;
			}
			play();
		});
	}

	void mosterCardAnimation()
	{
		UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

		UpdateTimer timer = new UpdateTimer();
		timer.Start(1.5f, () => {
			if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
			{
				return;
			}

			foreach(MonsterCardSlot slot in gameui.GetMonsterCardView().GetSlots())
			{
				slot.StartAnimationRemainTurnText();
			}
		});
	}

	void play()
	{
		int dungeonType, backVersion;
		TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out dungeonType, out backVersion);

		// Battle-infinite, normal and field-raid modes start at once, while other play types may
		// first show the stage's start story.
		if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite)
		{
			dungeonPlay();
		}
		else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
			dungeonPlay();
		}
		else if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kFieldRaid)
		{
			dungeonPlay();
		}
		else
		{
			int startStory = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[dungeonType].stageList[backVersion].start_story;

			if(TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(dungeonType, backVersion) == null)
			{
				// If CheckStory returns true, the callback is the only path to dungeonPlay. If it
				// returns false, play starts here.
				if(!TMonoSingleton<StoryManager>.Instance.CheckStory(startStory, () => {
					dungeonPlay();
				}))
				{
					dungeonPlay();
				}
			}
			else
			{
				dungeonPlay();
			}
		}
	}

	void dungeonPlay()
	{
		m_parent.ChangeState(DungeonState.kPlay);
		TMonoSingleton<DungeonManager>.Instance.ScatterBonus = 0;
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
