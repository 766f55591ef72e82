/*
 * State processor run when a dungeon turn ends. Begin refreshes buffs on monster cards, enemy
 * creatures, the player, the dungeon and the slot machine. It then decides whether a story must
 * play before play continues. nextPlay either hands the turn to the next participant or, once all
 * enemies are gone, advances the wave, checks for the player's death and returns the dungeon to
 * kPlay. Update, End and Pause do nothing, so all of the work happens inside Begin and its
 * callbacks.
 */
using PelbeLor.Library;

public class DungeonTurnBaseTurnFinishProcessor : IStateProcessor
{
    DungeonTurnBase     m_parent;

    DungeonTurnBaseTurnFinishProcessor() {}
    public  DungeonTurnBaseTurnFinishProcessor(DungeonTurnBase parent)
    {
        m_parent    = parent;
    }

    public void Begin()
    {
        buffCheck();
        playStory();
    }

    /// <summary>
    /// Refreshes buffs in a fixed order: UI monster cards, then enemy creatures, then the player's
    /// first creature, then the dungeon, then the slot machine, and last the buff menu for both
    /// sides. Each enemy creature is cast to Monster, and the parent's user is cast to
    /// SlotMachinePlayer.
    /// </summary>
    private void buffCheck()
    {
        var inGame  = (UIManager.Instance.GetUI(UIType.kInGame) as UIInGame);

        var           monsterSlots    = inGame.GetMonsterCardView().GetSlots();

        foreach (MonsterCardSlot monster in monsterSlots)
        {
            monster.GetMonsterCard().CheckBuff();
        }

        var           monsters        = DungeonManager.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();

        foreach (Creature monster in monsters)
        {
            (monster as Monster).CheckBuff();
        }

        // Only creature index 0 of the user group is refreshed. checkDefeat likewise treats that
        // creature as the player.
        DungeonManager.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures()[0].CheckBuff();

        DungeonManager.Instance.GetCurrentDungeon().CheckBuff();

        (m_parent.GetUser() as SlotMachinePlayer).SlotMachine.CheckBuff();

        inGame.GetBuffMenuView().CheckPlayerTurn();

        inGame.GetBuffMenuView().CheckEnemyTurn();
    }

    /// <summary>
    /// Only normal dungeons can show a story here. Other play types go straight to nextPlay.
    /// </summary>
    private void playStory()
    {
        if(DungeonManager.Instance.playType == WelriMex.Logic.PlayType.kNormalDungeon)
        {
            int area = 0;
            int stage = 0;

            DungeonManager.Instance.GetCurrentDungeonID(out area, out stage);

            // The lookup runs before the enemy check, so the battle story table must hold an entry
            // for area, stage and wave Wave + 1 at the end of every normal-dungeon turn.
            int After_story = LogicDataManager.Instance.BattleStoryDataStorage.BattleStoryDataDict[area].stageList[stage].waveList[DungeonManager.Instance.GetCurrentDungeon().Wave + 1].after_story;

            // A story is attempted only when the wave has no enemies left and the stage has no
            // clear record yet.
            if (!DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(true) && 
                DungeonManager.Instance.FindStoryDungeonClearInfo(area, stage) == null)
            {
                // If CheckStory returns false, it is taken to have shown nothing, and play
                // continues at once. Otherwise nextPlay is passed as the callback to run after the
                // story.
                if(!StoryManager.Instance.CheckStory(After_story, () => nextPlay()))
                {
                    nextPlay();
                }
            }
            else
            {
                nextPlay();
            }
        }
        else
        {
            nextPlay();
        }
    }
    
    /// <summary>
    /// Advances play after the story step.
    /// </summary>
    private void nextPlay()
    {
        // If no enemies remain, the wave is over and the flow moves on to the next wave. Otherwise
        // the next participant takes a turn.
        if (!m_parent.CheckExistEnemy(true))
        {
            m_parent.Wave++;

            // After the last wave, this skips the defeat check and DefeatEnemy but still resets
            // turns and returns to kPlay.
            if (!m_parent.IsEndWave())
            {
                if (checkDefeat())
                {
                    return;
                }

                m_parent.DefeatEnemy();
            }

            // Resets the turn counter before play resumes, so the next wave starts from the same
            // owner as the first wave did.
            m_parent.GetTurnController().SetFirstOwnerTurn();

            ((SlotMachinePlayer)m_parent.GetUser()).SlotMachine.GetSlotMachineRenderer().AllStop();

            m_parent.ChangeState(DungeonState.kPlay);
        }
        else
        {
            // A null callback means the controller calls nothing when that turn ends.
            m_parent.GetTurnController().NextTurn(null);
        }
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

    /// <summary>
    /// Returns true when the player's first creature is dead, after switching the user to the
    /// defeat state for the current play type. Other play types change no state but still return
    /// true, which stops nextPlay.
    /// </summary>
    private bool checkDefeat()
    {
        var playType = DungeonManager.Instance.playType;

        if (m_parent.GetUser().GetCreatureGroup().GetCreatures()[0].IsDie())
        {
            switch (playType)
            {
                case WelriMex.Logic.PlayType.kNormalDungeon:
                    m_parent.GetUser().ChangeState(PlayerState.kDefeat);
                    break;
                case WelriMex.Logic.PlayType.kBattleInfinite:
                    m_parent.GetUser().ChangeState(PlayerState.kInfiniteDefeat);
                    break;
                case WelriMex.Logic.PlayType.kDayOfWeek:
                    m_parent.GetUser().ChangeState(PlayerState.kDayDefeat);
                    break;
                case WelriMex.Logic.PlayType.kWeek:
                    m_parent.GetUser().ChangeState(PlayerState.kWeekDefeat);
                    break;
                case WelriMex.Logic.PlayType.kFieldRaid:
                    m_parent.GetUser().ChangeState(PlayerState.kRaidDefeat);
                    break;
                case WelriMex.Logic.PlayType.kGuildRaid:
                    m_parent.GetUser().ChangeState(PlayerState.kGuildRaidDefeat);
                    break;
            }

            return true;
        }

        return false;
    }
}
