/*
 * Runs a tabbed shop screen that sells packages and currency products, and shows the player's
 * gold, cash and stamina. Initialize attaches tabChanged to the TabView. Display refreshes the
 * balance labels and selects a tab. Each tab change maps the tab index to a store id and fills
 * either the package cells, which are pooled and created from a prefab as needed, or the fixed
 * currency cells. A tap on a cell starts a purchase flow: in-app purchases go through
 * StoreManager.PurchaseReadyRequest, and currency-cost items go through a confirmation popup after
 * a balance check that can send the player to the Gold or Cash tab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIShopCurrency : UIBase
{
	/// <summary>
	/// Members are used as TabView indices: OnTab receives them cast to int, and getStoreId casts a
	/// tab index back to TabType. Count has no case in getStoreId, so it falls back to the
	/// Currency_Gold default.
	/// </summary>
	public enum TabType : int
	{
		Package_Special,
		Package_Normal,
		Cash,
		Gold,
		Energy,
		Count,
	}

	#region Variables
	[SerializeField]
	UnityEngine.UI.Text m_textGold;

	[SerializeField]
	UnityEngine.UI.Text m_textCash;

	[SerializeField]
	UnityEngine.UI.Text m_textStamina;

	[SerializeField]
	UnityEngine.UI.Text m_textRemainingStaminaRefillTime;

	[SerializeField]
	UnityEngine.UI.Text m_textRemainingStaminaRefillTimeShadow;


	// Package products
	[SerializeField]
	GameObject m_objectPackageProductCellPrefab;

	[SerializeField]
	ScrollRect m_scrollRect;

	/// <summary>
	/// Pool of package cells that grows as needed; cells beyond the current list are hidden, not
	/// removed.
	/// </summary>
	List<UIPackageProduct> m_packageProducts;

	// Currency Products
	[SerializeField]
	List<UICurrencyProduct> m_currencyProducts;

	[SerializeField]
	TabView m_tabView;

	[SerializeField]
	Image m_imageSpecialPackageTab;

	[SerializeField]
	Sprite m_spriteSpecialPackageTab;
	#endregion

	#region Override
	public override void Initialize()
	{
		m_isInitialized = true;

		// The package cell pool is created only here, so the package views depend on Initialize
		// having run.
		m_packageProducts = new List<UIPackageProduct>();

		// The handler is attached before the tab view initializes, so any tab change that
		// initialization raises reaches tabChanged.
		m_tabView.TabChanged += tabChanged;
		m_tabView.Initialize(true);
	}

	public override void Dispose()
	{
		// Detaches the handler that Initialize attached.
		m_tabView.TabChanged -= tabChanged;
	}

	public override void Open()
	{
		checkInitialize();

		gameObject.SetActive(true);
	}

	/// <summary>
	/// type is the tab index to open; it is selected without the tab sound.
	/// </summary>
	public override void Display(int type = 0)
	{
		base.Display(type);

		// get current cash, gold, request to server user data
		updateCurrentCurrency();

		OnTab(type, false);
	}

	public override void Close()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		gameObject.SetActive(false);

		SendClosedEvent();
	}

	public override bool OnBackPressed()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		return base.OnBackPressed();
	}

	public override UIType GetUIType()
	{
		return UIType.kCurrency;
	}
	#endregion

	#region Interval
	void updateCurrentCurrency()
	{
		// update gold, cach, stamina
		m_textGold.text = TMonoSingleton<UserManager>.Instance.Gold.ToString("n0");
		m_textCash.text = TMonoSingleton<UserManager>.Instance.Cash.ToString("n0");
		// Shown as current/maximum, where the maximum is the energy value in the account data row
		// for the user's current level, e.g. "12/30".
		m_textStamina.text =
			string.Format("{0}/{1}",
			TMonoSingleton<UserManager>.Instance.Stamina,
			TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].energy);

		// Passing 0 clears the countdown labels until UserManager raises its next remaining-time
		// update.
		UpdateReaminingNextAddStaminaTime(0);
	}
	#endregion

	#region Event
	void OnEnable()
	{
		// The subscription lives only while the screen is enabled, so a hidden shop receives no
		// countdown updates.
		TMonoSingleton<UserManager>.Instance.UpdateNextAddStaminaRemainingTime += UpdateReaminingNextAddStaminaTime;
	}

	void OnDisable()
	{
		TMonoSingleton<UserManager>.Instance.UpdateNextAddStaminaRemainingTime -= UpdateReaminingNextAddStaminaTime;
	}

	public void UpdateReaminingNextAddStaminaTime(long seconds)
	{
		// Zero shows nothing; otherwise minutes:seconds with two-digit seconds, e.g. 125 gives
		// "2:05" and 600 gives "10:00".
		string secondsString = seconds == 0
			? string.Empty
			: string.Format("{0}:{1:00}", seconds / 60, seconds % 60);

		m_textRemainingStaminaRefillTime.text = secondsString;
		m_textRemainingStaminaRefillTimeShadow.text = secondsString;
	}
	#endregion

	#region Package
	/// <summary>
	/// Grows the cell pool to fit the list, scrolls back to the top (1.0 is the top in a
	/// ScrollRect), sorts by priority and binds one cell per entry. The sort works in place on the
	/// list passed in; tabChanged passes a fresh FindAll result.
	/// </summary>
	void updateView(List<StorePackageInfo> storePackageInfos)
	{
		generateRequirePackageProductCells(storePackageInfos.Count);

		m_scrollRect.verticalNormalizedPosition = 1.0f;

		// sort
		storePackageInfos.Sort((StorePackageInfo storePackageInfos1, StorePackageInfo storePackageInfos2) =>
		{
			// Comparing the second item to the first gives descending order: priorities 3, 7, 5
			// become 7, 5, 3.
			return storePackageInfos2.priority.CompareTo(storePackageInfos1.priority);
		});

		// display
		for (int i = 0; i < m_packageProducts.Count; ++i)
		{
			if (i < storePackageInfos.Count)
			{
				int productId = (int)storePackageInfos[i].iapId;

				m_packageProducts[i].gameObject.SetActive(true);
				m_packageProducts[i].SetStorePackageInfo(storePackageInfos[i]);

				// Purchasable packages open the purchase flow on tap; the rest only show an
				// explanatory message.
				if (TMonoSingleton<StoreManager>.Instance.CanPurchasePackage(storePackageInfos[i]))
				{
					m_packageProducts[i].SetSelectedEvent(onSelectedPackageProductSlot);
				}
				else
				{
					m_packageProducts[i].SetSelectedEvent(onSelectedDisablePackageProductSlot);
				}
			}
			else
			{
				m_packageProducts[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Also searches hidden cells, which keep their last bound info. It skips cells with no info
	/// and returns the first cell whose packageId matches, or null.
	/// </summary>
	public UIPackageProduct FindPackageProductUI(StorePackageInfo storePackageInfo)
	{
		for (int i = 0; i < m_packageProducts.Count; ++i)
		{
			StorePackageInfo checkingStorePackageInfo = m_packageProducts[i].GetStorePackageInfo();
			if ((null != checkingStorePackageInfo)
				 && (storePackageInfo.packageId == checkingStorePackageInfo.packageId))
			{
				return m_packageProducts[i];
			}
		}

		return null;
	}

	void generateRequirePackageProductCells(int requireCells)
	{
		// Only the shortfall is created: with 3 cells and 5 required, 2 are added. When fewer are
		// required the count goes negative and the loop does nothing.
		requireCells -= m_packageProducts.Count;
		for (int i = 0; i < requireCells; ++i)
		{
			UIPackageProduct cell = m_objectPackageProductCellPrefab.Instantiate<UIPackageProduct>(m_scrollRect.content);
			cell.gameObject.SetActive(true);

			m_packageProducts.Add(cell);
		}
	}

	void onSelectedDisablePackageProductSlot(UIPackageProduct product)
	{
		TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(DCUIString.message_disablepackagedescription));
	}

	/// <summary>
	/// Confirmation popup, then PurchaseReadyRequest. On an empty error the package store data is
	/// reloaded behind the loading indicator, then the balances and the current tab are rebuilt. An
	/// iapId of 0 does nothing.
	/// </summary>
	void onSelectedPackageProductSlot(UIPackageProduct product)
	{
		StorePackageInfo packageInfo = product.GetStorePackageInfo();

		int iapDataId = (int)packageInfo.iapId;
		if(iapDataId != 0)
		{
			// Show popup
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += (int index) =>
			{
				if (index == (int)PopupView.Button.Positive)
				{
					TMonoSingleton<StoreManager>.Instance.PurchaseReadyRequest(iapDataId, PurchasePlatformType.kGoogle, (string error) =>
					{
						if (string.IsNullOrEmpty(error))
						{
							// Request Shop Data
							UIIndicator.Display(true);
							TMonoSingleton<StoreManager>.Instance.RequestPackageStoreData((string packageStoreError) =>
							{
								// Update UI
								updateCurrentCurrency();
								// Re-selecting the active tab rebinds every cell with the reloaded
								// data, so purchase availability is checked again.
								OnTab((int)m_tabView.CurrentActiveTabIndex);
								UIIndicator.Display(false);
							});
						}
					});
				}
			};

			TMonoSingleton<UIManager>.Instance.PopupController.DisplayPackageDetailPopup(product.GetStorePackageInfo(), popupViewDelegate);
		}
	}
	#endregion

	#region Currency
	void tabChanged(int tabIndex, bool isRefresh)
	{
		// change current screen type
		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType(tabIndex);

		// The special package tab image is switched off whenever any other tab is selected.
		if (tabIndex != (int)TabType.Package_Special)
		{
			// Make disable special package light image
			setDisableSpecialPackageTabImage();
		}

		int storeId = getStoreId(tabIndex);
		// Store ids above 99 are read from PackageStoreList filtered by tabType: 101 maps to tab
		// type 1 and any other to tab type 2. Lower ids read the stock list of the currency store.
		if(storeId > 99)
		{
			if(storeId == 101)
			{
				int typeId = 1;

				List<StorePackageInfo> storePackageInfos = TMonoSingleton<StoreManager>.Instance.PackageStoreList.FindAll((StorePackageInfo info) =>
				{
					return (int)info.tabType == typeId;
				}
				);

				updateView(storePackageInfos);
			}
			else
			{
				int typeId = 2;

				List<StorePackageInfo> storePackageInfos = TMonoSingleton<StoreManager>.Instance.PackageStoreList.FindAll((StorePackageInfo info) =>
				{
					return (int)info.tabType == typeId;
				}
				);

				updateView(storePackageInfos);
			}
		}
		else
		{
			// A List<StoreStockInfo> argument selects the currency overload of updateView below.
			updateView(TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kCurrency, (StoreManager.StoreIDType)getStoreId(tabIndex)).stockBoxInfo.stockList);
		}
	}

	void setDisableSpecialPackageTabImage()
	{
		m_imageSpecialPackageTab.EnableSprite(m_spriteSpecialPackageTab, false);
	}

	public void OnTab(int tabIndex, bool playTabSound)
	{
		m_tabView.Tab(tabIndex, playTabSound);
	}

	public void OnTab(int tabIndex)
	{
		m_tabView.Tab(tabIndex);
	}

	public void RefreshTab()
	{
		m_tabView.Tab(m_tabView.CurrentActiveTabIndex);
	}

	void updateView(List<StoreStockInfo> stockList)
	{
		// display
		for (int i = 0; i < m_currencyProducts.Count; ++i)
		{
			if (i < stockList.Count)
			{
				int productId = (int)stockList[i].productId;
				// The product's display data is looked up in ProductDataDict by the stock entry's
				// productId.
				ProductData productData = TMonoSingleton<LogicDataManager>.Instance.ProductDataStorage.ProductDataDict[productId];

				m_currencyProducts[i].gameObject.SetActive(true);
				m_currencyProducts[i].SetProductData(productId, productData);

				m_currencyProducts[i].SetSelectedEvent(onSelectedProductSlot);
			}
			else
			{
				m_currencyProducts[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Maps a tab index to a StoreIDType value returned as int; an index with no case keeps the
	/// Currency_Gold default.
	/// </summary>
	int getStoreId(int tabIndex)
	{
		int storeId = (int)StoreManager.StoreIDType.Currency_Gold;

		switch ((TabType)tabIndex)
		{
			case TabType.Package_Special:
			{
				storeId = (int)StoreManager.StoreIDType.Event_Special;
				break;
			}
			case TabType.Package_Normal:
			{
				storeId = (int)StoreManager.StoreIDType.Event_StartPackage;
				break;
			}
			case TabType.Cash:
			{
				storeId = (int)StoreManager.StoreIDType.Currency_Cash;
				break;
			}
			case TabType.Gold:
			{
				storeId = (int)StoreManager.StoreIDType.Currency_Gold;
				break;
			}
			case TabType.Energy:
			{
				storeId = (int)StoreManager.StoreIDType.Currency_Stamina;
				break;
			}
		}

		return storeId;
	}

	void onSelectedProductSlot(int productId, ProductData productData)
	{
		// cost_ID decides the payment path: real-money products take the in-app purchase route,
		// and every other currency takes the in-game confirmation popup.
		CurrencyType checkCurrencyType = (CurrencyType)productData.cost_ID;
		// check can buy and open popup
		if (!checkCanPurchase(checkCurrencyType, productData))
		{
			return;
		}

		if (checkCurrencyType == CurrencyType.kRealCash)
		{
			// buy iap
			int iapDataId = 0;

			// Finds the first in-app purchase entry whose type_ID equals this productId; a key of
			// 0 is treated as none found.
			foreach(var pair in TMonoSingleton<LogicDataManager>.Instance.IAPDataStorage.IAPDataDict)
			{
				if(pair.Value.type_ID == productId)
				{
					iapDataId = pair.Key;
					break;
				}
			}

			if(iapDataId != 0)
			{
				TMonoSingleton<StoreManager>.Instance.PurchaseReadyRequest(iapDataId, PurchasePlatformType.kGoogle, (string error) =>
				{

				});
			}
		}
		else
		{
			// Show popup
			PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
			popupViewDelegate.ButtonClicked += (int index) =>
			{
				if (index == (int)PopupView.Button.Positive)
				{
					// The target store comes from the product's own store_ID, not from the current
					// tab. The balances are refreshed when the request completes, whatever the
					// error value.
					TMonoSingleton<StoreManager>.Instance.RequestPurchaseShopItem((uint)productId, (StoreManager.StoreIDType)productData.store_ID, (string error, StoreStockBuyResult result) =>
					{
						// Update UI
						updateCurrentCurrency();
					}, false);
				}
			};

			// The localized purchase message gets its placeholder filled with the currency name
			// and amount, wrapped in a color tag.
			string context =
				string.Format(
					TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(DCUIString.message_purchasecurrency),
					string.Format("<color=#FDC002>{0} {1}</color>", CommonDCUILogic.GetCurrencyName(productData.type), productData.count));

			TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchasePopup(
				context,
				(CurrencyType)productData.cost_ID,
				productData.cost_value,
				popupViewDelegate);
		}
	}

	/// <summary>
	/// Real-money purchases always pass. Other currencies pass only when UserManager reports enough
	/// of that resource. A gold or cash shortfall shows an alert whose positive button switches to
	/// the matching tab; other shortfalls return false with no message.
	/// </summary>
	bool checkCanPurchase(CurrencyType currencyType, ProductData productData)
	{
		if(currencyType == CurrencyType.kRealCash)
		{
			return true;
		}

		// currency type
		if (!TMonoSingleton<UserManager>.Instance.IsEnoughResource(productData.cost_value, currencyType))
		{
			if (currencyType == CurrencyType.kGold)
			{
				// open gold tab
				PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
				popupViewDelegate.ButtonClicked += (int index) =>
				{
					if (index == (int)PopupView.Button.Positive)
					{
						OnTab((int)TabType.Gold);
					}
				};

				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
					TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(DCUIString.message_notenoughgold),
					true,
					popupViewDelegate);
			}
			else if(currencyType == CurrencyType.kCash)
			{
				// open cash tab
				PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
				popupViewDelegate.ButtonClicked += (int index) =>
				{
					if (index == (int)PopupView.Button.Positive)
					{
						OnTab((int)TabType.Cash);
					}
				};

				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
					TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(DCUIString.message_notenoughcash),
					true,
					popupViewDelegate);
			}

			return false;
		}

		return true;
	}
	#endregion
}
