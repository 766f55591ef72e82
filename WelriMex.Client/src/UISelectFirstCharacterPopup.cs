/*
 * Initialises the character selection UI and, on select, logs a funnel event and reports the
 * chosen character data id as the button id.
 */
using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;
using WelriMex.Logic;

public class UISelectFirstCharacterPopup : UIPopupBase
{
	[SerializeField]
	private UICharacterSelection m_selectionUI;

	public void DrawPopup()
	{
		m_selectionUI.Initailize ();
	}

	public void OnClickSelectButton()
	{
		GoogleAnalyticsLS.LogEvent("Funnel", "Initiate", "FunnelInitiateCharacterSelect");

		buttonClickEvent( m_selectionUI.GetCurrentCharacterDataId(), true );
	}
}
