/*
 * Drives one row of an exploration list, and what the row shows depends on the exploration's
 * state. SetExploration fills the static parts. For an open exploration that means the title, the
 * rewards and the planned duration. For one in progress it means the assigned monster cards.
 * Update then runs every frame and refreshes the countdown and which buttons are visible. Button
 * clicks play a sound and hand the stored exploration to callbacks registered through
 * SetButtonEvents. Pointer handlers map a reward slot to its RewardInfo and ask the shared
 * description panel to show that item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using PelbeLor.Library;
using WelriMex.Logic;

public class UIExplorationCell : MonoBehaviour
{
    [SerializeField] private Text m_textTitle;
    [SerializeField] private Text m_textTitleShadow;
    [SerializeField] private Text m_textDuration;
    [SerializeField] private Image m_imageBackground;
    [SerializeField] private Sprite m_spriteBackground;
    [SerializeField] private Sprite m_spriteCompleteBackground;
    [SerializeField] private GameObject m_objectMonsterCardSlotParent;
    [SerializeField] private List<UIMonsterCardSlot> m_monsterCardSlots;
    [SerializeField] private GameObject m_objectRewardParent;
    [SerializeField] private List<UIExplorationReward> m_rewards;
    [SerializeField] private GameObject m_objectStartExplorationButton;
    [SerializeField] private PurchaseButton m_DoneNowButton;
    [SerializeField] private GameObject m_objectGetRewardButton;
    [SerializeField] private PurchaseButton m_trainingButton;
    [SerializeField] private GameObject m_objectEnableCell;
    [SerializeField] private GameObject m_objectDisableCell;
    [SerializeField] private Text m_textRequireLevelForOpen;

    /// <summary>
    /// Kept from the last SetExploration call. Update does nothing while this is null, and the
    /// click callbacks receive it.
    /// </summary>
    private ClientExploration m_exploration;
    private UIJoinDungeonViewItemDescription m_description;

    /// <summary>
    /// Read every frame by setButtonObjects to pick the training purchase button over the plain
    /// start button. SetExploration resets it to false, so a caller must set it after
    /// SetExploration.
    /// </summary>
    public bool IsTraining;

    private Action<ClientExploration> m_onSelectStartExplorationButton;
    private Action<ClientExploration> m_onSelectGetRewardsButton;
    private Action<ClientExploration> m_onSelectCompleteNowButton;

    /// <summary>
    /// Filled only for open explorations. For an in-progress one it stays empty, so the pointer
    /// handlers return early.
    /// </summary>
    private List<RewardInfo> m_rewardInfoList = new List<RewardInfo>();

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }

    /// <summary>
    /// A disabled cell shows its alternate object and puts the given text in the level-requirement
    /// label. An enabled cell only swaps the two objects.
    /// </summary>
    public void EnableCell(bool enable, string description)
    {
        if (enable)
        {
            m_objectDisableCell.SetActive(false);
            m_objectEnableCell.SetActive(true);
        }
        else
        {
            m_objectEnableCell.SetActive(false);
            m_objectDisableCell.SetActive(true);
            m_textRequireLevelForOpen.text = description;
        }
    }

    /// <summary>
    /// The index only renames the GameObjects, for example "UIExplorationCell 3". States other than
    /// open or in progress get only the title and button text set here.
    /// </summary>
    public void SetExploration(int index, ClientExploration exploration, UIJoinDungeonViewItemDescription description = null)
    {
        IsTraining = false;
        m_exploration = exploration;
        m_description = description;

        m_objectStartExplorationButton.name = string.Format("Button Start Exploration {0}", index);
        gameObject.name = string.Format("UIExplorationCell {0}", index);

        setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name));
        m_DoneNowButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_donenow"));

        m_rewardInfoList.Clear();

        if (exploration.state == ExploreState.kOpen)
        {
            setRewardView(exploration.info.reward.rewardList, exploration.questData.character_exp);
            m_rewardInfoList.AddRange(exploration.info.reward.rewardList);
            disableMonsterCardSlots();
            // required_time is multiplied by 60 before formatting, so it is read as minutes. For
            // an open exploration this text is set once and is not refreshed by Update.
            setDuration(CommonDCUILogic.GetRemainingTimeString(exploration.questData.required_time * 60d));
            setBackground(m_spriteBackground);
            m_objectMonsterCardSlotParent.SetActive(false);
        }
        else if (exploration.state == ExploreState.kInProgress)
        {
            disableRewardView();
            // Shows the cards the user's bag reports for this exploration's exploreId. The reward
            // slots are hidden in this state.
            setMonsterCardSlots(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindExploreMonsterCards(exploration.info.exploreId));
            m_objectMonsterCardSlotParent.SetActive(true);

            // The complete background appears only when the expiry time has passed at the moment
            // SetExploration runs. Update does not swap it later.
            if (exploration.state == ExploreState.kInProgress && exploration.expireTime <= DateTime.UtcNow)
                setBackground(m_spriteCompleteBackground);
            else
                setBackground(m_spriteBackground);
        }
    }

    private void setTitle(string title)
    {
        m_textTitle.text = title;
        m_textTitleShadow.text = title;
    }

    private void setBackground(Sprite sprite)
    {
        m_imageBackground.EnableSprite(sprite, false, 1f, 1f);
    }

    private void setDuration(string duration)
    {
        m_textDuration.text = duration;
    }

    /// <summary>
    /// When monsterCardExp is positive, slot 0 shows the experience reward and the list entries
    /// start at slot 1. For example, exp 50 with two rewards and four slots gives exp, reward 0,
    /// reward 1, then one hidden slot. Extra rewards beyond the slot count are not shown.
    /// </summary>
    private void setRewardView(List<RewardInfo> rewardList, int monsterCardExp)
    {
        int rewardIndex = 0;
        for (int i = 0; i < m_rewards.Count; ++i)
        {
            if (monsterCardExp > 0 && i == 0)
            {
                m_rewards[i].SetMonsterCardExpReward(monsterCardExp);
                m_rewards[i].Display(true);
            }
            else if (rewardIndex < rewardList.Count)
            {
                m_rewards[i].SetRewardInfo(rewardList[rewardIndex++]);
                m_rewards[i].Display(true);
            }
            else
            {
                m_rewards[i].Display(false);
            }
        }
    }

    private void disableRewardView()
    {
        for (int i = 0; i < m_rewards.Count; ++i)
        {
            m_rewards[i].Display(false);
        }
    }

    /// <summary>
    /// Cards fill slots in order and any leftover slots are hidden. SetSelectSlotEvent(0, null)
    /// clears selection on each slot that is used.
    /// </summary>
    private void setMonsterCardSlots(List<ClientMonsterCard> monsterCards)
    {
        for (int i = 0; i < m_monsterCardSlots.Count; ++i)
        {
            if (i < monsterCards.Count)
            {
                m_monsterCardSlots[i].SetMonsterCard(monsterCards[i], false);
                m_monsterCardSlots[i].SetSelectSlotEvent(0, null);
                m_monsterCardSlots[i].gameObject.SetActive(true);
            }
            else
            {
                m_monsterCardSlots[i].gameObject.SetActive(false);
            }
        }
    }

    private void disableMonsterCardSlots()
    {
        for (int i = 0; i < m_monsterCardSlots.Count; ++i)
        {
            m_monsterCardSlots[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The countdown is only rewritten in progress. The button states are recomputed every frame,
    /// so they flip to the reward button as soon as the expiry time passes.
    /// </summary>
    void Update()
    {
        if (m_exploration != null)
        {
            if (m_exploration.state == ExploreState.kInProgress)
            {
                setDuration(CommonDCUILogic.GetRemainingTimeString((m_exploration.expireTime - DateTime.UtcNow).TotalSeconds));
            }

            setButtonObjects(m_exploration.state, m_exploration.expireTime, m_exploration.questData.required_gold);
        }
    }

    /// <summary>
    /// price is the quest's required_gold and goes only to the training button. The done-now and
    /// get-reward buttons are mutually exclusive, split at expireTime versus the current UTC time.
    /// </summary>
    private void setButtonObjects(ExploreState state, DateTime expireTime, int price)
    {
        if (IsTraining)
        {
            m_trainingButton.SetPrice(price);
            m_trainingButton.gameObject.SetActive(state == ExploreState.kOpen);
            m_objectStartExplorationButton.SetActive(false);
        }
        else
        {
            m_objectStartExplorationButton.SetActive(state == ExploreState.kOpen);
            m_trainingButton.gameObject.SetActive(false);
        }

        m_DoneNowButton.gameObject.SetActive(state == ExploreState.kInProgress && expireTime > DateTime.UtcNow);
        m_objectGetRewardButton.SetActive(state == ExploreState.kInProgress && expireTime <= DateTime.UtcNow);

        if (m_DoneNowButton.gameObject.activeSelf)
        {
            updateDoneNowButton(expireTime);
        }
    }

    /// <summary>
    /// Charges one unit per started block of explore_complete_cost minutes left, rounding up. For
    /// example, with a cost of 10 a block is 600 s, and 1250 s remaining gives 2 full blocks plus a
    /// remainder of 50, so the price is 3.
    /// </summary>
    private void updateDoneNowButton(DateTime completeTime)
    {
        int second = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.explore_complete_cost * 60;
        double dt = (completeTime - DateTime.UtcNow).TotalSeconds;
        int price = (int)(dt / second);
        // Adds a unit only for a partial block with time still left, so exactly 1200 s costs 2.
        if (dt > 0 && dt % second > 0) price++;

        m_DoneNowButton.SetPrice(price);
    }

    /// <summary>
    /// Any of the three callbacks may be null. The click handlers then only play the sound.
    /// </summary>
    public void SetButtonEvents(Action<ClientExploration> onSelectStartExplorationButton, Action<ClientExploration> onSelectGetRewardsButton, Action<ClientExploration> onSelectCompleteNowButton)
    {
        m_onSelectStartExplorationButton = onSelectStartExplorationButton;
        m_onSelectGetRewardsButton = onSelectGetRewardsButton;
        m_onSelectCompleteNowButton = onSelectCompleteNowButton;
    }

    public void OnClickStartExplorationButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
        if (m_onSelectStartExplorationButton != null)
        {
            m_onSelectStartExplorationButton(m_exploration);
        }
    }

    public void OnClickGetRewardButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
        if (m_onSelectGetRewardsButton != null)
        {
            m_onSelectGetRewardsButton(m_exploration);
        }
    }

    public void OnClickCompleteNowButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
        if (m_onSelectCompleteNowButton != null)
        {
            m_onSelectCompleteNowButton(m_exploration);
        }
    }

    /// <summary>
    /// Positions the shared description panel at the clicked slot's rect, with an x offset of 0 and
    /// this cell's local y.
    /// </summary>
    protected virtual void SetItemDescription(int itemId, RectTransform rect)
    {
        var description = m_description;
        float positionY = transform.localPosition.y;
        description.SetDescription(itemId, rect, 0f, positionY);
    }

    public void PointerDownItem(int index)
    {
        int slotIndex = index;
        // For training explorations the slot index is shifted down one to reach the reward list.
        // For example, slot 2 maps to reward 1. The original slot index is still used to find the
        // rect.
        index = m_exploration.isTraining ? index - 1 : index;
        if (index < 0 || index >= m_rewardInfoList.Count)
            return;

        // Only rewards whose rewardType equals 11 open a description.
        if (m_rewardInfoList[index].rewardType == 11)
        {
            if (slotIndex < m_rewards.Count)
                SetItemDescription((int)m_rewardInfoList[index].typeId, m_rewards[slotIndex].GetComponent<Image>().rectTransform);
            else
                SetItemDescription(0, m_rewards[slotIndex].GetComponent<Image>().rectTransform);
        }
    }

    /// <summary>
    /// Unlike PointerDownItem, this acts only while the description panel is already enabled.
    /// Hovering retargets an open panel but does not open one.
    /// </summary>
    public void PointerEnterItem(int index)
    {
        int slotIndex = index;
        index = m_exploration.isTraining ? index - 1 : index;
        if (index < 0 || index >= m_rewardInfoList.Count)
            return;

        if (m_rewardInfoList[index].rewardType == 11 && m_description.IsEnable)
        {
            if (slotIndex < m_rewards.Count)
                SetItemDescription((int)m_rewardInfoList[index].typeId, m_rewards[slotIndex].GetComponent<Image>().rectTransform);
            else
                SetItemDescription(0, m_rewards[slotIndex].GetComponent<Image>().rectTransform);
        }
    }

    /// <summary>
    /// Hides the description panel on release, whichever slot index is passed.
    /// </summary>
    public void PointUpItem(int index)
    {
        if (m_description.IsEnable)
        {
            m_description.Display(false);
        }
    }
}
