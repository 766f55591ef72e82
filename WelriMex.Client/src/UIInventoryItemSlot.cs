/*
 * One cell of the item grid. SetItem stores a ClientItem and shows its icon and count. A click
 * passes that item back through the handler given to SetSelectedEvent. The owning view compares
 * GetCurrentItem with its own selection to toggle the border.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DCClient.Data;
using PelbeLor.Library;

public class UIInventoryItemSlot : MonoBehaviour
{
    [SerializeField]
    private Image m_imageItemIcon;
    [SerializeField]
    private Text m_textItemCount;
    [SerializeField]
    private Text m_textItemCountShadow;
    [SerializeField]
    private Image m_imageEnableBorder;

    private ClientItem m_currentItem;
    private Action<ClientItem> m_selected;

    public ClientItem GetCurrentItem()
    {
        return m_currentItem;
    }

    public void SetItem(ClientItem item)
    {
        m_currentItem = item;
        // The item must be non-null. The icon sprite comes from the item's resource name through
        // CommonDCUILogic.
        setItemIcon(CommonDCUILogic.GetItemResourcePath(item.Data.resource));
        setItemCount(item.Count);
    }

    private void setItemIcon(Sprite sprite)
    {
        // The icon is enabled through the EnableSprite extension with the extra arguments true,
        // 0.8 and 1.
        m_imageItemIcon.EnableSprite(sprite, true, 0.8f, 1f);
    }

    private void setItemCount(int count)
    {
        m_textItemCount.text = count.ToString();
        m_textItemCountShadow.text = count.ToString();
    }

    public void DisplayEnableBorder(bool display)
    {
        m_imageEnableBorder.enabled = display;
    }

    public void SetSelectedEvent(Action<ClientItem> selected)
    {
        m_selected = selected;
    }

    public void OnSelectedSlot()
    {
        // With no handler set, the click is ignored.
        if (m_selected != null)
            m_selected(m_currentItem);
    }
}
