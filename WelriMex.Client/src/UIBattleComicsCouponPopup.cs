/*
 * Shows a coupon code with three buttons: copy the code to the clipboard, open an external link in
 * the browser, or close. DrawPopup has to run first, because the copy button reads the stored
 * code.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIBattleComicsCouponPopup : UIPopupBase
{ 
	[SerializeField]
	private Text m_textCoupon;
	private string m_coupon;
	
	/// <summary>
	/// The code is kept in m_coupon as well as in the label, and the copy button reads the field
	/// rather than the label.
	/// </summary>
	public void DrawPopup(string coupon)
	{
		m_coupon = coupon;
		m_textCoupon.text = coupon;
	}
	
	public void OnClickGonow()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		Application.OpenURL("https://ref.ad-brix.com/v1/referrallink?ak=YOUR_APP_KEY&ck=YOUR_CAMPAIGN_KEY");
	}

    public void OnClickCopy()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		UniClipboard.SetText(m_coupon);
        // Confirms the copy with a localized message looked up by key.
        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_clipboardcopied"));
    }
	
	public void OnClickClose()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		buttonClickEvent(0);
	}
}
