/*
 * Runs when the turn-based dungeon enters its on-turn state. Begin stops the background scroll,
 * idles the party and, for normal dungeons, may play a mid-wave story first. It then always
 * reaches checkFirstAttack, which decides whether the enemy strikes first. That decision reads a
 * first-attack percent for wave Wave + 1 from the table for the current play type and compares it
 * with a random roll. It records the result in the static IsSuddenAttack and then advances the
 * parent's TurnController, skipping a turn when the enemy strikes first or a one-more-spin is
 * active.
 */
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;

public class DungeonTurnBaseOnTurnProcessor : IStateProcessor
{
    #region Functions.
    /// <summary>
    /// Hidden so that the processor cannot be built without its parent dungeon.
    /// </summary>
    private DungeonTurnBaseOnTurnProcessor() {

    } // end default constructor

    public DungeonTurnBaseOnTurnProcessor(DungeonTurnBase parent) {
        m_parent = parent;

    } // end constructor	

    /// <summary>
    /// Static, so the last sudden-attack result is shared across all instances. The one-more-spin
    /// branch leaves it unchanged.
    /// </summary>
    public static bool IsSuddenAttack = false;

    public void Begin () {

		// Stopping the scroll and idling the party happen before any story, so the scene is at
		// rest while a story shows.
		m_parent.GetRenderer().GetBgRenderer().Stop();
        m_parent.GetUser().GetCreatureGroup().ChangeState(CreatureState.kIdle, false);

        playStory();
    } // end Begin

    private void playStory() {
        if( TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon ) {
            int dungeonId, stageId;
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out dungeonId, out stageId);
            // The story id is read before the clear check, so the table must hold wave Wave + 1
            // even when no story plays.
            int middleStory = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[dungeonId].stageList[stageId].waveList[m_parent.Wave + 1].before_story;
            // A mid-wave story is considered only while the stage has no clear record and the
            // dungeon is not at its last wave. play runs through the CheckStory callback or
            // directly when CheckStory returns false.
            if( TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(dungeonId, stageId) == null &&
                !TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsEndWave()) {
                if(!TMonoSingleton<StoryManager>.Instance.CheckStory(middleStory, () =>{
                    play();
                })) {
                    play();
                }
            }
            else {
                play();
            }
        }
        else {
            play();
        }
    }

    private void checkFirstAttack() {
        int dungeonId, stageId;
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out dungeonId, out stageId);

        // Stays 0 for unlisted play types. A roll of 0 or more then fails the check, so the enemy
        // never strikes first.
        int firstAttackPercent = 0;
        switch(TMonoSingleton<DungeonManager>.Instance.playType) {
            case PlayType.kNormalDungeon:
                firstAttackPercent = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[dungeonId].stageList[stageId].waveList[m_parent.Wave + 1].first_attack;
                break;
            case PlayType.kDayOfWeek:
                firstAttackPercent = TMonoSingleton<LogicDataManager>.Instance.BattleDayOfWeekDataStorage.BattleDayOfWeekDataDict[dungeonId].stageList[stageId].waveList[m_parent.Wave + 1].first_attack;
                break;
            case PlayType.kFieldRaid:
                firstAttackPercent = TMonoSingleton<LogicDataManager>.Instance.BattleFieldRaidDataStorage.BattleFieldRaidDataDict[dungeonId].stageList[stageId].waveList[m_parent.Wave + 1].first_attack;
                break;
            case PlayType.kGuildRaid:
                firstAttackPercent = TMonoSingleton<LogicDataManager>.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[dungeonId].stageList[stageId].waveList[m_parent.Wave + 1].first_attack;
                break;
            case PlayType.kBattleInfinite:
                // Infinite battles are keyed by stageId alone, while the other tables go through
                // dungeonId and then stageId.
                firstAttackPercent = TMonoSingleton<LogicDataManager>.Instance.BattleInfiniteDataStorage.BattleInfiniteDataDict[stageId].waveList[m_parent.Wave + 1].first_attack;
                break;
            case PlayType.kWeek:
                firstAttackPercent = TMonoSingleton<LogicDataManager>.Instance.BattleWeekDataStorage.BattleWeekDataDict[dungeonId].stageList[stageId].waveList[m_parent.Wave + 1].first_attack;
                break;
            default:
                break;
        }
        
        int roll = RandomUtility.GenerateRange(0, 100);

        var monsterList = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();

        // The enemy can strike first only if at least one Monster is 2 or fewer turns from
        // attacking.
        bool checkRemainDropTurn = false;
        for(int i = 0; i < monsterList.Count; i++) {
            if(monsterList[i] is Monster) {
                Monster monster = monsterList[i] as Monster;

                if(monster.RemainAttackTurn <= 2) {
                    checkRemainDropTurn = true;
                    break;
                }
            }
        }
        // Example: with a percent of 30, a roll of 12 and one monster with RemainAttackTurn 1, the
        // check passes unless IsOneMoreSpin is set. That monster is forced into the sudden-attack
        // pattern, and monsters farther away get RetainAttackTrun instead.
        if(roll < firstAttackPercent && checkRemainDropTurn && !TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin) {
            IsSuddenAttack = true;
            for(int i = 0; i < monsterList.Count; i++) {
                if(monsterList[i] is Monster) {
                    Monster monster = monsterList[i] as Monster;

                    if(monster.RemainAttackTurn <= 2) {
                        monster.SetForceSuddenAttackPattern();
                    }
                    else {
                        monster.RetainAttackTrun = true;
                    }
                }
            }
            UIInGame gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
            gameUI.GetSuddenAttackObject().SetActive(true);

            // After the 1 s banner, the player's next turn is skipped before advancing, so the
            // enemy acts.
            var timer = new UpdateTimer();
            timer.Start(1.0f, () => {
                gameUI.GetSuddenAttackObject().SetActive(false);

                m_parent.GetTurnController().NextTurnSkip();
                m_parent.GetTurnController().NextTurn();
            });
        }
        else if(TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin) {
            // During a one-more-spin the turn is also skipped, but without a banner and without
            // changing IsSuddenAttack.
            m_parent.GetTurnController().NextTurnSkip();
            m_parent.GetTurnController().NextTurn();
        }
        else {
            IsSuddenAttack = false;

            // On the normal path the flag is cleared and the turn advances without a skip.
            m_parent.GetTurnController().NextTurn();
        }
    }

    private void play() {
        checkFirstAttack();
        
    }

    public void Update (float dt) {
	} // end Update
	
	public void End () {
		
    } // end End
	
	/// <summary>
	/// The on-turn state can always be interrupted.
	/// </summary>
	public bool IsInterruptable () {
		// @see IsInterruptable.
		return true;
    } // end IsInterruptable
    private void onTurnFinish() {
    }
	public void Pause (float time) {
		
    } // end Pause
	#endregion

	#region Members.
	/// <summary>
	/// Typed as DungeonTurnBase so that GetTurnController is reachable.
	/// </summary>
	private DungeonTurnBase m_parent;
	#endregion
} // end class
