/*
 * Code elsewhere reads the current settings from the static fields. DrawPopup copies those fields
 * and OptionManager's sound flag onto the toggles. CloseButtonClicked copies the toggles back,
 * stores each value as 1 or 0 under its PlayerPrefs key, and saves. If InitailizeDefaultValue has
 * not run before DrawPopup, the toggles show the field initializers: all-notification and both
 * vibrations on, and every notification type off, since a new bool array starts false.
 */
using UnityEngine;
using UnityEngine.UI;
using PelbeLor.Library;

/// <summary>
/// Settings popup: notification switches (all, and one per local notification type), the two
/// vibrations and the sound (OptionManager.SoundEnable). The values live in PlayerPrefs and are read
/// into the static fields at start-up by InitailizeDefaultValue; the toggles write them back when
/// the popup is closed.
/// </summary>
public class UISettingsPopup : UIPopupBase
{
	public static bool AllNotification = true;
	/// <summary>
	/// Holds one entry per LocalNotificationType below Count. m_toggleNotifications needs at least
	/// this many toggles, with toggle i for type i, or the loops in DrawPopup and
	/// CloseButtonClicked go out of range.
	/// </summary>
	public static bool[] m_notificationArray = new bool[(int)NotificationSystemManager.LocalNotificationType.Count];
	public static bool ComboFailedVibration = true;
	public static bool ClearVibration = true;

	const string m_kAllNotificationKey = "setting_notification";
	/// <summary>
	/// {0} is the type's index, so type 2 is stored under "setting_notification_2".
	/// </summary>
	const string m_kNotificationKey = "setting_notification_{0}";
	const string m_kComboFailedVibrationKey = "setting_combofailedvibration";
	const string m_kClearVibrationKey = "setting_clearvibration";

	[SerializeField]
	private Toggle m_toggleAllNotification;
	[SerializeField]
	private Toggle m_toggleComboFailedVibration;
	[SerializeField]
	private Toggle m_toggleClearVibration;
	[SerializeField]
	private Toggle[] m_toggleNotifications;
	[SerializeField]
	private Toggle m_toggleSound;

	public static void InitailizeDefaultValue()
	{
		// A missing key reads as 1, so on first launch every switch starts on.
		AllNotification = PlayerPrefs.GetInt(m_kAllNotificationKey, 1) == 1;
		for (int i = 0; i < m_notificationArray.Length; ++i)
		{
			m_notificationArray[i] = PlayerPrefs.GetInt(string.Format(m_kNotificationKey, i), 1) == 1;
		}
		ComboFailedVibration = PlayerPrefs.GetInt(m_kComboFailedVibrationKey, 1) == 1;
		ClearVibration = PlayerPrefs.GetInt(m_kClearVibrationKey, 1) == 1;
	}

	public void DrawPopup()
	{
		m_toggleAllNotification.isOn = AllNotification;
		m_toggleComboFailedVibration.isOn = ComboFailedVibration;
		m_toggleClearVibration.isOn = ClearVibration;
		for (int i = 0; i < m_notificationArray.Length; ++i)
		{
			m_toggleNotifications[i].isOn = m_notificationArray[i];
		}
		m_toggleSound.isOn = TMonoSingleton<OptionManager>.Instance.SoundEnable;
	}

	public void CloseButtonClicked()
	{
		AllNotification = m_toggleAllNotification.isOn;
		ComboFailedVibration = m_toggleComboFailedVibration.isOn;
		ClearVibration = m_toggleClearVibration.isOn;

		PlayerPrefs.SetInt(m_kAllNotificationKey, AllNotification ? 1 : 0);
		PlayerPrefs.SetInt(m_kComboFailedVibrationKey, ComboFailedVibration ? 1 : 0);
		PlayerPrefs.SetInt(m_kClearVibrationKey, ClearVibration ? 1 : 0);
		for (int i = 0; i < m_notificationArray.Length; ++i)
		{
			m_notificationArray[i] = m_toggleNotifications[i].isOn;
			PlayerPrefs.SetInt(string.Format(m_kNotificationKey, i), m_notificationArray[i] ? 1 : 0);
		}
		// ToggleSound flips the sound option, so it is called only when the toggle disagrees with
		// the current value.
		if (m_toggleSound.isOn != TMonoSingleton<OptionManager>.Instance.SoundEnable)
		{
			TMonoSingleton<OptionManager>.Instance.ToggleSound();
		}
		PlayerPrefs.Save();

		buttonClickEvent(cancelButtonIndex);
	}
}
