/*
 * Shows the defeat panel after a lost dungeon run. Init reports the repeat-mode defeat and stamina
 * conditions to DungeonManager, then activates the panel and shows replay only for normal
 * dungeons. ActiveReward then picks one of four layouts: a reward preview, continue choices with a
 * free or paid price, a single button, or no buttons in repeat mode. A coroutine then either
 * resumes the repeat through the result UI after a delay, or hides the in-game repeat UI.
 * SetReward fills in the first reward's icon and amount half a second after the reward layout
 * opens. EndAnimation runs the stored callback and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

using Firebase.Analytics;
using WelriMex.Logic;

/// <summary>
/// Defeat panel with a reward preview, continue pricing, and auto-repeat handling for story
/// dungeons.
/// </summary>
public class InGameDefeat : MonoBehaviour 
{
    /// <summary>
    /// Icon of the first reward. SetReward swaps its sprite and sizes it to 80 by 80 for every type
    /// it recognizes.
    /// </summary>
    [SerializeField]
    private Image m_rewardImage = null;

    /// <summary>
    /// This text and m_rewardCountBackText always receive the same formatted amount.
    /// </summary>
    [SerializeField]
    private Text m_rewardCountText = null;
    [SerializeField]
    private Text m_rewardCountBackText = null;

    /// <summary>
    /// One of four layout roots. Every path through ActiveReward leaves exactly one of
    /// m_getRewardObject, m_notRewardObject, m_notRewardOneButtonObject and m_noButtonObject
    /// active.
    /// </summary>
    [SerializeField]
    private GameObject m_getRewardObject = null;

    [SerializeField]
    private GameObject m_notRewardObject = null;

    [SerializeField]
    private GameObject m_notRewardOneButtonObject = null;

    [SerializeField]
    private GameObject m_noButtonObject = null;

    /// <summary>
    /// Shown instead of m_continueObject when the VIP benefit grants free continues. The front and
    /// back texts always get the same message.
    /// </summary>
    [SerializeField]
    private GameObject m_freeContinueObject = null;
    [SerializeField]
    private Text m_freeContinueText = null;
    [SerializeField]
    private Text m_freeContinueBackText = null;

    /// <summary>
    /// Paid continue layout. Its two texts show the same price.
    /// </summary>
    [SerializeField]
    private GameObject m_continueObject = null;
    [SerializeField]
    private Text m_continueText = null;
    [SerializeField]
    private Text m_continueBackText = null;

    /// <summary>
    /// Callback stored by Init and run once by EndAnimation. A null value means the panel only
    /// hides.
    /// </summary>
    private System.Action m_endAction = null;

    [SerializeField]
    private GameObject m_objectReplayButton = null;

    /// <summary>
    /// Hidden when the reward layout opens and shown again by SetReward after its delay.
    /// </summary>
    [SerializeField]
    private GameObject m_objectRewardBox = null;

    [SerializeField] 
    private UIJoinDungeonViewItemDescription m_itemDescriptionView;

    /// <summary>
    /// getReward asks for the reward layout. It appears only outside repeat mode and when the
    /// dungeon's reward list has at least one entry.
    /// </summary>
    public void Init(bool getReward, System.Action endAction = null)
    {
        //repeat
        if (TMonoSingleton<DungeonManager>.Instance.IsRepeatMode())
        {
            // In repeat mode the defeat and the stamina check are reported before the panel
            // appears, so repeat state is decided before checkAndPlayRepeatRoutine reads it.
            TMonoSingleton<DungeonManager>.Instance.CheckRepeatStoryDungeonDefeatCondition(true);
            int chapter, stage;
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
            // Chapter and stage index the story data directly, so both must exist there for the
            // lookup to succeed.
            StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage];
            // Passes true when stamina covers the stage cost. For example, stamina 12 against
            // energy 10 gives true, and 9 gives false.
            TMonoSingleton<DungeonManager>.Instance.CheckRepeatStoryDungeonEnergyCondition(TMonoSingleton<UserManager>.Instance.Stamina >= stageData.energy);
        }
        
        gameObject.SetActive(true);

        m_objectReplayButton.SetActive(true);
        // Replay is offered only for normal dungeons.
        if (TMonoSingleton<DungeonManager>.Instance.playType != PlayType.kNormalDungeon)
        {
            m_objectReplayButton.SetActive(false);
        }

        ActiveReward(getReward);

        StartCoroutine("checkAndPlayRepeatRoutine");

        // This is set after the coroutine starts. That is fine because the coroutine yields before
        // it could reach EndAnimation.
        m_endAction = endAction;
    }

    /// <summary>
    /// Reads repeatStoryDungeonData, whose IsPlaying state the condition checks in Init may already
    /// have changed.
    /// </summary>
    private IEnumerator checkAndPlayRepeatRoutine()
    {
        if (TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData != null
            && TMonoSingleton<DungeonManager>.Instance.repeatStoryDungeonData.IsPlaying)//repeat
        {
            // The 2-second delay leaves the defeat panel visible before the repeat continues.
            yield return new WaitForSeconds(2.0f);

            // The result UI must be registered under kResult, because its methods are called
            // directly after the cast.
            UIResult resultui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kResult) as UIResult;
            
            int chapter, stage;
            TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeonID(out chapter, out stage);
            StageData stageData = TMonoSingleton<LogicDataManager>.Instance.BattleStoryDataStorage.BattleStoryDataDict[chapter].stageList[stage];

            if(TMonoSingleton<UserManager>.Instance.Stamina < stageData.energy)
            {
                // When there is too little stamina, a wait-for-charge popup shows, but the repeat
                // calls below still run.
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayRepeatStoryDungeonWaitForChargeStaminaPopup(stageData.energy);
            }
            
            // The replay-after-defeat handler is registered as the retry event before the current
            // stage is repeated.
            resultui.RepeatRetryEvent(resultui.OnClickReplayDefeatButton);
            resultui.RepeatCurrentStoryDungeon();
        }
        else
        {
            // Outside a repeat, this branch has no yield, so it finishes inside the StartCoroutine
            // call in Init.
            UIInGame gameui = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kInGame) as UIInGame;
            gameui.DisplayRepeatUI(false);
            gameui.DisplayRepeatButtons(false);
        }
    }

    private IEnumerator SetReward()
    {
        // The reward box stays hidden during this half second and appears once the wait ends.
        yield return new WaitForSeconds(0.5f);

        m_objectRewardBox.SetActive(true);

        List<RewardInfo> rewards = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
        // Only the first reward is shown, and ActiveReward starts this only when the list is
        // non-empty.
        RewardInfo info = rewards[0];

        // rewardType is an int compared against cast enum values. A type not listed here keeps the
        // current sprite, and only the amount text changes.
        switch (info.rewardType)
        {
            case (int)RewardType.kEquipment:
                {
                    // typeId is narrowed to int to serve as the item table key.
                    int itemDataId = (int)info.typeId;

                    // An unknown item id leaves the previous sprite in place while the amount
                    // still updates.
                    if (TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(itemDataId))
                    {
                        ItemData itemData = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[itemDataId];
                        m_rewardImage.sprite = CommonDCUILogic.GetItemResourcePath(itemData.resource);
                        m_rewardImage.rectTransform.sizeDelta = new Vector2(80, 80);
                    }
                }
                break;
            case (int)RewardType.kGold:
                {
                    m_rewardImage.sprite = CommonDCUILogic.GetItemResourcePath("gold");
                    m_rewardImage.rectTransform.sizeDelta = new Vector2(80, 80);
                }
                break;
            case (int)RewardType.kCash:
                {
                    m_rewardImage.sprite = CommonDCUILogic.GetItemResourcePath("cash");
                    m_rewardImage.rectTransform.sizeDelta = new Vector2(80, 80);
                }
                break;
            case (int)RewardType.kStamina:
                {
                    m_rewardImage.sprite = CommonDCUILogic.GetItemResourcePath("store_energy1");
                    m_rewardImage.rectTransform.sizeDelta = new Vector2(80, 80);
                }
                break;
            case (int)RewardType.kGuildPoint:
                {
                    m_rewardImage.sprite = Resources.Load<Sprite>("Sprites/Currency_Big/icon_guildpoint");
                    m_rewardImage.rectTransform.sizeDelta = new Vector2(80, 80);
                }
                break;
        }

        // The "n0" format adds group separators and drops decimals. For example, 12345 becomes
        // "12,345" under an English culture.
        m_rewardCountText.text = info.amount.ToString("n0");
        m_rewardCountBackText.text = info.amount.ToString("n0");
    }

    /// <summary>
    /// index selects from the dungeon's reward list and must be within its count. The popup is
    /// always anchored to the single reward image.
    /// </summary>
    public void OnPressedPointItem(int index)
    {
        List<RewardInfo> rewards = TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList();
        // Only equipment rewards have a description popup.
        if (rewards[index].rewardType == (int)RewardType.kEquipment)
        {
            int itemDataId = (int)rewards[index].typeId;
            // Horizontal position of the image's parent, passed to the description view to place
            // the popup.
            float pos = m_rewardImage.rectTransform.parent.localPosition.x;
            m_itemDescriptionView.SetDescription(itemDataId, m_rewardImage.rectTransform, pos);
        }
    }

    public void OnUpPointItem(int index)
    {
        // Closes the description popup only if it is showing, so releasing over a non-equipment
        // reward does nothing.
        if (m_itemDescriptionView.IsEnable == true)
            m_itemDescriptionView.Display(false);
    }

    /// <summary>
    /// The callback runs before the panel is deactivated, so it still sees the panel active.
    /// </summary>
    public void EndAnimation() 
    {
        if (m_endAction != null)
        {
            m_endAction();
        }
        gameObject.SetActive(false);
    }
    
    public void ActiveReward(bool getReward)
    {
        // Repeat mode shows the no-button layout and no reward or continue choices.
        if(TMonoSingleton<DungeonManager>.Instance.IsRepeatMode() == false)
        {
            // A true reward flag with an empty list falls through to the no-reward layouts.
            if (getReward == true && 0 < TMonoSingleton<DungeonManager>.Instance.GetRewardInfoList().Count)
            {
                m_getRewardObject.SetActive(true);
                m_notRewardObject.SetActive(false);
                m_notRewardOneButtonObject.SetActive(false);
                m_noButtonObject.SetActive(false);
                // The box stays off until SetReward's delay ends.
                m_objectRewardBox.SetActive(false);

                StartCoroutine(SetReward());
            }
            else
            {
                m_getRewardObject.SetActive(false);
                m_notRewardObject.SetActive(false);
                m_notRewardOneButtonObject.SetActive(false);
                m_noButtonObject.SetActive(false);

                // Only normal, weekly and day-of-week dungeons offer a continue choice.
                if (TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kNormalDungeon
                    || TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kWeek
                    || TMonoSingleton<DungeonManager>.Instance.playType == PlayType.kDayOfWeek)
                {
                    m_notRewardObject.SetActive(true);
                    // A VIP free continue takes priority over the paid price.
                    int vipContinue = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitValue(VipBenefitType.kDungeonContinue);
                    bool isFreeContinue = false;

                    if (vipContinue > 0)
                    {
                        isFreeContinue = true;
                        setFreeContinueCount(vipContinue);

                        m_freeContinueObject.SetActive(true);
                        m_continueObject.SetActive(false);
                    }
                    else
                    {
                        int basePrice = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.revive_cost_base;
                        int increment = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.revive_cost_increment;
                        // ReviveCount comes from the current dungeon, so the price rises with each
                        // revive taken in this run.
                        int reviveCount = TMonoSingleton<DungeonManager>.Instance.GetCurrentDungeon().ReviveCount;

                        // The price grows linearly with revives. With base 50, increment 20 and 2
                        // revives, the price is 90.
                        int point = basePrice + (increment * reviveCount);
                        setContinueCount(point);

                        m_freeContinueObject.SetActive(false);
                        m_continueObject.SetActive(true);
                    }
                }
                else
                {
                    // Other play types get a single-button layout with no continue.
                    m_notRewardOneButtonObject.SetActive(true);
                }
            }
        }
        else
        {
            m_noButtonObject.gameObject.SetActive(true);
            m_getRewardObject.SetActive(false);
            m_notRewardObject.SetActive(false);
            m_notRewardOneButtonObject.SetActive(false);
        }
    }

    private void setFreeContinueCount(int count)
    {
        // The message comes from the string table and must hold a {0} placeholder for the
        // remaining free count.
        string message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_revive_free_cost");
        m_freeContinueText.text = string.Format(message, count.ToString());
        m_freeContinueBackText.text = string.Format(message, count.ToString());
    }

    private void setContinueCount(int price)
    {
        // The price is shown as a plain integer with no grouping. For example, 1500 stays "1500",
        // unlike the reward amount format.
        m_continueText.text = string.Format("{0}", price.ToString());
        m_continueBackText.text = string.Format("{0}", price.ToString());
    }   
}
