/*
 * Handles a weekly dungeon defeat. Begin requests the week result data, and its callback
 * defeatProcess hides the monster card view and plays the Camera_ClearStart event camera. After a
 * 1 s timer, it resets fast and auto on the bottom menu, hides each living enemy's render object
 * and plays the lose sound. Once the ending sprite effect completes, it opens the defeat view with
 * Init(false).
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class SlotMachinePlayerWeekDefeatProcessor : IStateProcessor
{
    private SlotMachinePlayer m_parent;

    private SlotMachinePlayerWeekDefeatProcessor() { }

    public SlotMachinePlayerWeekDefeatProcessor (SlotMachinePlayer parent)
    {
        m_parent = parent;
    }

    public void Begin ()
    {
        // Passes false here, where the week victory processor passes true.
        TMonoSingleton<DungeonManager>.Instance.RequestWeekDucgeonResultData(false, delegate () {
            defeatProcess();
        });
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

    public void Update(float dt)
    {
    }
        
    void defeatProcess ()
    {
        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        //몬스터 카드 숨기기
        gameui.GetMonsterCardView().gameObject.SetActive(false);

        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_ClearStart", 2f);

        UpdateTimer t = new UpdateTimer();
        t.Start(1f, () => {
            gameui.GetBottomMenuView().ResetFast();
            gameui.GetBottomMenuView().ResetAuto();
            //0. 적(몬스터)들 모두 없애기
            var enemyCreatures = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetEnemy().GetCreatureGroup().GetCreatures();
            foreach (var creature in enemyCreatures)
            {
                // Dead enemies are skipped; only the living ones have their render objects turned
                // off.
                if (creature.IsDie())
                {
                    continue;
                }

                creature.GetRenderer().GetObject ().SetActive(false);
            }

            TMonoSingleton<SoundManager>.Instance.PlaySFX (DCAudioClipBox.GetAudioClip (InGameAudioClipType.fx_lose));
            
            //1. 패배 메시지 발생
            gameui.PlayEndingSpriteEffect (delegate () {
                gameui.GetInGameDefeat().Init(false);
            });
        });
    }
}
