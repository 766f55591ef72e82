/*
 * Handles a defeat in a guild raid. Begin asks for the guild raid result with false, and the
 * callback resets the remaining attack turns on both the monster view and the boss view, hides the
 * monster cards and plays the clear camera. One second later it resets fast and auto, hides the
 * living enemies, plays the lose sound and opens the defeat screen after the ending effect,
 * passing true where the other defeat processors pass false.
 */
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerGuildRaidDefeatProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;
    private Player m_enemy;

    #region getter, setter

    #endregion

    #region local method
    private SlotMachinePlayerGuildRaidDefeatProcessor() { }
    #endregion

    #region public method
    public SlotMachinePlayerGuildRaidDefeatProcessor(SlotMachinePlayer parent)
    {
        m_parent = parent;
    }
    #endregion

    #region interface
    public void Begin()
    {
        // defeatProcess runs only after the guild raid result request calls back.
        TMonoSingleton<DungeonManager>.Instance.RequestGuildRaidDungeonResultData(false, () =>
        {
            this.defeatProcess();
        });

    }

    private void defeatProcess()
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // Both views are reset, whether or not the raid target was a boss.
        gameui.GetCreatureInfoView().GetMonsterView().ResetRemainAttackTurn();
        gameui.GetCreatureInfoView().GetBossView().ResetRemainAttackTurn();

        gameui.GetMonsterCardView().gameObject.SetActive(false);
        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2.0f);

        UpdateTimer timer = new UpdateTimer();
        // The one-second timer puts the clear camera before the button resets and the hiding of
        // the enemies.
        timer.Start(1f, () =>
        {
            gameui.GetBottomMenuView().ResetFast();
            gameui.GetBottomMenuView().ResetAuto();

            // 적 머리 숨김
            foreach (var item in TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures())
            {
                // Dead enemies are skipped, so only the living ones are hidden.
                if (item.IsDie()) continue;
                item.GetRenderer().GetObject().SetActive(false);
            }

            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_lose), null, 1f, -1f, false, 0.0f);
            gameui.PlayEndingSpriteEffect(() =>
                {
                        // true is passed here, while the day and normal dungeon defeats pass
                        // false.
                        gameui.GetInGameDefeat().Init(true, null);
                });

            
        });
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

    #endregion
}
