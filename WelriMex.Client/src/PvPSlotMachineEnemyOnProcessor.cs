/*
 * Starts the enemy's turn in a PvP slot-machine battle and hands control back to the parent
 * player's attack state. Begin clears the turn-skip flag and resets attack factors. Unless a
 * one-more-spin is pending, it runs the front-of-turn buff check on card slots and enemy monsters,
 * then shows the enemy-turn banner. The banner's completion callback does the rest: life regen for
 * living creatures, a waiting attack tutorial, card cool times and re-enabling, and a one-second
 * timer that moves the parent to kAttack. That last part happens only if the parent is still in
 * kTurnOn.
 */
using UnityEngine;

using System.Collections.Generic;




using System.Text;

using WelriMex.Logic;


using PelbeLor.Library;



public class PvPSlotMachineEnemyOnProcessor : IStateProcessor

{

	/// <summary>
	/// The player that owns this processor; its state gates the banner callback, and its creatures
	/// are the ones that regenerate.
	/// </summary>
	private SlotMachinePlayer m_parent;

	private Player m_enemy;



    /// <summary>
    /// Cache behind the Gameui property; it stays null until the first access.
    /// </summary>
    private UIInGame gameui;



	private PvPSlotMachineEnemyOnProcessor() { }



	public PvPSlotMachineEnemyOnProcessor(SlotMachinePlayer parent)

	{

		this.m_parent = parent;

    }

    /// <summary>
    /// Looks the in-game UI up lazily. If the lookup or cast gives null, the field stays null and
    /// the lookup is tried again on the next access.
    /// </summary>
    private UIInGame Gameui
    {

        get

        {

            if (null == this.gameui)

            {

                gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

            }

            return gameui;

        }

    }

    public void Begin()

	{

        TMonoSingleton<DungeonManager>.Instance.IsTurnSkip = false;

        this.m_parent.ResetCreturesAttackFactor(true);





                        // A pending one-more-spin skips the buff check here; the banner callback
                        // in turnPlay is what clears the flag.
                        if (TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin == false)
                        {
                           buffcheck();
                        }

        turnPlay();

    }



    /// <summary>
    /// Ticks front-of-turn buffs in a fixed order: every PvP monster card slot, then every enemy
    /// creature, then the PvP buff view's enemy-turn check.
    /// </summary>
    private void buffcheck()
    {

        List<MonsterCardSlot> cardsMine = Gameui.GetPvPMonsterCardView().GetSlots();

        foreach (MonsterCardSlot card in cardsMine)
        {

            card.GetMonsterCard().FrontCheckBuff();

        }



        List<Creature> playerchar = TMonoSingleton<DungeonManager>.Instance

                .GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();



        // Each enemy creature is cast to Monster; a creature that is not a Monster yields null and
        // the call on it throws.
        foreach (Creature member in playerchar)
        {

            (member as Monster).FrontCheckBuff();

        }

        Gameui.GetPvPBuffView().CheckEnemyFrontTurn();
    }

    private bool checkTutorial()
    {

        int stage, chapter;

        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);

        if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 3) == null &&

           TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
        {
            return true;
        }

        return false;


    }



    private void turnPlay()

    {

        string turnString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_battle_enemyturn");

        // string.Format with an empty argument array returns the looked-up text unchanged, so the
        // text must contain no {n} placeholders.
        Gameui.DisplayInformationText(
        string.Format(turnString , new object[] { }), UIInGame.InformationTextType.Enemy,

        ()=> {



            // If the dungeon is gone by the time the banner finishes, the callback stops here and
            // schedules no attack.
            if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)

            {

                return;

            }



            // Dead creatures are skipped, so only living members of the parent's group regenerate.
            foreach (Creature member in this.m_parent.GetCreatureGroup().GetCreatures())

            {

                if(member.IsDie() == false)

                {

                    characterLifeRegen(member);

                }

            }



            // A tutorial step waiting for an attack is started once the enemy banner ends; the
            // null check keeps GetWaitType from being called on a missing canvas.
            if (TMonoSingleton<TutorialManager>.Instance.isPlayingTutorial &&

               TMonoSingleton<TutorialManager>.Instance.isWait &&

               null != TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas() &&

               TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().GetWaitType() == TutorialWaitType.kAttack)

            {

                TMonoSingleton<TutorialManager>.Instance.GetTutorialCanvas().StartTutorial();

            }



            // If the parent left kTurnOn while the banner was showing, no cards are touched and no
            // attack is scheduled.
            if (this.m_parent.GetState() == PlayerState.kTurnOn)

            {



                // A normal turn sets each card slot's cool time and re-enables the card view. A
                // one-more-spin leaves the cards as they are and only consumes the flag, so the
                // next turn takes the normal path again.
                if(TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin ==false)

                {

                    MonsterCardView monsterCardView = Gameui.GetPvPMonsterCardView();



                    foreach (MonsterCardSlot slot in monsterCardView.GetSlots())

                    {

                        slot.SetCoolTime(1);

                    }



                    monsterCardView.EnableMonsterCard();

                }

                else

                {

                    TMonoSingleton<DungeonManager>.Instance.IsOneMoreSpin = false;

                }



                // The switch to kAttack is delayed by one second on a fresh timer, after the card
                // updates above.
                UpdateTimer updateTimer = new UpdateTimer();

                updateTimer.Start(1f, () => { m_parent.ChangeState(PlayerState.kAttack, false); });

            }

        }, 3f, 1);

    }



    /// <summary>
    /// Heals by the creature's monster card LifeRegenPerTurn; a zero or negative value changes
    /// nothing.
    /// </summary>
    private void characterLifeRegen(Creature character)

    {

        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;



        float recoverHp = character.GetInfo().monsterCard.LifeRegenPerTurn;

        if (0 < recoverHp)

        {

            character.HealHp(recoverHp);

            recoverHp = Mathf.Clamp(recoverHp, 0, character.MaxHp - character.Hp);

            if (0 < recoverHp)

            {

                // The amount is passed negated to the PvP enemy view's slider, and only when it is
                // still positive after the clamp.
                gameui.GetCreatureInfoView().GetPvPEnemyView().SetImmediateSlider(-recoverHp);

            }

        }

    }



    private void initializeCreatureAttackFactors(List<Creature> creatures)
    {

        for (int i = 0, size = creatures.Count; i < size; ++i)
        {
            creatures[i].AttackFactor = 0f;

        }

    }



    private void recoverPlayerCharacters(List<Creature> creatures)
    {

        for (int i = 0, size = creatures.Count; i < size; ++i)
        {
            if (creatures[i].IsDie() == true)
            {
                continue;
            }

            creatures[i].Recover(creatures[i].LifeRegen);
        }

    }



    // 프로세서에서 사용
    public void Update(float dt)

	{



	}



    /// <summary>
    /// Leaving the state disables both the attack button and the respin button.
    /// </summary>
    public void End()

	{

        Gameui.GetBottomMenuView().EnableAttackButton(false);
        Gameui.GetBottomMenuView().EnableRespinButton(false);

    }



    /// <summary>
    /// Always returns true, so this state can be interrupted at any time.
    /// </summary>
    public bool IsInterruptable()

	{

		return true;

	}



	public void Pause(float time) { }

}
