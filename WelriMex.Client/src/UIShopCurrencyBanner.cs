/*
 * Rotates through the store banners active at the current offset time, with swipe navigation, a
 * five-second auto advance, page dots and a tap that leads to a purchase. loadBanners fills
 * m_spriteListBanner and m_bannerDataList in step, so one index selects both a sprite and its
 * data. A change loads the target sprite into the temporary image beside the main one,
 * moveAnimation slides both images, and ResetBanner then puts the new sprite in the main image and
 * re-centers it. m_isAnimating blocks swipes and auto advance while a slide is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine.EventSystems;

public class UIShopCurrencyBanner : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
{
	/// <summary>
	/// Matched against the store_type field of the current banner data; Summon is 1, and the others
	/// follow as 2 and 3.
	/// </summary>
	public enum EventStoreType : int
	{
		Summon = 1,
		Package_Normal,
		Package_Special,
	}

	bool m_isInitialized;
	/// <summary>
	/// Minimum horizontal drag distance, summed over the whole drag, that counts as a swipe.
	/// </summary>
	float m_swipeSensitivity = 120;
	float m_animationDuration = 0.5f;
	Vector2 m_swipeDelta;

	[SerializeField]
	Image m_imageBanner;

	[SerializeField]
	Image m_imageTempBanner;

	[SerializeField]
	List<Image> m_imageListDots;

	[SerializeField]
	Sprite m_spriteEnableDot;

	[SerializeField]
	Sprite m_spriteDisableDot;

	int m_currentBannerIndex;
	bool m_isAnimating;

	List<Sprite> m_spriteListBanner;
	List<StoreBannerData> m_bannerDataList;

	public void OnBeginDrag (PointerEventData eventData)
	{
		// Starting a drag replaces the previous total instead of adding to it.
		m_swipeDelta = eventData.delta;
	}

	public void OnDrag(PointerEventData eventData)
	{
		m_swipeDelta += eventData.delta;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		m_swipeDelta += eventData.delta;

		bool isLeftSwipe = m_swipeDelta.x < 0;

		// Example: deltas of -50, -40 and -40 sum to -130, which meets 120 and goes to the next
		// banner. A positive total goes back, and swipes are ignored during a slide or before
		// banners load.
		if(Mathf.Abs(m_swipeDelta.x) >= m_swipeSensitivity)
		{
			if(!m_isAnimating && m_isInitialized)
			{
				if(isLeftSwipe)
				{
					DisplayNextBanner();
				}
				else
				{
					DisplayBeforeBanner();
				}

				// Restarting the timer makes the next auto advance come a full five seconds after
				// the swipe.
				StopCoroutine("autoAnimation");
				StartCoroutine("autoAnimation");
			}
		}
	}

	void OnEnable()
	{
		// OnDisable stopped the slide before its done callback ran, so ResetBanner restores the
		// positions and clears m_isAnimating.
		if(m_isInitialized)
		{
			ResetBanner();

			StopCoroutine("autoAnimation");
			StopMoveAnimations();
			StartCoroutine("autoAnimation");
		}
		else
		{
			// If the first load found no banners, m_isInitialized stays false and every later
			// enable loads again.
			Initialize();
		}
	}

	void OnDisable()
	{
		StopCoroutine("autoAnimation");
		StopMoveAnimations();
	}

	public void Initialize()
	{
		loadBanners();
	}

	void loadBanners()
	{
		StopCoroutine("autoAnimation");

		// Get banner list
		m_spriteListBanner = new List<Sprite>();
		m_bannerDataList = new List<StoreBannerData>();

		DateTime utcNow = DateTime.UtcNow.AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);
		string languageCode = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetLanguageCode(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentSupportedLanguage);

		foreach (var pair in TMonoSingleton<LogicDataManager>.Instance.StoreBannerDataStorage.StoreBannerDataDict)
		{
			// Only banners whose start is strictly before and end strictly after the offset
			// current time are kept.
			if(pair.Value.start_time < utcNow && pair.Value.end_time > utcNow)
			{
				// The sprite is loaded from the "banner" bundle under the store_image name, an
				// underscore and the current language code.
				m_spriteListBanner.Add(TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<Sprite>("banner", string.Format("{0}_{1}", pair.Value.store_image, languageCode)));
				m_bannerDataList.Add(pair.Value);
			}
		}
		// With no banners, setDots hides every dot and no timer is started.
		if (m_spriteListBanner.Count == 0)
		{
			setDots();
			return;
		}
		m_isInitialized = true;

		// Picks a random starting banner.
		m_currentBannerIndex = Mathf.Clamp(UnityEngine.Random.Range(0, m_spriteListBanner.Count), 0, m_spriteListBanner.Count - 1);
		ResetBanner();

		StopMoveAnimations();
		StartCoroutine("autoAnimation");
	}

	public void ResetBanner()
	{
		// Puts the temporary image back at x 594 and the main image at the origin.
		m_imageTempBanner.rectTransform.anchoredPosition = new Vector2(594, 0.0f);
		m_imageBanner.EnableSprite(m_spriteListBanner[m_currentBannerIndex], false);
		m_imageBanner.rectTransform.anchoredPosition = Vector2.zero;

		setDots();
		m_isAnimating = false;
	}

	public void DisplayNextBanner()
	{
		m_isAnimating = true;
		// Wraps forward: with 3 banners, index 2 becomes 0.
		m_currentBannerIndex = (m_currentBannerIndex + 1) % m_spriteListBanner.Count;
		m_imageTempBanner.EnableSprite(m_spriteListBanner[m_currentBannerIndex], false);

		m_imageTempBanner.rectTransform.anchoredPosition = new Vector2(594, 0.0f);

		// ResetBanner runs when the slide finishes, moving the new sprite into the main image.
		StartCoroutine("moveAnimation", new Action(ResetBanner));
	}

	public void DisplayBeforeBanner()
	{
		m_isAnimating = true;
		--m_currentBannerIndex;

		// Wraps backward: index 0 becomes the last banner.
		if (m_currentBannerIndex < 0)
		{
			m_currentBannerIndex = m_spriteListBanner.Count - 1;
		}

		m_imageTempBanner.EnableSprite(m_spriteListBanner[m_currentBannerIndex], false);

		m_imageTempBanner.rectTransform.anchoredPosition = new Vector2(-594, 0.0f);

		StartCoroutine("moveAnimation", new Action(ResetBanner));
	}

	void setDots()
	{
		for(int i = 0; i < m_imageListDots.Count; ++i)
		{
			if (i < m_spriteListBanner.Count)
			{
				m_imageListDots[i].EnableSprite(i == m_currentBannerIndex ? m_spriteEnableDot : m_spriteDisableDot, false);
				m_imageListDots[i].gameObject.SetActive(true);
			}
			else
			{
				m_imageListDots[i].gameObject.SetActive(false);
			}
		}
	}

	void StopMoveAnimations()
	{
		StopCoroutine("moveAnimation");
	}

	IEnumerator moveAnimation(Action done)
	{
		float time = 0;
		float duration = m_animationDuration;

		Vector2 bannerBeforePos = m_imageBanner.rectTransform.anchoredPosition;
		Vector2 tempBannerBeforePos = m_imageTempBanner.rectTransform.anchoredPosition;

		// The main banner moves to the mirror of the temporary image's start: a start of 594 sends
		// it to -594, so both images slide the same way.
		Vector2 bannerTargetPos = new Vector2(tempBannerBeforePos.x * -1.0f, 0.0f);

		while(time < duration)
		{
			time += Time.deltaTime;

			// Vector2.Lerp clamps its fraction to 1, so a final frame that overshoots the duration
			// still lands exactly on the targets.
			m_imageBanner.rectTransform.anchoredPosition = Vector2.Lerp(bannerBeforePos, bannerTargetPos, time / duration);
			m_imageTempBanner.rectTransform.anchoredPosition = Vector2.Lerp(tempBannerBeforePos, Vector2.zero, time / duration);

			yield return null;
		}

		if(null != done)
		{
			done();
		}
	}

	IEnumerator autoAnimation()
	{
		WaitForSeconds delay = new WaitForSeconds(5);

		while(true)
		{
			yield return delay;

			// A tick that falls during a slide is skipped and waits another five seconds.
			if(!m_isAnimating)
			{
				DisplayNextBanner();
			}
		}
	}

	public void OnClickBanner()
	{
		// banner에 지정된 product가 구매 가능한 상태면 바로 구매 페이지를 오픈한다.

		StorePackageInfo package;
		if (canPurchaseProducts(out package))
		{
			openPurchasePage(package);
		}
		else
		{
			// 구매할 수 없는 상태라는 메시지
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(DCUIString.message_storehudiconclickerror));
		}
	}

	/// <summary>
	/// Summon banners always pass, with package left null. Otherwise the product ids are checked in
	/// order, and the first that exists in PackageStoreList and can be purchased is returned.
	/// </summary>
	bool canPurchaseProducts(out StorePackageInfo package)
	{
		package = null;

		// banner에 지정한 store 타입별로 해줘야 합니다.
		EventStoreType storeType = (EventStoreType)m_bannerDataList[m_currentBannerIndex].store_type;
		if (storeType == EventStoreType.Summon)
		{
			return true;
		}
		else
		{
			for (int i = 0; i < m_bannerDataList[m_currentBannerIndex].product_ids.Count; ++i)
			{
				StorePackageInfo findPackage = TMonoSingleton<StoreManager>.Instance.PackageStoreList.Find(
					(StorePackageInfo info) =>
					{
						return info.packageId == m_bannerDataList[m_currentBannerIndex].product_ids[i];
					});

				if ((null != findPackage) && TMonoSingleton<StoreManager>.Instance.CanPurchasePackage(findPackage))
				{
					package = findPackage;

					return true;
				}
			}
		}

		// banner 정보에 들어 있는 product 중에 한 개라도 구매할 수 있는 상태면 true, package는 해당 package가 됨, 해당 package가 없을 경우 false

		return false;
	}

	/// <summary>
	/// Summon opens the gacha screen. A package type selects the matching tab of the currency shop
	/// and taps the cell bound to the package, if one is found.
	/// </summary>
	void openPurchasePage(StorePackageInfo package)
	{
		// banner에 지정한 store 타입별로 해줘야 합니다.
		EventStoreType storeType = (EventStoreType)m_bannerDataList[m_currentBannerIndex].store_type;
		if (storeType == EventStoreType.Summon)
		{
			UIShopMonsterCardGacha shopMonsterCardGacha = TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterGacha) as UIShopMonsterCardGacha;
		}
		else if(storeType == EventStoreType.Package_Normal)
		{
			UIShopCurrency shopCurrency = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kCurrency) as UIShopCurrency;

			// tab select
			shopCurrency.OnTab((int)UIShopCurrency.TabType.Package_Normal);

			UIPackageProduct packageProductUI = shopCurrency.FindPackageProductUI(package);
			if(null != packageProductUI)
			{
				packageProductUI.OnClickSlot();
			}
		}
		else if(storeType == EventStoreType.Package_Special)
		{
			UIShopCurrency shopCurrency = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kCurrency) as UIShopCurrency;

			// tab select
			shopCurrency.OnTab((int)UIShopCurrency.TabType.Package_Special);

			UIPackageProduct packageProductUI = shopCurrency.FindPackageProductUI(package);
			if (null != packageProductUI)
			{
				packageProductUI.OnClickSlot();
			}
		}
	}
}
