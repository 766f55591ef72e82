/*
 * Shows the non-equipment items as a pooled list of slots under a scroll rect, with a detail panel
 * and a quantity counter for selling. refreshInventory grows the pool to the item count, fills and
 * activates the needed slots and hides the rest, and Refresh then selects the first item. The
 * counter stays between 1 and the selected item's count and steps through press-and-hold
 * coroutines. After a sale, either the whole list is refreshed or only the one slot is redrawn,
 * depending on whether the stack was used up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DCClient.Data;
using PelbeLor.Library;

public class UIInventoryItemView : MonoBehaviour
{
    [SerializeField]
    private ScrollRect m_scrollRect;
    [SerializeField]
    private GameObject m_itemCellObject;
    [SerializeField]
    private GameObject m_objectDefaultUI;
    [SerializeField]
    private GameObject m_objectEmptyUI;

    private ClientItem m_currentItem;
    private List<ClientItem> m_inventoryItems;

    /// <summary>
    /// The pool only grows; slots beyond the current item count are hidden rather than destroyed.
    /// </summary>
    private List<UIInventoryItemSlot> m_slots = new List<UIInventoryItemSlot>();

    [SerializeField]
    private Image m_imageItem;
    [SerializeField]
    private Text m_textItemCount;
    [SerializeField]
    private Text m_textItemCountShadow;
    [SerializeField]
    private Text m_textItemName;
    [SerializeField]
    private Text m_textItemNameShadow;
    [SerializeField]
    private Text m_textItemDescription;
    [SerializeField]
    private Text m_textCounting;
    [SerializeField]
    private Text m_textCountingShadow;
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

    private int m_counting;

    public void Initialize()
    {
        m_counting = 1;
    }

    public void Refresh()
    {
        refreshInventory();
        // With no items, nothing is selected and m_currentItem stays null.
        if (m_inventoryItems.Count > 0)
            onSelectedInventoryItemSlot(m_inventoryItems[0]);
    }

    private void refreshInventory()
    {
        m_currentItem = null;
        m_inventoryItems = TMonoSingleton<UserManager>.Instance.ItemBag.InventoryItems;

        bool isEmptyItems = m_inventoryItems.Count <= 0;
        generateInventoryItemSlots(m_inventoryItems.Count);

        for (int i = 0; i < m_slots.Count; ++i)
        {
            if (i < m_inventoryItems.Count)
            {
                m_slots[i].SetItem(m_inventoryItems[i]);
                m_slots[i].SetSelectedEvent(onSelectedInventoryItemSlot);
                m_slots[i].gameObject.SetActive(true);
            }
            else
            {
                m_slots[i].gameObject.SetActive(false);
            }
        }

        m_objectDefaultUI.SetActive(isEmptyItems == false);
        m_objectEmptyUI.SetActive(isEmptyItems);
    }

    private void generateInventoryItemSlots(int requireCount)
    {
        // Only the shortfall is created. With 8 slots and 5 items the value is -3 and the loop
        // does not run; with 5 slots and 8 items, 3 slots are added.
        requireCount -= m_slots.Count;
        for (int i = 0; i < requireCount; ++i)
        {
            m_slots.Add(InstantiationHelper.Instantiate<UIInventoryItemSlot>(m_itemCellObject, m_scrollRect.content));
        }
    }

    private void onSelectedInventoryItemSlot(ClientItem item)
    {
        // The counter resets to 1 only when a different item is picked, so reselecting the same
        // item keeps the chosen quantity.
        if (item != m_currentItem)
            m_counting = 1;

        m_currentItem = item;

        displayInventoryItemEnableBorder(item);
        updateItemInformation();
        updateCountingText();
    }

    private void displayInventoryItemEnableBorder(ClientItem selectedItem)
    {
        for (int i = 0; i < m_slots.Count; ++i)
        {
            // Slots are matched by reference to the selected item to decide which border is shown.
            m_slots[i].DisplayEnableBorder(m_slots[i].GetCurrentItem() == selectedItem);
        }
    }

    private void updateItemInformation()
    {
        setItemImage(CommonDCUILogic.GetItemResourcePath(m_currentItem.Data.resource));
        setItemName(LogicDataManager.Instance.StringBagStorage.GetString(m_currentItem.Data.name));
        setItemDescription(LogicDataManager.Instance.StringBagStorage.GetString(m_currentItem.Data.desc));
        setItemCount(m_currentItem.Count);
    }

    private void setItemImage(Sprite sprite)
    {
        m_imageItem.EnableSprite(sprite, true, 0.75f, 1f);
    }

    private void setItemName(string name)
    {
        m_textItemName.text = name;
        m_textItemNameShadow.text = name;
    }

    private void setItemDescription(string description)
    {
        m_textItemDescription.text = description;
    }

    private void setItemCount(int count)
    {
        m_textItemCount.text = count.ToString();
        m_textItemCountShadow.text = count.ToString();
    }

    private void updateCountingText()
    {
        m_textCounting.text = m_counting.ToString();
        m_textCountingShadow.text = m_counting.ToString();

        setArrowButtons();
    }

    private void setArrowButtons()
    {
        m_imageDownButton.EnableSprite(m_counting > 1 ? m_spriteEnableDownButton : m_spriteDisableDownButton);
        // Down is enabled above 1 and up below the item count; both arrows depend on m_currentItem
        // being set.
        m_imageUpButton.EnableSprite(m_counting < m_currentItem.Count ? m_spriteEnableUpButton : m_spriteDisableUpButton);
    }

    public void OnClickMaxButton()
    {
        m_counting = m_currentItem.Count;
        updateCountingText();
    }

    public void OnPointDownDownButton()
    {
        if (m_counting <=1)
            return;

        // StopCoroutine with a string stops only coroutines started by name, which is why the
        // coroutine is started by its name here too.
        this.StopCoroutine("autoCounting");
        this.StartCoroutine("autoCounting", false);
    }

    public void OnPointDownUpButton()
    {
        if (m_counting >= m_currentItem.Count)
            return;

        this.StopCoroutine("autoCounting");
        this.StartCoroutine("autoCounting", true);
    }

    private IEnumerator autoCounting(bool isUp)
    {
        // One step happens at once, then after 0.5 seconds one step every 0.1 seconds. After
        // roughly two seconds of repeats, each step becomes 10, clamped to 1 and the item count.
        // The loop ends when the counter reaches either end.
        m_counting += (isUp ? 1 : -1);
        updateCountingText();

        // 이벤트 시작 딜레이
        yield return new WaitForSeconds(0.5f);

        // 자동으로 숫자 증가감소
        float fastCountingDelay = 2.0f;
        while (m_counting > 1 && m_counting < m_currentItem.Count)
        {
            if (fastCountingDelay < 0.0f)
                m_counting = Mathf.Clamp((isUp ? m_counting + 10 : m_counting - 10), 1, m_currentItem.Count);
            else
                m_counting += (isUp ? 1 : -1);
            updateCountingText();
            yield return new WaitForSeconds(0.1f);
            fastCountingDelay -= 0.1f;
        }
    }

    public void OnClickDownButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // Releasing the button stops the hold; the steps already made are kept.
        this.StopCoroutine("autoCounting");
    }

    public void OnClickUpButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        this.StopCoroutine("autoCounting");
    }

    public void OnClickSellButton()
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        PopupViewDelegate newPopupDelegate = new PopupViewDelegate();
        newPopupDelegate.ButtonClicked += (int buttonIndex) =>
        {
            if (buttonIndex == 1)
            {
                // Both values are taken before the request: selling the whole stack removes the
                // item from the list, and the slot index would otherwise be lost.
                bool shouldRefreshView = m_currentItem.Count == m_counting;
                int selectedSlotIndex = getCurrentSelectedSlotIndex();

                TMonoSingleton<UserManager>.Instance.SellItem(m_currentItem.DataId, m_counting, (string error, int earnedGold) =>
                {
                    if (!string.IsNullOrEmpty(error))
                        return;

                    if (shouldRefreshView)
                    {
                        refreshInventory();
                        // Walks back from the old index to the nearest item that still exists. For
                        // example, selling the whole stack at index 4 of 5 items selects index 3
                        // of the remaining 4.
                        for (int i = selectedSlotIndex; i >= 0; --i)
                        {
                            if (i < m_inventoryItems.Count)
                            {
                                onSelectedInventoryItemSlot(m_inventoryItems[i]);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // On a partial sale, the same ClientItem is redrawn in its slot. The
                        // counter is then lowered if it now exceeds the remaining count.
                        m_slots[selectedSlotIndex].SetItem(m_currentItem);
                        setItemCount(m_currentItem.Count);
                        updateCountingText();
                        if (m_currentItem.Count < m_counting)
                        {
                            m_counting = m_currentItem.Count;
                            updateCountingText();
                        }
                    }

                    UIDescriptionText.Instance.AddMessage(
                        string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_earnedgoldstringformat"), earnedGold));
                });
            }
        };
        
        // The confirmation text is formatted with the item name, the quantity and a total of unit
        // price times quantity.
        UIManager.Instance.PopupController.DisplayAlertPopup(
            string.Format(LogicDataManager.Instance.StringBagStorage.GetString("message_sellitem"), 
            LogicDataManager.Instance.StringBagStorage.GetString(m_currentItem.Data.name),
            m_counting, m_currentItem.Data.price * m_counting),
            true,
            newPopupDelegate);
    }

    private int getCurrentSelectedSlotIndex()
    {
        for (int i = 0; i < m_slots.Count; ++i)
        {
            if (m_slots[i].GetCurrentItem() == m_currentItem)
                return i;
        }

        // Returns 0 when no slot holds the current item.
        return 0;
    }
}
