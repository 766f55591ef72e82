/*
 * Shows the details of one ClientItem, namely its icon, localized name and description, and owned
 * count. It keeps the item and a use count that other code reads through the getters. The use
 * button appears only for consumable items.
 */
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIInventoryDetailView : MonoBehaviour
{
    #region inspector variables
    [SerializeField]
    private Image m_imageItemIcon;

    [SerializeField]
    private Text m_textItemName;
    [SerializeField]
    private Text m_textItemNameShadow;
    [SerializeField]
    private Text m_textItemDescription;
    [SerializeField]
    private Text m_textItemCount;
    [SerializeField]
    private Text m_textItemCountShadow;

    [SerializeField]
    private Text m_textCounting;        // 아이템 사용 갯수
    [SerializeField]
    private Text m_textCountingShadow;  // 아이템 사용 갯수 shadow

    [SerializeField]
    private Image m_imageDownButton;
    [SerializeField]
    private Sprite m_spriteEnableDownButton;
    [SerializeField]
    private Sprite m_spriteDisableDownButton;

    [SerializeField]
    private Image m_imageUpButton;
    [SerializeField]
    private Sprite m_spriteEnableUpButton;
    [SerializeField]
    private Sprite m_spriteDisableUpButton;

    [SerializeField]
    private GameObject m_objectUseButton;
    #endregion inspector variables

    #region member variables
    // 사용할 아이템 개수
    int m_counting = 0;
    // 현재 아이템
    ClientItem m_currentItem = null;
    #endregion member variables

    #region member functions

    public int GetCurrentCountingNumber()
    {
        return m_counting;
    }

    public ClientItem GetCurrentItem()
    {
        return m_currentItem;
    }

    /// <summary>
    /// The item must be non-null since its data is read at once; each call resets the use count, so
    /// switching items never carries a count over.
    /// </summary>
    public void SetItem(ClientItem item)
    {
        m_currentItem = item;
        m_counting = 1; // 초기 카운팅 값은 항상 1

        setItemIcon(CommonDCUILogic.GetItemResourcePath(item.Data.resource));
        setItemCount(item.Count);
        setItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(item.Data.name));
        setItemDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(item.Data.desc));
        // The use button is a whole GameObject toggled active, so any item that is not a
        // ConsumableItem shows its details with the button gone.
        enableUseButton(item is ConsumableItem);
    }

    private void enableUseButton(bool enable)
    {
        m_objectUseButton.SetActive(enable);
    }

    void setItemIcon(Sprite sprite)
    {
        m_imageItemIcon.EnableSprite(sprite, true, 0.8f);
    }

    /// <summary>
    /// Count and name are written to both a text and its shadow copy so the two match.
    /// </summary>
    void setItemCount(int count)
    {
        m_textItemCount.text = count.ToString();
        m_textItemCountShadow.text = count.ToString();
    }

    void setItemName(string name)
    {
        m_textItemName.text = name;
        m_textItemNameShadow.text = name;
    }

    void setItemDescription(string description)
    {
        m_textItemDescription.text = description;
    }
    #endregion member functions
}
