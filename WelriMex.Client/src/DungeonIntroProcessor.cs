/*
 * Runs the opening sequence of a dungeon and then hands control to the play state. Begin resets
 * the parent's damage totals and the wave display, sets every living party creature running, and
 * starts the event camera and the scrolling background. A chain of UpdateTimer callbacks then
 * stops the background, reveals the monsters and their cards, and finally calls play. Every
 * callback first checks that a current dungeon still exists and does nothing if it does not, so
 * leaving the dungeon partway through ends the chain.
 */
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

public class DungeonIntroProcessor : IStateProcessor
{
	#region Functions.
	/// <summary>
	/// Hidden so that the processor cannot be built without the dungeon it drives.
	/// </summary>
	private DungeonIntroProcessor() {
		
	} // end default constructor
	
	public DungeonIntroProcessor(Dungeon parent) {
		m_parent = parent;
	} // end constructor	
		
	public void Begin () {

		init();
        moveAnimation();
    } // end Begin

    private void init() {
        // These three totals are reset on every intro, so a new run starts counting from zero.
        m_parent.LastWaveDamage = 0.0f;
        m_parent.AllDamage = 0.0f;
        m_parent.MagSum = 0.0f;

        UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kGuildRaid) {
            // For guild raids, Wave is advanced once for each wave already cleared. For example,
            // clearWave 3 raises Wave by three, so the fight resumes at the saved wave, and
            // SettingWave shows that wave instead of resetting it.
            for(int i = 0; i < TMonoSingleton<SocialManager>.Instance.MyGuildRaidInfo.clearWave; i++) {
                m_parent.Wave++;
            }
            gameUI.GetCreatureInfoView().SettingWave();
        }
        else {
            gameUI.GetCreatureInfoView().ResetWave();
        }
    }
    private void moveAnimation() {
        // If the dungeon has already been torn down, no animation is started.
        if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null) {
            return;
        }

        var creatures = m_parent.GetUser().GetCreatureGroup().GetCreatures();

        foreach(var creature in creatures) {
            // Dead creatures keep their state; only living ones are switched to running.
            if( creature.IsDie() ) {
                continue;
            }
            //자동 달리기.
            creature.ChangeState(CreatureState.kRun, false);
        }

        // The camera and the 3 second timer are started after the loop, so they run once in
        // total, not once for every living creature.
            cameraAnimation();

            var timer = new UpdateTimer();
            // This fires 3 s after the intro starts. It stops the scroll that cameraAnimation
            // began, and the monster reveal starts from here.
            timer.Start(3.0f, () => {
                if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null) {
                    return;
                }

                m_parent.GetRenderer().GetBgRenderer().Stop();

                TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_recover));

                monsterAppearAnimation();

                var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
                ui.DisplayLeaderSkillDescriptionAnimation();
            });// end Start
    }
    private void cameraAnimation() {
        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_StartWalk");
        m_parent.GetRenderer().GetBgRenderer().Start();
    }
    private void monsterAppearAnimation() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_battle_enter));

        // Only the first creature of the user's group is set to idle, so the group must not be
        // empty.
        m_parent.GetUser().GetCreatureGroup().GetCreatures()[0].ChangeState(CreatureState.kIdle, true);

        var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // The user is cast to SlotMachinePlayer. Dummy i is parented under start-animation dummy i
        // and moved to its world position, so the UI must supply at least as many dummies as the
        // list holds.
        var slotPlayer = m_parent.GetUser() as SlotMachinePlayer;

        var startAniDummy = ui.GetStartAnimationDummy();
        for(int i = 0; i < slotPlayer.AnimationDummyCreatureList.Count; ++i) {
            slotPlayer.AnimationDummyCreatureList[i].GetRenderer().SetParent(startAniDummy[i].transform);
            slotPlayer.AnimationDummyCreatureList[i].GetRenderer().SetPosition(startAniDummy[i].transform.position);
        }

        ui.GetStartAnimationObject().SetActive(true);

        var timer = new UpdateTimer();
        // Fires 7.5 s after the intro starts (3 + 4.5). It hides the dummies, shows the monster
        // card view and starts the card timer.
        timer.Start(4.5f, () => {
            if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null) {
                return;
            }

            for(int i = 0; i < slotPlayer.AnimationDummyCreatureList.Count; ++i) {
                slotPlayer.AnimationDummyCreatureList[i].GetRenderer().SetActive(false);
            }

            ui.GetMonsterCardView().gameObject.SetActive(true);
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_active_recoveryUp));

            mosterCardAnimation();
        });// end Start

        // The 5.5 second play timer checks for a current dungeon and starts 1 second after
        // the 4.5 second card reveal.
        var timer2 = new UpdateTimer();
        // Counted from the intro start, play runs at 8.5 s (3 + 5.5). The remaining-turn text in
        // mosterCardAnimation starts at 9.0 s (7.5 + 1.5), half a second after play.
        timer2.Start(5.5f, () => {
            if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null) {
                return;
            }
            play();
        });// end Start
    }

    private void mosterCardAnimation() {
        var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        var timer = new UpdateTimer();
        timer.Start(1.5f, () => {
            // The same guard as the other timers, because this callback can fire after the dungeon
            // has ended.
            if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null) {
                return;
            }

            foreach(var slot in ui.GetMonsterCardView().GetSlots()) {
                slot.StartAnimationRemainTurnText();
            }
        });
    }
    private void play() {
        int dungeonId, stageId;
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out dungeonId, out stageId);
        // Infinite battles, normal dungeons and field raids start at once. Every other play type
        // looks up a start story, so BattleStoryDataDict must hold dungeonId and its stageId.
        if( TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kBattleInfinite ||
            TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon || TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kFieldRaid) {
            dungeonPlay();
        }
        else {
            int startStory = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[dungeonId].stageList[stageId].start_story;
            // A start story is considered only while the stage has no clear record. dungeonPlay
            // runs either through the callback handed to CheckStory or directly when CheckStory
            // returns false.
            if( TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(dungeonId, stageId) == null ) {
                if(!TMonoSingleton<StoryManager>.Instance.CheckStory(startStory, () => {
                    dungeonPlay();
                })) {
                    dungeonPlay();
                }
            }
            else {
                dungeonPlay();
            }
        }
    }

    private void dungeonPlay() {
        // Entering the play state is what hands control to the play processor. ScatterBonus is
        // zeroed afterwards, so each run starts with no bonus.
        m_parent.ChangeState(DungeonState.kPlay);
        
        TMonoSingleton<DungeonManager>.Instance.ScatterBonus = 0;
    }

	public void Update (float dt) {
	} // end Update
	
	public void End () {
		
    } // end End
	
	/// <summary>
	/// The intro can always be interrupted.
	/// </summary>
	public bool IsInterruptable () {
		// @see IsInterruptable.
		return true;
    } // end IsInterruptable
	
	public void Pause (float time) {
		
    } // end Pause
	#endregion
	
	#region Members.
	/// <summary>
	/// The dungeon whose counters, user, renderer and state this processor drives.
	/// </summary>
	private Dungeon m_parent;
	#endregion
} // end class
