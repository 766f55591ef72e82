/*
 * Fills one mail list row from a ClientMail: message text, reward icon and amount, and a
 * remaining-time label that a one-second coroutine redraws while the object is enabled. Each
 * redraw also enables or disables the get button, depending on whether the mail has expired. A
 * click passes the index stored by SetCellIndex to the callback stored by SetGetButtonEvent. Until
 * SetMailData supplies a mail, the coroutine only waits frame by frame and draws nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using DCClient.Data;
using WelriMex.Logic;
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;


public class UIMailCell : MonoBehaviour {
	/// <summary>
	/// Called with m_cellIndex when the get button is pressed; if it is left null, GetButton does
	/// nothing.
	/// </summary>
	private Action<int> GetButtonClicked;		

	[SerializeField]
	private Image m_imageItemIcon;
	[SerializeField]
	private Text m_message;
	[SerializeField]
	private Text m_remainingTime;

	[SerializeField]
	private Text m_count;
	[SerializeField]
	private Text m_countShadow;

	[SerializeField]
	private ButtonController m_getButton;

	private int m_cellIndex;
	private ClientMail m_clientMail;

	public void SetCellIndex(int cellIndex)
	{
		m_cellIndex = cellIndex;
	}

	public void SetGetButtonEvent(Action<int> buttonEvent)
	{
		GetButtonClicked = buttonEvent;
	}

	public void SetMailData(ClientMail mail)
	{
		m_clientMail = mail;
		setMessage (mail);
		setReward (mail.RewardInfo);
		setRemainingTime (mail.ExpireDateTime);
	}

	public void SetGetButtonName(string name)
	{
		m_getButton.gameObject.name = name;
	}

	private void setMessage(ClientMail mail)
	{
		// The "n0" format adds group separators and no decimals, e.g. 12345 becomes "12,345" under
		// an English culture.
		m_count.text = mail.RewardInfo.amount.ToString ("n0");
		m_countShadow.text = mail.RewardInfo.amount.ToString ("n0");

		// When Attr is set, Message is used as a format string and Attr fills its {0} placeholder;
		// otherwise Message is shown as it is.
		if (string.IsNullOrEmpty (mail.Attr)) {
			m_message.text = string.Format ("[{0}]\n{1}", mail.Title, mail.Message);
		} else {
			m_message.text = string.Format ("[{0}]\n{1}", mail.Title, string.Format(mail.Message, mail.Attr));
		}
	}

	private void setRemainingTime(DateTime expireDateTime)
	{
		// The span is measured from the stored mail against the current UTC time, so m_clientMail
		// must already be set.
		var timeSpan = (m_clientMail.ExpireDateTime - DateTime.UtcNow);
		// Thirty or more days left shows the localized unlimited text instead of a countdown.
		if (timeSpan.TotalDays >= 30) {
			m_remainingTime.text = LogicDataManager.Instance.StringBagStorage.GetString("static_limitless");
			m_getButton.EnableButton ();
		} else if (timeSpan.TotalMinutes > 0) {
			
			// A positive span under one minute is shown as 1 minute rather than as an empty
			// string.
			if (timeSpan.TotalMinutes < 1) {
				m_remainingTime.text = string.Format("1{0}", LogicDataManager.Instance.StringBagStorage.GetString ("static_time_m"));
			} else {
				// Days, hours and minutes are joined, and each part is dropped when it is zero;
				// e.g. 1 day 0 hours 5 minutes yields "1" plus the day text, then "5" plus the
				// minute text, with no hour part.
				m_remainingTime.text = string.Format( "{0}{1}{2}",
					timeSpan.TotalDays >= 1 ? string.Format("{0}{1}", timeSpan.Days.ToString("n0"), LogicDataManager.Instance.StringBagStorage.GetString("static_time_d")) : string.Empty,
					timeSpan.Hours > 0 ? string.Format("{0}{1}", timeSpan.Hours, LogicDataManager.Instance.StringBagStorage.GetString("static_time_h")) : string.Empty,
					timeSpan.Minutes > 0 ? string.Format("{0}{1}", timeSpan.Minutes, LogicDataManager.Instance.StringBagStorage.GetString("static_time_m")) : string.Empty
				);
			}

			m_getButton.EnableButton ();
		} else {
			// A span of zero or less counts as expired: the expiry message is shown and the button
			// is disabled.
			m_remainingTime.text = LogicDataManager.Instance.StringBagStorage.GetString("message_expirepost");
			m_getButton.DisableButton ();
		}
	}

	void OnEnable()
	{
		// The loop is stopped by name before it is started, so that re-enabling the cell never
		// leaves two loops running.
		StopCoroutine ("updateRemainingTimeUI");
		StartCoroutine ("updateRemainingTimeUI");
	}

	void OnDisable()
	{
		StopCoroutine ("updateRemainingTimeUI");
	}

	private IEnumerator updateRemainingTimeUI()
	{
		var delay = new WaitForSeconds(1.0f);
		while (true) {
			// Until mail data arrives, the loop yields one frame at a time instead of waiting a
			// full second.
			if (m_clientMail == null) {
				yield return null;
			} else {
				setRemainingTime (m_clientMail.ExpireDateTime);
				yield return delay;
			}
		}
	}

	private void setReward(WelriMex.Logic.RewardInfo info)
	{
		RewardType type = (RewardType)info.rewardType;
		int typeId = (int)info.typeId;
		// The shadow is shown again on every call because the random gift branch hides it, and a
		// later reward of another type must show it again.
		m_countShadow.gameObject.SetActive(true);

		// Items and consumables take their icon from the item table; equipment, monster cards and
		// random gifts each use their own table keyed by typeId; any other type is drawn as a
		// currency sprite. Each branch uses its own scale argument.
		if (type == RewardType.kConsumable || type == RewardType.kItem) {
			var itemData = UserItemBag.GetItemData((int)info.typeId);
			m_imageItemIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(itemData.resource), true, 0.7f);
		} else if (type == RewardType.kEquipment) {
			var equipmentData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[(int)info.typeId];
			m_imageItemIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(equipmentData.resource), true, 0.7f);
		} else if (type == RewardType.kMonsterCard) {
			var monstercardData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict [typeId];
			m_imageItemIcon.EnableSprite(CommonDCUILogic.GetMonsterCardPortrait(monstercardData.portrait, monstercardData.portraitassetname), true, 0.7f);
		} else if (type == RewardType.kRandomGift) {
			var randomGiftData = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict [(int)info.typeId];
			m_imageItemIcon.EnableSprite(CommonDCUILogic.GetItemResourcePath(randomGiftData.icon), true, 1f);
			m_countShadow.gameObject.SetActive(false);
		} else {
			m_imageItemIcon.EnableSprite(CommonDCUILogic.GetCurrencySprite((uint)info.rewardType, string.Empty), true, 1.5f);
		}
	}

	/// <summary>
	/// Bound to the get button; it reports this cell's index to the stored callback.
	/// </summary>
	public void GetButton()
	{
		if (GetButtonClicked != null) {
			GetButtonClicked (m_cellIndex);
		}
	}
}
