/*
 * Keeps the client's list of mission progress records and changes it in three ways: it fills the
 * list from a mission-data request, merges mission updates carried on any successful network
 * response, and sends clear requests. Each merge replaces records whose missionId matches and
 * appends the others. It then reorders the list by id, with cleared missions moved after the
 * uncleared ones. After a full load or a network merge, any record whose currentValue has reached
 * clearValue but is not yet cleared fires a should-clear event. Network merges also report
 * progress to the platform's social achievements when the local user is authenticated.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriMex.Network;
using WelriMex.Logic;
using PelbeLor.Library;



public class MissionManager : TMonoSingleton<MissionManager>
{
	#region Event

	/// <summary>
	/// Raised by UpdateMissionList only when it was given at least one mission.
	/// </summary>
	public static event System.Action MissionInfoDataUpdated;

	#endregion

	#region Vairance

	/// <summary>
	/// Callback held until the mission-data reply arrives; a second request before the reply
	/// replaces it.
	/// </summary>
	private System.Action<string> m_missionDataReceived;
	/// <summary>
	/// Callback for the pending clear request: it receives an empty string on success or the error
	/// name on failure.
	/// </summary>
	private System.Action<string> m_receivedMissionClearData;

	/// <summary>
	/// Remembers which mission MissionCleared asked to clear, so the success handler can find its
	/// record.
	/// </summary>
	private uint m_targetMissionId;

	private List<MissionInfo> m_missionList = new List<MissionInfo>();
	/// <summary>
	/// Next missions handed out by successful clears; each stays here until ConfirmMission removes
	/// it.
	/// </summary>
	private List<MissionInfo> m_newMissionList = new List<MissionInfo>();

	#endregion

	#region Implementations

	public override void Initialize()
	{

	}

	public override void Destroy()
	{

	}
	
	/// <summary>
	/// Subscription follows the enabled state, so a disabled manager ignores network results.
	/// </summary>
	private void OnEnable()
	{
		this.registerEvents(true);
	}
	
	private void OnDisable()
	{
		this.registerEvents(false);
	}

	public void registerEvents(bool enable)
	{
		if (enable)
		{
			NetworkManager.OnRequestMessageReceiveSuccessed += updateMissionData;
		}
		else
		{
			NetworkManager.OnRequestMessageReceiveSuccessed -= updateMissionData;
		}
	}
	
	#region Network Event Listener
	
	/// <summary>
	/// Reports achievements, then merges, then checks for clears; the clear check runs on the
	/// incoming records only, not the whole list.
	/// </summary>
	private void updateMissionData(RequestResult result)
	{
		if (result.updatedMissions == null)
			return;

		this.checkAndUpdateGameServiceAchivement(result.updatedMissions);
		this.UpdateMissionList(result.updatedMissions);
		this.checkCleardMissions(result.updatedMissions);
	}
	
	#endregion

	private void checkAndUpdateGameServiceAchivement(List<MissionInfo> updatedMissionInfos)
	{
		if (UnityEngine.Social.localUser.authenticated)
		{
			for (int i = 0; i < updatedMissionInfos.Count; ++i)
			{
				List<AchivementData> achivements;
				// Achievements are keyed by the mission's clear type cast to int; a type with no
				// entry reports nothing.
				if (LogicDataManager.Instance.GameServiceAchivementDataStorage.AchivementDataDict.TryGetValue((int)(updatedMissionInfos[i].missionClearType), out achivements))
				{
					for (int j = 0; j < achivements.Count; ++j)
					{
						// Percent is currentValue over clear_goal times 100, for example 30 of 120
						// gives 25; it is not capped, so progress past the goal reports over 100.
						// The report result is ignored.
						UnityEngine.Social.Active.ReportProgress(achivements[j].google, (float)(updatedMissionInfos[i].currentValue) / (float)(achivements[j].clear_goal) * 100, (bool r) => { });
					}
				}
			}
		}
	}
	
	public List<MissionInfo> MissionList
	{
		get
		{
			return m_missionList;
		}
	}
	public List<MissionInfo> NewMissionList
	{
		get
		{
			return m_newMissionList;
		}
	}
	
	/// <summary>
	/// Builds a new list of one type; a cleared mission stays in it only when no next mission
	/// follows it.
	/// </summary>
	public List<MissionInfo> GetActivationMissionList(MissionType type)
	{
		int missionTypeIndex = (int)type;
		
		return m_missionList.FindAll(missionInfo =>
		                             {
			// If mission is not cleared or is last mission, it should be displayed.
			if (missionInfo.missionType == missionTypeIndex)
			{
				if(!missionInfo.isCleared || IsLastMission((int)missionInfo.missionId))
				{
					return true;
				}
			}
			
			return false;
		});
	}

	/// <summary>
	/// Only daily and achievement missions count; the method returns true as soon as one has
	/// reached its clear value without being cleared.
	/// </summary>
	public bool IsMainNewMission()
	{
		foreach (var info in m_missionList)
		{
			if (info.missionType == (uint)MissionType.kDaily || info.missionType == (uint)MissionType.kAchivement)
			{
				// completed mission but not cleared.
				if (!info.isCleared && info.currentValue >= info.clearValue)
					return true;
			}
		}
		
		return false;
	}

	public bool IsNewMission(MissionInfo missionInfo)
	{
		return m_newMissionList.Contains(missionInfo);
	}

	public void ConfirmMission(MissionInfo missionInfo)
	{
		if (m_newMissionList.Contains(missionInfo))
		{
			m_newMissionList.Remove(missionInfo);
		}
	}
	
	/// <summary>
	/// Stores the caller's list itself, so the sort below reorders that same list object in place.
	/// </summary>
	public void SetMissionList(List<MissionInfo> missionList)
	{
		m_missionList = missionList;
		
		this.sortMissionListForMissionId();
		this.checkCleardMissions(missionList);
	}

	private void checkCleardMissions(List<MissionInfo> missionList)
	{
		for (int i = 0; i < missionList.Count; ++i)
		{
			if (missionList[i].currentValue >= missionList[i].clearValue && !missionList[i].isCleared)
			{
				DCEvent.FireUpShouldMissionClearEvent(missionList[i]);
			}
		}
	}
	
	private void sortMissionListForMissionId()
	{
		// Null entries are dropped first because the comparer and the isCleared check dereference
		// every element.
		m_missionList.RemoveAll(mission1 => null == mission1);
		m_missionList.Sort((mission1, mission2) => mission1.missionId.CompareTo(mission2.missionId));

		// Example: ids 1, 2 (cleared), 3 (cleared) sorted by id; each cleared one is removed and
		// re-appended in sorted order, giving 1, 2, 3 with the cleared ones last.
		List<MissionInfo> clearedMissions = m_missionList.FindAll(mission=>mission.isCleared);
		if (clearedMissions != null)
		{
			for (int i = 0; i < clearedMissions.Count; ++i)
			{
				m_missionList.Remove(clearedMissions[i]);
				m_missionList.Add(clearedMissions[i]);
			}
		}
	}

	/// <summary>
	/// Each incoming record replaces the one with the same id in its slot or is appended; with
	/// sortById false, appended records stay at the end.
	/// </summary>
	public void UpdateMissionList(List<MissionInfo> missionList, bool sortById = true)
	{
		for (int i = 0; i < missionList.Count; ++i)
		{
			bool addNewMissionInfo = false;
			for (int j = 0; j < m_missionList.Count; ++j)
			{
				if (missionList[i].missionId == m_missionList[j].missionId)
				{
					m_missionList[j] = missionList[i];
					addNewMissionInfo = true;
					break;
				}
			}
			
			if (!addNewMissionInfo)
			{
				m_missionList.Add(missionList[i]);
			}
		}

		if (sortById)
		{
			this.sortMissionListForMissionId();
		}
		
		if (missionList.Count > 0)
		{
			this.sendMissionInfoDataUpdated();
		}
	}
	
	private void sendMissionInfoDataUpdated()
	{
		if (null != MissionInfoDataUpdated)
			MissionInfoDataUpdated();
	}
	
	/// <summary>
	/// A new id is appended without sorting or raising the event; a known id goes through
	/// UpdateMissionList, which does both.
	/// </summary>
	public void AddMission(MissionInfo newMission)
	{
		if (null == m_missionList.Find(mission => mission.missionId == newMission.missionId))
		{
			m_missionList.Add(newMission);
		}
		else
		{
			List<MissionInfo> missionList = new List<MissionInfo>();
			missionList.Add(newMission);
			UpdateMissionList(missionList);
		}
	}
	
	public void InsertMission(MissionInfo newMission, int index)
	{
		if (null == m_missionList.Find(mission => mission.missionId == newMission.missionId))
		{
			// index must lie between 0 and the list count, or Insert throws.
			m_missionList.Insert(index, newMission);
		}
		else
		{
			List<MissionInfo> missionList = new List<MissionInfo>();
			missionList.Add(newMission);
			UpdateMissionList(missionList);
		}
	}
	
	public MissionData GetMissionData(int missionId)
	{
		// The dictionary indexer throws KeyNotFoundException for an unknown id.
		return LogicDataManager.Instance.MissionDataStorage.MissionDataDict[missionId];
	}
	
	/// <summary>
	/// The last mission in a chain has no entry here, so the indexer throws for it; see
	/// IsLastMission.
	/// </summary>
	public int GetNextMissionId(int currentMissionId)
	{
		return LogicDataManager.Instance.MissionDataStorage.NextMissionDict[currentMissionId];
	}
	
	/// <summary>
	/// Returns null when no record has that id.
	/// </summary>
	public MissionInfo GetMissionInfo(int missionId)
	{
		return m_missionList.Find(
			missionInfo => missionInfo.missionId == missionId
		);
	}
	
	/// <summary>
	/// Collects every static mission definition whose type and goal match, into a new dictionary
	/// keyed by mission id.
	/// </summary>
	public Dictionary<int, MissionData> GetMissionData(int missionType, int clearType)
	{
		Dictionary<int, MissionData> missionDataDict = new Dictionary<int, MissionData>();
		foreach (var kvp in LogicDataManager.Instance.MissionDataStorage.MissionDataDict)
		{
			if (kvp.Value.type == missionType && kvp.Value.goal == clearType)
			{
				missionDataDict.Add(kvp.Key, kvp.Value);
			}
		}
		return missionDataDict;
	}

	#region Mission Data			

	public void RequestMissionData(System.Action<string> taskDone)
	{
		m_missionDataReceived = taskDone;
	
		MissionDataRequest request = new MissionDataRequest();
		NetworkManager.Instance.RequestMessage<MissionDataRequest, MissionDataResult>(request, this.ReceiveMissionDataSucceed, this.ReceiveMissionDataFailed);
	}

	private void ReceiveMissionDataSucceed(MissionDataResult data)
	{
		// The list is stored before the callback runs, so the caller sees the new data.
		this.SetMissionList(data.missionList);
		m_missionDataReceived(string.Empty);
	}
	
	private void ReceiveMissionDataFailed(RequestErrorType error)
	{
		m_missionDataReceived(error.ToString());
	}

	#endregion

	#region Mission Clear
	
	public void MissionCleared(uint missionId, System.Action<string> taskDone)
	{
		m_receivedMissionClearData = taskDone;
		m_targetMissionId = missionId;

		// The loading indicator stays up until one of the two handlers hides it.
		UIIndicator.Display(true);

		MissionClearRequest request = new MissionClearRequest();

		request.missionId = missionId;

		NetworkManager.Instance.RequestMessage<MissionClearRequest, MissionClearResult>(request, this.MissionClearSucceed, this.MissionClearFailed);
	}

	private void MissionClearSucceed(MissionClearResult result)
	{
		UIIndicator.Display(false);
		MissionInfo clearMissionInfo = GetMissionInfo((int)m_targetMissionId);
		// The record is marked cleared and passed back through UpdateMissionList, so the sort
		// moves it to the end and the update event fires.
		clearMissionInfo.isCleared = true;

		List<MissionInfo> updatedMissionInfos = new List<MissionInfo>();
		updatedMissionInfos.Add(clearMissionInfo);

		if (result.rewardResult != null)
		{
            UserManager.Instance.AddReward(result.rewardResult);
		}
		
		if (result.nextMission != null)
		{
			// An achievement's next mission skips the id sort, so it stays where it was appended at the
			// end of the list, after the cleared missions.
			bool betweenNextMissionInsert = !(result.nextMission.missionType == (uint)MissionType.kAchivement);

			// recieve next mission.
			updatedMissionInfos.Add(result.nextMission);
			this.UpdateMissionList(updatedMissionInfos, betweenNextMissionInsert);

			// Flags the next mission as new until ConfirmMission is called for it.
			m_newMissionList.Add(result.nextMission);
		}
		else
		{
			// No next mission.
			this.UpdateMissionList(updatedMissionInfos);
		}
		
		// The caller's callback runs before the cleared event is fired.
		m_receivedMissionClearData(string.Empty);

		DCEvent.FireUpMissionClearedEvent(clearMissionInfo, result);
	}
	
	private void MissionClearFailed(RequestErrorType type)
	{
		UIIndicator.Display(false);
		m_receivedMissionClearData(type.ToString());
	}
	
	#endregion
	
	#endregion

	/// <summary>
	/// A mission is last when the static data lists no next mission for its id.
	/// </summary>
	public bool IsLastMission(int missionId)
	{
		return !LogicDataManager.Instance.MissionDataStorage.NextMissionDict.ContainsKey(missionId);
	}

	/// <summary>
	/// Comparer that puts clearable missions (value reached, not yet cleared) first and then orders
	/// by id; for a clearable id 5 against a non-clearable id 2 it returns -1, so id 5 comes first.
	/// </summary>
	public static int DefaultSortings(MissionInfo info1, MissionInfo info2)
	{
		bool info1ClearAble = info1.currentValue >= info1.clearValue && !info1.isCleared;
		bool info2ClearAble = info2.currentValue >= info2.clearValue && !info2.isCleared;

		if (info1ClearAble && !info2ClearAble)
		{
			return -1;
		}
		else if (info2ClearAble && !info1ClearAble)
		{
			return 1;
		}

		return SortById(info1, info2);
	}

	public static int SortById(MissionInfo info1, MissionInfo info2)
	{
		return info1.missionId.CompareTo(info2.missionId);
	}
}
