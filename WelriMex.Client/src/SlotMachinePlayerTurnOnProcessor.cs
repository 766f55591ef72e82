/*
 * Starts the player's slot-machine turn. Begin clears the turn-skip flag. Unless a one-more spin
 * is pending, it resets the spin count and refreshes the respin item count. It then shows the turn
 * view only in infinite battle and zeroes every creature's AttackFactor. Finally playCheck either
 * enters a defeat state for the play type or calls turnPlay, which shows the your-turn text and
 * then moves the parent to kEnableSpin. End disables the attack and respin buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerTurnOnProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
	private Player m_enemy;
	UIInGame gameui;
    private SlotMachinePlayerTurnOnProcessor() { }
    public SlotMachinePlayerTurnOnProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }

    /// <summary>
    /// Looks the in-game UI up on first use and reuses it afterwards; if the cast fails the cache
    /// stays null, so the lookup runs again next time.
    /// </summary>
    private UIInGame Gameui {
        get {
            if (null == gameui) {
                gameui = TMonoSingleton<UIManager>.Instance.GetUI (UIType.kInGame) as UIInGame;
            }
            return gameui;
        }
    }

    public void Begin()
    {
		DungeonManager.Instance.IsTurnSkip = false;

        // 원모어샷이 아닐때 스핀 카운트 초기화 
        if (!DungeonManager.Instance.IsOneMoreSpin)
        {
            DungeonManager.Instance.GetCurrentDungeon().ResetSpinCount();
			(TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().GetGameItemView().GetItemRespin().SetCount(DungeonManager.Instance.UseableFreeRespin);
            // Counts the player's turns; in infinite battle, playCheck compares this index with
            // infinite_energy_turn.
            DungeonManager.Instance.GetCurrentDungeon().CurrentSlotTurnIndex++;
        }

		// 무한배틀에서만 턴 표시
		if (DungeonManager.Instance.playType == PlayType.kBattleInfinite) {
			Gameui.GetCreatureInfoView ().EnableTurnView (true);
			// 턴 수 설정
			Gameui.GetCreatureInfoView ().SettingTurn ();
		} else {
			Gameui.GetCreatureInfoView ().EnableTurnView (false);
		}


        // 턴 상성 계산 (새로운 공격 계산)
        var creatures = m_parent.GetCreatureGroup().GetCreatures();
        // Zeroed before playCheck, so attack factors left from the previous turn do not feed this
        // turn's calculation.
        initializeCreatureAttackFactors(creatures);
        playCheck(creatures);
    }

    /// <summary>
    /// True only while the story clear info for 1,3 is absent and the play type is a normal
    /// dungeon.
    /// </summary>
    bool checkTutorial(){
        int episodeid = 0;
        int chapterid = 0;
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out episodeid, out chapterid);
        if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1,3) == null &&
         TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The outcome rests on the lead creature, creatures[0], so the list must hold at least one
    /// creature. The tutorial branch is tested first, so a dead lead before 1-3 is cleared is
    /// revived instead of defeated.
    /// </summary>
    private void playCheck(List<Creature> creatures)
    {
        if (checkTutorial() && //1-3던전을 클리어하지 않았으면.
            creatures[0].IsDie())
        {
            creatures[0].RefillHp();
            creatures[0].GetRenderer ().Play(CreatureAnimationType.kIdle, true);
            turnPlay();
        }
        else if (DungeonManager.Instance.playType == PlayType.kBattleInfinite)
        {
            // Example: with infinite_energy_turn 30 and enemies still alive, turn index 31 leads
            // to kInfiniteDefeat even when the lead lives, while at index 30 the turn plays on.
            if ((DungeonManager.Instance.GetCurrentDungeon().CurrentSlotTurnIndex > TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_turn &&
                DungeonManager.Instance.GetCurrentDungeon().CheckExistEnemy(true)) ||
                creatures[0].IsDie())
            {
                m_parent.ChangeState(PlayerState.kInfiniteDefeat);
            }
            else
            {
                turnPlay();
            }
            // 계속 진행 하겠냐는 패배 메시지
        }
        else if (DungeonManager.Instance.playType == PlayType.kDayOfWeek)
        {
            if (creatures[0].IsDie())
            {
                m_parent.ChangeState(PlayerState.kDayDefeat);
            }
            else
            {
                turnPlay();
            }
        }
        else if (DungeonManager.Instance.playType == PlayType.kFieldRaid)
        {
            if (creatures[0].IsDie())
            {
                m_parent.ChangeState(PlayerState.kRaidDefeat);
            }
            else
            {
                turnPlay();
            }
        }
        else if (DungeonManager.Instance.playType == PlayType.kGuildRaid)
        {
            if (creatures[0].IsDie()) {
                m_parent.ChangeState (PlayerState.kGuildRaidDefeat);
            } else {
                turnPlay ();
            }
        }
        else if (DungeonManager.Instance.playType == PlayType.kWeek)
        {
            if (creatures[0].IsDie())
            {
                m_parent.ChangeState(PlayerState.kWeekDefeat);
            }
            else
            {
                turnPlay();
            }
        }
        else if (creatures[0].IsDie())
        {
            m_parent.ChangeState(PlayerState.kDefeat);
        }else
        {
            turnPlay();
        }
    }

    /// <summary>
    /// Shows the localized your-turn text; the rest of the turn setup runs in the delegate passed
    /// to DisplayInformationText along with 3f and 1.
    /// </summary>
    void turnPlay () {
        var yourTurnStr = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_battle_yourturn");
        Gameui.DisplayInformationText(string.Format(yourTurnStr), UIInGame.InformationTextType.Player, delegate ()
        {
            // delegate 블럭에서 참조되기 때문에 인지.
            if (DungeonManager.Instance.GetCurrentDungeon() == null)
            {
                return;
            }

            // 회복
            var creature = m_parent.GetCreatureGroup().GetCreatures()[0];
            characterLifeRegen(creature);

            // 회복재생 관련 튜토리얼.
            if (TutorialManager.Instance.isPlayingTutorial && TutorialManager.Instance.isWait 
                && null != TutorialManager.Instance.GetTutorialCanvas() && 
                TutorialManager.Instance.GetTutorialCanvas().GetWaitType() == TutorialWaitType.kAttack) {
                TutorialManager.Instance.GetTutorialCanvas().StartTutorial();
            }

            // Moves on only if the parent is still in kTurnOn, so a state entered while the text
            // was showing is not replaced.
            if (m_parent.GetState() == PlayerState.kTurnOn) {
                m_parent.ChangeState(PlayerState.kEnableSpin, false);
            }
        }, 3f, 1);
    }

    /// <summary>
    /// Sums LifeRegenPerTurn over every monster card slot and heals only when the total exceeds 1.
    /// Slots of 0.4 and 0.5 give 0.9 and no heal, slots of 0.8 and 0.7 heal 1.5, and a total of
    /// exactly 1 heals nothing.
    /// </summary>
    private void characterLifeRegen (Creature character) {

        float healPoint = 0f;

        var ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        var cardViews = ui.GetMonsterCardView().GetSlots();
        foreach(var cardview in cardViews)
        {
            float lifeRegen = cardview.GetMonsterCard().LifeRegenPerTurn;
            healPoint += lifeRegen;
        }

        if (healPoint > 1f) {
            character.HealHp (healPoint);
        }
    }

    private void initializeCreatureAttackFactors(List<Creature> creatures)
    {
        int size = creatures.Count;
        for (int i = 0; i < size; i++)
        {
            creatures[i].AttackFactor = 0f;
        }
    }

    /// <summary>
    /// Heals each living creature by its own LifeRegen; dead creatures are skipped, so they stay
    /// dead.
    /// </summary>
    private void recoverPlayerCharacters(List<Creature> creatures)
    {
        int size = creatures.Count;
        for (int i = 0; i < size; i++)
        {
            if (creatures[i].IsDie())
            {
                continue;
            }

            creatures[i].Recover(creatures[i].LifeRegen);
        }
    }

    public void Update(float dt)
    {
    }

    public void End()
    {
        // Turned off when the state is left, so neither button stays usable after the turn-on
        // state ends.
        Gameui.GetBottomMenuView().EnableAttackButton(false);
        Gameui.GetBottomMenuView().EnableRespinButton(false);
    }

    public bool IsInterruptable()
    {
        return true;
    }

    public void Pause(float time)
    {
    }
}
