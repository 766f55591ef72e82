/*
 * A screen where the player picks two max-level cards of the same grade as a target card and
 * merges them into it. SetTargetMonsterCard fills the target panel, clears both material picks and
 * lists candidates for material 1. SetMaterialCardList rebuilds a pooled list of slots for
 * whichever material is being chosen, and greys out the other pick and any card that
 * CommonDCUILogic blocks. The okay button moves on to the detail view once both picks exist. The
 * detail view's button checks gold, calls UserManager.SynthesisMonsterCards and switches to the
 * result screen. m_currentScreenType, set by Open and ChangeScreen, decides what Close and the
 * back key do.
 */
using PelbeLor.Library;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSynthesisSelectMaterialCardView : UIBase
{
    public Action Closed;
    
    [Serializable]
    public enum ScreenType : int
    {
        Main = 0,
        MonsterCardSynthesisDetail = 1,
        MonsterCardSynthesisResult = 2
    }


    [SerializeField]
    private GameObject m_imageBackGround;

    /// <summary>
    /// Fetched from UIManager in Initialize. After a successful synthesis it receives the resulting
    /// card.
    /// </summary>
    private UIMonsterCardDetailInformationView m_monsterDetailView;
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
    [SerializeField]
    private Text m_textDescription1;

    /// <summary>
    /// Must be set through SetTargetMonsterCard before SetMaterialCardList runs, because the
    /// candidate filter reads its Grade.
    /// </summary>
    private ClientMonsterCard m_targetMonsterCard;

    //Choice Material MonsterCard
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
    private GameObject m_objectMaterial2MonsterCardUI;
    [SerializeField]
    private GameObject m_objectEmptyMaterial2MonsterCardUI;

    [SerializeField]
    private Text m_textMaterial2CardName;
    [SerializeField]
    private Text m_textMaterial2CardNameShadow;
    [SerializeField]
    private UIMonsterCardSlot m_material2CardSlot;
    [SerializeField]
    private UIEquipmentItemSlot m_material2CardEquipmentSlot;
    [SerializeField]
    private GameObject m_objectEmptyMaterial2EquipmentUI;
    [SerializeField]
    private Image m_imageMaterial2SkillIcon;
    [SerializeField]
    private Text m_textMaterial2SkillLevel;
    [SerializeField]
    private Text m_textMaterial2SkillLevelShadow;

    [SerializeField]
    private Image m_imageSelectMaterialNumber;
    [SerializeField]
    private ScrollRect m_scrollRect;
    [SerializeField]
    private Text m_textNomaterialCard;

    /// <summary>
    /// The subset of pooled slots shown in the scroll view by the last SetMaterialCardList call.
    /// getMonsterCardSlotList reads the previous value before it is replaced.
    /// </summary>
    private List<UIMonsterCardSlot> m_monsterCardSlots;
    /// <summary>
    /// The pool of every slot instantiated so far. It only grows; unused slots are parked under
    /// m_monsterCardSlotStore.
    /// </summary>
    private List<UIMonsterCardSlot> m_monsterCardSlotList = new List<UIMonsterCardSlot>();

    [SerializeField]
    private GameObject m_monsterCardSlotPrefab;
    [SerializeField]
    private Transform m_monsterCardSlotStore;

    private ScreenType m_currentScreenType;

    [SerializeField]
    private GameObject m_objectMainView;
    [SerializeField]
    private UIMonsterCardSynthesisDetailView m_monsterCardSynthesisDetailView;

    [SerializeField]
    private UIMonsterCardGradeupResult m_monsterCardGradupResult;

    /// <summary>
    /// Null means the material has not been picked yet. Both fields are reset whenever a new target
    /// is set.
    /// </summary>
    private ClientMonsterCard m_material1MonsterCard;
    private ClientMonsterCard m_material2MonsterCard;

    public override void Initialize()
    {
        m_isInitialized = true;
        // The detail information view is looked up once here and reused for every result.
        m_monsterDetailView = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDetail) as UIMonsterCardDetailInformationView; 
    }

    public override void Open()
    {
        checkInitialize();

        m_imageBackGround.SetActive(true);

        // Only the screen type is reset here; the visibility of the detail and result views is
        // left as it was.
        m_currentScreenType = ScreenType.Main;
    }

    public override void Close()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // From the detail view, Close steps back to material selection. From Main or Result it
        // hides the whole view and raises the close event.
        if (m_currentScreenType == ScreenType.MonsterCardSynthesisDetail)
        {
            ChangeScreen(ScreenType.Main);
        }  
        else
        {
            gameObject.SetActive(false);
            SendClosedEvent();
        }
    }

    public override void Dispose()
    {

    }

    public override UIType GetUIType()
    {
        return UIType.kMonsterCardSynthesis;
    }

    public override bool OnBackPressed()
    {
        if (m_currentScreenType == ScreenType.MonsterCardSynthesisResult)
        {
            // While the result animation is still playing, the back key is consumed (true is
            // returned) so the animation cannot be skipped.
            if (m_monsterCardGradupResult.GetAnimationEnd() == false)
            {
                return true;
            }

            // After the animation ends, back behaves like the result okay button: it hides the
            // detail view and background, then lets the result view finish.
            m_monsterCardSynthesisDetailView.Display(false);
            m_imageBackGround.SetActive(false);

            m_monsterCardGradupResult.OnClickResultViewOkayButton();
            return true;

        }
        else
        {
            return base.OnBackPressed();
        }
    }

    public void OnClickMonserCardGradeUpResultOkayButton()
    {
        // Clicks are ignored until the result animation has ended, the same rule that
        // OnBackPressed applies.
        if (m_monsterCardGradupResult.GetAnimationEnd() == false)
        {
            return;
        }

        m_monsterCardSynthesisDetailView.Display(false);
        m_imageBackGround.SetActive(false);
        m_monsterCardGradupResult.OnClickResultViewOkayButton();
    }

    public override void Display(int type = 0)
    {
        base.Display(type);
    }

    public void SetTargetMonsterCard(ClientMonsterCard monsterCard)
    {
        m_targetMonsterCard = monsterCard;
        m_targetCardSlot.SetMonsterCard(monsterCard, false);
        m_targetCardSlot.SetSelectSlotEvent(0, null);

        // The level is shown in a gold colour tag, followed by the localized card name.
        setTargetCardMonsterName(string.Format("<color=#FFC502FF>Lv.{0}</color> {1}"
           , m_targetMonsterCard.Level
           , TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_targetMonsterCard.Data.name)));

        setEquipment(monsterCard.Equipment);

        setSkill(monsterCard.skillActive);

        setAttackPower((int)monsterCard.MonsterCardAttack);

        setDefencePower((int)monsterCard.MonsterCardDefence);

        setHealth((int)monsterCard.MonsterCardHealth);

        // Previous picks were filtered for the old target's grade, so they are dropped before new
        // candidates are listed.
        resetMaterialMonsterCards();

        // The text receives the grade after synthesis. A grade 3 target shows 4.
        m_textDescription1.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_synthesismaterialdescription"),
            monsterCard.Grade + 1);

        // Selection always starts with the first material.
        SetMaterialCardList(1);
    }

    /// <summary>
    /// Shows the equipment slot when the card has equipment. Otherwise it clears the slot and shows
    /// the empty placeholder instead. The select event is removed in both cases.
    /// </summary>
    private void setEquipment(DCClient.Data.EquipmentItem equipment)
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

    private void setSkill(SkillActive skill)
    {
        // The icon is loaded by name from the "skillicon" bundle, so skill must be non-null.
        m_imageSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skill.icon), false);

        string skillLevel = string.Format("Lv.{0}", skill.level);

        m_textSkillLevel.text = skillLevel;
        m_textSkillLevelShadow.text = skillLevel;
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

    private void resetMaterialMonsterCards()
    {
        m_material1MonsterCard = null;
        m_material2MonsterCard = null;
        displayMaterialMonsterCardUI(false);
        displayMaterial2MonsterCardUI(false);
    }

    /// <summary>
    /// The filled panel and the empty placeholder are always toggled to opposite states.
    /// </summary>
    private void displayMaterialMonsterCardUI(bool display)
    {
        m_objectMaterialMonsterCardUI.SetActive(display);
        m_objectEmptyMaterialMonsterCardUI.SetActive(!display);
    }

    /// <summary>
    /// Fills the material 1 panel in the same way the target panel is filled, minus the stats, then
    /// reveals it.
    /// </summary>
    private void setMaterialCard(ClientMonsterCard monsterCard)
    {
        m_materialCardSlot.SetMonsterCard(monsterCard, false);
        m_materialCardSlot.SetSelectSlotEvent(0, null);

        setMaterialCardMonsterName(string.Format("<color=#FFC502FF>Lv.{0}</color> {1}"
            , monsterCard.Level
            , TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name)));

        setMaterialCardEquipment(monsterCard.Equipment);

        setMaterialSkill(monsterCard.skillActive);


        displayMaterialMonsterCardUI(true);
    }

    private void setMaterialCardEquipment(DCClient.Data.EquipmentItem equipment)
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
        m_imageMaterialSkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skill.icon), false);

        string skillLevel = string.Format("Lv.{0}", skill.level);

        m_textMaterialSkillLevel.text = skillLevel;
        m_textMaterialSkillLevelShadow.text = skillLevel;
    }

    private void setMaterialCardMonsterName(string name)
    {
        m_textMaterialCardName.text = name;
        m_textMaterialCardNameShadow.text = name;
    }


    private void displayMaterial2MonsterCardUI(bool display)
    {
        m_objectMaterial2MonsterCardUI.SetActive(display);
        m_objectEmptyMaterial2MonsterCardUI.SetActive(!display);
    }


    /// <summary>
    /// Mirror of setMaterialCard for the second material panel.
    /// </summary>
    private void setMaterial2Card(ClientMonsterCard monsterCard)
    {
        m_material2CardSlot.SetMonsterCard(monsterCard, false);
        m_material2CardSlot.SetSelectSlotEvent(0, null);

        setMaterial2CardMonsterName(string.Format("<color=#FFC502FF>Lv.{0}</color> {1}"
            , monsterCard.Level
            , TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(monsterCard.Data.name)));

        setMaterial2CardEquipment(monsterCard.Equipment);

        setMaterial2Skill(monsterCard.skillActive);

        displayMaterial2MonsterCardUI(true);
    }

    private void setMaterial2CardEquipment(DCClient.Data.EquipmentItem equipment)
    {
        if (equipment != null)
        {
            m_material2CardEquipmentSlot.SetEquipment(equipment, 0);
            m_material2CardEquipmentSlot.SetSelectedEvent(null);
            m_material2CardEquipmentSlot.gameObject.SetActive(true);

            m_objectEmptyMaterial2EquipmentUI.SetActive(false);
        }
        else
        {
            m_material2CardEquipmentSlot.SetEquipment(null, 0);
            m_material2CardEquipmentSlot.SetSelectedEvent(null);
            m_material2CardEquipmentSlot.gameObject.SetActive(false);

            m_objectEmptyMaterial2EquipmentUI.SetActive(true);
        }
    }

    private void setMaterial2Skill(SkillActive skill)
    {
        m_imageMaterial2SkillIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("skillicon", skill.icon), false);

        string skillLevel = string.Format("Lv.{0}", skill.level);

        m_textMaterial2SkillLevel.text = skillLevel;
        m_textMaterial2SkillLevelShadow.text = skillLevel;
    }

    private void setMaterial2CardMonsterName(string name)
    {
        m_textMaterial2CardName.text = name;
        m_textMaterial2CardNameShadow.text = name;
    }

    /// <summary>
    /// Grows the pool to requireCount, returns the first requireCount slots reset to normal colour
    /// with no description, and moves slots shown last time beyond that count back to the store.
    /// For example, if 5 were shown before and 3 are needed now, indices 0 to 2 are returned and 3
    /// to 4 are re-parented out of the scroll content.
    /// </summary>
    private List<UIMonsterCardSlot> getMonsterCardSlotList(int requireCount)
    {
        // This is negative or zero when the pool is already large enough, and then nothing is
        // instantiated.
        int instantiateCount = requireCount - m_monsterCardSlotList.Count;

        for (int i = 0; i < instantiateCount; ++i)
        {
            m_monsterCardSlotList.Add(InstantiationHelper.Instantiate<UIMonsterCardSlot>(
                m_monsterCardSlotPrefab, m_monsterCardSlotStore, false));
        }

        List<UIMonsterCardSlot> monsterCardSlotList = new List<UIMonsterCardSlot>(requireCount);

        for (int i = 0; i < m_monsterCardSlotList.Count; ++i)
        {
            if (i < requireCount)
            {
                monsterCardSlotList.Add(m_monsterCardSlotList[i]);

                m_monsterCardSlotList[i].SetGrayScale(false);
                m_monsterCardSlotList[i].DisplayDescriptionObject(false);
            }
            else if (i < m_monsterCardSlots.Count)
            {
                // m_monsterCardSlots still holds the previous call's list here, so only slots that
                // were actually on screen are moved.
                InstantiationHelper.SetParent(m_monsterCardSlots[i].gameObject, m_monsterCardSlotStore, false);
            }
        }

        return monsterCardSlotList;
    }

    public void SetMaterialCardList(int materialNumber)
    {
        Action<int, ClientMonsterCard> onSelectEvent;
        ClientMonsterCard firstSelectedCard;
        ClientMonsterCard secondSelectedCard;

        // 1 selects material 1, and any other value selects material 2. The marker moves to the
        // left or right panel. firstSelectedCard is the other material's pick, which gets locked.
        // secondSelectedCard is this material's current pick, which gets a border.
        if (materialNumber == 1)
        {
            m_imageSelectMaterialNumber.rectTransform.anchoredPosition = new Vector2(-140f, 78f);
            onSelectEvent = onSelectMaterial1MonsterCardSlot;
            firstSelectedCard = m_material2MonsterCard;
            secondSelectedCard = m_material1MonsterCard;
        }
        else
        {
            m_imageSelectMaterialNumber.rectTransform.anchoredPosition = new Vector2(140f, 78f);
            onSelectEvent = onSelectMaterial2MonsterCardSlot;
            firstSelectedCard = m_material1MonsterCard;
            secondSelectedCard = m_material2MonsterCard;
        }

        // Cards placed in any deck are passed to IsDisableMaterialCard to decide whether each
        // candidate is blocked.
        List<ClientMonsterCard> reservedCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardsInAllDecks();

        // Candidates are every owned card other than the target that has the target's grade and is
        // at max level. Both current picks remain in the list.
        List<ClientMonsterCard> monsterCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.MonsterCards.FindAll(
            (card) =>
            {
                return !ClientMonsterCard.IsEqual(m_targetMonsterCard, card)
                    && card.Grade == m_targetMonsterCard.Grade && card.IsMaxLevel() ;
            }
        );


        monsterCards.Sort(ClientMonsterCard.SortByGrade);

        // The "no material" text is shown only when nothing qualifies.
        m_textNomaterialCard.enabled = monsterCards.Count == 0;

        // The slot count equals the candidate count, so monsterCards[i] is valid for every slot in
        // the loop below.
        m_monsterCardSlots = getMonsterCardSlotList(monsterCards.Count);

        for (int i = 0; i < m_monsterCardSlots.Count; ++i)
        {
            m_monsterCardSlots[i].name = string.Format("UIMonsterCardSelectMaterialCardViewForSynthesis{0}", i);
            m_monsterCardSlots[i].SetMonsterCard(monsterCards[i], false);

            // The card already picked for the other material is greyed, labelled as registering
            // and given no select event, so one card cannot fill both materials.
            if (ClientMonsterCard.IsEqual(monsterCards[i], firstSelectedCard))
            {
                m_monsterCardSlots[i].SetSelectSlotEvent(i, null);
                m_monsterCardSlots[i].SetGrayScale(true);
                m_monsterCardSlots[i].DisplayDescriptionObject(true);
                m_monsterCardSlots[i].SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_registering")
                    , new Color(0f, 0.5f, 0.7f));
            }
            else
            {
                string desc;
                Color color;

                // Other blocked cards get their label text and colour from IsDisableMaterialCard.
                bool disableSelect = CommonDCUILogic.IsDisableMaterialCard(reservedCards, monsterCards[i], out desc, out color);

                if (disableSelect)
                {
                    m_monsterCardSlots[i].SetSelectSlotEvent(i, null);
                    m_monsterCardSlots[i].SetGrayScale(true);
                    m_monsterCardSlots[i].DisplayDescriptionObject(true);
                    m_monsterCardSlots[i].SetDescription(desc, color);
                }
                else
                {
                    // A selectable card routes its click to the handler chosen above for material
                    // 1 or 2.
                    m_monsterCardSlots[i].SetSelectSlotEvent(i, onSelectEvent);
                    m_monsterCardSlots[i].DisplayDescriptionObject(false);
                    m_monsterCardSlots[i].SetGrayScale(false);
                }
            }

            // Pooled slots may still sit under the store, so they are moved into the scroll
            // content only when they are not already there.
            if (m_monsterCardSlots[i].transform.parent.gameObject != m_scrollRect.content.gameObject)
            {
                InstantiationHelper.SetParent(m_monsterCardSlots[i].gameObject, m_scrollRect.content, false);

            }

            // The border marks the card currently picked for the material being chosen.
            m_monsterCardSlots[i].DisplayEnableBorder(ClientMonsterCard.IsEqual(monsterCards[i], secondSelectedCard));

        }
    }

    private void onSelectMaterial1MonsterCardSlot(int index, ClientMonsterCard monsterCard)
    {
        selectedMaterial1MonsterCard(monsterCard);
    }

    private void onSelectMaterial2MonsterCardSlot(int index, ClientMonsterCard monsterCard)
    {
        selectedMaterial2MonsterCard(monsterCard);
    }

    /// <summary>
    /// Records the screen and sets visibility: the detail view shows only on Detail, the result
    /// view only on Result, and the main view is hidden only on Result.
    /// </summary>
    public void ChangeScreen(ScreenType type)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_pagePop));

        m_currentScreenType = type;

        // This is true for all three screen types, so the object is always activated here.
        gameObject.SetActive(type >= ScreenType.Main);

        m_monsterCardSynthesisDetailView.Display(type == ScreenType.MonsterCardSynthesisDetail);

        m_monsterCardGradupResult.Display(m_currentScreenType == ScreenType.MonsterCardSynthesisResult);

        m_objectMainView.SetActive(m_currentScreenType != ScreenType.MonsterCardSynthesisResult);
    }

    private void selectedMaterial1MonsterCard(ClientMonsterCard monsterCard)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        m_material1MonsterCard = monsterCard;
        setMaterialCard(monsterCard);

        // The border moves to the clicked card. Here slots are matched with == instead of
        // ClientMonsterCard.IsEqual.
        for(int i = 0; i < m_monsterCardSlots.Count; ++i)
            m_monsterCardSlots[i].DisplayEnableBorder(m_monsterCardSlots[i].GetCurrentMonsterCard() == monsterCard);
    }


    private void selectedMaterial2MonsterCard(ClientMonsterCard monsterCard)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        m_material2MonsterCard = monsterCard;
        setMaterial2Card(monsterCard);

        for (int i = 0; i < m_monsterCardSlots.Count; ++i)
            m_monsterCardSlots[i].DisplayEnableBorder(m_monsterCardSlots[i].GetCurrentMonsterCard() == monsterCard);
    }

    public void OnClickSelectMaterialCardViewOkayButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // Each missing material shows a prompt and reopens that material's list. Material 1 is
        // checked first.
        if (m_material1MonsterCard == null)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_selectmaterialcard"));
            SetMaterialCardList(1);
        }
        else if (m_material2MonsterCard == null)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_selectmaterialcard"));
            SetMaterialCardList(2);
        }
        else
        {
            List<ClientMonsterCard> materialCards = new List<ClientMonsterCard>();
            // Order is target, material 1, material 2. The detail view and the cost lookup both
            // read the grade from index 0, which is the target.
            materialCards.Add(m_targetCardSlot.GetCurrentMonsterCard());
            materialCards.Add(m_material1MonsterCard);
            materialCards.Add(m_material2MonsterCard);
            m_monsterCardSynthesisDetailView.SetMaterialMonsterCards(materialCards);

            ChangeScreen(ScreenType.MonsterCardSynthesisDetail);
        }
    }

    public void OnClickMonsterCardSynthesisDetailViewButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        List<ClientMonsterCard> materialCardsForSynthesis = m_monsterCardSynthesisDetailView.GetMaterialCards();

        // An empty list means there is nothing to synthesize, so the click does nothing.
        if (materialCardsForSynthesis.Count <= 0)
        {
            return;
        }

        // The cost is indexed by the first card's grade, the same entry the detail view shows as
        // the price.
        bool isEnoughGold = TMonoSingleton<UserManager>.Instance.IsEnoughGold(
            TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.synthesisCost[materialCardsForSynthesis[0].Grade]);
        if (isEnoughGold == false)
        {
            PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
            popupViewDelegate.ButtonClicked += (index) =>
            {
                // Button index 1 on the alert opens the currency shop on its gold tab. Other
                // buttons just close the alert.
                if (index == 1)
                {
                    UIShopCurrency ui = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
                    ui.OnTab((int)UIShopCurrency.TabType.Gold);
                }
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold")
             , true, popupViewDelegate);
        }
        else
        {

            TMonoSingleton<UserManager>.Instance.SynthesisMonsterCards(materialCardsForSynthesis, (error, resultMonsterCard) =>
            {
                // Only an empty error string leads to the result screen. When an error comes back,
                // this callback does nothing.
                if (string.IsNullOrEmpty(error))
                {
                    // The detail information view receives the new card before the result view is
                    // shown.
                    m_monsterDetailView.SetMonsterCard(resultMonsterCard);

                    TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_success));
                    m_monsterCardGradupResult.SetResultView(resultMonsterCard, true);

                    ChangeScreen(ScreenType.MonsterCardSynthesisResult);
                }
            });
        }
    }

}
