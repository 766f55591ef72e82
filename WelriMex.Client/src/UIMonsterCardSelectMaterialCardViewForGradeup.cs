/*
 * Shows a monster card that is about to be graded up and lets the player pick a second, fully
 * levelled copy of it as material. SetTargetMonsterCard fills the target panel, and Display(true)
 * builds a scrolling list of candidate cards in pooled slots. Picking a slot stores the material
 * and loads both cards into the grade-up view. The OK button moves to the grade-up screen, and the
 * grade-up button checks gold, asks UserManager to grade up and then shows the result screen.
 * m_currentScreenType records which of the three screens is active, and Close and OnBackPressed
 * both act on it.
 */
using System;
using System.Collections.Generic;
using DCClient.Data;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSelectMaterialCardViewForGradeup : UIBase
{
    /// <summary>
    /// The values are cast to int in ChangeScreen; Main is 0 and each later screen counts up from
    /// there.
    /// </summary>
    public enum ScreenType
    {
        Main = 0,
        MonsterCardGradeup,
        MonsterCardGradeupResult,
    }

    public Action Closed;

    [SerializeField]
    private GameObject m_imageBackGround;

    /// <summary>
    /// Fetched from UIManager in Initialize. It supplies the target card when a material is picked
    /// and plays the grade-up animation after success.
    /// </summary>
    private UIMonsterCardDetailInformationView m_monsterDetailView;

    // Target Monster info.
    [SerializeField]
    private Text m_textTargetCardName;

    [SerializeField]
    private Text m_textTargetCardNameShadow;

    [SerializeField]
    private UIMonsterCardSlot m_targetCardSlot;

    [SerializeField]
    private UIEquipmentItemSlot m_equipmentSlot;

    [SerializeField]
    private GameObject m_objectEmptyEquipmentUI;

    [SerializeField]
    private Image m_imageSkillIcon;

    [SerializeField]
    private Text m_textSkillLevel;

    [SerializeField]
    private Text m_textSkillLevelShadow;

    [SerializeField]
    private Text m_textAttackPower;

    [SerializeField]
    private Text m_textAttackPowerShadow;

    [SerializeField]
    private Text m_textDefencePower;

    [SerializeField]
    private Text m_textDefencePowerShadow;

    [SerializeField]
    private Text m_textHealth;

    [SerializeField]
    private Text m_textHealthShadow;

    /// <summary>
    /// Set by SetTargetMonsterCard, which must run before Display(true), because the material
    /// filter reads its DataId and Grade.
    /// </summary>
    private ClientMonsterCard m_targetMonsterCard;

    [SerializeField]
    private GameObject m_objectMaterialMonsterCardUI;

    [SerializeField]
    private GameObject m_objectEmptyMaterialMonsterCardUI;

    [SerializeField]
    private Text m_textMaterialCardName;

    [SerializeField]
    private Text m_textMaterialCardNameShadow;

    [SerializeField]
    private UIMonsterCardSlot m_materialCardSlot;

    [SerializeField]
    private UIEquipmentItemSlot m_materialCardEquipmentSlot;

    [SerializeField]
    private GameObject m_objectEmptyMaterialEquipmentUI;

    [SerializeField]
    private Image m_imageMaterialSkillIcon;

    [SerializeField]
    private Text m_textMaterialSkillLevel;

    [SerializeField]
    private Text m_textMaterialSkillLevelShadow;

    [SerializeField]
    private Text m_textDescription1;

    // Card list
    [SerializeField]
    private ScrollRect m_scrollRect;

    [SerializeField]
    private Text m_textNomaterialCard;

    /// <summary>
    /// The slots currently placed in the scroll list. It is null until SetMaterialCardList first
    /// runs, and it holds exactly one slot per candidate card.
    /// </summary>
    List<UIMonsterCardSlot> m_monsterCardSlots;

    [SerializeField]
    private GameObject m_monsterCardSlotPrefab;

    /// <summary>
    /// Pool of every slot ever created. It only grows, and slots are reused in index order.
    /// </summary>
    List<UIMonsterCardSlot> m_monsterCardSlotList = new List<UIMonsterCardSlot>();

    /// <summary>
    /// Parent for pooled slots that are not in use, so that they drop out of the scroll content.
    /// </summary>
    [SerializeField]
    private Transform m_monsterCardSlotStore;

    private ScreenType m_currentScreenType = ScreenType.Main;

    [SerializeField]
    private GameObject m_objectMainView;

    // Monster card gradeup view.
    [SerializeField]
    private UIMonsterCardGradeupView m_monsterCardGradeupView;

    [SerializeField]
    private UIMonsterCardGradeupResult m_monsterCardGradupResult;

    /// <summary>
    /// Material picked by the player. It is cleared each time the list is rebuilt, and the OK
    /// button checks it for null.
    /// </summary>
    ClientMonsterCard m_materialMonsterCard;

    /// <summary>
    /// Only records that setup is done and caches the detail view; Open calls checkInitialize
    /// before it touches any UI.
    /// </summary>
    public override void Initialize()
    {
        m_isInitialized = true;
        m_monsterDetailView = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDetail) as UIMonsterCardDetailInformationView;
    }

    public override void Open ()
    {
        checkInitialize ();

        m_imageBackGround.SetActive(true);
        m_currentScreenType = ScreenType.Main;
    }

    /// <summary>
    /// On the grade-up screen this steps back to Main instead of closing. From Main or the result
    /// screen it hides the panel and raises the closed event.
    /// </summary>
    public override void Close()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if (m_currentScreenType == ScreenType.MonsterCardGradeup)
        {
            ChangeScreen(ScreenType.Main);
        }
        else
        {
            gameObject.SetActive(false);
            SendClosedEvent();
        }
    }

    public override void Dispose(){}

    public override UIType GetUIType()
    {
        return UIType.kMonsterCardGradeUp;
    }

    /// <summary>
    /// On the result screen the back button is consumed (true) in every case. While the result
    /// animation is running it does nothing; once it ends, it does the same as the result OK
    /// button.
    /// </summary>
    public override bool OnBackPressed ()
    {
        if (m_currentScreenType == ScreenType.MonsterCardGradeupResult)
        {
            if (m_monsterCardGradupResult.GetAnimationEnd() == false)
            {
                // Block back button.
                return true;
            }

            m_monsterCardGradeupView.Display(false);
            m_imageBackGround.SetActive(false);

            m_monsterCardGradupResult.OnClickResultViewOkayButton();
            return true;
        }

        return base.OnBackPressed();
    }

    /// <summary>
    /// Does the same as the back button on the result screen. A click is ignored until the result
    /// animation has finished.
    /// </summary>
    public void OnClickMonserCardGradeUpResultOkayButton()
    {
        if (m_monsterCardGradupResult.GetAnimationEnd() == false)
        {
            return;
        }

        m_monsterCardGradeupView.Display(false);
        m_imageBackGround.SetActive(false);

        m_monsterCardGradupResult.OnClickResultViewOkayButton();
    }

    public override void Display(int type = 0)
    {
        base.Display(type);
    }

    /// <summary>
    /// Showing the panel always rebuilds the material list, which also clears any material chosen
    /// before.
    /// </summary>
    public void Display (bool display)
    {
        base.gameObject.SetActive(display);

        if (display)
        {
            SetMaterialCardList ();
        }
    }

    /// <summary>
    /// Fills the target panel and hides the material panel, showing its empty placeholder until a
    /// material is picked.
    /// </summary>
    public void SetTargetMonsterCard (ClientMonsterCard monsterCard)
    {
        m_targetMonsterCard = monsterCard;
        m_targetCardSlot.SetMonsterCard(monsterCard, false);
        m_targetCardSlot.SetSelectSlotEvent(0, null);

        // The level is wrapped in a rich-text colour tag, so a level 30 card reads "Lv.30" in that
        // colour followed by the localized name.
        setTargetCardMonsterName(string.Format("<color=#FFC502FF>Lv.{0}</color> {1}", m_targetMonsterCard.Level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_targetMonsterCard.Data.name)));

        setEquipment(monsterCard.Equipment);

        setSkill(monsterCard.skillActive);

        setAttackPower((int)monsterCard.MonsterCardAttack);
        setDefencePower((int)monsterCard.MonsterCardDefence);
        setHealth((int)monsterCard.MonsterCardHealth);

        displayMaterialMonsterCardUI(false);

        // The localized template gets the card name and the next grade, so a grade 3 card passes
        // 4.
        m_textDescription1.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_gradeupmaterialdescription"),
                                                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name), (monsterCard.Grade + 1));
    }

    /// <summary>
    /// A null equipment clears the slot, hides it and shows the empty-equipment placeholder. The
    /// slot is given no select event in either case.
    /// </summary>
    private void setEquipment(EquipmentItem equipment)
    {
        if (equipment != null)
        {
            m_equipmentSlot.SetEquipment(equipment, 0);
            m_equipmentSlot.SetSelectedEvent(null);
            m_equipmentSlot.gameObject.SetActive(true);
            m_objectEmptyEquipmentUI.SetActive(false);
        }
        else
        {
            m_equipmentSlot.SetEquipment(null, 0);
            m_equipmentSlot.SetSelectedEvent(null);
            m_equipmentSlot.gameObject.SetActive(false);
            m_objectEmptyEquipmentUI.SetActive(true);
        }
    }

    /// <summary>
    /// The skill must not be null, because its icon and level are read directly. The icon comes
    /// from the "skillicon" asset bundle.
    /// </summary>
    private void setSkill(SkillActive skill)
    {
        m_imageSkillIcon.EnableSprite (TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skill.icon), false);

        // Every value in this view is written to a text and to its shadow text so that the two
        // always match.
        string level = string.Format("Lv.{0}", skill.level);
        m_textSkillLevel.text = level;
        m_textSkillLevelShadow.text = level;
    }

    private void setTargetCardMonsterName(string name)
    {
        m_textTargetCardName.text = name;
        m_textTargetCardNameShadow.text = name;
    }

    private void setAttackPower(int attackPower)
    {
        m_textAttackPower.text = attackPower.ToString();
        m_textAttackPowerShadow.text = attackPower.ToString();
    }

    private void setDefencePower(int defencePower)
    {
        m_textDefencePower.text = defencePower.ToString();
        m_textDefencePowerShadow.text = defencePower.ToString();
    }

    private void setHealth(int health)
    {
        m_textHealth.text = health.ToString();
        m_textHealthShadow.text = health.ToString();
    }

    /// <summary>
    /// Exactly one of the material panel and its empty placeholder is active at a time.
    /// </summary>
    private void displayMaterialMonsterCardUI(bool display)
    {
        m_objectMaterialMonsterCardUI.SetActive(display);
        m_objectEmptyMaterialMonsterCardUI.SetActive(!display);
    }

    /// <summary>
    /// Fills the material panel in the same way as the target panel, but without the attack,
    /// defence and health stats.
    /// </summary>
    private void setMaterialCard(ClientMonsterCard monsterCard)
    {
        m_materialCardSlot.SetMonsterCard(monsterCard, false);
        m_materialCardSlot.SetSelectSlotEvent(0, null);

        setMaterialCardMonsterName(string.Format("<color=#FFC502FF>Lv.{0}</color> {1}", monsterCard.Level, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name)));

        setMaterialCardEquipment(monsterCard.Equipment);

        setMaterialSkill(monsterCard.skillActive);
    }

    private void setMaterialCardEquipment(EquipmentItem equipment)
    {
        if (equipment != null)
        {
            m_materialCardEquipmentSlot.SetEquipment(equipment, 0);
            m_materialCardEquipmentSlot.SetSelectedEvent(null);
            m_materialCardEquipmentSlot.gameObject.SetActive(true);
            m_objectEmptyMaterialEquipmentUI.SetActive(false);
        }
        else
        {
            m_materialCardEquipmentSlot.SetEquipment(null, 0);
            m_materialCardEquipmentSlot.SetSelectedEvent(null);
            m_materialCardEquipmentSlot.gameObject.SetActive(false);
            m_objectEmptyMaterialEquipmentUI.SetActive(true);
        }
    }

    private void setMaterialSkill(SkillActive skill)
    {
        m_imageMaterialSkillIcon.EnableSprite (TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skill.icon), false);

        string level = string.Format("Lv.{0}", skill.level);
        m_textMaterialSkillLevel.text = level;
        m_textMaterialSkillLevelShadow.text = level;
    }

    private void setMaterialCardMonsterName(string name)
    {
        m_textMaterialCardName.text = name;
        m_textMaterialCardNameShadow.text = name;
    }

    /// <summary>
    /// Returns the first requireCount pooled slots, creating any that are missing. It moves slots
    /// that were shown last time but are not needed now back to the store. For example, with 5
    /// pooled slots that were all shown and requireCount 2, slots 0 and 1 are returned and slots 2
    /// to 4 are moved back to the store.
    /// </summary>
    List<UIMonsterCardSlot> getMonsterCardSlotList (int requireCount)
    {
        // When the pool is already big enough this is zero or negative, and nothing is created.
        int createCount = requireCount - m_monsterCardSlotList.Count;
        for (int i = 0; i < createCount; i++)
        {
            m_monsterCardSlotList.Add(InstantiationHelper.Instantiate<UIMonsterCardSlot>(m_monsterCardSlotPrefab, m_monsterCardSlotStore));
        }

        List<UIMonsterCardSlot> monsterCardSlotList = new List<UIMonsterCardSlot>(requireCount);
        // Returned slots have their grayscale and description reset here; SetMaterialCardList sets
        // them again for each card.
        for (int i = 0; i < m_monsterCardSlotList.Count; i++)
        {
            if (i < requireCount)
            {
                monsterCardSlotList.Add(m_monsterCardSlotList[i]);
                m_monsterCardSlotList[i].SetGrayScale(false);
                m_monsterCardSlotList[i].DisplayDescriptionObject(false);
            }
            else
            {
                // Only slots from the previous list can still sit in the scroll content. On the
                // first call m_monsterCardSlots is null, but this branch is never reached then,
                // because the pool holds exactly requireCount slots.
                if (i < m_monsterCardSlots.Count)
                {
                    InstantiationHelper.SetParent(m_monsterCardSlots[i].gameObject, m_monsterCardSlotStore);
                }
            }
        }

        return monsterCardSlotList;
    }

    /// <summary>
    /// Rebuilds the candidate list from the user's card bag and puts each card into a pooled slot,
    /// with a select event only when the card may be used.
    /// </summary>
    public void SetMaterialCardList ()
    {
        m_materialMonsterCard = null;

        // Passed to IsDisableMaterialCard, which decides from deck membership whether a card is
        // greyed out.
        List<ClientMonsterCard> monsterCardsInAllDecks = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardsInAllDecks();
        ulong equipUserCardId = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ProfileMonsterCardId;

        // A candidate is any other card with the same DataId and Grade as the target that is also
        // at max level. The target itself is excluded through ClientMonsterCard.IsEqual.
        List<ClientMonsterCard> sortedList = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.FindAll((ClientMonsterCard card) =>
            {
                    return ClientMonsterCard.IsEqual(m_targetMonsterCard, card) == false && m_targetMonsterCard.DataId.Equals(card.DataId) && card.Grade == m_targetMonsterCard.Grade && card.IsMaxLevel();
            });
        sortedList.Sort(ClientMonsterCard.SortByGrade);

        // The "no material" text is shown only when the list is empty, in which case no slots are
        // returned.
        m_textNomaterialCard.enabled = sortedList.Count == 0;

        m_monsterCardSlots = getMonsterCardSlotList(sortedList.Count);

        for (int i = 0; i < m_monsterCardSlots.Count; i++)
        {
            m_monsterCardSlots[i].name = string.Format("UIMonsterCardSelectMaterialCardViewForGradeup{0}", i);

            m_monsterCardSlots[i].SetMonsterCard(sortedList[i]);

            string description;
            Color descriptionColor;

            // A disabled card keeps its slot but gets a null event, so it cannot be selected. It
            // is greyed and shows the description and colour that IsDisableMaterialCard gives
            // back.
            if (CommonDCUILogic.IsDisableMaterialCard(monsterCardsInAllDecks, sortedList[i], out description, out descriptionColor))
            {
                m_monsterCardSlots[i].SetSelectSlotEvent(i, null);
                m_monsterCardSlots[i].SetGrayScale(true);
                m_monsterCardSlots[i].DisplayDescriptionObject(true);
                m_monsterCardSlots[i].SetDescription(description, descriptionColor);
            }
            else
            {
                m_monsterCardSlots[i].SetSelectSlotEvent(i, onSelectMaterialMonsterCardSlot);
                m_monsterCardSlots[i].DisplayDescriptionObject(false);
                m_monsterCardSlots[i].SetGrayScale(false);
            }

            // Slots are reparented only when they are not already in the scroll content, so reused
            // slots stay where they are.
            if (m_monsterCardSlots[i].transform.parent.gameObject != m_scrollRect.content.gameObject)
            {
                InstantiationHelper.SetParent(m_monsterCardSlots[i].gameObject, m_scrollRect.content);
            }

            m_monsterCardSlots[i].DisplayEnableBorder(false);
        }
    }

    void onSelectMaterialMonsterCardSlot (int index, ClientMonsterCard monsterCard)
    {
        selectedMaterialMonsterCard(monsterCard);
    }

    /// <summary>
    /// Sets the screen, then shows the matching sub-view.
    /// </summary>
    public void ChangeScreen (ScreenType type)
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));

        m_currentScreenType = type;
        // For every defined ScreenType the condition is true. The panel is therefore re-shown and
        // the material list rebuilt on every screen change, which also clears
        // m_materialMonsterCard.
        Display((int)type >= 0);

        m_monsterCardGradeupView.Display(type == ScreenType.MonsterCardGradeup);
        m_monsterCardGradupResult.Display(m_currentScreenType == ScreenType.MonsterCardGradeupResult);

        // The main view stays visible under the grade-up view (1) and is hidden only on the result
        // screen (2).
        m_objectMainView.SetActive(m_currentScreenType != ScreenType.MonsterCardGradeupResult);
    }

    /// <summary>
    /// Called through the slot select event, which only enabled slots have.
    /// </summary>
    void selectedMaterialMonsterCard(ClientMonsterCard monsterCard)
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_materialMonsterCard = monsterCard;
        // The target for the grade-up view comes from the detail view, not from
        // m_targetMonsterCard.
        ClientMonsterCard targetMonsterCard = m_monsterDetailView.GetCurrentMonsterCard();

        m_monsterCardGradeupView.SetTargetMonsterCard(targetMonsterCard);
        m_monsterCardGradeupView.SetMaterialMonsterCard(monsterCard);

        setMaterialCard(monsterCard);
        displayMaterialMonsterCardUI(true);

        // Only the slot whose current card == the chosen card shows the selection border.
        for (int i = 0; i < m_monsterCardSlots.Count; i++)
        {
            m_monsterCardSlots[i].DisplayEnableBorder(m_monsterCardSlots[i].GetCurrentMonsterCard() == monsterCard);
        }
    }

    /// <summary>
    /// Moves on only after a material has been picked; otherwise it shows a localized hint.
    /// </summary>
    public void OnClickSelectMaterialCardViewOkayButton ()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if (m_materialMonsterCard != null)
        {
            ChangeScreen(ScreenType.MonsterCardGradeup);
        }
        else
        {
            PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_selectmaterialcard"));
        }
    }

    /// <summary>
    /// Both cards are read from the grade-up view, and the gold needed comes from the target's
    /// GradeData.grade_up_gold.
    /// </summary>
    public void OnClickGradeupMonsterCardViewGradeupButton ()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        ClientMonsterCard targetMonsterCard = m_monsterCardGradeupView.GetTargetMonsterCard();
        ClientMonsterCard materialMonsterCard = m_monsterCardGradeupView.GetMaterialMonsterCard();

        // Gold.
        bool enough = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.IsEnoughGold(targetMonsterCard.GradeData.grade_up_gold);
        // With too little gold an alert popup is shown. Choosing its button index 1 opens the
        // currency shop at tab 3.
        if (enough == false)
        {
            PopupViewDelegate cb = new PopupViewDelegate();
            cb.ButtonClicked += delegate(int index) {
                if (index == 1)
                {
                    UIShopCurrency view = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
                    view.OnTab(3);
                }
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup (
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"),
                true, cb);
        }
        else
        {
            // The grade-up result arrives through the callback. A null or empty error means
            // success, and any other error leaves the screen unchanged.
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.GradeupMonsterCard(targetMonsterCard, materialMonsterCard, delegate(string error) {
                // On success the detail view plays the animation for the target, the result view
                // is filled, and the screen changes to the result, which also rebuilds the
                // material list.
                if (string.IsNullOrEmpty(error))
                {
                    // Play monster card gradeup animation.
                    m_monsterDetailView.SetMonsterCardForGradeupAnimation(targetMonsterCard);

                    TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_success));

                    // Gradeup result view.
                    m_monsterCardGradupResult.SetResultView(targetMonsterCard, false);
                    ChangeScreen(ScreenType.MonsterCardGradeupResult);
                }
            });
        }
    }
}
