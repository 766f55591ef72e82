/*
 * Shows one item's details in a popup with two views, item information and path information, of
 * which ChangeView keeps exactly one active. SetClientItem(ClientItem, bool) must run first. It
 * builds a fresh ItemSlotController around the serialized widgets, fills name, icon and
 * background, and passes consumables on to their own overload. The equipment overload uses that
 * controller too, so callers run it after the general one. The close button steps back from the
 * path view to the item view before it closes the popup.
 */
using UnityEngine;
using System;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIItemInformationPopup : UIPopupBase
{
    [SerializeField] 
    private Image m_imageItemIcon;
    
    [SerializeField] 
    private Image m_imageSlotBackground;
    
    [SerializeField] 
    private List<Image> m_starImages;

    [SerializeField] 
    private Text m_textItemNameForEquipmentItem;
    
    [SerializeField] 
    private Text m_textItemNameForConsumableItem;
    
    [SerializeField] 
    private Image m_imageDefaultIcon;

    [SerializeField] 
    private Text m_textDefaultStatValue;
    
    [SerializeField] 
    private Image m_imageItemCountBackground;
    
    [SerializeField] 
    private Text m_textSlotItemCount;
    
    [SerializeField] 
    private Image m_imageItemLevelBackground;
    
    [SerializeField] 
    private Text m_textItemLevel;
    
    [SerializeField] 
    private Text m_textDescription1;
    
    [SerializeField] 
    private Text m_textDescription2;
    
    [SerializeField] 
    private List<Text> m_textRandomStatNames = null;
    
    [SerializeField] 
    private List<Text> m_textRandomStatValues = null;

    [SerializeField] 
    private List<GameObject> m_equipmentObjects;
    
    [SerializeField] 
    private List<GameObject> m_consumableObjects;
    
    [SerializeField] 
    private GameObject m_objectItemInformationView;
    
    [SerializeField] 
    private GameObject m_objectPathInformationView;

    /// <summary>
    /// Enabled or disabled on each draw by the useGoNowButton flag, or by scene in setGoNowButton.
    /// </summary>
    public ButtonController m_buttonPathInformation;

    private ClientItem m_currentItem;

    /// <summary>
    /// Recreated on each general SetClientItem call and null until the first one.
    /// </summary>
    private ItemSlotController m_itemSlotController;

    /// <summary>
    /// Records which view ChangeView last activated; the close button reads it.
    /// </summary>
    private bool m_isItemInformationView;
    
    public ItemSlotController ItemSlotController
    {
        get { return m_itemSlotController; }
    }

    private void initializeItemSlotController()
    {
        m_itemSlotController = new ItemSlotController();
        m_itemSlotController.SetBackgroundImage(m_imageSlotBackground);
        m_itemSlotController.SetItemIconImage(m_imageItemIcon);
        m_itemSlotController.SetStarImages(m_starImages);
        m_itemSlotController.SetItemCountText(m_textSlotItemCount);
        m_itemSlotController.SetItemCountBackgroundImage(m_imageItemCountBackground);
        m_itemSlotController.SetItemLevelText(m_textItemLevel);
        m_itemSlotController.SetItemLevelBackgroundImage(m_imageItemLevelBackground);
    }
    
    private void setGoNowButton()
    {
        // The button is usable only in the main scene.
        if (TMonoSingleton<SceneManager>.Instance.CurrentScene == SceneType.kMain)
        {
            m_buttonPathInformation.EnableButton();
        }
        else
        {
            m_buttonPathInformation.DisableButton();
        }
    }

    public void SetClientItem(ClientItem item, bool useGoNowButton)
    {
        initializeItemSlotController();
        m_currentItem = item;
        // Grade 0 here; the equipment overload sets the name again from the equipment data.
        setItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(item.Data.name), 0);
        ChangeView(true);
        m_itemSlotController.ItemIcon(item, 1f, ItemSlotController.EmptyItemSlotIconType.None);
        m_itemSlotController.SlotBackground(item, false);

        // The cast selects the ConsumableItem overload. Equipment items are not routed onward
        // here, so their overload is called separately.
        if (item is ConsumableItem)
        {
            SetClientItem(item as ConsumableItem);
        }

        if (useGoNowButton)
        {
            m_buttonPathInformation.EnableButton();
        }
        else
        {
            m_buttonPathInformation.DisableButton();
        }
    }
    
    public void SetClientItem(EquipmentItem item)
    {
        // Equipment shows a level instead of a count and leaves both descriptions empty. It also
        // switches the equipment widgets on and the consumable widgets off.
        m_itemSlotController.RemoveItemCountUI();
        m_itemSlotController.ItemLevel(item.ShowingLevel);
        setItemName(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(item.EquipmentData.name), item.EquipmentData.grade);

        setDescription(string.Empty, string.Empty);

        enableEquipmentObjects(true);
        enableConsumableObjects(false);
    }

    public void SetClientItem(ConsumableItem item)
    {
        // Consumables show their count, drop the grade and level UI, and put the data description
        // in the first description line.
        m_itemSlotController.ItemCount(item.Count);
        m_itemSlotController.RemoveGradeUI();
        m_itemSlotController.RemoveLevelUI();

        setDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(item.Data.desc), string.Empty);

        enableEquipmentObjects(false);
        enableConsumableObjects(true);
    }
    
    private void enableEquipmentObjects(bool enable)
    {
        for (int i = 0; i < m_equipmentObjects.Count; i++)
        {
            m_equipmentObjects[i].SetActive(enable);
        }
    }    
    
    private void enableConsumableObjects(bool enable)
    {
        for (int i = 0; i < m_consumableObjects.Count; i++)
        {
            m_consumableObjects[i].SetActive(enable);
        }
    }
    
    private void setItemName(string name, int grade)
    {
        m_textItemNameForEquipmentItem.text = name;
        m_textItemNameForConsumableItem.text = name;
    }
    
    private void setDescription(string description1, string description2)
    {
        m_textDescription1.text = description1;
        m_textDescription2.text = description2;
    }

    public void OnClickPathInformationButton()
    {
        ChangeView(false);
    }

    public void OnClickCloseButton()
    {
        // Cancel closes the popup only from the item view; from the path view the button returns
        // to the item view.
        if (m_isItemInformationView)
        {
            buttonClickEvent(UIButtonEventIndex.Cancel, true);
        }
        else
        {
            ChangeView(true);
        }
    }

    private void ChangeView(bool itemInformationView)
    {
        m_isItemInformationView = itemInformationView;
        m_objectItemInformationView.SetActive(itemInformationView);
        m_objectPathInformationView.SetActive(!itemInformationView);
    }
}
