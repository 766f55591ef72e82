/*
 * Highlights the sorting button whose list position equals the numeric value of the chosen sorting
 * type. For a value of 2, the third background gets the current sprite and all others get the
 * other sprite.
 */
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIMonsterCardSortingUI : MonoBehaviour
{
    [SerializeField]
    private List<Image> m_imageListSortingTypeButtonBackground;

    [SerializeField]
    private Sprite m_spriteCurrentSortingType;
    [SerializeField]
    private Sprite m_spriteOtherSortingType;

    public void SetButtonBackground(UIMonsterCard.SortingType sortingType)
    {
        int type = (int) sortingType;
        for (int i = 0; i < m_imageListSortingTypeButtonBackground.Count; ++i)
        {
            m_imageListSortingTypeButtonBackground[i].EnableSprite(type == i ? m_spriteCurrentSortingType : m_spriteOtherSortingType);
        }
    }
}
