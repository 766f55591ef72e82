/*
 * Plays the PvP defeat sequence. Begin only sends the result request with false, and the
 * presentation runs in its callback. The callback hides the card view and plays the fail camera
 * for 2 seconds. One second later it resets fast and auto play, plays the lose sound, opens the
 * defeat result UI and starts the ending effect with an empty callback.
 */
using UnityEngine;






using WelriMex.Logic;


using PelbeLor.Library;



public class PvPSlotMachinePlayerDefeatProcessor : IStateProcessor

{

	private SlotMachinePlayer m_parent;

	private Player m_enemy;



    private PvPSlotMachinePlayerDefeatProcessor()

    {

    }



    public PvPSlotMachinePlayerDefeatProcessor(SlotMachinePlayer parent)

	{

        this.m_parent = parent;

    }



	public void Begin()

	{

        // Nothing is shown until the result request calls back, so a request that never answers
        // leaves the screen unchanged.
        TMonoSingleton<DungeonManager>.Instance.RequestPvPResultData(false, ()=> { defeatProcess(); });

    }



    private void defeatProcess()

    {

        UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;

        gameui.GetMonsterCardView().gameObject.SetActive(false);

        TMonoSingleton<RendererManager>.Instance.PlayEventCamera("Camera_Fail", 2f);

        UpdateTimer updateTimer = new UpdateTimer();

        updateTimer.Start(1f, ()=>{

            gameui.GetBottomMenuView().ResetFast();

            gameui.GetBottomMenuView().ResetAuto();

            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_lose));



            TMonoSingleton<UIManager>.Instance.Open(UIType.kPvPDefeatResult);



            gameui.PlayEndingSpriteEffect(()=> {



            });

        });

    }



    // 프로세서에서 사용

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



	public void Pause(float time) { }

}
