/*
 * Shows the detail panel for one exploration or training quest before it starts. setExploration
 * fills the title, description, duration with a level-based bonus, the member slots, the rewards
 * and the start button. SetMonsterCard updates single slots as cards are chosen.
 * PlayStartAnimation fades in a banner and then calls the callback set by
 * SetStartAnimationDoneEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using PelbeLor.Library;
using System.Collections;
using WelriMex.Logic;

public class UIExplorationDetailView : MonoBehaviour
{
    [SerializeField] private Text m_textTitle;
    [SerializeField] private Text m_textDescription;
    [SerializeField] private Text m_textExplorationDurationTime;
    [SerializeField] private Text m_textStartButton;
    [SerializeField] private Text m_textStartButtonShadow;
    [SerializeField] private GameObject m_objectExploreButton;
    [SerializeField] private PurchaseButton m_purchaseButton;

    [SerializeField] private List<UIExplorationMonsterCardSlot> m_explorationMonsterCardSlots;
    [SerializeField] private List<UIExplorationReward> m_rewards;

    [SerializeField] private GameObject m_objectAutoEquipButton;
    [SerializeField] private GameObject m_objectEquipButton;
    [SerializeField] private Text m_textTimeDescription;

    private ClientExploration m_exploration;
    [SerializeField] private GameObject m_objectStartAnimationParent;
    [SerializeField] private CanvasGroup m_canvasGroup;
    [SerializeField] private Text m_textStartExplorationName;
    [SerializeField] private Text m_textStartExplorationName2;

    private Action m_startAnimationDoneEvent;

    public void Display(bool display)
    {
        gameObject.SetActive(display);
        // Hiding the panel also hides the start banner. Deactivating the object stops a running
        // start coroutine, so the done callback is then never called.
        if (!display)
        {
            m_objectStartAnimationParent.SetActive(false);
        }
    }

    public ClientExploration GetExploration()
    {
        return m_exploration;
    }

    /// <summary>
    /// Adds the levels of the cards and skips empty (null) slots. With no cards, or only null
    /// entries, the total is 0.
    /// </summary>
    private int getTotalLevels(ClientMonsterCard[] monsterCards)
    {
        var lv = 0;
        for(int i = 0; i < monsterCards.Length; ++i)
        {
            if (monsterCards[i] != null) lv += monsterCards[i].Level;
        }

        return lv;
    }

    public void setExploration(ClientExploration exploration)
    {
        m_exploration = exploration;
        m_objectAutoEquipButton.SetActive(!exploration.isTraining);

        setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name));
        setDesc(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.desc));
        // The total card level drives the extra time. If it is 0, no bonus is shown.
        var bonusTime = getTotalLevels(exploration.tempEquippedMonsterCards);
        // The bonus is required_time in seconds times a tenth of the gap between the quest level
        // and the total card level. For example, 30 minutes, quest level 10 and cards totalling 6
        // give 1800 × 0.4 = 720 s. A total at or above the quest level gives 0 or less, and then
        // no bracket is shown.
        bonusTime = bonusTime == 0 ? 0 : (int)(m_exploration.questData.required_time * 60 * ((m_exploration.questData.level - bonusTime) * 0.1f));
        setDuration(string.Format("{0} <color=white>{1}</color>", CommonDCUILogic.GetRemainingTimeString(m_exploration.questData.required_time * 60d), bonusTime > 0 ? string.Format("[+{0}]", CommonDCUILogic.GetRemainingTimeString(bonusTime)) : string.Empty));
        setMonsterCards(exploration.tempEquippedMonsterCards, exploration.questData.member, exploration.questData.member_num);
        setRewards(exploration.info.reward.rewardList, exploration.questData.character_exp);
        setStartButtonText(exploration.isTraining ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_startsuppression") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_startexploration"));
        setButtons(exploration.isTraining, exploration.questData.required_gold);

        m_textTimeDescription.text = string.Format("{0} :", exploration.isTraining ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_suppressionduration") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_explorationduration"));
    }

    private void setTitle(string title)
    {
        m_textTitle.text = title;
    }

    private void setDesc(string title)
    {
        m_textDescription.text = title;
    }

    private void setDuration(string durationFormat)
    {
        m_textExplorationDurationTime.text = durationFormat;
    }

    /// <summary>
    /// Dictionary keys are 1-based slot numbers, so key 1 maps to slot 0. Item1 sets the slot type
    /// and Item2 the minimum grade. Only slots named in the dictionary are touched.
    /// </summary>
    private void setMonsterCards(ClientMonsterCard[] equippedMonsterCards, Dictionary<int, Tuple<int, int>> memberDict, int slotNumber)
    {
        foreach(var dict in memberDict)
        {
            var index = dict.Key - 1;
            // A pair of zeros hides the slot. Any nonzero value shows it with those constraints.
            if( dict.Value.Item1 != 0 || dict.Value.Item2 != 0)
            {
                m_explorationMonsterCardSlots[index].SetSlotType(dict.Value.Item1);
                m_explorationMonsterCardSlots[index].SetMinimumGrade(dict.Value.Item2);
                m_explorationMonsterCardSlots[index].Display(true);
            }

            else
            {
                m_explorationMonsterCardSlots[index].Display(false);
            }

            // The equipped card is assigned even to a hidden slot, using the same zero-based index
            // into the card array.
            m_explorationMonsterCardSlots[index].SetMonsterCard(equippedMonsterCards[index]);
        }
    }

    public void SetMonsterCard(int slotIndex, ClientMonsterCard monsterCard)
    {
        m_explorationMonsterCardSlots[slotIndex].SetMonsterCard(monsterCard);
    }

    /// <summary>
    /// A positive monsterCardExp takes slot 0 and list rewards follow in order. Unused slots are
    /// hidden.
    /// </summary>
    private void setRewards(List<RewardInfo> rewardList, int monsterCardExp)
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

    /// <summary>
    /// The same label goes to both text objects and to the purchase button, so it reads the same
    /// whichever button is visible.
    /// </summary>
    private void setStartButtonText(string text)
    {
        m_textStartButton.text = text;
        m_textStartButtonShadow.text = text;

        m_purchaseButton.SetDescription(text);
    }

    /// <summary>
    /// Training shows the purchase button with the quest's gold price and enables it. Otherwise
    /// only the plain explore button shows.
    /// </summary>
    private void setButtons(bool isTraining, int price)
    {
        if (isTraining)
        {
            m_objectExploreButton.SetActive(false);
            m_purchaseButton.SetPrice(price);
            m_purchaseButton.EnableButton();
            m_purchaseButton.gameObject.SetActive(true);
        }
        else
        {
            m_purchaseButton.gameObject.SetActive(false);
            m_objectExploreButton.SetActive(true);
        }
    }

    public void SetStartAnimationDoneEvent(Action done)
    {
        m_startAnimationDoneEvent = done;
    }

    /// <summary>
    /// The banner objects must be reset before the coroutine starts, because the fade begins from
    /// the alpha of 0 set there.
    /// </summary>
    public void PlayStartAnimation()
    {
        resetAnimationObjects();
        StartCoroutine(startAnimation());
    }

    private void resetAnimationObjects()
    {
        m_objectStartAnimationParent.SetActive(true);
        m_textStartExplorationName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_exploration.questData.name);
        m_textStartExplorationName2.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_explorationstarted"), m_exploration.isTraining ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("exploration_tab3") : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_exploration"));
        m_canvasGroup.alpha = 0;
    }

    /// <summary>
    /// Alpha rises by the frame time each frame, so the fade takes about one second. It is followed
    /// by a half-second pause before the done callback runs, if one was set.
    /// </summary>
    private IEnumerator startAnimation()
    {
        while (m_canvasGroup.alpha < 1.0f)
        {
            m_canvasGroup.alpha += Time.deltaTime;
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);

        if (m_startAnimationDoneEvent != null)
        {
            m_startAnimationDoneEvent();
        }
    }
}
