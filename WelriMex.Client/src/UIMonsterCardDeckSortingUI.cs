using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PelbeLor.Library;

/// <summary>
/// UI for the card sorting
/// </summary>
public class UIMonsterCardDeckSortingUI : MonoBehaviour
{
    /// <summary>
    /// One entry per sorting button, in the same order as the indices passed to
    /// SetButtonBackground.
    /// </summary>
    [SerializeField]
    private List<Image> m_imageListSortingTypeButtonBackground; // sorting type button background

    [SerializeField]
    private Sprite m_spriteCurrentSortingType; // This sprite is used by the current sorting type
    [SerializeField]
    private Sprite m_spriteOtherSortingType; // This sprite is used by the other sorting types

    /// <summary>
    /// This is used by the OnClick event to set the sorting type and then update the button backgrounds
    /// </summary>
    public void SetButtonBackground(int sortingTypeIndex)
    {
        // The index matches by list position, so the Inspector order must follow the sorting type
        // order. An index outside the list range leaves every button with the normal sprite.
        for(int i = 0; i < m_imageListSortingTypeButtonBackground.Count; ++i)
        {
            // Only the current sorting type gets the highlighted background image
            m_imageListSortingTypeButtonBackground[i].EnableSprite(sortingTypeIndex == i ? m_spriteCurrentSortingType : m_spriteOtherSortingType);
        }
    }
}
