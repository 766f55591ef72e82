/*
 * Shows the user's new level next to max energy and card cost before and after levelling, read
 * from the account data for the previous level and the new one. Each value is written to a main
 * label and a matching shadow label, which always get the same text. The close button reports
 * index 0 and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIUserLevelUpPopup : UIPopupBase
{
	[SerializeField]
	private Text			m_textUserLevel				= null;
	
	[SerializeField]
	private Text			m_textUserLevelShadow		= null;
	
	[SerializeField]
	private Text			m_textBeforeMaxEnergy		= null;
	
	[SerializeField]
	private Text			m_textBeforeMaxEnergyShadow	= null;
	
	[SerializeField]
	private Text			m_textCurrentMaxEnergy		= null;
	
	[SerializeField]
	private Text			m_textCurrentMaxEnergyShadow= null;
	
	[SerializeField]
	private Text			m_textBeforeCardCost		= null;
	
	[SerializeField]
	private Text			m_textBeforeCardCostShadow	= null;
	
	[SerializeField]
	private Text			m_textCurrentCardCost		= null;
	
	[SerializeField]
	private Text			m_textCurrentCardCostShadow	= null;
	
	public void DrawPopup(int level)
	{
		// Entries for both level - 1 and level must exist: level 5 reads entries 4 and 5, so level
		// 1 needs an entry keyed 0.
		AccountData before		= TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[level - 1];
		AccountData current		= TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[level];
		
		setLevel(level);
		setMaxEnergy(before.energy, current.energy);
		setCardCost(before.card_cost, current.card_cost);
	}
	
	private void setLevel(int level)
	{
		m_textUserLevel.text = level.ToString();
		m_textUserLevelShadow.text = level.ToString();
	}
	
	/// <summary>
	/// The first argument fills the "before" labels and the second fills the "current" ones;
	/// swapping them would show the change reversed.
	/// </summary>
	private void setMaxEnergy(int before, int current)
	{
		m_textBeforeMaxEnergy.text = before.ToString();
		m_textBeforeMaxEnergyShadow.text = before.ToString();
		m_textCurrentMaxEnergy.text = current.ToString();
		m_textCurrentMaxEnergyShadow.text = current.ToString();
	}
	
	private void setCardCost(int before, int current)
	{
		m_textBeforeCardCost.text = before.ToString();
		m_textBeforeCardCostShadow.text = before.ToString();
		m_textCurrentCardCost.text = current.ToString();
		m_textCurrentCardCostShadow.text = current.ToString();
	}
	
	public void OnClickCloseButton()
	{
		buttonClickEvent(0);
	}
}
