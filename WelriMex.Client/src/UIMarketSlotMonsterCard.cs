/*
 * Draws one monster card slot in a market list from its card data and can gray it out by swapping
 * a material onto every image.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMarketSlotMonsterCard : MonoBehaviour {
    [SerializeField]
    Image m_imageSymbolBackground;
    [SerializeField]
    Image m_imageSymbolMark;
    [SerializeField]
    Image m_imageGradeIcon;
    [SerializeField]
    Image m_imageBorder;
    [SerializeField]
    Image m_imagePortrait;
    [SerializeField]
    Image m_imageCost;
    [SerializeField]
    Text m_textCost;
    [SerializeField]
    Text m_textCostShadow;
    [SerializeField]
    Material m_materialForGrayscale;

    [SerializeField]
    List<Sprite> m_spriteListSymbolMark;
    [SerializeField]
    List<Sprite> m_spriteGradeIcon;

    public void Display(bool display) {
        gameObject.SetActive(display);
    }

    public void SetMonsterCardInfo(MonsterCardData data) {
        m_imagePortrait.EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(data.portrait, data.portraitassetname));

        // Symbol and base grade are 1-based here: symbol 1 picks the first sprite, and a value of
        // 0 or past the list's end would throw.
        m_imageSymbolMark.EnableSprite(m_spriteListSymbolMark[data.symbol - 1], true);
        m_imageGradeIcon.EnableSprite(m_spriteGradeIcon[data.base_grade - 1], true);

        // The cost is read from gradeData using base_grade itself as the index or key, not
        // base_grade minus one.
        int cost = data.gradeData[data.base_grade].cost;

        m_textCost.text = cost.ToString();
        m_textCostShadow.text = cost.ToString();
    }

    public void SetGrayscale(bool grayscale) {
        if(grayscale == true) {
            m_imageSymbolBackground.material = m_materialForGrayscale;
            m_imageSymbolMark.material = m_materialForGrayscale;
            m_imageGradeIcon.material = m_materialForGrayscale;
            m_imageBorder.material = m_materialForGrayscale;
            m_imagePortrait.material = m_materialForGrayscale;
            m_imageCost.material = m_materialForGrayscale;
            // Only the main cost text is dimmed to 0.8 gray; the shadow text keeps its color.
            m_textCost.color = new Color(0.8f, 0.8f, 0.8f);
        } else {
            // A null material makes each image go back to the default UI material.
            m_imageSymbolBackground.material = null;
            m_imageSymbolMark.material = null;
            m_imageGradeIcon.material = null;
            m_imageBorder.material = null;
            m_imagePortrait.material = null;
            m_imageCost.material = null;
            m_textCost.color = Color.white;
        }
    }
}
