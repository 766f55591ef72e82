/*
 * Runs the start of the local player's PvP turn. Begin advances the dungeon's shared turn counter
 * unless an extra spin is pending, refreshes the turn UI, resets attack factors and disables
 * weapon slot types that have no living creature. It then either moves the parent to kPvPDefeat or
 * shows the turn text. When that text's callback runs, living creatures regenerate and the parent
 * goes from kTurnOn to kEnableSpin. End turns off the attack and respin buttons, and the in-game
 * UI is looked up once and cached for every step.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PvPSlotMachinePlayerTurnOnProcessor : IStateProcessor
{
    /// <summary>
    /// Owning player; every creature lookup, disabled-slot change and state change in this
    /// processor goes through it.
    /// </summary>
    private SlotMachinePlayer m_parent;
    private Player m_enemy;

    private UIInGame gameui = null;

    /// <summary>
    /// The parameterless constructor is private, so an instance always needs a parent.
    /// </summary>
    private PvPSlotMachinePlayerTurnOnProcessor() {}
    public PvPSlotMachinePlayerTurnOnProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }
    /// <summary>
    /// Looks up the in-game UI on first use and caches it; if the lookup or cast yields null, it is
    /// tried again on the next access.
    /// </summary>
    private UIInGame Gameui
    {
        get
        {
            if (null == gameui)
            {
                gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
            }
            return gameui;
        }
    }

    public void Begin()
    {
        // The skip flag is cleared on every turn start, including extra spins.
        TMonoSingleton<DungeonManager>.Instance.IsTurnSkip = false;

        // IsOneMoreSpin true means the same turn repeats, so neither the turn counter nor the buff
        // checks advance for it.
        if (TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin == false)
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex++;

        Gameui.GetCreatureInfoView().EnableTurnView(true);
        this.Gameui.GetCreatureInfoView().SettingPvPTurn();
        // The creature list is taken here and handed to playCheck after the slot and buff steps.
        var creatures = m_parent.GetCreatureGroup().GetCreatures();
        m_parent.ResetCreturesAttackFactor(true);

        checkDisableSlotType();

        if (TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin == false) 
            buffcheck();

        playCheck(creatures);
    }

    /// <summary>
    /// Runs FrontCheckBuff on every card in the monster card view and on every user creature, each
    /// treated as a Monster, then lets the PvP buff view check the player's front turn.
    /// </summary>
    private void buffcheck()
    {
        var monstercards = Gameui.GetMonsterCardView().GetSlots();
        foreach (var card in monstercards)
        {
            card.GetMonsterCard().FrontCheckBuff();
        }
        var playercards = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetCreatureGroup().GetCreatures();
        foreach (var card in playercards)
        {
            var monsterinfo = card as Monster;
            monsterinfo.FrontCheckBuff();
        }

        Gameui.GetPvPBuffView().CheckPlayerFrontTurn();
    }

    /// <summary>
    /// True only when FindStoryDungeonClearInfo(1, 3) finds no entry and the play type is
    /// kNormalDungeon.
    /// </summary>
    private bool checkTutorial()
    {
        int storyid, chapter;
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out storyid, out chapter);
        var type = TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 3);
        if (type == null && TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// For the bow, hammer, wand and sword types, adds a type to the parent's disabled list when no
    /// creature with that symbol has Hp above 0. Example: the only sword creature has Hp 0 and a
    /// bow creature has Hp 5, so kSword is added and kBow is not. Entries are never removed here,
    /// and Contains prevents duplicates.
    /// </summary>
    private void checkDisableSlotType()
    {
		foreach (SlotType slottype in Enum.GetValues(typeof(SlotType)))
		{
            if (slottype == SlotType.kBow || slottype == SlotType.kHammer ||
                slottype == SlotType.kWand || slottype == SlotType.kSword)
            {
                bool bExist = true;

                for (int i = 0; i < m_parent.GetCreatureGroup().GetCreatures().Count; i++)
                {
                    // The card's int symbol is compared with the enum's numeric value.
                    if (m_parent.GetCreatureGroup().GetCreatures()[i].GetInfo().monsterCard.Data.symbol == (int)slottype &&
                        m_parent.GetCreatureGroup().GetCreatures()[i].Hp > 0)
                    {
                        bExist = false;
                        break;
                    }
                }

                if (bExist && !m_parent.GetDisableSlotTypes().Contains(slottype))
                {
                    m_parent.GetDisableSlotTypes().Add(slottype);
                }
            }
		}
    }

    private void playCheck(List<Creature> creatures)
	{
        // In the tutorial case a dead first creature gets RefillHp, returns to idle and plays the
        // turn, skipping the living and turn-limit checks.
        if (checkTutorial() && creatures[0].IsDie())
        {
            creatures[0].RefillHp();
            creatures[0].GetRenderer().Play(CreatureAnimationType.kIdle, true, 1f);
            turnPlay();
            return;
        }

        // Find returns the first living creature or null; null means all are dead and the player
        // is defeated.
        if (null != creatures.Find((Creature creature) =>
        {
            return !creature.IsDie();
        }))
        {
            // The limit is exceeded only strictly: with pvp_battle_turn 20, turn index 20 still
            // plays and index 21 gives kPvPDefeat while CheckExistEnemy(true) holds.
            if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex >
                TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_battle_turn &&
                TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CheckExistEnemy(true))
            {
                m_parent.ChangeState(PlayerState.kPvPDefeat);
                return;
            }

            turnPlay();
        }
        else
        {
            m_parent.ChangeState(PlayerState.kPvPDefeat);
        }
    }
	private void turnPlay()
	{
        string colorTagString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_battle_yourturn");
        Gameui.DisplayInformationText(string.Format(colorTagString),
            UIInGame.InformationTextType.Player, delegate
            {
                // The callback can run after the dungeon has been cleared, so it stops when there
                // is no current dungeon.
                if (null == TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon())
                {
                    return;
                }

                foreach (Creature creature in m_parent.GetCreatureGroup().GetCreatures())
                {
                    if (!creature.IsDie())
                    {
                        characterLifeRegen(creature);
                    }
                }
                // A tutorial waiting on the attack step is started here, after regeneration.
                if (TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial &&
                TMonoSingleton<TutorialManager>.Instance.isWait &&
                null != TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas() &&
                TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().GetWaitType() == TutorialWaitType.kAttack)
                {
                    TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().StartTutorial();
                }
                // Moves to kEnableSpin only if the state is still kTurnOn, so a state set while
                // the text was showing is kept.
                if (m_parent.GetState() == PlayerState.kTurnOn)
                {
                    m_parent.ChangeState(PlayerState.kEnableSpin);
                }
            }, 3f);
    }

    /// <summary>
    /// Heals LifeRegenPerTurn only when it is above 1: 2.5 heals 2.5, while 1 or 0.5 heals nothing.
    /// </summary>
    private void characterLifeRegen(Creature character)
    {
        UIInGame ui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        float heal = character.GetInfo().monsterCard.LifeRegenPerTurn;
        if (1 < heal)
        {
            character.HealHp(heal);
            return;
        }
    }

	private void initializeCreatureAttackFactors(List<Creature> creatures)
	{
        for (int i = 0, loop = creatures.Count; i < loop; i++)
        {
            creatures[i].AttackFactor = 0f;
        }

    }

    private void recoverPlayerCharacters(List<Creature> creatures)
    {
        for (int i = 0, loop = creatures.Count; i < loop; i++)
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

	/// <summary>
	/// Leaving this state turns both the attack and respin buttons off.
	/// </summary>
	public void End()
    {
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
