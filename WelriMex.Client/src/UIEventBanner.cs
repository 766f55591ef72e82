/*
 * Shows one event banner and opens its event page when it is tapped during the event's time
 * window. SetEventBanner stores the event data and loads a banner sprite for the current language.
 * OnClickBanner reads that stored data, so a tap before SetEventBanner runs only plays the sound.
 */
using System;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIEventBanner : MonoBehaviour
{
	public UIEventBanner()
	{
	}

	public void Initialize()
	{
	}

	public void SetEventBanner(EventListData banner)
	{
		this.m_eventListData = banner;
		this.setBannerImage(banner.event_image);
		this.setBadgeImage();
	}

	private void setBannerImage(string imageName)
	{
		string languageCode = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetLanguageCode(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentSupportedLanguage);
		// The sprite is looked up in the eventbanner bundle under the image name joined to the
		// language code, so image summer with code en gives summer_en.
		this.m_imageBanner.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("eventbanner", string.Format("{0}_{1}", imageName, languageCode)), false, 1f, 1f);
	}

	private void setBadgeImage()
	{
		// The badge is always hidden here.
		this.m_imageBadge.enabled = false;
	}

	public void OnClickBanner()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		if (this.m_eventListData == null)
		{
			return;
		}
		// The current time is UTC shifted by the global offset in hours. For example, offset 9 at
		// 03:00 UTC gives 12:00, which is then compared with the event's start and end; both ends
		// count as inside the window.
		DateTime t = DateTime.UtcNow.AddHours((double)TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);
		if (t < this.m_eventListData.start_time || t > this.m_eventListData.end_time)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_eventfinished"));
			return;
		}
		CommonDCUILogic.OpenEventPage((WelriMex.Logic.EventType)this.m_eventListData.event_type, this.m_eventListData.web_link, this.m_eventListData.link_data);
	}

	[SerializeField]
	private Image m_imageBanner;

	[SerializeField]
	private Image m_imageBadge;

	[SerializeField]
	private Sprite m_spriteNewBadge;

	[SerializeField]
	private Sprite m_spriteHotBadge;

	private EventListData m_eventListData;
}
