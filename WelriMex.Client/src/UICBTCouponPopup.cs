/*
 * Collects a phone number and a consent checkbox, validates both, then sends a coupon registration
 * request carrying the device ID and the number. OkayButtonClicked checks the number's format
 * first and consent second, showing an alert for whichever check fails. Only when both pass does
 * it call requestRegisterCBTCoupon, whose success callback closes the popup and shows a completion
 * alert.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using NorreNor;
using PelbeLor.Library;

public class UICBTCouponPopup : UIPopupBase
{ 
	[SerializeField]
	private InputField			m_inputFieldPhoneNumber;
	
	[SerializeField]
	private Image				m_imageCheckMark;
	
	private bool				m_onChecked = false;
	
	/// <summary>
	/// Consent goes back to unchecked every time the popup is drawn, so it must be ticked again.
	/// </summary>
	public void DrawPopup()
	{
		m_onChecked = false;
		m_imageCheckMark.enabled = m_onChecked;
	}
	
	/// <summary>
	/// CheckBox 버튼을 누를 때
	/// </summary>
	public void OnClickCheckboxButton()
	{
		m_onChecked = !m_onChecked;
		m_imageCheckMark.enabled = m_onChecked;
	}

	/// <summary>
	/// 다양한_아이템_선물받자_클릭_이벤트_바로가기_버튼 누르기
	/// </summary>
	public void OnClickDisplayWebButton()
	{
		const string liveOpsBannerKey = "cbtcouponkey";
		IgaworksUnityPluginAOS.LiveOps.showPopUp(liveOpsBannerKey);
	}
	
	/// <summary>
	/// Cancel button clicked.
	/// </summary>
	public void CancelButtonClicked()
	{
		buttonClickEvent(0);
	}
	
	/// <summary>
	/// Okay button clicked.
	/// </summary>
	public void OkayButtonClicked()
	{
		if (allowPhoneNumber(m_inputFieldPhoneNumber.text))
		{
			if (m_onChecked)
			{
				requestRegisterCBTCoupon(m_inputFieldPhoneNumber.text, () =>
                {
					buttonClickEvent(0);
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
						"정상적으로 CBT쿠폰 신청이 완료되었습니다.",
						false);
                });
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
					"쿠폰 수령 관련 개인정보 이용에 동의 해주세요.",
					false);
			}
		}
		else
		{
			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
				"정확한 핸드폰 번호를 입력해주세요.",
				false);
		}
	}
	
	/// <summary>
	/// Allows the phone number.
	/// </summary>
	/// <returns><c>true</c>, if phone number was alloweded, <c>false</c> otherwise.</returns>
	/// <param name="phoneNumberString">Phone number.</param>
	private bool allowPhoneNumber(string phoneNumberString)
	{
		// The pattern is anchored at the start but not at the end, so the length test below caps
		// the input: "01012345678" (11 chars) passes both tests, "010123456789" matches the
		// pattern but fails on length, and "0101234567" fails the pattern.
		const string phoneNumberPattern = @"^(010|011|016|017|018|019)\d{8}";
		
		bool isRightFormat = Regex.IsMatch(phoneNumberString,phoneNumberPattern);
		bool isRightLength = !(phoneNumberString.Length > 11);
		
		return isRightFormat && isRightLength;
	}

	private void requestRegisterCBTCoupon(string phoneNumber, Action taskDone)
	{
		UIIndicator.Display(true);

        CBTCouponRequest req = new CBTCouponRequest();
        // Hyphens are stripped from the device identifier before it is sent.
        req.deviceId = SystemInfo.deviceUniqueIdentifier.ToString().Replace("-","");
		req.phone = phoneNumber;
        TMonoSingleton<NetworkManager>.Instance.RequestMessage<CBTCouponRequest>(req, () =>
            {
                // On success a local flag is written to PlayerPrefs, then taskDone runs, and only
                // after that is the loading indicator hidden.
                PlayerPrefs.SetString("inputcbtcouponfinished", "done");

                if (taskDone != null)
                {
                    taskDone();
                }

                UIIndicator.Display(false);
            }, (error) =>
            {

                // On error only the indicator is hidden; the popup stays open and no alert is
                // shown.
                UIIndicator.Display(false);
                
            });
	}
}
