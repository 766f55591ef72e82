/*
 * Shows the summon shop by matching each summon store from StoreManager to a panel component.
 * Initialize builds a store-id lookup of the fixed components, and Display rebuilds the layout
 * from the current store list. A store with no fixed component takes the first hidden event
 * component. After layout, it finds the earliest store end time and starts a coroutine that polls
 * once a second. Once that time has passed, the coroutine requests fresh store data and calls
 * Refresh again. Initialize must run before Display, since updateComponentUIs reads
 * m_componentDict.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIShopMonsterCardGacha : UIBase
{
	[SerializeField]
	private List<UIGachaShopComponent> m_components;

	[SerializeField]
	private List<UIGachaShopComponent> m_eventComponents;

	private Dictionary<int, UIGachaShopComponent> m_componentDict;

	public override void Initialize()
	{
		this.setComponents();
		this.m_isInitialized = true;
	}

	private void setComponents()
	{
		this.m_componentDict = new Dictionary<int, UIGachaShopComponent>();
		for (int i = 0; i < this.m_components.Count; i++)
		{
			// Dictionary.Add throws on a duplicate key, so every fixed component needs a distinct
			// store id.
			this.m_componentDict.Add(this.m_components[i].GetStoreId(), this.m_components[i]);
			this.m_components[i].Initialize();
		}
		for (int j = 0; j < this.m_eventComponents.Count; j++)
		{
			this.m_eventComponents[j].Initialize();
		}
	}

	public override void Dispose()
	{
	}

	public override void Open()
	{
		this.checkInitialize();
		base.gameObject.SetActive(true);
	}

	public override void Display(int type = 0)
	{
		// Each display rebuilds from the current store list, so stores that changed while the shop
		// was hidden are picked up.
		base.Display(type);
		this.Refresh();
	}

	public override void Close()
	{
		// The click sound plays first, the object is hidden, and SendClosedEvent runs last, after
		// the object is already inactive.
		SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton), null, 1f, -1f, false, 0f);
		base.gameObject.SetActive(false);
		this.SendClosedEvent();
	}

	public override UIType GetUIType()
	{
		return UIType.kMonsterGacha;
	}

	public override bool OnBackPressed()
	{
		return base.OnBackPressed();
	}

	public void Refresh()
	{
		this.updateComponentUIs();
	}

	private void updateComponentUIs()
	{
		// Hiding everything first means stores no longer in the list leave no visible panel. It
		// also makes every event component free again for GetEventComponent.
		this.disableAllComponents();
		List<global::WelriMex.Logic.StoreSummonInfo> storeSummonList = StoreManager.Instance.SummonStoreList;
		for (int i = 0; i < storeSummonList.Count; i++)
		{
			UIGachaShopComponent gachaComponent;
			if (this.m_componentDict.TryGetValue((int)storeSummonList[i].storeId, out gachaComponent))
			{
				gachaComponent.gameObject.SetActive(true);
				gachaComponent.SetStoreSummonInfo((int)storeSummonList[i].storeId, storeSummonList[i]);
				// Each shown panel moves to the front in list order, so the last store ends up
				// first: stores A, B, C display as C, B, A.
				gachaComponent.transform.SetSiblingIndex(0);
			}
			else
			{
				UIGachaShopComponent UnknownGachaComponent = this.GetEventComponent();
				UnknownGachaComponent.gameObject.SetActive(true);
				UnknownGachaComponent.SetStoreSummonInfo((int)storeSummonList[i].storeId, storeSummonList[i]);
				UnknownGachaComponent.transform.SetSiblingIndex(0);
			}
		}
		this.checkAndAddUpdateMinitor(storeSummonList);
	}

	private void checkAndAddUpdateMinitor(List<global::WelriMex.Logic.StoreSummonInfo> storeSummonInfos)
	{
		int timeOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
		// With an empty list the value stays at DateTime.MaxValue, so the monitor never reaches
		// its refresh branch.
		DateTime quickestEndTime = DateTime.MaxValue;
		for (int i = 0; i < storeSummonInfos.Count; i++)
		{
			// The end time is shifted by time_offset hours. refreshMonitor shifts UtcNow by the
			// same offset, so the two values compare on one scale.
			DateTime endTime = global::WelriMex.Data.TimeUtility.GetTimeFromTimestamp(storeSummonInfos[i].endTimestamp).AddHours((double)timeOffset);
			if (quickestEndTime > endTime)
			{
				quickestEndTime = endTime;
			}
		}
		// StopCoroutine with a string stops only coroutines started with the same string overload.
		// This keeps at most one monitor running after each refresh.
		base.StopCoroutine("refreshMonitor");
		base.StartCoroutine("refreshMonitor", quickestEndTime);
	}

	private IEnumerator refreshMonitor(DateTime quickestEndTime)
	{
		WaitForSeconds delay = new WaitForSeconds(1f);
		int timeOffset = LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
		bool refreshed = false;
		// The loop checks once per second and ends only after the store request's callback sets
		// refreshed.
		while (!refreshed)
		{
			if (quickestEndTime < DateTime.UtcNow.AddHours((double)timeOffset))
			{
				UIIndicator.Display(true, true);
				StoreManager.Instance.RequestSummonStoreData(delegate(string error)
				{
					refreshed = true;
					// Refresh reaches checkAndAddUpdateMinitor, which stops this coroutine by name
					// and starts a new one for the new earliest end time.
					this.Refresh();
					UIIndicator.Display(false, true);
				});
			}
			yield return delay;
		}
		yield break;
	}

	private UIGachaShopComponent GetEventComponent()
	{
		for (int i = 0; i < this.m_eventComponents.Count; i++)
		{
			// The first inactive event component is returned, so unmatched stores take event
			// components in list order.
			if (!this.m_eventComponents[i].gameObject.activeSelf)
			{
				return this.m_eventComponents[i];
			}
		}
		return null;
	}

	private void disableAllComponents()
	{
		for (int i = 0; i < this.m_components.Count; i++)
		{
			this.m_components[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < this.m_eventComponents.Count; j++)
		{
			this.m_eventComponents[j].gameObject.SetActive(false);
		}
	}

	public struct GachaData
	{
		public int id;

		public global::WelriMex.Logic.ProductData productData;

		public global::WelriMex.Logic.StoreSummonStockInfo stockInfo;
	}
}
