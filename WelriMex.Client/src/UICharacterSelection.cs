/*
 * Drives a character picker in two modes, chosen by an inspector flag: the first free pick, and
 * later changing or buying a character. Initailize readies every slot, fills the slots from the
 * character data table, shows or hides the currency bar, then selects a default slot. Refresh
 * refills the slots and redraws the current one. OnClickCharacterSlot is the hub: it stores the
 * selected index and data id, highlights the slot, writes the name, skill and story texts, chooses
 * which buttons show, then shows that character's lobby model. Models are created the first time
 * they are needed and kept in a dictionary keyed by data id.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character picker. Used for the first free pick (m_isFirstSelectionUI) and later for changing or
/// buying a character.
/// </summary>
public class UICharacterSelection : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector. When true, only free characters can be picked, the currency bar is
    /// hidden and the purchase buttons are never shown.
    /// </summary>
    [SerializeField]
    private bool m_isFirstSelectionUI;

    /// <summary>
    /// Index into m_characterSlots, not a data id. It starts at 0, which is why Initailize passes
    /// isRefresh true.
    /// </summary>
    private int m_currentSelectedIndex;

    // Character Object
    private Dictionary<int, GameObject> m_characterObjects = new Dictionary<int, GameObject>();
    /// <summary>
    /// Holds one parent per character, indexed by data id minus one. The list needs at least as
    /// many entries as the highest data id.
    /// </summary>
    [SerializeField]
    private List<Transform> m_characterObjectsParents;

    // Currency
    [SerializeField]
    private GameObject m_currencyObjectParent;
    [SerializeField]
    private Text m_goldText;
    [SerializeField]
    private Text m_cashText;

    // Character slots
    [SerializeField]
    private List<UICharacterSelectionCharacterSlot> m_characterSlots;

    // Character Info
    private int m_currentCharacterDataId;
    [SerializeField]
    private Text m_characterName;
    [SerializeField]
    private Text m_characterDescription;
    [SerializeField]
    private Text m_specialSkillDescription;
    [SerializeField]
    private Text m_characterStory;
    /// <summary>
    /// Active while the gold purchase is unlocked. m_disableObjectParent is active in its place
    /// while it is locked.
    /// </summary>
    [SerializeField]
    private GameObject m_enableObjectRect;
    [SerializeField]
    private GameObject m_disableObjectParent;

    // Buttons
    [SerializeField]
    private ButtonController m_purchaseButtonGold;
    [SerializeField]
    private ButtonController m_purchaseButtonCash;
    /// <summary>
    /// These two sprites are swapped onto m_goldIcon to match the gold button's locked state.
    /// </summary>
    [SerializeField]
    private Sprite m_enableGoldSprite;
    [SerializeField]
    private Sprite m_disableGoldSprite;
    [SerializeField]
    private Image m_goldIcon;
    [SerializeField]
    private Text m_goldPrice;
    [SerializeField]
    private Text m_goldPriceShadow;
    [SerializeField]
    private Text m_cashPrice;
    [SerializeField]
    private Text m_cashPriceShadow;
    [SerializeField]
    private Text m_unlockLevel;
    [SerializeField]
    private Text m_unlockLevelShadow;
    [SerializeField]
    private ButtonController m_selectButton;
    [SerializeField]
    private Text m_selectButtonName;

    /// <summary>
    /// Slots must be initialised and filled before OnClickCharacterSlot runs, because it reads the
    /// data id from the chosen slot.
    /// </summary>
    public void Initailize()
    {
        initializeCharacterSlots();
        displayCurrencyObject(!m_isFirstSelectionUI);
        if (m_isFirstSelectionUI)
        {
            // Default 강화콩
            m_currentSelectedIndex = 2;
            OnClickCharacterSlot(m_currentSelectedIndex, true);
        }
        else
        {
            // Default 유저의 캐릭터
            var defaultSlotIndex = 0;
            // Looks up the owned character matching the user's current game character. If no slot
            // holds that data id, the loop leaves the default at slot 0.
            var userCharacter = UserManager.Instance.CharacterBag.FindCharacter(UserManager.Instance.UserProperty.gameCharacter);
            if (null == userCharacter)
            {
                defaultSlotIndex = 0;
            }
            else
            {
                for (int i = 0; i < m_characterSlots.Count; i++)
                {
                    if (userCharacter.DataId == m_characterSlots[i].GetDataId())
                    {
                        defaultSlotIndex = i;
                        break;
                    }
                }
            }
            // isRefresh is needed here because m_currentSelectedIndex may already equal
            // defaultSlotIndex, for example 0 on first open. Without it the click would be ignored
            // and nothing drawn.
            OnClickCharacterSlot(defaultSlotIndex, true);
        }
    }

    /// <summary>
    /// Unlike Initailize, this does not call each slot's Initialize. It only reapplies data and
    /// ownership, then redraws so changes in ownership or level show up.
    /// </summary>
    public void Refresh()
    {
        setCharacterSlots();
        displayCurrencyObject(!m_isFirstSelectionUI);
        // isRefresh redraws the current slot even though the index did not change.
        OnClickCharacterSlot(m_currentSelectedIndex, true);
    }

    /// <summary>
    /// Every cached model is hidden first. Afterwards at most the one cached model for dataId is
    /// active.
    /// </summary>
    private void displayCharacter(int dataId)
    {
        foreach (int key in m_characterObjects.Keys)
        {
            m_characterObjects[key].SetActive(false);
        }
        if (m_characterObjects.ContainsKey(dataId))
        {
            m_characterObjects[dataId].SetActive(true);
        }
        else
        {
            // Parent and prefab come from the data id: id 1 uses parent index 0 and prefab
            // "Lobby_Char0". Data ids must start at 1 and stay within the parent list.
            generateCharacter(dataId, m_characterObjectsParents[dataId - 1]);
        }
    }

    /// <summary>
    /// characterNumber is a data id. For example, id 3 loads prefab "Lobby_Char2" from the
    /// "character" bundle. Dictionary.Add throws on a duplicate key, but displayCharacter only
    /// calls this for ids not yet cached.
    /// </summary>
    private void generateCharacter(int characterNumber, Transform parent)
    {
        var characterPrefabName = string.Format("Lobby_Char{0}", characterNumber - 1);
        var characterObject = InstantiationHelper.Instantiate(AssetBundleDownLoader.Instance.GetAsset<GameObject>("character", characterPrefabName), parent, true);
        // The new model is added to the sorting manager with a lowest order of 161, and sorting is
        // then reinitialised.
        SpriteSortingManager.Instance.SetMinimumSortingOrder(161);
        SpriteSortingManager.Instance.PushEnd(characterObject, SpriteSortingManager.SortingType.kZ);
        SpriteSortingManager.Instance.Initialize();
        m_characterObjects.Add(characterNumber, characterObject);
    }

    /// <summary>
    /// Walks the hierarchy depth first, adding a parent's renderer before its children's. It fills
    /// the passed list and returns that same list.
    /// </summary>
    private List<Renderer> getCharacterRenderersRecursively(GameObject go, List<Renderer> renderers)
    {
        var renderer = go.GetComponent<Renderer>();
        if (null != renderer)
        {
            renderers.Add(renderer);
        }
        foreach (Transform child in go.transform)
        {
            if (null == child)
            {
                continue;
            }
            getCharacterRenderersRecursively(child.gameObject, renderers);
        }
        return renderers;
    }

    /// <summary>
    /// "n0" groups thousands with no decimals in the current culture, for example 1234567 becomes
    /// "1,234,567" under en-US.
    /// </summary>
    public void SetUserGold(int gold)
    {
        m_goldText.text = gold.ToString("n0");
    }

    public void SetUserCash(int cash)
    {
        m_cashText.text = cash.ToString("n0");
    }

    private void displayCurrencyObject(bool display)
    {
        m_currencyObjectParent.SetActive(display);
    }

    /// <summary>
    /// Each slot's Initialize runs before any data is set on it.
    /// </summary>
    private void initializeCharacterSlots()
    {
        for (int i = 0; i < m_characterSlots.Count; i++)
        {
            m_characterSlots[i].Initialize();
        }
        setCharacterSlots();
    }

    private void setCharacterSlots()
    {
        var i = 0;
        var characterDataDict = LogicDataManager.Instance.CharacterDataStorage.CharacterDataDict;
        // Slots are filled in dictionary key order. Characters past the slot count are not shown.
        foreach (int characterId in characterDataDict.Keys)
        {
            // Once every slot is used, later keys are still enumerated but change nothing. If
            // there are fewer characters than slots, the extra slots keep whatever they held
            // before.
            if (i < m_characterSlots.Count)
            {
                m_characterSlots[i].SetCharacterData(characterId, characterDataDict[characterId]);
                if (m_isFirstSelectionUI)
                {
                    setCharacterSlotForFirstSelection(m_characterSlots[i]);
                }
                else
                {
                    setCharacterSlotForChangeCharacter(m_characterSlots[i]);
                }
                i++;
            }
        }
    }

    private void setCharacterSlotForFirstSelection(UICharacterSelectionCharacterSlot slot)
    {
        // On the first pick only characters with free == 1 can be chosen. The rest get a red note.
        if (slot.GetData().free == 1)
        {
            slot.EnableSlot();
        }
        else
        {
            slot.SetDescriptionText(LogicDataManager.Instance.StringBagStorage.GetString("static_cannotselectfirstcharacter"), new Color(0.97f, 0f, 0f));
            slot.DisableSlot();
        }
    }

    private void setCharacterSlotForChangeCharacter(UICharacterSelectionCharacterSlot slot)
    {
        // When changing character, only owned characters are enabled. Characters not owned get a
        // blue "not owned" note.
        if (UserManager.Instance.CharacterBag.FindCharacter(slot.GetDataId()) != null)
        {
            slot.EnableSlot();
        }
        else
        {
            slot.SetDescriptionText(LogicDataManager.Instance.StringBagStorage.GetString("static_donothavecharacter"), new Color(0f, 0.65f, 0.97f));
            slot.DisableSlot();
        }
    }

    /// <summary>
    /// Returns the data id of the slot last drawn by OnClickCharacterSlot. It is 0 before any slot
    /// is drawn.
    /// </summary>
    public int GetCurrentCharacterDataId()
    {
        return m_currentCharacterDataId;
    }

    /// <summary>
    /// This is the entry point for UI clicks. The sound plays even when the slot is already
    /// selected and the redraw is skipped.
    /// </summary>
    public void OnClickCharacterSlot(int index)
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect));
        OnClickCharacterSlot(index, false);
    }

    public void OnClickCharacterSlot(int index, bool isRefresh)
    {
        // Clicking the slot already selected does nothing unless a refresh asks for a redraw.
        if (!isRefresh && m_currentSelectedIndex == index)
        {
            return;
        }

        // Index and data id are stored before anything is drawn, so the helpers below and
        // GetCurrentCharacterDataId agree on the selection.
        m_currentSelectedIndex = index;
        m_currentCharacterDataId = m_characterSlots[index].GetDataId();
        var characterData = m_characterSlots[index].GetData();
        selectCharacterSlot(index);
        setCharacterName(LogicDataManager.Instance.StringBagStorage.GetString(characterData.name));
        // Each skill ends with a line break, so the text keeps a trailing newline after the last
        // skill.
        var sb = new StringBuilder();
        for (int i = 0; i < characterData.skillList.Count; i++)
        {
            SkillLeaderData skillLeaderData;
            // Skill ids without leader data are skipped. Each skill found adds one line, with its
            // value put into the localized text.
            if (LogicDataManager.Instance.SkillLeaderDataStorage.SkillLeaderDataDict.TryGetValue(characterData.skillList[i], out skillLeaderData))
            {
                // The localized description is used as a format string, with the skill's value
                // filling {0}.
                sb.AppendLine(string.Format(LogicDataManager.Instance.StringBagStorage.GetString(skillLeaderData.skillDesc), skillLeaderData.value));
            }
        }
        setSpecialSkillDescription(sb.ToString());
        setCharacterStory(LogicDataManager.Instance.StringBagStorage.GetString(characterData.desc));

        // In first-pick mode the select button is always visible. It is enabled only for free
        // characters, and the description text shows only for the others.
        if (m_isFirstSelectionUI)
        {
            checkCanSelection(characterData.free == 1);
            displayPurchaseButton(false);
            displaySelectButton(true);
        }
        else
        {
            // Ownership decides between the select button and the two purchase buttons. Exactly
            // one of the two groups is visible.
            var ownCharacter = UserManager.Instance.CharacterBag.FindCharacter(m_currentCharacterDataId);
            if (ownCharacter != null)
            {
                displayPurchaseButton(false);
                displaySelectButton(true);
            }
            else
            {
                displaySelectButton(false);
                displayPurchaseButton(true);
                // Purchase buttons show only for characters not owned. The gold button is also
                // locked below level_limit.
                var data = LogicDataManager.Instance.CharacterDataStorage.CharacterDataDict[m_currentCharacterDataId];
                setPurchaseButtons(data);
            }
        }
        // The model is shown last, after all the text and buttons are set.
        displayCharacter(m_currentCharacterDataId);
    }

    /// <summary>
    /// When slotIndex is in range, exactly one slot ends up selected.
    /// </summary>
    private void selectCharacterSlot(int slotIndex)
    {
        for (int i = 0; i < m_characterSlots.Count; i++)
        {
            m_characterSlots[i].IsSelected = slotIndex == i;
        }
    }

    private void checkCanSelection(bool isFreeCharacter)
    {
        if (isFreeCharacter)
        {
            disableCharacterDescriptionText();
            enableSelectButton();
        }
        else
        {
            enableCharacterDescriptionText();
            disableSelectButton();
        }
    }

    /// <summary>
    /// Both prices are always written. For example, with level_limit 10, a level 9 player sees the
    /// gold button locked and "Lv.10", while a level 10 player sees it unlocked. The unlock text is
    /// only rewritten while the button is locked.
    /// </summary>
    private void setPurchaseButtons(CharacterData characterData)
    {
        setPurchaseButtonGold(characterData.gold_cost);
        setPurchaseButtonCash(characterData.cash_cost);
        // Cash purchase has no level check. Only the gold button depends on the player's level.
        if (UserManager.Instance.Level >= characterData.level_limit)
        {
            enablePurchaseButtonGold();
        }
        else
        {
            setUnlockLevel(characterData.level_limit);
            disablePurchaseButtonGold();
        }
    }

    private void setCharacterName(string name)
    {
        m_characterName.text = name;
    }

    private void enableCharacterDescriptionText()
    {
        m_characterDescription.enabled = true;
    }

    private void disableCharacterDescriptionText()
    {
        m_characterDescription.enabled = false;
    }

    private void setSpecialSkillDescription(string description)
    {
        m_specialSkillDescription.text = description;
    }

    private void setCharacterStory(string story)
    {
        m_characterStory.text = story;
    }

    /// <summary>
    /// The shadow text gets the same string so the two labels stay in line.
    /// </summary>
    private void setPurchaseButtonGold(int price)
    {
        m_goldPrice.text = price.ToString("n0");
        m_goldPriceShadow.text = price.ToString("n0");
    }

    private void setUnlockLevel(int requireLevel)
    {
        // A required level of 7 produces "Lv.7", written to the label and its shadow.
        var levelText = string.Format("Lv.{0}", requireLevel);
        m_unlockLevel.text = levelText;
        m_unlockLevelShadow.text = levelText;
    }

    /// <summary>
    /// This is the mirror of disablePurchaseButtonGold. The two objects are toggled in opposite
    /// states together with the icon sprite and the button.
    /// </summary>
    private void enablePurchaseButtonGold()
    {
        m_enableObjectRect.SetActive(true);
        m_goldIcon.EnableSprite(m_enableGoldSprite);
        m_disableObjectParent.SetActive(false);
        m_purchaseButtonGold.EnableButton();
    }

    private void disablePurchaseButtonGold()
    {
        m_enableObjectRect.SetActive(false);
        m_goldIcon.EnableSprite(m_disableGoldSprite);
        m_disableObjectParent.SetActive(true);
        m_purchaseButtonGold.DisableButton();
    }

    private void setPurchaseButtonCash(int price)
    {
        m_cashPrice.text = price.ToString("n0");
        m_cashPriceShadow.text = price.ToString("n0");
    }

    /// <summary>
    /// The gold and cash buttons are always shown or hidden together. Their enabled state is set
    /// separately in setPurchaseButtons.
    /// </summary>
    private void displayPurchaseButton(bool display)
    {
        m_purchaseButtonGold.gameObject.SetActive(display);
        m_purchaseButtonCash.gameObject.SetActive(display);
    }

    private void enableSelectButton()
    {
        m_selectButton.EnableButton();
        setSelectButtonNameColor(Color.white);
    }

    /// <summary>
    /// The grey label color goes with the disabled state, and enableSelectButton restores white.
    /// </summary>
    private void disableSelectButton()
    {
        m_selectButton.DisableButton();
        setSelectButtonNameColor(new Color(0.76f, 0.76f, 0.76f));
    }

    private void setSelectButtonNameColor(Color color)
    {
        m_selectButtonName.color = color;
    }

    private void displaySelectButton(bool display)
    {
        m_selectButton.gameObject.SetActive(display);
    }

    public void OnClickPurchaseGoldButton()
    {
        // Both purchase buttons open the currency shop on a tab, and do not buy the character
        // here.
        var dialog = UIManager.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
        // The tab enum is passed as an int, so the tab shown depends on the Gold value of TabType.
        dialog.OnTab((int)UIShopCurrency.TabType.Gold);
    }

    /// <summary>
    /// This works the same as the gold button but opens the Cash tab.
    /// </summary>
    public void OnClickPurchaseCashButton()
    {
        var dialog = UIManager.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
        dialog.OnTab((int)UIShopCurrency.TabType.Cash);
    }
}
