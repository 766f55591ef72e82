/*
 * Shows the materials and gold that a monster card growth step costs, and reports the player's Ok
 * or Cancel choice. DrawPopup fills the premium stone, normal stone and gold displays. Counts use
 * the n0 pattern, which adds group separators, e.g. 12345 shows as 12,345 in an English culture.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIGrowUpMonsterCardMessagePopup : UIPopupBase
{
    [SerializeField] 
    private GameObject m_objectPremiumStonUI;
    
    [SerializeField] 
    private RectTransform m_rectTransformNormalMaterials;
    
    [SerializeField]
    private Text m_textPremiumSton;
    
    [SerializeField]
    private Image m_imagePremiumSton;

    [SerializeField]
    private Text m_textNormalSton;
    
    [SerializeField]
    private Image m_imageNormalSton;

    [SerializeField]
    private Text m_textGold;

    [SerializeField]
    private Text m_textDescription;

    public void DrawPopup(string premiumResouce, int premiumSton, string normalResouce, int normalSton, int gold)
    {
        setPremiumSton(premiumResouce, premiumSton);
        setNormalSton(normalResouce, normalSton);
        setGold(gold);
    }

    private void setPremiumSton(string resource, int count)
    {
        // With no premium stones the whole premium block is hidden, and the normal materials move
        // to x = 0 while keeping their y position.
        if (count > 0)
        {
            m_textPremiumSton.text = count.ToString("n0");
            m_imagePremiumSton.EnableSprite(CommonDCUILogic.GetItemResourcePath(resource));
        }
        else
        {
            m_objectPremiumStonUI.SetActive(false);
            m_rectTransformNormalMaterials.anchoredPosition = new Vector2(0, m_rectTransformNormalMaterials.anchoredPosition.y);
        }
    }

    private void setNormalSton(string resource, int count)
    {
        m_textNormalSton.text = count.ToString("n0");
        m_imageNormalSton.EnableSprite(CommonDCUILogic.GetItemResourcePath(resource));
    }

    private void setGold(int count)
    {
        m_textGold.text = count.ToString("n0");
    }

    private void setDescription(string description)
    {
        m_textDescription.text = description;
    }

    public void CancelButtonClicked()
    {
        buttonClickEvent(UIButtonEventIndex.Cancel, true);
    }

    public void OkayButtonClicked()
    {
        buttonClickEvent(UIButtonEventIndex.Ok, true);
    }
}
