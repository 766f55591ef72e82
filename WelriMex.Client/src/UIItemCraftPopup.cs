/*
 * Crafting popup for the recipe that produces a given item. DrawPopup finds that recipe, shows the
 * result item, its materials and the price, and subscribes to UIManager.materialRefresh.
 * OnClickCloseButton removes that subscription. The craft count stays between 1 and 10: holding an
 * arrow runs the autoCounting coroutine, and the max button picks the largest count owned
 * materials allow. Material requirements and price are both scaled by the count. The craft button
 * checks gold, then materials, then asks UserManager to craft. On success it closes the popup and
 * displays the equipment level-up UI.
 */
using WelriMex.Logic;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIItemCraftPopup : UIPopupBase
{
    [SerializeField] private Image m_imageResultItemIcon;
    [SerializeField] private Text m_textResultItemName;
    [SerializeField] private Text m_textResultItemNameShadow;
    [SerializeField] private Text m_textCount;
    [SerializeField] private Text m_textCountShadow;
    [SerializeField] private List<UIMaterialItemSlot> m_materialSlots;
    [SerializeField] private Text m_textDescription;

    [SerializeField] private PurchaseButton m_craftButton;

    /// <summary>
    /// Recipe, result item and recipe key set by DrawPopup; updateCount and the craft button read
    /// them later.
    /// </summary>
    private CraftData m_currentCraftData;
    private ItemData m_resultItemData;
    private int m_craftId;

    [SerializeField]
    private GameObject m_objectDownButton;
    [SerializeField]
    private Image m_imageDownButton;
    [SerializeField]
    private Sprite m_spriteEnableDownButton;
    [SerializeField]
    private Sprite m_spriteDisableDownButton;


    [SerializeField]
    private GameObject m_objectUpButton;
    [SerializeField]
    private Image m_imageUpButton;
    [SerializeField]
    private Sprite m_spriteEnableUpButton;
    [SerializeField]
    private Sprite m_spriteDisableUpButton;

    /// <summary>
    /// Craft count, kept between 1 and 10 by the arrow guards, the autoCounting loop and the max
    /// clamp.
    /// </summary>
    private int m_count = 1;

    public void DrawPopup(int materialId)
    {
        // Every recipe is scanned. If several produce the same item, the one enumerated last wins.
        // If none does, the fields keep their previous values.
        foreach (KeyValuePair<int, CraftData> data in PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict)
        {
            if (data.Value.result_value == materialId)
            {
                m_craftId = data.Key;
                m_currentCraftData = data.Value;
                this.SetData(m_currentCraftData,1);
            }
        }
        // A delegate built from the same method and instance compares equal, which is what lets
        // OnClickCloseButton remove this handler.
        UIManager.materialRefresh += new System.Action(updateCount);
    }


    public void SetData(CraftData craftData, int count=1)
    {
        // The dictionary indexer throws if the recipe's result item has no data entry.
        m_resultItemData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict[craftData.result_value];

        this.setResultItemIcon(CommonDCUILogic.GetItemResourcePath(m_resultItemData.resource));
        this.setResultItemName(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_resultItemData.name));
        this.setCountText(m_count);
        this.setMaterials(craftData.materialList, m_count);
        this.setDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(m_resultItemData.desc));
        this.setPrice(craftData.cost * m_count);
        setArrowButtons();
    }

    private void setResultItemIcon(Sprite sprite)
    {
        m_imageResultItemIcon.EnableSprite(sprite);
    }
    private void setResultItemName(string name)
    {
        m_textResultItemName.text = name;
        m_textResultItemNameShadow.text = name;
    }
    private void setCountText(int count)
    {
        m_textCount.text = count.ToString();
        m_textCountShadow.text = count.ToString();
    }
    /// <summary>
    /// Slot i shows material i when it exists with a nonzero id. It shows the owned count and the
    /// required amount, which is the per-craft amount times count. For example, 3 per craft at
    /// count 4 requires 12.
    /// </summary>
    private void setMaterials(List<System.Tuple<int, int>> materials, int count)
    {
        for (int i = 0; i < m_materialSlots.Count; i++)
        {
            if (i < materials.Count && materials[i].Item1 != 0)
            {
                m_materialSlots[i].SetItemId(materials[i].Item1);
                m_materialSlots[i].SetItemCount(PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(materials[i].Item1), materials[i].Item2 * count);
                m_materialSlots[i].gameObject.SetActive(true);
            }
            else
            {
                m_materialSlots[i].gameObject.SetActive(false);
            }
        }
    }
    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }
    private void setPrice(int price)
    {
        m_craftButton.SetPrice(price);
        m_craftButton.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_craft"));
    }

    private void setArrowButtons()
    {
        // The down arrow looks enabled only above 1, and the up arrow only below 10, matching the
        // coroutine's bounds.
        m_imageDownButton.EnableSprite( m_count> 1 ? m_spriteEnableDownButton : m_spriteDisableDownButton, false);
        m_imageUpButton.EnableSprite( m_count < 10 ? m_spriteEnableUpButton : m_spriteDisableUpButton, false);
    }

    /// <summary>
    /// Refreshes only the parts that depend on the count. It does nothing until a recipe has been
    /// set.
    /// </summary>
    private void updateCount()
    {
        if (m_currentCraftData != null)
        {
            this.setMaterials(m_currentCraftData.materialList, m_count);
            this.setCountText(m_count);
            this.setPrice(m_currentCraftData.cost * m_count);

            this.setArrowButtons();
        }
    }

    public void OnClickMaxButton()
    {
        m_count = GetNumberOfCraftingCount();
        updateCount();
    }

    /// <summary>
    /// Each material with a nonzero id allows owned divided by per-craft crafts, using integer
    /// division, and the smallest wins. That result is capped at 10. Example: 25 owned at 3 each
    /// gives 8, and 7 owned at 2 each gives 3, so the result is 3. With no materials, or none
    /// affordable, it returns 1.
    /// </summary>
    private int GetNumberOfCraftingCount()
    {
        int minVal = int.MaxValue;
        for (int i = 0; i < m_currentCraftData.materialList.Count; i++)
        {
            if (i < m_currentCraftData.materialList.Count && m_currentCraftData.materialList[i].Item1 != 0)
            {
                int needCountForCrafting = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.GetItemCount(m_currentCraftData.materialList[i].Item1) / m_currentCraftData.materialList[i].Item2;
                if(needCountForCrafting < minVal)
                {
                    minVal = needCountForCrafting;
                }
            }
        }

        if(minVal >= 10)
        {
            minVal = 10;
        }

        return ((minVal == int.MaxValue) ||(minVal == 0)) ? 1:minVal;
    }

    public void OnClickDownButton()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // Releasing the button stops the hold loop. Stopping by name works because the loop was
        // started with the string overload.
        this.StopCoroutine("autoCounting");
    }
    public void OnClickUpButton()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        this.StopCoroutine("autoCounting");
    }
    public void OnPointDownDownButton()
    {
        // At the lower bound, pressing starts nothing, so the count cannot go below 1.
        if (m_count <= 1)
            return;

        // Stopping first ensures only one counting loop runs at a time.
        this.StopCoroutine("autoCounting");
        this.StartCoroutine("autoCounting", false);
    }
    public void OnPointDownUpButton()
    {
        if (m_count >= 10)
            return;

        this.StopCoroutine("autoCounting");
        this.StartCoroutine("autoCounting", true);
    }
    /// <summary>
    /// Steps once immediately, waits 0.5 s, then steps every 0.1 s while the count is strictly
    /// between 1 and 10. Example: holding up from 1 goes to 2 at once, then 3 after 0.5 s, and
    /// stops on reaching 10.
    /// </summary>
    private IEnumerator autoCounting(bool isUp)
    {
        m_count += (isUp ? 1 : -1);
        updateCount();
        yield return new WaitForSeconds(0.5f);

        while (m_count > 1 && m_count < 10)
        {
            m_count += (isUp ? 1 : -1);
            updateCount();
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void OnClickPopupCraftButton()
    {
        PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The recipe is read again by m_craftId, so the cost and materials come from the data
        // store.
        CraftData _craftData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.CraftDataStorage.CraftDataDict[m_craftId];

        int _cost = _craftData.cost * m_count;
        bool _isEnoughtGold = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.IsEnoughGold(_cost);
        bool _isEnoughMaterials = PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ItemBag.IsEnoughMaterials(_craftData.materialList, m_count);
        // Gold is checked before materials, so when both are short only the gold alert appears.
        if (!_isEnoughtGold)
        {
            PopupViewDelegate _popup = new PopupViewDelegate();
            _popup.ButtonClicked += (int index) =>
            {
                // Button index 1 closes this popup and opens the currency UI on tab 3.
                if(index == 1)
                {
                    OnClickCloseButton();
                    UIShopCurrency _shop = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0, false) as UIShopCurrency;
                    _shop.OnTab(3);
                }
            };

            PelbeLor.Library.TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"),
                true,
                _popup);
        }
        else if (!_isEnoughMaterials)
        {
            PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmaterials"));
        }
        else
        {
            // The callback treats a null or empty error string as success.
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.CraftItem(m_craftId, m_count, (string error) =>
            {
                if (!string.IsNullOrEmpty(error))
                {
                    PelbeLor.Library.TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                        string.Format("Item crafting failed...\n(타입: {0})", error),
                        false);
                }
                else
                {
                    OnClickCloseButton();
                    PelbeLor.Library.TMonoSingleton<UIManager>.Instance.GetUI(UIType.kEquipmentLevelUp).Display(0);
                }
            });
        }
    }

    public void OnClickCloseButton()
    {
        // Removes the handler that DrawPopup added, before the base button event closes the popup.
        UIManager.materialRefresh -= new System.Action(updateCount);

        this.buttonClickEvent(0, true);
    }
}
