/*
 * Shows the craft or level-up screen for one board and sends the purchase request. SetSpinboard
 * stores the data id, the current and next levels and the mode. Display then runs DrawUI, which
 * fills both the craft view and the level-up view from the level tables, and ChangeScreen, which
 * leaves only one of them active. Each purchase handler picks a level entry and passes it to
 * upgradeSpinboard, which checks materials, then currency, then sends the request. On success it
 * deducts the cost locally and either redraws and opens the result view or closes the screen, so
 * every path relies on the fields SetSpinboard wrote.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Craft or level-up screen for one board. Call SetSpinboard before Display, because Display draws
/// from the id and levels that SetSpinboard stores and then picks the screen it chose.
/// </summary>
public class UISpinboardLevelUpView : UIBase
{
    /// <summary>
    /// The value is chosen in SetSpinboard: Craft for a board the user does not own, LevelUp for
    /// one they do.
    /// </summary>
    public enum ScreenType
    {
        Craft = 0,
        LevelUp = 1,
    }

    /// <summary>
    /// Written by SetSpinboard and ChangeScreen. After a successful request it decides between
    /// showing the result view and closing the screen.
    /// </summary>
    private ScreenType m_currentScreenType;

    /// <summary>
    /// Root objects of the two sub-views. ChangeScreen keeps exactly one of them active.
    /// </summary>
    [SerializeField]
    private GameObject m_objectCraftView = null;
    [SerializeField]
    private GameObject m_objectLevelUpView = null;

    /// <summary>
    /// Craft view widgets. The current-level setters write into these and into the level-up widgets
    /// in the same call.
    /// </summary>
    [SerializeField]
    private Image m_imageSpinboardIconForCraft = null;
    [SerializeField]
    private Text m_textSpinboardNameForCraft = null;
    [SerializeField]
    private Text m_textSpinboardNameForCraftShadow = null;
    [SerializeField]
    private Text m_textSpinboardDescriptionForCraft = null;
    [SerializeField]
    private Text m_textSpinboardCraftDescriptionForCraft = null;

    [SerializeField]
    private PurchaseButton m_craftButton = null;

    /// <summary>
    /// Level-up view widgets, with the current level on one side and the next level on the other.
    /// </summary>
    [SerializeField]
    private Image m_imageSpinboardIcon = null;
    [SerializeField]
    private Text m_textSpinboardName = null;
    [SerializeField]
    private Text m_textSpinboardNameShadow = null;
    [SerializeField]
    private Text m_textSpinboardDescription = null;
    [SerializeField]
    private Image m_imageNextSpinboardIcon = null;
    [SerializeField]
    private Text m_textNextSpinboardName = null;
    [SerializeField]
    private Text m_textNextSpinboardNameShadow = null;
    [SerializeField]
    private Text m_textNextSpinboardDescription = null;
    [SerializeField]
    private Text m_textSpinboardCraftDescription = null;

    [SerializeField]
    private PurchaseButton m_levelUpButton = null;

    /// <summary>
    /// Filled by setMaterials. Slots past the end of the material list are hidden, so this list
    /// sets the upper limit on how many materials can be shown.
    /// </summary>
    [SerializeField]
    private List<UIMaterialItemSlot> m_materialSlots = null;

    /// <summary>
    /// Price icons. Gold is used for CurrencyType.kGold and cash for every other currency type.
    /// </summary>
    [SerializeField]
    private Sprite m_spriteGold = null;
    [SerializeField]
    private Sprite m_spriteCash = null;

    /// <summary>
    /// These stay 0 until SetSpinboard runs. DrawUI, setResultView and both purchase handlers look
    /// up the level tables with them.
    /// </summary>
    private int m_currentDataId = 0;
    private int m_currentLevel = 0;
    private int m_nextLevel = 0;
    /// <summary>
    /// Each entry holds an item id and a required count. DrawUI copies them from the next level's
    /// data.
    /// </summary>
    private List<System.Tuple<int, int>> m_materials = null;

    /// <summary>
    /// Result view shown after a successful level-up, together with its level-up animator and the
    /// widgets that setResultView fills.
    /// </summary>
    [SerializeField]
    private GameObject m_objectResultView = null;
    [SerializeField]
    private Animator m_effectLevelUp = null;
    [SerializeField]
    private Image m_imageResultViewIcon = null;
    [SerializeField]
    private Text m_textResultViewSpinboardName = null;
    [SerializeField]
    private Text m_textResultViewSpinboardNameShadow = null;
    [SerializeField]
    private Text m_textResultViewSpinboardDescription = null;

    /// <summary>
    /// Only sets the initialized flag. All content is written later by DrawUI.
    /// </summary>
    public override void Initialize()
    {
        m_isInitialized = true;
    }

    public override void Dispose()
    {

    }

    public override void Display(int type = 0)
    {
        base.Display(type);
        DrawUI();
        // DrawUI fills both the craft and level-up views. ChangeScreen then shows only the view
        // matching the current mode.
        ChangeScreen(m_currentScreenType);
    }

    public override void Open()
    {
        checkInitialize();
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Plays the click sound, hides the view and then sends the closed event. It is also called
    /// directly after a successful craft, and when the result view closes while the next level is
    /// 11.
    /// </summary>
    public override void Close()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        this.gameObject.SetActive(false);
        SendClosedEvent();
    }

    public override UIType GetUIType()
    {
        return UIType.kSpinboardLevelUp;
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        this.Close();
    }

    /// <summary>
    /// Public, so the mode can be switched without calling SetSpinboard. It changes which view is
    /// visible, not the data already drawn.
    /// </summary>
    public void ChangeScreen(ScreenType type)
    {
        m_currentScreenType = type;
        m_objectCraftView.SetActive(type == ScreenType.Craft);
        m_objectLevelUpView.SetActive(type==ScreenType.LevelUp);
    }

    /// <summary>
    /// This overload only toggles the GameObject. Unlike Display(int), it neither draws nor picks a
    /// screen.
    /// </summary>
    public void Display(bool display)
    {
        this.gameObject.SetActive(display);
    }

    /// <summary>
    /// A null spinboardInfo means the board is not owned. That selects Craft mode with current
    /// level 1.
    /// </summary>
    public void SetSpinboard(int dataId, SpinboardInfo spinboardInfo)
    {
        m_currentDataId = dataId;
        m_currentLevel = spinboardInfo == null ? 1 : (int)spinboardInfo.level;
        // Next level is always current + 1, even in Craft mode, so DrawUI needs level 2 data as
        // well.
        m_nextLevel = m_currentLevel + 1;

        // Apart from ChangeScreen, this is the only place that sets the mode. Re-running
        // SetSpinboard with an owned board's info after an upgrade therefore keeps LevelUp mode.
        m_currentScreenType = spinboardInfo == null ? ScreenType.Craft : ScreenType.LevelUp;
    }

    public void DrawUI()
    {
        // Both lookups throw if the data id or level is missing, so DrawUI needs table entries for
        // m_currentLevel and m_nextLevel. For example, an unowned board needs levels 1 and 2, and
        // an owned level 3 board needs levels 3 and 4.
        SpinboardLevelData currentLevelData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[m_currentDataId].spinboardLevelDataDict[m_currentLevel];
        SpinboardLevelData nextLevelData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[m_currentDataId].spinboardLevelDataDict[m_nextLevel];

        setSpinboardIcon(TMonoSingleton<PelbeLor.Library.ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", currentLevelData.icon)));
        setSpinboardDescription(getSpinboardDescription(currentLevelData));
        // The current level's name goes into both views. In Craft mode it reads "Lv.1" followed by
        // the name.
        string spinboardName = string.Format("Lv.{0} {1}", m_currentLevel, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(currentLevelData.name));
        setSpinboardName(spinboardName);

        setNextSpinboardIcon(TMonoSingleton<PelbeLor.Library.ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", nextLevelData.icon)));
        setNextSpinboardDescription(getSpinboardDescription(nextLevelData));
        string afterSpinboardName = string.Format("Lv.{0} {1}", m_nextLevel, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(nextLevelData.name));
        setNextSpinboardName(afterSpinboardName);

        // Both explanatory texts use the next level's name in white brackets, even in Craft mode.
        setViewUIs(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(nextLevelData.name));

        // The level-up button shows the next level's cost, while the craft button shows the
        // current (level 1) cost.
        setPrice((CurrencyType)nextLevelData.cost_type, nextLevelData.cost);
        setPriceForCraft((CurrencyType)currentLevelData.cost_type, currentLevelData.cost);

        // The material slots always list the next level's materials, whichever screen is shown.
        m_materials = nextLevelData.materialList;

        setMaterials(m_materials);
    }

    /// <summary>
    /// Uses the same rules as the list cell's builder. The break test looks only at the following
    /// id, so ids [0, 4] produce a line break followed by the single skill line.
    /// </summary>
    private string getSpinboardDescription(SpinboardLevelData data)
    {
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < data.skillList.Count; ++i)
        {
            if (data.skillList[i] != 0)
            {
                // Every nonzero id must exist in SkillLeaderDataDict, or the lookup throws. The
                // localized description is a format string whose {0} receives the skill's value.
                SkillLeaderData skillLeaderData = TMonoSingleton<LogicDataManager>.Instance.SkillLeaderDataStorage.SkillLeaderDataDict[data.skillList[i]];
                sb.Append(string.Format("- {0}", string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(skillLeaderData.skillDesc), skillLeaderData.value)));
            }
            if (i < data.skillList.Count - 1 && data.skillList[i + 1] != 0)
            {
                sb.AppendLine();
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Each current-level setter writes the same value into the level-up and craft widgets, so one
    /// DrawUI call serves whichever screen is shown.
    /// </summary>
    private void setSpinboardIcon(Sprite sprite)
    {
        m_imageSpinboardIcon.EnableSprite(sprite);
        m_imageSpinboardIconForCraft.EnableSprite(sprite);
    }

    private void setSpinboardName(string name)
    {
        m_textSpinboardName.text = name;
        m_textSpinboardNameShadow.text = name;

        m_textSpinboardNameForCraft.text = name;
        m_textSpinboardNameForCraftShadow.text = name;
    }

    private void setSpinboardDescription(string description)
    {
        m_textSpinboardDescription.text = description;
        m_textSpinboardDescriptionForCraft.text = description;
    }

    /// <summary>
    /// The next-level setters touch only the level-up view.
    /// </summary>
    private void setNextSpinboardIcon(Sprite sprite)
    {
        m_imageNextSpinboardIcon.EnableSprite(sprite);
    }

    private void setNextSpinboardName(string name)
    {
        m_textNextSpinboardName.text = name;
        m_textNextSpinboardNameShadow.text = name;
    }

    private void setNextSpinboardDescription(string description)
    {
        m_textNextSpinboardDescription.text = description;
    }

    private void setViewUIs(string spinboardName)
    {
        // The localized messages are format templates, and their {0} receives the bracketed name.
        m_textSpinboardCraftDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_spinboardlevelupviewdescriptionforlevelupmode"), string.Format("<color=white>[{0}]</color>", spinboardName));
        m_levelUpButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_levelup"));

        m_textSpinboardCraftDescriptionForCraft.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_spinboardlevelupviewdescriptionforcraftmode"), string.Format("<color=white>[{0}]</color>", spinboardName));
        m_craftButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_craft"));
    }

    /// <summary>
    /// Any currency other than kGold gets the cash icon.
    /// </summary>
    private void setPrice(CurrencyType currencyType, int price)
    {
        m_levelUpButton.SetCurrencyIcon(currencyType == CurrencyType.kGold ? m_spriteGold : m_spriteCash);
        m_levelUpButton.SetPrice(price);
    }

    private void setPriceForCraft(CurrencyType currencyType, int price)
    {
        m_craftButton.SetCurrencyIcon(currencyType == CurrencyType.kGold ? m_spriteGold : m_spriteCash);
        m_craftButton.SetPrice(price);
    }

    /// <summary>
    /// Slots beyond the material list, and entries whose item id is 0, are hidden. Each visible
    /// slot shows the owned count against the required count.
    /// </summary>
    private void setMaterials(List<System.Tuple<int, int>> materials)
    {
        for (int i = 0; i < m_materialSlots.Count; ++i)
        {
            // Both conditions matter: i < materials.Count guards the index, and item id 0 marks an
            // empty entry. For example, with 4 slots and [(12,3),(0,0)], only slot 0 is shown,
            // with the owned count of item 12 against 3, and slots 1 to 3 are hidden.
            if (i < materials.Count && materials[i].Item1 != 0)
            {
                m_materialSlots[i].SetItemId(materials[i].Item1);
                // The owned count is read from the user's item bag at draw time. It only changes
                // on screen when DrawUI runs again.
                m_materialSlots[i].SetItemCount(TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(materials[i].Item1), materials[i].Item2);
                m_materialSlots[i].gameObject.SetActive(true);
            }
            else
            {
                m_materialSlots[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Buys m_nextLevel using that level's cost and materials, which are the ones DrawUI showed on
    /// the level-up button and slots.
    /// </summary>
    public void OnClickSpinboardLevelUpViewLevelUpButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        int dataId = m_currentDataId;
        int level = m_nextLevel;
        SpinboardLevelData levelData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[dataId].spinboardLevelDataDict[level];
        upgradeSpinboard(dataId, level, levelData);
    }

    /// <summary>
    /// m_currentLevel is 1 in Craft mode, so the data charged here matches the price DrawUI put on
    /// the craft button.
    /// </summary>
    public void OnClickSpinboardLevelUpViewCraftButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        int dataId = m_currentDataId;
        int level = m_currentLevel;
        SpinboardLevelData levelData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[dataId].spinboardLevelDataDict[level];
        // Crafting charges the level 1 cost and materials and requests level 1.
        upgradeSpinboard(dataId, 1, levelData);
    }

    /// <summary>
    /// Checks in a fixed order: materials first, then currency. A currency shortfall shows a popup
    /// whose button index 1 opens the currency shop on the matching tab. Nothing is spent until the
    /// request succeeds.
    /// </summary>
    private void upgradeSpinboard(int dataId, int afterLevel, SpinboardLevelData levelData)
    {
        CurrencyType currencyType = (CurrencyType)levelData.cost_type;

        // A material shortfall returns at once with a message, so the currency check and its popup
        // never run in that case.
        if (!TMonoSingleton<UserManager>.Instance.ItemBag.IsEnoughMaterials(levelData.materialList))
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmaterials"));
            return;
        }
        else if (!TMonoSingleton<UserManager>.Instance.IsEnoughResource(levelData.cost, currencyType))
        {
            // The two popups differ only in the message key and the tab passed to OnTab. A button
            // index other than 1 does nothing here.
            if (currencyType == CurrencyType.kGold)
            {
                PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
                popupViewDelegate.ButtonClicked += (index) =>
                {
                    if (index == 1)
                    {
                        UIShopCurrency uiShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
                        uiShopCurrency.OnTab(3);
                    }
                };
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"),
                    true, popupViewDelegate);
            }
            else if (currencyType == CurrencyType.kCash)
            {
                PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
                popupViewDelegate.ButtonClicked += (index) =>
                {
                    if (index == 1)
                    {
                        UIShopCurrency uiShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
                        uiShopCurrency.OnTab(2);
                    }
                };
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash"),
                    true, popupViewDelegate);
            }
        }
        else
        {
            // Currency and materials are deducted locally only inside the success callback. A
            // non-empty error leaves everything unchanged and the screen stays open.
            TMonoSingleton<UserManager>.Instance.UserSpinboardBag.RequestUnlockSpinboard(dataId, afterLevel, (error) => 
            {
                // A non-empty error string skips all local updates, and no message is shown from
                // this callback.
                if (string.IsNullOrEmpty(error))
                {
                    // Passing the negated cost to AddResource deducts it from the balance.
                    TMonoSingleton<UserManager>.Instance.AddResource(-levelData.cost, currencyType);

                    for (int i=0; i< levelData.materialList.Count; ++i)
                    {
                        if (levelData.materialList[i].Item1 != 0)
                        {
                            // Entries with item id 0 are placeholders and are not removed.
                            TMonoSingleton<UserManager>.Instance.ItemBag.RemoveItem((uint)levelData.materialList[i].Item1, levelData.materialList[i].Item2);
                        }
                    }

                    // Refreshes the user information UI so that the new balance and items are
                    // shown.
                    UIUserInformation userInformation = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kUserInformation) as UIUserInformation;
                    userInformation.Refresh();

                    if (m_currentScreenType == ScreenType.LevelUp)
                    {
                        // Reload the owned info so that current and next levels move up by one
                        // after the upgrade.
                        SpinboardInfo spinboardInfo = TMonoSingleton<UserManager>.Instance.UserSpinboardBag.FindSpinboardInfo(m_currentDataId);
                        // If the returned info reports level 4, the current level becomes 4 and
                        // the next level 5.
                        SetSpinboard(m_currentDataId, spinboardInfo);
                        // DrawUI looks up m_nextLevel in the level table. It is skipped when that
                        // value is 11, and the result view reads only the current level.
                        if(m_nextLevel != 11)
                        {
                            DrawUI();
                        }
                        // Runs after SetSpinboard, so the result view shows the new current level.
                        setResultView();
                        m_objectResultView.SetActive(true);
                        m_effectLevelUp.gameObject.SetActive(true);
                        // Plays UI_LevelEffect on layer 0 from normalized time 0, so the effect
                        // restarts from the beginning on every upgrade.
                        m_effectLevelUp.Play("UI_LevelEffect", 0, 0);
                    }
                    else
                    {
                        // After a successful craft the screen closes instead of showing the result
                        // view.
                        Close();
                    }
                }
            });
        }
    }

    /// <summary>
    /// Reads only m_currentLevel, so it works even when the level table has no entry for
    /// m_nextLevel.
    /// </summary>
    private void setResultView()
    {
        SpinboardLevelData currentLevelData = TMonoSingleton<LogicDataManager>.Instance.SpinboardDataStorage.SpinboardDataDict[m_currentDataId].spinboardLevelDataDict[m_currentLevel];
        m_imageResultViewIcon.EnableSprite(TMonoSingleton<PelbeLor.Library.ResourceManager>.Instance.Load<Sprite>(string.Format("Sprites/SpinboardIcons/{0}", currentLevelData.icon)));
        m_textResultViewSpinboardDescription.text = getSpinboardDescription(currentLevelData);
        string spinboardName = string.Format("Lv.{0} {1}", m_currentLevel, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(currentLevelData.name));
        m_textResultViewSpinboardName.text = spinboardName;
        m_textResultViewSpinboardNameShadow.text = spinboardName;
    }

    public void OnClickResultViewCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // The effect and the result view are hidden together. The level-up view underneath keeps
        // whatever was last drawn.
        m_effectLevelUp.gameObject.SetActive(false);
        m_objectResultView.SetActive(false);

        // Matches the check after an upgrade. With next level 11 the view was not redrawn, so it
        // closes together with the result view.
        if (m_nextLevel == 11)
        {
            Close();
        }
    }
}
