/*
 * Fills a reset prompt with a description, a localized reset label on its purchase button and the
 * price, and shows or hides itself.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIExplorationResetTicketCountView : MonoBehaviour
{
	[SerializeField]
	private Text m_textDescription;

	[SerializeField]
	private PurchaseButton m_purchaseButton;


	public void SetView(string description, int price)
	{
		m_textDescription.text = description;
		
		m_purchaseButton.SetDescription(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_reset"));
		m_purchaseButton.SetPrice(price);
	}

	public void Display(bool display)
	{
		gameObject.SetActive(display);
	}

}
