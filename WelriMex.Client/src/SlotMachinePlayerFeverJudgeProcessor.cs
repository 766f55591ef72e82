/*
 * Runs the fever attack. Begin sets IsFever, mutes the BGM, plays the fever start sound and queues
 * two kinds of function renderers. The first shows the dragon and adds the fever power boost from
 * the deck to the first creature's AttackFactor. The others play the breath sound, change the
 * dragon's state and clear scatter bonus values, and at the end restore the total text and hide
 * the fever effects. Each end callback calls Play(true) again.
 */
using WelriMex.Logic;
using System;
using PelbeLor.Library;
using UnityEngine;

public class SlotMachinePlayerFeverJudgeProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
    private UIInGame m_gameUI;

    #region getter, setter
    #endregion

    #region local method
    private SlotMachinePlayerFeverJudgeProcessor() { }
    #endregion

    #region public method
    public SlotMachinePlayerFeverJudgeProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }

    /// <summary>
    /// reset has no body, so End has no effect.
    /// </summary>
    private void reset()
    {
    }
    #endregion

    #region interface
    public void Begin()
    {
        m_gameUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        // If the UI or the dungeon is missing, Begin returns before setting IsFever or queueing
        // anything.
        if (m_gameUI == null)
        {
            return;
        }

        if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon() == null)
        {
            return;
        }

        TMonoSingleton<DungeonManager>.Instance.IsFever = true;
        TMonoSingleton<SoundManager>.Instance.BGMMute = true;
        // The sound is tagged "feverstart" so that addFeverRender can stop it by that name later.
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_dragon_enter),
            "feverstart", 1f, -1.0f, false, 0.0f);

        // The point-up renderer is added before the fever renderers, because its calculation reads
        // ScatterBonusCount and ScatterBonus before the later callbacks set them to 0.
        addPointUpRender();
        addFeverRender();

        TMonoSingleton<RendererManager>.Instance.Play(true);
    }

    private void addFeverRender()
    {
        // This renderer has no first callback. Its end callback plays the dragon breath sound and
        // goes on with playback.
        var funcInfo = new FuncInfo(RendererType.Func, 0, null, 0f, 0.3f, () =>
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_dragon_breath), null, 1f, -1.0f, false, 0.0f);
            TMonoSingleton<RendererManager>.Instance.Play(true);
        });
        TMonoSingleton<RendererManager>.Instance.AddRenderer(funcInfo);

        funcInfo = new FuncInfo(RendererType.Func, 0,
            () =>
            {
                m_gameUI.EnableTotalText(false);

                foreach (var cardSlot in m_gameUI.GetMonsterCardView().GetSlots())
                {
                    cardSlot.ClearSlotMachinePoint();
                }

                // The dragon is taken as the first creature in the parent's group, so that group
                // must not be empty.
                var dragon = m_parent.GetCreatureGroup().GetCreatures()[0];
                dragon.ChangeState(CreatureState.kDragonAttack, true);
                // ScatterBonus is set to 0 here again, even though the point-up renderer already
                // cleared it.
                TMonoSingleton<DungeonManager>.Instance.ScatterBonus = 0;

                // The fever start sound is stopped by its tag and the BGM is unmuted, undoing what
                // Begin did.
                TMonoSingleton<SoundManager>.Instance.StopSFX("feverstart");
                TMonoSingleton<SoundManager>.Instance.BGMMute = false;
            }, 2.2f, 3.7f,
            () =>
            {
                m_gameUI.EnableTotalText(true);
                // ScatterBonusCount is reset only here, after addPointUpRender has used it for the
                // fever power.
                TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount = 0;
                TMonoSingleton<EffectManager>.Instance.SetActive(WelriMex.Logic.EffectType.fever_ready, false);
                m_parent.SlotMachine.GetSlotMachineRenderer().DisplayPayLineBackground(false);
                m_gameUI.GetFeverDragonObject().SetActive(false);
                TMonoSingleton<RendererManager>.Instance.Play(true);
            });

        TMonoSingleton<RendererManager>.Instance.AddRenderer(funcInfo);
    }

    private void addPointUpRender()
    {
        var funcInfo = new FuncInfo(RendererType.Func, 0, () =>
        {
            m_gameUI.GetFeverDragonObject().SetActive(true);
        }, 0.0f, 5f, () =>
        {
            var cards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
            // The fever power comes from the scatter bonus count at the moment this callback runs.
            var feverPower = m_parent.SlotMachine.GetFeverPower(TMonoSingleton<DungeonManager>.Instance.ScatterBonusCount);
            var totalValue = 0.0f;
            foreach (var card in cards)
            {
                // Each card adds Attack times feverPower times ScatterBonus. For example, cards
                // with Attack 100 and 50, feverPower 2 and ScatterBonus 3 give 600 and 300, so the
                // total is 900. A ScatterBonus of 0 gives a total of 0.
                var value = card.Attack * feverPower * TMonoSingleton<DungeonManager>.Instance.ScatterBonus;
                
                totalValue += value;
                // Each card's value is added to the first creature's AttackFactor, which the
                // attack processor later checks to see if the attack succeeds.
                m_parent.GetCreatureGroup().GetCreatures()[0].AttackFactor += value;
            }

            m_gameUI.DrawTotalText(totalValue);
            // The same total moves the red slider on either the boss view or the monster view,
            // depending on whether the dungeon is a boss dungeon.
            if (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
            {
                m_gameUI.GetCreatureInfoView().GetBossView().MoveRedSlider(totalValue);
            }
            else
            {
                m_gameUI.GetCreatureInfoView().GetMonsterView().MoveRedSlider(totalValue);
            }
            TMonoSingleton<DungeonManager>.Instance.ScatterBonus = 0;

            TMonoSingleton<RendererManager>.Instance.Play(true);
        });
        TMonoSingleton<RendererManager>.Instance.AddRenderer(funcInfo);
    }

    public void Update(float dt)
    { 

    }
 
    public void End()
    {
        reset();
    }

	public bool IsInterruptable()
	{
		return true;
	}

    public void Pause(float time)
    {  
    }
    #endregion
}
