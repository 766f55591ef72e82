/*
 * Chooses which store events appear in the HUD. It gathers the events whose window contains the
 * current time shifted by time_offset, draws up to two of them by weighted random using their
 * ratio, and sorts the picks by ascending priority. drawIcons then gives them to the icon slots in
 * order and hides the unused slots.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using WelriMex;
using WelriMex.Logic;
using WelriMex.Data;
using PelbeLor.Library;

public class UIStoreHudEventIcons : MonoBehaviour
{
	//	Member
	[SerializeField]
	private List<UIStoreHudEventIcon>					m_icons;

	public void RefreshIcons()
	{
		List<KeyValuePair<StoreHudEventIconData, int>> probList = new List<KeyValuePair<StoreHudEventIconData, int>>();
		DateTime now = DateTime.UtcNow.AddHours(PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);
		foreach(StoreHudEventIconData data in PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.StoreHudEventIconDataStorage.StoreHudEventIconDataDict.Values)
		{
			// Both bounds are strict, so an event that starts or ends exactly now is left out.
			if(data.start_time < now && data.end_time > now)
			{
				probList.Add(new KeyValuePair<StoreHudEventIconData, int>(data, data.ratio));
			}
		}

		// Always asks for two icons; with fewer active events only the active ones
		// are returned.
		List<StoreHudEventIconData> dataList = getRandomIcons(2, probList);
		// Lower priority values go to the earlier slots.
		dataList.Sort((StoreHudEventIconData selectedIcon1, StoreHudEventIconData selectedIcon2) => { return selectedIcon1.priority.CompareTo(selectedIcon2.priority); });

		drawIcons(dataList);
	}

	private List<StoreHudEventIconData> getRandomIcons(int count, List<KeyValuePair<StoreHudEventIconData, int>> probList)
	{
		List<StoreHudEventIconData> dataList = new List<StoreHudEventIconData>();
		// Each pick is removed from probList, so no event is drawn twice, and the loop stops early
		// once the list is empty.
		for(int index = 0 ; index < count && probList.Count > 0 ; ++index)
		{
			StoreHudEventIconData selected = RandomUtility.GenerateProbResult<StoreHudEventIconData>(probList);
			KeyValuePair<StoreHudEventIconData, int> prob = probList.Find((iProb) => { return iProb.Key == selected; });
			probList.Remove(prob);

			dataList.Add(selected);
		}

		return dataList;
	}

	private void drawIcons(List<StoreHudEventIconData> dataList)
	{
		for(int index = 0 ; index < m_icons.Count ; ++index)
		{
			if(index < dataList.Count)
			{
				// Activating first triggers OnEnable's Timer; SetStoreHudEventIconData then stops
				// it and starts it again with the new data.
				m_icons[index].gameObject.SetActive(true);
				m_icons[index].SetStoreHudEventIconData(dataList[index]);
			}
			else
			{
				// Slots past the number of chosen events are hidden; if there are more events than
				// slots, the extra events are not shown.
				m_icons[index].gameObject.SetActive(false);
			}
		}
	}

}
