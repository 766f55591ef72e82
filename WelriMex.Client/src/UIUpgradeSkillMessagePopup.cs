/*
 * Shows the next skill level, its description and the upgrade price, and reports the user's choice
 * through the base class: cancel is index 0 and confirm is index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIUpgradeSkillMessagePopup : UIPopupBase
{ 
	[SerializeField]
	private Text			m_textNextSkillLevel		= null;
	
	[SerializeField]
	private Text			m_textNextSkillDescription	= null;
	
	[SerializeField]
	private Image			m_imageCurrencyIcon			= null;
	
	[SerializeField]
	private Text			m_textPrice					= null;

    public void DrawPopup(int nextSkillLevel, string nextSkillDescription, CurrencyType type, int price)
    {
        m_textNextSkillLevel.text = string.Format("Lv.{0}", nextSkillLevel);
        m_textNextSkillDescription.text = nextSkillDescription;
        // "n0" adds group separators and no decimals, so 12500 shows as "12,500" under an English
        // culture.
        m_textPrice.text = price.ToString("n0");
    }
	
	public void CancelButtonClicked()
	{
		buttonClickEvent(0);
	}
	
	public void OkayButtonClicked()
	{
        buttonClickEvent(1);
	}
}
