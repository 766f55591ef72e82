/*
 * Shows reward information for one ranking content type through a viewer, sets a description text,
 * and reports id 0 through buttonClickEvent on cancel.
 */
using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;
using WelriMex.Logic;

public class UIRankingRewardPopup : UIPopupBase
{
	[SerializeField]
	private UIInfiniteDungeonRewardInformationViewer m_view;
	[SerializeField]
	private Text m_textDescription;
	
	public void DrawPopup(int rankingContentsTypeId, string description)
	{
		m_view.SetRewardInformation (rankingContentsTypeId);
		m_textDescription.text = description;
		m_view.Display (true);
	}
	
	public void CancelButtonClicked()
	{
		buttonClickEvent(0, true);
	}
}
