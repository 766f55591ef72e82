/*
 * Lets the player pick material monster cards and up to three kinds of experience item to feed one
 * target monster card, and previews the result before anything is sent. Each pick or unpick
 * changes m_totalIncreaseExp, and getReaminingExp turns that total plus the card's current exp
 * into a fractional level gain. Coroutines, started and stopped by name, animate the title and
 * slider toward that gain. The okay button passes the selection to the grow-up view, and its grow
 * button checks gold, calls UserManager.GrowUpMonsterCard and switches to the result view.
 * ChangeScreen switches between the three screens, and ResetExp restores the preview from the
 * target card.
 */
using System.Collections;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSelectMaterialCardView : UIBase 
{
    #region Fields

    [SerializeField]
    private Text m_textTitle = null;

    [SerializeField]
    private Text m_textTitleShadow = null;

    private UIMonsterCardDetailInformationView m_monsterDetailView;

    [SerializeField]
    private Slider m_sliderExp = null;

    [SerializeField]
    private Text m_textExp = null;

    [SerializeField]
    private Text m_textExpShadow = null;

    [SerializeField]
    private Text m_textExpInformation = null;

    [SerializeField]
    private Text m_textExpInformationShadow = null;
    
    [SerializeField]
    private Text m_textSelectedMaterialCardCount = null;

    [SerializeField]
    private Text m_textSelectedMaterialCardCountShadow = null;

    /// <summary>
    /// Used only as the denominator of the selected-count text; the selection limit itself is the
    /// literal 10 in onSelectMaterialMonsterCardSlot.
    /// </summary>
    protected int m_maxMaterialCount = 10;

    private ClientMonsterCard m_targetMonsterCard;
    /// <summary>
    /// Exp gained from all picked material cards and exp items, not counting the target's own exp.
    /// It is added to or subtracted from on each pick and unpick, and SetTargetMonsterCard sets it
    /// back to zero.
    /// </summary>
    private int m_totalIncreaseExp;

    /// <summary>
    /// Levels gained so far as shown on screen, with a fractional part: 1.75 means one full level
    /// plus three quarters of the next bar. The coroutines move it a little each frame, and they
    /// set it to the exact target when they finish.
    /// </summary>
    private float m_addLevel;

    [SerializeField]
    private LoopVerticalScrollRect m_scrollRect = null;

    private List<UIMonsterCardSlot> m_monsterCardSlots;
    private List<ClientMonsterCard> m_selectedMonsterCards;
    /// <summary>
    /// Every card in the user's bag except the target, sorted by grade; UpdateCell reads it by
    /// scroll index.
    /// </summary>
    private List<ClientMonsterCard> m_monsterCardList;
    /// <summary>
    /// Cards in any deck, which CommonDCUILogic.IsDisableMaterialCard uses to decide whether a card
    /// may be picked.
    /// </summary>
    private List<ClientMonsterCard> m_currentDecks;

    [SerializeField]
    private List<UIMaterialItemSlot> m_materialItemSlots = null;

    [SerializeField]
    private List<Text> m_textListCounting = null;

    [SerializeField]
    private List<Text> m_textListCountingShadow = null;

    /// <summary>
    /// Chosen count per exp item, index-aligned with m_expItemDataIdArray and
    /// m_expItemCurrentCount; the grow-up view receives this same array.
    /// </summary>
    private int[] m_countingArray;
    /// <summary>
    /// Owned count per exp item, read from the item bag; the up buttons never raise a chosen count
    /// past it.
    /// </summary>
    private int[] m_expItemCurrentCount;
    private int[] m_expItemDataIdArray;

    private ScreenType m_currentScreenType = ScreenType.Main;

    public enum ScreenType
    {
        Main = 0,
        GrowUp = 1,
        Result = 2,
    }

    [SerializeField]
    private UIMonsterCardGrowupView m_growupView = null;

    [SerializeField]
    private UIMonsterCardGrowUpResult m_growupResultView = null;

    #endregion

    #region Unity

    public override void Initialize()
    {
        // The exp item arrays are created here, and Display, the counters and the okay button
        // index into them, so Initialize must run before any of those.
        m_isInitialized = true;

        initializeExpItemSetting();

        // The scroll rect calls UpdateCell for each cell it shows, so the card list must be filled
        // before a refill or refresh.
        m_scrollRect.SetUpdateCellEvent(UpdateCell);

        m_monsterDetailView = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDetail) as UIMonsterCardDetailInformationView;
    }

    #endregion

    #region Callback

    public void OnClickResultViewCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        ResetExp();
        ChangeScreen(ScreenType.Main);
    }

    public void OnClickGrowUpViewCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        ResetExp();
        ChangeScreen(ScreenType.Main);
    }
                
    #endregion

    #region Interface

    public override void Open()
    {
        checkInitialize();
    }
    public override void Close()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        ResetExp();
        ChangeScreen(ScreenType.Main);

        gameObject.SetActive(false);

        SendClosedEvent();
    }

    public override void Dispose()
    {

    }

    public override UIType GetUIType()
    {
        return UIType.kMonsterCardGrowUp;
    }

    /// <summary>
    /// On the grow-up or result screen, back returns to the main screen and returns true; only on
    /// the main screen does the base class handle it.
    /// </summary>
    public override bool OnBackPressed()
    {
        if (m_currentScreenType != ScreenType.Main)
        {
            ResetExp();
            ChangeScreen(ScreenType.Main);
        }
        else
        {
            return base.OnBackPressed();
        }

        return true;
    }

    #endregion

    #region Private Functions

    private void setTitle(string title)
    {
        m_textTitle.text = title;
        m_textTitleShadow.text = title;
    }

    /// <summary>
    /// Showing the view reloads owned item counts and rebuilds the card list; resetView also zeroes
    /// the chosen item counts. Hiding only deactivates the GameObject.
    /// </summary>
    public void Display(bool display, bool resetView = true)
    {
        if (display == true)
        {
            if (resetView == true)
            {
                resetExpItemCount();
            }
            updateExpItemCurrentCount();

            SetMaterialCardList();
        }
        gameObject.SetActive(display);
    }

    public float GetAddLevelValue()
    {
        return m_addLevel;
    }

    /// <summary>
    /// Restarts the preview from the card's saved state: no gain, no picks counted, and the slider
    /// at the card's current fraction of a level. For example, exp 30 of 120 needed gives 0.25 for
    /// both m_addLevel and the slider. ResetExp calls this to undo a preview.
    /// </summary>
    public void SetTargetMonsterCard(ClientMonsterCard monsterCard)
    {
        m_targetMonsterCard = monsterCard;
        m_addLevel = monsterCard.Exp > 0 ? monsterCard.Exp / (float)monsterCard.RequireExpForNextLevel : 0;
        m_totalIncreaseExp = 0;

        updateTitle();
        setTargetMonsterCardExp(monsterCard.Exp / (float)monsterCard.RequireExpForNextLevel);
        setSelectedMaterialCardCount(0, m_maxMaterialCount);
        setTargetMonsterCardExpInformation(monsterCard.Level, monsterCard.Exp);
    }

    private void updateTitle()
    {
        updateTitle(m_targetMonsterCard.Level);
    }

    private void updateTitle(int level)
    {
        setTitle(string.Format("<color=#FFC502FF>Lv.{0}</color> {1}", level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_targetMonsterCard.Data.name)));
    }

    private void setTargetMonsterCardExp(float per)
    {
        m_sliderExp.value = per;
        // The percent is truncated, not rounded: 0.756 shows as "75%".
        string result = string.Format("{0}%", (int)(per * 100));
        m_textExp.text = result;
        m_textExpShadow.text = result;
    }

    /// <summary>
    /// The denominator is the exp needed at the given level, read from the exp table column that
    /// the card's grade selects. This can be a different level from the card's current one, so the
    /// text matches the previewed level.
    /// </summary>
    private void setTargetMonsterCardExpInformation(int resultLevel, int remainingExp)
    {
        uint maxExp = (uint)TMonoSingleton<LogicDataManager>.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[resultLevel].value[m_targetMonsterCard.GradeData.exp_table];
        string result = string.Format("{0}/{1}", remainingExp, maxExp);
        m_textExpInformation.text = result;
        m_textExpInformationShadow.text = result;
    }

    private void pushMonsterCardExp()
    {
        // The coroutines are started by string name so that these calls can stop them. Stopping
        // both first means an add and a remove animation never run at once; the new one continues
        // from the current m_addLevel.
        StopCoroutine("pushMonsterCardExpRoutine");
        StopCoroutine("pickMonsterCardExpRoutine");

        StartCoroutine("pushMonsterCardExpRoutine");
    }

    private void setSelectedMaterialCardCount(int count, int maxCount)
    {
        string result = string.Format("{0}/{1}", count, maxCount);
        m_textSelectedMaterialCardCount.text = result;
        m_textSelectedMaterialCardCountShadow.text = result;
    }

    /// <summary>
    /// Animates the preview upward to the gain that the current m_totalIncreaseExp gives.
    /// m_addLevel and the slider move by deltaTime*2 per frame, which is two levels per second, so
    /// a move from 0.5 to 1.75 takes about 0.6 s.
    /// </summary>
    private IEnumerator pushMonsterCardExpRoutine()
    {
        var currentExp = m_targetMonsterCard.Exp;
        var maxLevel = m_targetMonsterCard.GradeData.max_level;
        var remainingIncreaseExp = m_totalIncreaseExp + currentExp;

        float addLevel;
        remainingIncreaseExp = getReaminingExp(out addLevel, remainingIncreaseExp, m_targetMonsterCard.Level, maxLevel);

        float t = Time.deltaTime * 2;
        
        // The loop stops once one more step would reach or pass the target, so the preview never
        // overshoots; the last part is set directly after the loop.
        while (addLevel - (m_addLevel + t) > 0)
        {
            m_addLevel += t;

            var result = m_sliderExp.value + t;

            // The slider passing 1 means a level boundary was crossed. The title shows the base
            // level plus the whole part of m_addLevel, and the slider wraps with the modulo, so
            // 1.03 shows as 0.03.
            if (result > 1.0f) 
            {
                updateTitle((int)(m_targetMonsterCard.Level + m_addLevel));
            }
            setTargetMonsterCardExp(result % 1.0f);
            yield return null;
            t = Time.deltaTime * 2;
        }
        
        // Sets the exact target so that the rounding from frame steps does not pile up, then shows
        // the exp left over within the new level.
        m_addLevel = addLevel;
        updateTitle((int)(m_targetMonsterCard.Level + m_addLevel));
        setTargetMonsterCardExp(m_addLevel % 1.0f);
        setTargetMonsterCardExpInformation((int)(m_targetMonsterCard.Level + addLevel), remainingIncreaseExp);
        yield return null;
    }

    private void ResetExp()
    {
        if (m_targetMonsterCard != null)
        {
            SetTargetMonsterCard(m_targetMonsterCard);
        }
    }
    /// <summary>
    /// Walks the levels from currentLevel up to maxLevel. Each level's requirement is subtracted
    /// from increaseExp while the amount is greater than the requirement, and one level is counted
    /// each time. The first time the amount is not greater, its fraction of that level is added and
    /// the walk stops. Example with 100 needed at the current level and 200 at the next: 250
    /// becomes 150 with addLevel 1, then 150/200 gives addLevel 1.75, and 150 is returned. An
    /// amount equal to the requirement adds exactly 1.0 and is returned unchanged. At or above
    /// maxLevel, addLevel stays 0 and the input comes back as is.
    /// </summary>
    private int getReaminingExp(out float addLevel, int increaseExp, int currentLevel, int maxLevel)
    {
        addLevel = 0;

        for (var i = currentLevel; i < maxLevel; ++i) 
        {
            var maxExp = (int)TMonoSingleton<LogicDataManager>.Instance.MonsterCardStatusDataStorage.MonsterCardStatusDataDict[i].value[m_targetMonsterCard.GradeData.exp_table];

            if (increaseExp > maxExp) 
            {
                increaseExp -= maxExp;
                addLevel += 1.0f;
            } 
            else 
            {
                addLevel += increaseExp / (float)maxExp;
                break;
            }
        }

        return increaseExp;
    }

    private void pickMonsterCardExp()
    {
        StopCoroutine("pickMonsterCardExpRoutine");
        StopCoroutine("pushMonsterCardExpRoutine");

        StartCoroutine("pickMonsterCardExpRoutine");
    }

    /// <summary>
    /// Mirror of pushMonsterCardExpRoutine that animates downward after an unpick. The target comes
    /// from the same total, which is now smaller.
    /// </summary>
    private IEnumerator pickMonsterCardExpRoutine()
    {
        var currentExp = m_targetMonsterCard.Exp;
        var maxLevel = m_targetMonsterCard.GradeData.max_level;
        var remainingIncreaseExp = m_totalIncreaseExp + currentExp;

        float addLevel;
        remainingIncreaseExp = getReaminingExp(out addLevel, remainingIncreaseExp, m_targetMonsterCard.Level, maxLevel);

        float t = Time.deltaTime * 2;

        while (m_addLevel - t - addLevel > 0)
        {
            m_addLevel -= t;
            var result = m_sliderExp.value - t;

            // A negative slider value means a level boundary was crossed going down; it wraps, so
            // -0.02 shows as 0.98.
            if (result < 0)
            {
                updateTitle((int)(m_targetMonsterCard.Level + m_addLevel));
                setTargetMonsterCardExp(1.0f - Mathf.Abs(result));
            }
            else
            {
                setTargetMonsterCardExp(result);
            }
            yield return null;
            t = Time.deltaTime * 2;
        }

        m_addLevel = addLevel;
        updateTitle((int)(m_targetMonsterCard.Level + m_addLevel));
        setTargetMonsterCardExp(m_addLevel % 1.0f);
        setTargetMonsterCardExpInformation((int)(m_targetMonsterCard.Level + addLevel), remainingIncreaseExp);
        yield return null;
    }

    private void refillScrollView()
    {
        m_scrollRect.RefillCells(m_scrollRect.itemTypeStart);
    }

    private void refreshScrollView()
    {
        m_scrollRect.RefreshCells();
    }

    /// <summary>
    /// Assigns a new, empty selection list instead of clearing the old one, so a list already given
    /// to the grow-up view keeps its cards. The target card is left out so that it cannot feed
    /// itself. A refill rebuilds the cells from the first item type; a refresh only updates the
    /// cells already shown.
    /// </summary>
    public void SetMaterialCardList(bool checkRefillRquired = true)
    {
        m_selectedMonsterCards = new List<ClientMonsterCard>();

        m_monsterCardList = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.FindAll(card => !ClientMonsterCard.IsEqual(m_targetMonsterCard, card));
        m_currentDecks = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardsInAllDecks();

        m_monsterCardList.Sort(ClientMonsterCard.SortByGrade);

        m_scrollRect.totalCount = m_monsterCardList.Count;

        if (checkRefillRquired)
        {
            refillScrollView();
        }
        else
        {
            refreshScrollView();
        }
    }

    /// <summary>
    /// A second tap on a picked card removes it and subtracts the same exp it added. A card's exp
    /// is feed_exp plus feed_exp_inc times its level: with 50 and 5, a level 4 card gives 70. A new
    /// pick is refused when ten cards are already picked or when the preview already reaches max
    /// level.
    /// </summary>
    private void onSelectMaterialMonsterCardSlot(int index, ClientMonsterCard monsterCard)
    {
        if (monsterCard.IsLocked)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_thismonstercardislocked"));
            return;
        }
        if (m_selectedMonsterCards.Contains(monsterCard))
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelectClear));

            m_selectedMonsterCards.Remove(monsterCard);
            m_totalIncreaseExp -= (monsterCard.GradeData.feed_exp + monsterCard.GradeData.feed_exp_inc * monsterCard.Level);
            pickMonsterCardExp();
            
        }
        else
        {
            if (m_selectedMonsterCards.Count >= 10)
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_cannotselectionmore"));
                return;
            }
            if (checkTargetMonsterCardIsMaxLevel() == true)
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_maxlevel"));
                return;
            }

            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect));

            m_selectedMonsterCards.Add(monsterCard);
            m_totalIncreaseExp += (monsterCard.GradeData.feed_exp + monsterCard.GradeData.feed_exp_inc * monsterCard.Level);
            pushMonsterCardExp();
        }

        setSelectedMaterialCardCount(m_selectedMonsterCards.Count, m_maxMaterialCount);

        refreshScrollView();
    }

    private void UpdateCell(GameObject cellObject, int index)
    {
        var slot = cellObject.GetComponent<UIMonsterCardSlot>();
        slot.name = string.Format("UIMonsterCardSelectMaterialCardView{0}", index);
        slot.SetMonsterCard(m_monsterCardList[index], false);

        string description;
        Color color;

        // A card that cannot be picked gets no select callback, so taps do nothing; a description
        // and gray style show why.
        if (CommonDCUILogic.IsDisableMaterialCard(m_currentDecks, m_monsterCardList[index], out description, out color) == true)
        {
            slot.SetSelectSlotEvent(index, null);
            slot.DisplayDescriptionObject(true);
            slot.SetDescription(description, color);
            slot.SetGrayScale(true);
            slot.DisplayEnableBorder(false);
        }
        else
        {
            slot.SetSelectSlotEvent(index, onSelectMaterialMonsterCardSlot);
            slot.DisplayDescriptionObject(false);
            slot.SetGrayScale(false);
            // The border is drawn from membership in the selection list, so refreshScrollView
            // after each pick keeps the borders correct.
            slot.DisplayEnableBorder(m_selectedMonsterCards.Contains(m_monsterCardList[index]));
        }
    }

    /// <summary>
    /// True when the card's own exp plus the picked exp would take the card to its grade's max
    /// level or beyond. Picks and exp item increases are refused once this is true.
    /// </summary>
    private bool checkTargetMonsterCardIsMaxLevel()
    {
        float addLevel;
        getReaminingExp(out addLevel, m_totalIncreaseExp + m_targetMonsterCard.Exp, m_targetMonsterCard.Level, m_targetMonsterCard.GradeData.max_level);
        return (m_targetMonsterCard.Level + addLevel >= m_targetMonsterCard.GradeData.max_level);
    }

    private void onSelectMaterialCardViewOkayButtonEvent(ClientMonsterCard targetCard, List<ClientMonsterCard> materialCards, float addLevel)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_growupView.SetTargetMonsterCard(targetCard, addLevel);
        m_growupView.SetMaterialMonsterCards(materialCards);
        m_growupView.SetExpItems(GetExpItemCountArray());
        m_growupView.UpdateBackgroundRectTransform();

        m_growupResultView.SetData(targetCard, addLevel);

        ChangeScreen(ScreenType.GrowUp);
    }

    public void OnClickOkayButton()
    {
        // Without picked cards, the okay button needs at least one chosen exp item.
        if (m_selectedMonsterCards.Count == 0)
        {
            var sum = 0;
            for (var i = 0; i < m_countingArray.Length; ++i) 
            {
                sum += m_countingArray[i];
            }

            if (sum <= 0)
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_youwillselectionformaterialcards"));
                return;
            }
        }

        float addLevel;
        // Works out the final gain directly instead of waiting for a running animation to finish,
        // so the grow-up view gets the exact value.
        getReaminingExp(out addLevel, m_totalIncreaseExp + m_targetMonsterCard.Exp, m_targetMonsterCard.Level, m_targetMonsterCard.GradeData.max_level);
        m_addLevel = addLevel;
        onSelectMaterialCardViewOkayButtonEvent(m_targetMonsterCard, m_selectedMonsterCards, m_addLevel);
    }

    public int[] GetExpItemCountArray()
    {
        return m_countingArray;
    }

    public int[] GetExpItemDataIdArray()
    {
        return m_expItemDataIdArray;
    }

    private void initializeExpItemSetting()
    {
        m_expItemDataIdArray = new int[3] { 300087, 300086, 300085 };
        m_countingArray = new int[3];
        m_expItemCurrentCount = new int[3];
    }

    private void resetExpItemCount()
    {
        m_countingArray[0] = 0;
        m_countingArray[1] = 0;
        m_countingArray[2] = 0;
    }

    private void updateExpItemCurrentCount()
    {
        m_expItemCurrentCount[0] = TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(m_expItemDataIdArray[0]);
        m_expItemCurrentCount[1] = TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(m_expItemDataIdArray[1]);
        m_expItemCurrentCount[2] = TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(m_expItemDataIdArray[2]);

        setExpItems();
    }

    private void setExpItems()
    {
        for (var i = 0; i < m_materialItemSlots.Count; ++i)
        {
            m_materialItemSlots[i].SetItemId(m_expItemDataIdArray[i]);
            updateCountingText(i);
        }
    }

    private void updateCountingText(int index)
    {
        var currentCount = m_countingArray[index];
        var totalCount = m_expItemCurrentCount[index];

        m_textListCounting[index].text = string.Format("<color=#F8C109>{0}</color>/{1}", currentCount, totalCount);
        m_textListCountingShadow[index].text = string.Format("{0}/{1}", currentCount, totalCount);
    }

    /// <summary>
    /// Does nothing at zero. Otherwise it starts a hold-to-repeat decrease, stopping any counter
    /// already running.
    /// </summary>
    public void OnPointDownDownButton(int index)
    {
        if (m_countingArray[index] <= 0)
        {
            return;
        }

        StopCoroutine("autoDownCounting");
        StopCoroutine("autoUpCounting");
        
        StartCoroutine("autoDownCounting", index);
    }

    /// <summary>
    /// Does nothing when the chosen count already equals the owned count.
    /// </summary>
    public void OnPointDownUpButton(int index)
    {
        if (m_countingArray[index] >= m_expItemCurrentCount[index])
        {
            return;
        }

        StopCoroutine("autoDownCounting");
        StopCoroutine("autoUpCounting");
        
        StartCoroutine("autoUpCounting", index);
    }

    /// <summary>
    /// Each step reads the exp value of this item from its effect data. The first decrease is
    /// immediate. After 0.5 s, further steps come every 0.2 s while the count stays above one and
    /// below the owned amount. Example with 5 owned and 5 chosen: 5 becomes 4 at once, then 3, 2
    /// and 1, where the loop ends.
    /// </summary>
    private IEnumerator autoDownCounting(int index)
    {
        var effectId = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[m_expItemDataIdArray[index]].effect_ID;
        var value = (int)TMonoSingleton<LogicDataManager>.Instance.EffectDataStorage.EffectDataDict[effectId].value;

        m_countingArray[index]--;
        m_totalIncreaseExp -= value;
        pickMonsterCardExp();
        updateCountingText(index);

        yield return new WaitForSeconds(0.5f);

        while (m_countingArray[index] > 1 && m_countingArray[index] < m_expItemCurrentCount[index])
        {
            m_countingArray[index]--;
            m_totalIncreaseExp -= value;
            pickMonsterCardExp();
            updateCountingText(index);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Same timing as autoDownCounting, but max level is checked before every step, so an increase
    /// never goes past max level. Example with 5 owned and 1 chosen: 2 at once, then 3, 4 and 5,
    /// where the loop ends.
    /// </summary>
    private IEnumerator autoUpCounting(int index)
    {
        var effectId = TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[m_expItemDataIdArray[index]].effect_ID;
        var value = (int)TMonoSingleton<LogicDataManager>.Instance.EffectDataStorage.EffectDataDict[effectId].value;

        if (checkTargetMonsterCardIsMaxLevel() == true)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_maxlevel"));
            yield break;
        }

        m_countingArray[index]++;
        m_totalIncreaseExp += value;
        pushMonsterCardExp();
        updateCountingText(index);

        yield return new WaitForSeconds(0.5f);

        while (m_countingArray[index] > 1 && m_countingArray[index] < m_expItemCurrentCount[index])
        {
            if (checkTargetMonsterCardIsMaxLevel() == true)
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_maxlevel"));
                yield break;
            }

            m_countingArray[index]++;
            m_totalIncreaseExp += value;
            pushMonsterCardExp();
            updateCountingText(index);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// The click ends a hold by stopping both counters. When none of the item is owned, it returns
    /// before stopping them.
    /// </summary>
    public void OnClickDownButton(int index)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if (m_expItemCurrentCount[index] <= 0)
        {
            return;
        }

        StopCoroutine("autoDownCounting");
        StopCoroutine("autoUpCounting");
    }

    public void OnClickUpButton(int index)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if (m_expItemCurrentCount[index] <= 0)
        {
            return;
        }

        StopCoroutine("autoDownCounting");
        StopCoroutine("autoUpCounting");
    }

    public void ChangeScreen(ScreenType type)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));

        m_currentScreenType = type;
        // Every ScreenType value is at least Main, so this view stays shown under the grow-up and
        // result views. Going to Main also zeroes the chosen item counts, and every call rebuilds
        // the card list with an empty selection.
        Display(type >= ScreenType.Main, type == ScreenType.Main);
        m_growupView.Display(type == ScreenType.GrowUp);
        m_growupResultView.Display(type == ScreenType.Result);
    }

    public void OnClickGrowupMonsterCardViewCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        ResetExp();
        ChangeScreen(ScreenType.Main);
    }

    /// <summary>
    /// Gold cost is the sum of feed_gold over the material cards. When gold is short, a popup
    /// appears, and pressing its second button opens the currency shop; nothing is sent.
    /// </summary>
    public void OnClickGrowupMonsterCardViewGrowupButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        var targetCard = m_growupView.GetTargetMonsterCard();
        var materialCards = m_growupView.GetMaterialMonsterCards();
        var addLevel = GetAddLevelValue();

        int goldSum = 0;

        for (int i = 0; i < materialCards.Count; ++i)
        {
            goldSum += materialCards[i].GradeData.feed_gold;
        }

        var hasEnoughGold = TMonoSingleton<UserManager>.Instance.IsEnoughGold(goldSum);

        if (hasEnoughGold == false)
        {
            PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
            popupViewDelegate.ButtonClicked += (index) =>
            {
                if (index == 1)
                {
                    UIShopCurrency currencyPopup = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
                    currencyPopup.OnTab(3);
                }
            };
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupViewDelegate);
        }
        else
        {
            List<WelriMex.Logic.ItemInfo> items = new List<WelriMex.Logic.ItemInfo>();

            var dataIdArray = GetExpItemDataIdArray();
            var countArray = GetExpItemCountArray();

            // An exp item is left out when the bag cannot cover its chosen count or when the count
            // is zero. If no item remains, null is passed instead of an empty list.
            for (var i = 0; i < dataIdArray.Length; ++i)
            {
                if (TMonoSingleton<UserManager>.Instance.ItemBag.EnoughItems(dataIdArray[i], countArray[i]) == false)
                {
					continue;
				}
                WelriMex.Logic.ItemInfo info = new WelriMex.Logic.ItemInfo();
                info.dataId = (uint)dataIdArray[i];
                info.count = (uint)countArray[i];

                if (info.count > 0)
                {
                    items.Add(info);
                }
            }

            TMonoSingleton<UserManager>.Instance.GrowUpMonsterCard(targetCard, materialCards, items.Count > 0 ? items : null, (error) =>
            {
                if (string.IsNullOrEmpty(error) == true)
                {
                    TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_weaponLevelUp));

                    // The result view is shown first and the preview is then reset from the target
                    // card. The error branch shows an alert that contains the server's error type.
                    ChangeScreen(ScreenType.Result);
                    ResetExp();
                }
                else
                {
                    TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("몬스터카드 성장 실패...\n(타입: {0})", error));
                }
            });
        }
    }

    public void OnClickGrowupResultViewCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        ChangeScreen(ScreenType.Main);

        // After a successful growth that reaches max level, the card cannot grow any further, so
        // the whole view closes instead of returning to material picking.
        if (m_targetMonsterCard.IsMaxLevel() == true)
        {
            ResetExp();
            gameObject.SetActive(false);
            SendClosedEvent();
        }
    }
    #endregion
}
