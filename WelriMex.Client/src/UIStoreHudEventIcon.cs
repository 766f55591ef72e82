/*
 * Drives one store HUD event icon. Given its data, it shows the localized name and a
 * language-specific banner sprite, and for "icon_timeout" icons a countdown to the end time. A
 * click checks whether anything can be bought. Summon events always open the gacha screen, while
 * package events find the first purchasable package among the product ids and open the currency
 * shop on its tab. The Timer coroutine is started by name on enable and on new data, and stopped
 * on disable.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using WelriMex;
using WelriMex.Logic;
using WelriMex.Data;
using PelbeLor.Library;

public class UIStoreHudEventIcon : MonoBehaviour
{
	public enum EventStoreType
	{
		Summon = 1,
		Package_Normal = 2,
		Package_Special = 3,
	}

	//	Member
	[SerializeField]
	private Image					m_imageIcon;
	[SerializeField]
	private Text					m_textName;
	[SerializeField]
	private Text					m_textNameShadow;
	[SerializeField]
	private Text					m_textRemainingTime;

	private StoreHudEventIconData 	m_data;

	//	Function
	public void SetStoreHudEventIconData( StoreHudEventIconData data )
	{
		m_data = data;

		// SetEventIcon stops any running Timer, so a countdown for earlier data does not keep
		// writing into the text.
		SetEventIcon(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.name));
		setHudIcon(data.hud_icon);

		m_textRemainingTime.text = string.Empty;

		// Restarted only while active; an inactive icon gets its Timer from OnEnable instead.
		if(gameObject.activeSelf)
			StartCoroutine("Timer");
	}

	private void displayUIs( bool display )
	{
		m_imageIcon.enabled = display;
		m_textName.enabled = display;
		m_textNameShadow.enabled = display;
		m_textRemainingTime.enabled = display;
	}

	private void setHudIcon( string iconName )
	{
		displayUIs(false);

		string languageCode = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetLanguageCode(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentSupportedLanguage);
		// The sprite is looked up in the "banner" bundle under the icon name, an underscore and
		// the current language code, so each language needs its own asset.
		m_imageIcon.EnableSprite(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("banner", string.Format("{0}_{1}", iconName, languageCode)));

		displayUIs(true);
	}

	void OnEnable()
	{
		StartCoroutine("Timer");
	}

	void OnDisable()
	{
		StopCoroutine("Timer");
	}

	public void SetEventIcon(string name)
	{
		m_textName.text = name;
		m_textNameShadow.text = name;

		StopCoroutine("Timer");
	}

	private IEnumerator Timer()
	{
		// Without data, or for any icon other than "icon_timeout", the remaining-time text stays
		// empty.
		if(null == m_data)
			yield break;

		if(m_data.hud_icon != "icon_timeout")
			yield break;

		int timeOffset = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
		// end_time is shifted back by time_offset hours so it can be compared with plain UtcNow,
		// mirroring RefreshIcons, which shifts now forward by the same offset.
		DateTime endTime = m_data.end_time.AddHours(-(double)timeOffset);
		string storehudicondays = PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_storehudicondays");
		while(DateTime.UtcNow < endTime)
		{
			TimeSpan remainingTime = endTime - DateTime.UtcNow;
			// More than a day left, e.g. 1 day 5 hours (TotalDays 1.2), shows "1" plus the day
			// suffix once and ends the coroutine, so the text is not refreshed again until Timer
			// restarts.
			if(remainingTime.TotalDays > 1)
			{
				m_textRemainingTime.text = string.Format("{0}{1}", (int)remainingTime.TotalDays, storehudicondays);

				yield break;
			}
			
			// Under a day it shows hours, minutes and seconds every frame; for example, 20h 3m 4s
			// is shown as "20:03:04".
			m_textRemainingTime.text = string.Format("{0:00}:{1:00}:{2:00}", remainingTime.Hours, remainingTime.Minutes, remainingTime.Seconds);

			yield return null;
		}

		// Reached once the end time passes, which hides the icon.
		gameObject.SetActive(false);
	}

	public void OnClickIcon()
	{
		StorePackageInfo packageInfo;
		if(canPurchaseProducts(out packageInfo))
		{
			openPurchasePage(packageInfo);
		}
		else
		{
			PelbeLor.Library.TMonoSingleton<UIDescriptionText>.Instance.AddMessage(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_storehudiconclickerror"));
		}
	}

	/// <summary>
	/// Summon events return true with a null package. Package events return the first product id
	/// that has a matching entry in PackageStoreList and passes CanPurchasePackage. An empty id
	/// list returns false.
	/// </summary>
	private bool canPurchaseProducts(out StorePackageInfo package)
	{
		package = null;
		EventStoreType eventType = ((EventStoreType)m_data.store_type);
		if(eventType == EventStoreType.Summon)
		{
			return true;
		}
		else
		{
			for(int index = 0 ; index < m_data.product_ids.Count ; ++index)
			{
				StorePackageInfo packageInfo = PelbeLor.Library.TMonoSingleton<StoreManager>.Instance.PackageStoreList.Find((info)=>{ return (long)info.packageId == m_data.product_ids[index]; });
				if(null != packageInfo
				&& PelbeLor.Library.TMonoSingleton<StoreManager>.Instance.CanPurchasePackage(packageInfo))
				{
					package = packageInfo;
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Summon events open the gacha screen and ignore the package. Package events open the currency
	/// shop on their tab and click the matching slot when one is found.
	/// </summary>
	private void openPurchasePage(StorePackageInfo package)
	{
		EventStoreType eventType = ((EventStoreType)m_data.store_type);
		if(eventType == EventStoreType.Summon)
		{
			UIShopMonsterCardGacha ui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterGacha) as UIShopMonsterCardGacha;
		}
		else if(eventType == EventStoreType.Package_Normal)
		{
			UIShopCurrency ui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, (int)UIShopCurrency.TabType.Package_Normal) as UIShopCurrency;
			UIPackageProduct product = ui.FindPackageProductUI(package);
			if(null != product)
				product.OnClickSlot();
		}
		else if(eventType == EventStoreType.Package_Special)
		{
			UIShopCurrency ui = PelbeLor.Library.TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, (int)UIShopCurrency.TabType.Package_Special) as UIShopCurrency;
			UIPackageProduct product = ui.FindPackageProductUI(package);
			if(null != product)
				product.OnClickSlot();
		}
	}
}
