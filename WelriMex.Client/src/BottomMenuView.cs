/*
 * Drives the in-battle bottom menu: the pause, auto, fast-speed, attack, respin and all-stop
 * buttons. Speed and auto choices are kept in static fields, so they survive between battles;
 * Initialize re-applies them to Time.timeScale, the sound speed and DungeonManager.AutoPlay.
 * Button handlers check tutorial progress and the player's PlayerState before acting. A respin is
 * either applied locally (freeRespin) or sent to the server (requestRespin). While a respin is
 * pending, the player is held in kDisablePlay behind an indicator, and the success or fail
 * callback releases it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

using PelbeLor.Library;
using WelriMex.Logic;
using WelriMex.Network;

public class BottomMenuView : MonoBehaviour
{
    [SerializeField]
    private Image m_fastButtonImage;
    [SerializeField]
    private Image m_fastButtonImageForRepeatMode;
    [SerializeField]
    private Sprite m_spriteEnableButton;
    [SerializeField]
    private Sprite m_spriteEnableButtonForRepeatMode;
    [SerializeField]
    private Sprite m_spriteDisableButton;
    [SerializeField]
    private Text m_textFastButton;
    [SerializeField]
    private Text m_textFastButtonShadow;
    [SerializeField]
    private Text m_textFastButtonForRepeatMode;
    [SerializeField]
    private Text m_textFastButtonForRepeatModeShadow;
    [SerializeField]
    private GameObject m_fastButtonEffect;
    [SerializeField]
    private Image m_autoButtonImage;
    [SerializeField]
    private Text m_textAutoButton;
    [SerializeField]
    private GameObject m_autoButtonEffect;
    [SerializeField]
    private Button m_attackButton;
    [SerializeField]
    private Image m_attackButtonDisableImage;
    [SerializeField]
    private Image m_attackIconDisableImage;
    [SerializeField]
    private Button m_bettingButton;
    [SerializeField]
    private Image m_bettingButtonDisableImage;    
    [SerializeField]
    private GameObject m_allStopObject;
    [SerializeField]
    private InGameItemView m_inGameItemView;
    [SerializeField]
    private GameObject m_pauseButtonObject;



    [SerializeField]
    private GameObject       m_objectPauseButton;
    [SerializeField]
    private GameObject       m_objectRespinButton;
    [SerializeField]
    private GameObject       m_objectAutoButton;
    [SerializeField]
    private GameObject       m_objectFastButton;


    /// <summary>
    /// Each value doubles as an index into timescale, so x1 maps to speed 1 and x2 to speed 2.
    /// </summary>
    public enum FastMode
    {
        x1 = 0,
        x2 = 1
    }

    /// <summary>
    /// Set nowhere in the shown code.
    /// </summary>
    private Action requestRespinDone;
    /// <summary>
    /// Number of server-confirmed respins since Initialize; it stays 0 until requestSuccessRespin
    /// runs. A nonzero value is one of the conditions that lets OnClickBettingButton use the local
    /// free-respin path.
    /// </summary>
    private int respinRequestedCount;
    /// <summary>
    /// Indexed by (int)FastMode and fed to both Time.timeScale and the sound effect speed.
    /// </summary>
    public static int[] timescale = new int[] { 1, 2 };
    /// <summary>
    /// Static, so the auto choice outlives this view and is pushed back into DungeonManager by
    /// setDefaultAutoButton.
    /// </summary>
    public static bool autoPlay = false;
    public static FastMode fastMode = FastMode.x1;

	/// <summary>
	/// Only deactivates buttons and never re-activates them. The respin button is hidden until
	/// story dungeon 1-1 is cleared, and pause is hidden during the main tutorial; both checks
	/// apply only in normal dungeons. Auto and fast stay hidden until 1-3 is cleared.
	/// </summary>
	public void SetButtons()
	{
		if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
            //리스핀 튜토리얼이 끝났을때 리스핀 버튼 보이게 함
            if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 1) == null)
            {
                m_objectRespinButton.SetActive(false);
            }
			
            //메인 튜토리얼이 진행될때는 일시정지 버튼 못누르게
            if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial () != TutorialType.kNotPlaying)
            {
                m_objectPauseButton.SetActive(false);
            }
		}

        //자동/빠른 버튼 튜토리얼이 끝난 뒤 나오게 함
		if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 3) == null &&
			TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
		{
            m_objectAutoButton.SetActive(false);
            m_objectFastButton.SetActive(false);
		}
    }

    /// <summary>
    /// Reads the object SetButtons may hide, so hiding the pause button there also blocks
    /// OnClickMenuButton.
    /// </summary>
    public bool CanPauseGame()
    {
        return m_objectPauseButton.activeSelf;
    }

    /// <summary>
    /// Toggles m_pauseButtonObject, which is a separate field from the one CanPauseGame reads.
    /// </summary>
    public void EnablePauseButton(bool enable)
    {
        m_pauseButtonObject.SetActive(enable);
    }

    public InGameItemView GetGameItemView()
    {
        return m_inGameItemView;
    }

    public GameObject GetFastButtonObject()
    {
        return m_fastButtonImage.gameObject;
    }
    /// <summary>
    /// Call at battle start. It zeroes the respin counter so the first respin of a battle is never
    /// taken down the free path, then re-applies the stored speed and auto settings.
    /// </summary>
    public void Initialize()
    {
        respinRequestedCount = 0;
        setDefaultFastButton();        
        setDefaultAutoButton();
    }

    /// <summary>
    /// Puts the global game clock back to normal speed whenever this view goes inactive.
    /// ApplyTimeScale can restore the stored speed afterwards.
    /// </summary>
    void OnDisable()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Updates both fast buttons, then sets the clock. ChangeFastButton only changes visuals and
    /// sound speed, so the clock is set here.
    /// </summary>
    void setDefaultFastButton()
    {
        ChangeFastButton(fastMode);
        ChangeFastButtonForRepeatMode(fastMode);
		Time.timeScale = timescale[(int)fastMode];
    }

    /// <summary>
    /// When auto is on, the player is pushed forward from whatever state it is waiting in.
    /// kTestJudge stops the spin, kEnableSpin clicks the slot, and kEnablePlay starts the auto
    /// attack. Other states are left alone.
    /// </summary>
    void setDefaultAutoButton()
    {
        TMonoSingleton<DungeonManager>.Instance.AutoPlay = autoPlay;
		EnableAutoButton(autoPlay);
		if(autoPlay)
		{
			SlotMachinePlayer user = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer);
			PlayerState state = user.GetState();
			if(state == PlayerState.kTestJudge)
			{
				user.SpinStop();
			}
			else if(state == PlayerState.kEnableSpin)
			{
				UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
				uiInGame.GetSlotView().OnClickSlot();
			}
			else if(state == PlayerState.kEnablePlay)
			{
				UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
				uiInGame.PlayAutoAttack();
			}
		}
    }

    /// <summary>
    /// Changes the sprite, the label and its shadow, and the sound effect speed, but not
    /// Time.timeScale. Callers set the clock themselves. For x2, the sound speed becomes
    /// timescale[1] = 2.
    /// </summary>
    public void ChangeFastButton(FastMode mode)
    {
        if (mode == FastMode.x1)
        {
            m_fastButtonImage.EnableSprite(m_spriteDisableButton, true, 1f, 1f);
            m_textFastButton.text = "x1";
            m_textFastButtonShadow.text = "x1";
        }
        else if (mode == FastMode.x2)
        {
            m_fastButtonImage.EnableSprite(m_spriteEnableButton, true, 1f, 1f);
            m_textFastButton.text = "x2";
            m_textFastButtonShadow.text = "x2";
        }

        TMonoSingleton<SoundManager>.Instance.SetSFXSoundSpeed(timescale[(int)mode]);
    }

    /// <summary>
    /// Same as ChangeFastButton, but for the repeat-mode button, which uses its own enabled sprite.
    /// </summary>
    public void ChangeFastButtonForRepeatMode(FastMode mode)
    {
        if (mode == FastMode.x1)
        {
            m_fastButtonImageForRepeatMode.EnableSprite(m_spriteDisableButton, true, 1f, 1f);
            m_textFastButtonForRepeatMode.text = "x1";
            m_textFastButtonForRepeatModeShadow.text = "x1";
        }
        else if (mode == FastMode.x2)
        {
            m_fastButtonImageForRepeatMode.EnableSprite(m_spriteEnableButtonForRepeatMode, true, 1f, 1f);
            m_textFastButtonForRepeatMode.text = "x2";
            m_textFastButtonForRepeatModeShadow.text = "x2";
        }

        TMonoSingleton<SoundManager>.Instance.SetSFXSoundSpeed(timescale[(int)mode]);
    }
	/// <summary>
	/// Only changes how the button looks; fastMode and the clock are untouched. Before story 1-3 is
	/// cleared in a normal dungeon, it always shows the disabled sprite whatever is passed.
	/// </summary>
	public void EnableFastButton(bool enable)
	{
        if (checkTutorial())
        {   //튜토리얼중 동작 안함
            enable = false;
        }
        
        if (!enable)
			{
                m_fastButtonImage.EnableSprite(m_spriteDisableButton, true, 1f, 1f);
                m_textFastButton.color = Color.white;
			}
			else
			{
                m_fastButtonImage.EnableSprite(m_spriteEnableButton, true, 1f, 1f);
                m_textFastButton.color = Color.white;
			}
	}

	/// <summary>
	/// Visual only; DungeonManager.AutoPlay is not changed here. Before story 1-3 is cleared in a
	/// normal dungeon, it shows the disabled look whatever is passed.
	/// </summary>
	public void EnableAutoButton(bool enable)
	{
        if (checkTutorial())
        {   //튜토리얼중 동작 안함
            enable = false;
        }
        
        if (!enable)
			{
                m_autoButtonImage.EnableSprite(m_spriteDisableButton, true, 1f, 1f);
                m_textAutoButton.color = Color.white;
			}
			else
			{
                m_autoButtonImage.EnableSprite(m_spriteEnableButton, true, 1f, 1f);
                m_textAutoButton.color = Color.white;
			}
    }

    /// <summary>
    /// The two overlay images are shown when the button is disabled, hence the inverted flag.
    /// </summary>
    public void EnableAttackButton(bool enable)
	{
		m_attackButtonDisableImage.enabled = !enable;
		m_attackIconDisableImage.enabled = !enable;
	}

    /// <summary>
    /// The requested state is overridden to disabled when the current dungeon disallows respin, or
    /// in PvP once no free respins remain. These are the same conditions OnClickBettingButton
    /// checks before acting.
    /// </summary>
    public void EnableRespinButton(bool enable)
    {
        if(!TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CanUseRespin)
        {
            enable = false;
        }
        if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP && TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin == 0)
        {
            enable = false;
        }
        m_bettingButtonDisableImage.enabled = !enable;    
    }

	public void EnableSpinStop(bool enable)
	{
		m_allStopObject.SetActive(enable);
	}

    #region button delegator
    /// <summary>
    /// Ignored unless the player is in kEnablePlay. The monster card is closed before the state
    /// moves to kAttack.
    /// </summary>
    public void OnClickAttackButton()
	{
		if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().GetState() == PlayerState.kEnablePlay)
		{
			UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
			uiInGame.GetMonsterCardView().DisableMonsterCard();
			TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser().ChangeState(PlayerState.kAttack,false);
		}
	}
    /// <summary>
    /// When pausing is not allowed, the player gets a localized notice instead of a pause.
    /// </summary>
    public void OnClickMenuButton()
    {
        if (!CanPauseGame())
        {   //일시정지 불가
            string message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotusefunction");
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(message);
            return;
        }
        
        UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        uiInGame.Pause();
    }
    /// <summary>
    /// The new value is the inverse of DungeonManager.AutoPlay, not the static field, and it is
    /// written to both so they stay in sync. The state kick that follows is the same as in
    /// setDefaultAutoButton.
    /// </summary>
    public void OnClickAutoButton()
    {
        if (checkTutorial())
        {   //튜토리얼중 동작 안함
            string message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotusefunction");
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(message);
            return;
        }
        
        autoPlay = !TMonoSingleton<DungeonManager>.Instance.AutoPlay;
        TMonoSingleton<DungeonManager>.Instance.AutoPlay = autoPlay;
        EnableAutoButton(autoPlay);
		if(autoPlay)
		{
			SlotMachinePlayer user = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer);
			PlayerState state = user.GetState();
			if(state == PlayerState.kTestJudge)
			{
				user.SpinStop();
			}
			else if(state == PlayerState.kEnableSpin)
			{
				UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
				uiInGame.GetSlotView().OnClickSlot();
			}
			else if(state == PlayerState.kEnablePlay)
			{
				UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
				uiInGame.PlayAutoAttack();
			}
		}
    }
    
    /// <summary>
    /// Tutorial block first, then PvP with no free respins, which returns silently. The player must
    /// be in kEnablePlay in a dungeon that allows respin.
    /// </summary>
    public void OnClickBettingButton()
    {
        if (checkTutorialRespin())
        {   //튜토리얼중 동작 안함
            string message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotuserespinfunction");
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(message);
            return;
        }
        
        if(TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kPvP && TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin == 0)
        {
            return;
        }
        SlotMachinePlayer user = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer);
        if(user.GetState() == PlayerState.kEnablePlay && 
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CanUseRespin)
        {
            // The indicator and kDisablePlay stop further input until a branch below restores the
            // state.
            UIIndicator.Display(true, true);
            user.ChangeState(PlayerState.kDisablePlay, false);
            // The free path needs at least one free respin plus an earlier server-confirmed
            // respin, or a PvP dungeon. For example, UseableFreeRespin 1 with respinRequestedCount
            // 0 in a normal dungeon still goes to the gold check.
            if((TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin > 0 && respinRequestedCount != 0)|| TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP)
            {
                freeRespin();
            }
            else if(TMonoSingleton<UserManager>.Instance.Gold < (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().GetGameItemView().GetItemRespin().GetCount())
            {
                UIIndicator.Display(false, true);
                user.ChangeState(PlayerState.kEnablePlay, false);
                string message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_respinnotenoughgold");
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(message, false, null, null, false);
            }
            else
            {
                requestRespin();
            }
        }
    }

	/// <summary>
	/// Forces the running spin to stop straight away.
	/// </summary>
	public void OnClickAllStopButton()
	{
		SlotMachinePlayer user = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer);
		user.SpinStop();
    }
    #endregion

    /// <summary>
    /// True only in a normal dungeon before story dungeon 1-3 is cleared. The sector and stage ids
    /// fetched here do not affect the result.
    /// </summary>
    private bool checkTutorial()
    {   //튜토리얼인지 여부
        int currentSectorId;
        int currentStageId;
        
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out currentSectorId, out currentStageId);

        if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 3) == null &&
            TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// True only in a normal dungeon before story dungeon 1-1 is cleared, the same condition
    /// SetButtons uses to hide the respin button.
    /// </summary>
    private bool checkTutorialRespin()
    {   //튜토리얼 다시돌리기 여부
        int currentSectorId;
        int currentStageId;
        
        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out currentSectorId, out currentStageId);

        if (TMonoSingleton<DungeonManager>.Instance.FindStoryDungeonClearInfo(1, 1) == null &&
            TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// respinCount is the dungeon's spin count plus one. For example, with 2 spins done the request
    /// carries 3, and requestSuccessRespin then raises the count to 3. The player stays in
    /// kDisablePlay until one of the two callbacks runs.
    /// </summary>
    void requestRespin()
    {
        DungeonRespinRequest request = new DungeonRespinRequest();
        request.instanceId = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonInfo().instanceId;
        request.respinCount = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetSpinCount() + 1;
        request.turn = (uint)TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().CurrentSlotTurnIndex;

        TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonRespinRequest>(request, requestSuccessRespin, requestFailRespin);
    }

    /// <summary>
    /// Applies a respin without asking the server. Gold is charged only when the free count is
    /// already zero or below. The counter is decremented regardless, so it can go negative.
    /// </summary>
    void freeRespin()
    {
        SlotMachinePlayer user = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer);

        if(TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin <= 0)
        {
            TMonoSingleton<UserManager>.Instance.Gold -= (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().GetGameItemView().GetItemRespin().GetCount();
        }
		
		// Free respins used rises while free respins available falls, and IsRespin marks the next
		// spin as a respin.
		TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin--;
        TMonoSingleton<DungeonManager>.Instance.NumberOfFreeRespinUsed++;
        TMonoSingleton<DungeonManager>.Instance.IsRespin = true;

        // Clears the shown totals, the spin-board score and the creature's accumulated damage,
        // then resets the attack factors. The flag passed tells it whether this is a PvP dungeon.
        UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        uiInGame.ResetTotalText();
        TMonoSingleton<RendererManager>.Instance.ClearCurrentSpinboardScore();
        if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss())
        {
            uiInGame.GetCreatureInfoView().GetBossView().ResetCurrentDamage();
        }
        else
        {
            uiInGame.GetCreatureInfoView().GetMonsterView().ResetCurrentDamage();
        }
        user.ResetCreturesAttackFactor(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP);

        // Returning to kEnableSpin lets the player spin again, which ends the kDisablePlay hold
        // set by OnClickBettingButton.
        user.ChangeState(PlayerState.kEnableSpin, false);
        UIIndicator.Display(false, true);
    }

    /// <summary>
    /// Server-confirmed respin. The spin count goes up so the next request numbers correctly. Gold
    /// is charged at the item price, and respinRequestedCount is increased, which opens the free
    /// path for later respins while free respins remain.
    /// </summary>
    void requestSuccessRespin()
    {
        SlotMachinePlayer user = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer);

        TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().AddSpinCount();

		GoogleAnalyticsLS.LogEvent("Data", "Battle" , "DataBattleRespin");
        InGameItemInfo info = (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame).GetBottomMenuView().GetGameItemView().GetItemRespin();
        TMonoSingleton<UserManager>.Instance.Gold -= info.GetCount();        
		TMonoSingleton<DungeonManager>.Instance.UseableFreeRespin--;    
        TMonoSingleton<DungeonManager>.Instance.IsRespin = true;
        respinRequestedCount++;
        UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        // This path resets the draw text, whereas freeRespin resets the total text; the rest of
        // the board and damage reset matches.
        uiInGame.ResetDrawText();
        TMonoSingleton<RendererManager>.Instance.ClearCurrentSpinboardScore();
        if(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().IsBoss()) 
        {
            uiInGame.GetCreatureInfoView().GetBossView().ResetCurrentDamage();
        }
        else
        {
            uiInGame.GetCreatureInfoView().GetMonsterView().ResetCurrentDamage();
        }
        user.ResetCreturesAttackFactor(TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetDungeonType() == DungeonType.kPvP);

        user.ChangeState(PlayerState.kEnableSpin, false);
        UIIndicator.Display(false, true);
    }

    /// <summary>
    /// Shows the error enum's name as the alert text and returns the player to kEnablePlay, so the
    /// respin button can be pressed again.
    /// </summary>
    void requestFailRespin(RequestErrorType error)
    {
        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(error.ToString(), false, null, null, false);

        SlotMachinePlayer user = (TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().GetUser() as SlotMachinePlayer);
        user.ChangeState(PlayerState.kEnablePlay,false);
        UIIndicator.Display(false, true);
    }
    

    /// <summary>
    /// Casts the slot type to a weapon type to find matching card slots, then gives each slot the
    /// increase from scaling its previous point. For example, before 10 and per 1.5 gives now 15,
    /// so 5 is passed.
    /// </summary>
    void drawExtraFactor(SlotType slotType, float per)
    {
        UIInGame uiInGame = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
        List<MonsterCardSlot> slots = uiInGame.GetMonsterCardView().GetWeaponSlots((WeaponType)slotType);
        
        foreach (MonsterCardSlot slot in slots)
        {
            float before = slot.GetBeforeSlotMachinePoint();
            float now = 0;
            now = before * per;
            slot.SetSlotMachinePoint(now-before,string.Empty);
        }
    }
    
    #region speed delegator
    /// <summary>
    /// Blocked before story 1-3 is cleared in a normal dungeon. Otherwise it flips the static mode,
    /// updates only the main fast button, and sets the clock.
    /// </summary>
    public void OnClickFastButton()
    {
        if (checkTutorial())
        {   //튜토리얼중 동작 안함
            string message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotusefunction");
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(message);
            return;
        }
        
        switch (fastMode)
        {
            case FastMode.x1:
                fastMode = FastMode.x2;
                break;

            case FastMode.x2:
                fastMode = FastMode.x1;
                break;
        }
        ChangeFastButton(fastMode);

        Time.timeScale = timescale[(int)fastMode];
    }

   /// <summary>
   /// Unlike OnClickFastButton, no tutorial check is made, and only the repeat-mode button is
   /// updated.
   /// </summary>
   public void OnClickFastButtonForRepeatMode()
    {
    
        switch (fastMode)
        {
            case FastMode.x1:
                fastMode = FastMode.x2;
                break;

            case FastMode.x2:
                fastMode = FastMode.x1;
                break;
        }
        ChangeFastButtonForRepeatMode(fastMode);

        Time.timeScale = timescale[(int)fastMode];
    }
    #endregion

    /// <summary>
    /// Re-sets the clock from the stored fastMode, for example after OnDisable has set it back to
    /// 1.
    /// </summary>
    public void ApplyTimeScale()
    {
        Time.timeScale = timescale[(int)fastMode];
    }

    /// <summary>
    /// Clears DungeonManager.AutoPlay but not the static autoPlay, so the next Initialize
    /// re-applies the stored value. The tutorial check in EnableAutoButton is not used here.
    /// </summary>
    public void ResetAuto()
    {
        TMonoSingleton<DungeonManager>.Instance.AutoPlay = false;
        m_autoButtonImage.EnableSprite(m_spriteDisableButton, true, 1f, 1f);
        m_textAutoButton.color = Color.white;
    }

    /// <summary>
    /// Shows x1 and runs at normal speed but leaves the static fastMode as it was. The next
    /// Initialize or toggle works from the stored mode.
    /// </summary>
    public void ResetFast()
    {
        ChangeFastButton(FastMode.x1);
        ChangeFastButtonForRepeatMode(FastMode.x1);
        Time.timeScale = timescale[(int)FastMode.x1];
    }
}
