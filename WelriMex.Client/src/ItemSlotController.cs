/*
 * Drives the widgets of one inventory item slot, which the owner assigns through the Set methods
 * before calling any display method, because most display methods use their widget without a null
 * check. Display methods show or hide level, count, icon, grade stars, border, background and a
 * corner mark from a ClientItem or ItemData. Sprites for borders, backgrounds, marks and
 * empty-slot placeholders come from one ItemSlotSpritePack, loaded lazily and kept per controller.
 * The new, recommend and upgrade marks share one image and so replace each other.
 */
using DCClient.Data;
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemSlotController
{
    /// <summary>
    /// Picks a placeholder icon for a slot with no item; values are None 0, Sword 1, Shield 2 and
    /// Count 3, and Count has no case in ItemIconForData, so it hides the icon.
    /// </summary>
    public enum EmptyItemSlotIconType
    {
        None = 0,
        Sword = 1,
        Shield,
        Count,
    }

    #region member variables

    private Text m_textItemLevel;
    private Image m_imageItemLevelBackground;
    private Text m_textItemCount;
    private Image m_imageItemCountBackground;

    private Image m_imageItemIcon;
    private List<Image> m_imageStars;
    private Image m_imageNewMark;
    private Image m_imageSlotBorder;
    private Image m_imageSlotEmptyBorder;
    private Image m_imageEnableBorder;
    private Image m_imageBackground;
    #endregion member variables

    #region member function
    public void SetItemLevelText(Text text)
    {
        m_textItemLevel = text;
    }
    public void SetItemLevelBackgroundImage(Image image)
    {
        m_imageItemLevelBackground = image;
    }
    public void SetItemCountText(Text text)
    {
        m_textItemCount = text;
    }
    public void SetItemCountBackgroundImage(Image image)
    {
        m_imageItemCountBackground = image;
    }

    public void SetItemIconImage(Image image)
    {
        m_imageItemIcon = image;
    }
    public void SetStarImages(List<Image> images)
    {
        m_imageStars = images;
    }
    public void SetNewMarkImage(Image image)
    {
        m_imageNewMark = image;
    }
    public void SetSlotBorderImage(Image image)
    {
        m_imageSlotBorder = image;
    }
    public void SetSlotEmptyBorderImage(Image image)
    {
        m_imageSlotEmptyBorder = image;
    }
    public void SetEnableBorderImage(Image image)
    {
        m_imageEnableBorder = image;
    }
    public void SetBackgroundImage(Image image)
    {
        m_imageBackground = image;
    }
    /// <summary>
    /// Shows the level as plain digits, e.g. 12 becomes "12"; the level text must already be
    /// assigned, while the background image is optional and skipped when null.
    /// </summary>
    public void ItemLevel(int level)
    {
        m_textItemLevel.text = level.ToString();
        m_textItemLevel.enabled = true;

        if (null != m_imageItemLevelBackground)
        {
            m_imageItemLevelBackground.enabled = true;
        }
    }
    public void RemoveLevelUI()
    {
        m_textItemLevel.text = string.Empty;
        m_textItemLevel.enabled = false;

        if (null != m_imageItemLevelBackground)
        {
            m_imageItemLevelBackground.enabled = false;
        }
    }
    /// <summary>
    /// Unlike the level display, both the count text and its background are required here and in
    /// RemoveItemCountUI, since neither is null-checked.
    /// </summary>
    public void ItemCount(int count)
    {
        m_textItemCount.text = count.ToString();
        m_imageItemCountBackground.enabled = true;
        m_textItemCount.enabled = true;
    }

    public void RemoveItemCountUI()
    {
        m_imageItemCountBackground.enabled = false;
        m_textItemCount.enabled = false;
    }

    /// <summary>
    /// With an item, its data is drawn at the given scale; with no item and a placeholder type such
    /// as Sword, ItemIconForData draws the sword icon at scale 1 and ignores size; with no item and
    /// None, the icon is hidden.
    /// </summary>
    public void ItemIcon(ClientItem item = null, float size = 0.7f, EmptyItemSlotIconType emptyItemSlotIconType = EmptyItemSlotIconType.None)
    {
        if (null != item)
        {
            ItemIconForData(item.Data, size, emptyItemSlotIconType);
        }
        else
        {
            if(EmptyItemSlotIconType.None != emptyItemSlotIconType)
            {
                ItemIconForData(null, size, emptyItemSlotIconType);
            }
            else
            {
                m_imageItemIcon.DisableSprite();
            }
        }
    }
    public void ItemIconForData(ItemData data, float size, EmptyItemSlotIconType emptyItemSlotIconType)
    {
        if (null != data)
        {
            m_imageItemIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(data.resource), true, size);
        }
        else
        {
            if (EmptyItemSlotIconType.None != emptyItemSlotIconType)
            {
                switch (emptyItemSlotIconType)
                {
                    case EmptyItemSlotIconType.Sword:
                        m_imageItemIcon.EnableSprite(ItemSlotSpritePack.icon_sword, true, 1f);
                        break;

                    case EmptyItemSlotIconType.Shield:
                        m_imageItemIcon.EnableSprite(ItemSlotSpritePack.icon_shield, true, 1f);
                        break;

                    default:
                        m_imageItemIcon.DisableSprite();
                        break;
                }
            }
            else
            {
                m_imageItemIcon.DisableSprite();
            }
        }
    }

    /// <summary>
    /// Turns on the first grade stars and hides the rest: with five star images and grade 3,
    /// indices 0 to 2 are active and 3 and 4 hidden; grade 0 or below hides all, and a grade above
    /// the star count shows all.
    /// </summary>
    public void ItemGrade(int grade)
    {
        for (int index = 0; index < m_imageStars.Count; ++index)
        {
            m_imageStars[index].gameObject.SetActive(index < grade);
        }
    }
    public void RemoveGradeUI()
    {
        for (int index = 0; index < m_imageStars.Count; ++index)
        {
            m_imageStars[index].gameObject.SetActive(false);
        }
    }

    public void EnableSlot()
    {
        m_imageEnableBorder.enabled = true;
    }

    public void DisableSlot()
    {
        m_imageEnableBorder.enabled = false;
    }
    #endregion member function

    public ItemSlotSpritePack m_itemSlotSpritePack;

    /// <summary>
    /// Loads the sprite pack prefab through ResourceManager on first access and caches it in the
    /// public field, so a pack assigned to that field beforehand is used without loading.
    /// </summary>
    public ItemSlotSpritePack ItemSlotSpritePack
    {
        get
        {
            if(null == m_itemSlotSpritePack)
            {
                m_itemSlotSpritePack = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>("Prefabs/ItemSlotBorder/ItemSlotSpritePack").GetComponent<ItemSlotSpritePack>();
            }

            return m_itemSlotSpritePack;
        }
    }

    /// <summary>
    /// An item shows the filled border and hides the empty-slot border; no item does the reverse,
    /// so this method leaves exactly one of the two enabled.
    /// </summary>
    public void SlotBorder(ClientItem item, bool useDefaultBorderSprite = true)
    {
        if (null != item)
        {
            m_imageSlotBorder.EnableSprite(ItemSlotSpritePack.inven_top_itemslot, false);
            m_imageSlotEmptyBorder.DisableSprite();
        }
        else
        {
            m_imageSlotBorder.DisableSprite();
            m_imageSlotEmptyBorder.EnableSprite(ItemSlotSpritePack.inven_itemslot_empty, false);
        }
    }
    /// <summary>
    /// Uses only the main border image for both cases, choosing the filled or empty sprite by
    /// whether data is null, and leaves the empty-border image untouched.
    /// </summary>
    public void SlotBorderForData(ItemData data)
    {
        Sprite sprite = (null != data) ? ItemSlotSpritePack.inven_top_itemslot : ItemSlotSpritePack.inven_itemslot_empty;
        m_imageSlotBorder.EnableSprite(sprite, false);
    }

    public void SlotBackground(ClientItem item, bool notUsed = false)
    {
        if (null == item)
        {
            m_imageBackground.sprite = ItemSlotSpritePack.inven_bg_itemslot_empty;
        }
        else
        {
            m_imageBackground.sprite = ItemSlotSpritePack.inven_top_brown1;
        }
    }

    public void DefaultSlotBackground()
    {
        m_imageBackground.sprite = ItemSlotSpritePack.inven_top_brown1;
    }

    /// <summary>
    /// Hiding without isForce works only while the image still shows the new-item sprite, so a
    /// recommend or upgrade mark set later on the same image survives a plain EnableNewMark(false).
    /// </summary>
    public void EnableNewMark(bool enable, bool isForce = false)
    {
        if (enable)
        {
            m_imageNewMark.EnableSprite(ItemSlotSpritePack.new_item, true, 1f);
            m_imageNewMark.enabled = true;
        }
        else if (isForce || (m_imageNewMark.sprite == ItemSlotSpritePack.new_item))
        {
            m_imageNewMark.enabled = false;
        }
    }

    public void ChangeRecommendMark()
    {
        m_imageNewMark.EnableSprite(ItemSlotSpritePack.inven_recommend, true, 1f);
        m_imageNewMark.enabled = true;
    }
    public void ChangeUpgradeMark()
    {
        m_imageNewMark.EnableSprite(ItemSlotSpritePack.inven_upgrade, true, 1f);
        m_imageNewMark.enabled = true;
    }
}
