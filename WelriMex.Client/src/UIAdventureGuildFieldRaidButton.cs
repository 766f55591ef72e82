/*
 * Shows one field raid entry with its title, the energy value of stage list entry 1, and a live
 * countdown. SetInfo stores the raid info and data, picks Wait or Ing by comparing the current UTC
 * time with the raid's start timestamp, and aims the countdown at the start or end time to match.
 * Each frame, Update refreshes the countdown. When it reaches zero, a waiting raid is run through
 * SetInfo again so it switches to Ing, while a running raid hides the button.
 */
using System;
using WelriMex.Logic;
using WelriMex.Data;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIAdventureGuildFieldRaidButton : MonoBehaviour {

	#region Variable
	
	[SerializeField] private Text m_textTitle;
	[SerializeField] private Text m_textTimeDescription;
	[SerializeField] private Text m_textRemainingTime;
	[SerializeField] private Text m_textRemainingTimeShadow;
	[SerializeField] private Text m_textEnergy;
	[SerializeField] private Text m_textEnergyShadow;
	[SerializeField] private Image m_imageDisableCell;
	private BattleFieldRaidInfo m_info;
	private BattleFieldRaidData m_data;
	private DateTime m_targetTime;

	public enum State {
	
		Wait,
		Ing,
		Done
	}

	private State m_currentState;

	#endregion
	#region Function
	
	public void Display(bool display) {
		gameObject.SetActive (display);
	}

	public BattleFieldRaidInfo GetCurrentInfo() {
	
		return m_info;
	} 

	public State GetCurrentState() {
	
		return m_currentState;
	}

	public void SetInfo(BattleFieldRaidInfo info, BattleFieldRaidData data) {
	
		m_info = info;
		m_data = data;
	
		setTitle(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.raid_name));
		var now = DateTime.UtcNow; 
		var start = TimeUtility.GetTimeFromTimestamp (info.startTimestamp);
		var end = TimeUtility.GetTimeFromTimestamp (info.endTimestamp);
		
		// Example: with start 10:00 and end 12:00 UTC, now 09:30 gives Wait counting to 10:00, and
		// now 11:00 gives Ing counting to 12:00. A time at or after the end still gives Ing, so
		// the next Update hides the button.
		if (now < start) {
		
			m_currentState = State.Wait;
			m_targetTime = start;
		} else {
		
			m_currentState = State.Ing;
			m_targetTime = end;
		}
		
		setRemainingTimeDescriptionText ();
		m_textEnergy.text = data.stageList [1].energy.ToString();
		m_textEnergyShadow.text = data.stageList [1].energy.ToString ();
		setDisableCell ();
	}
	
	private void setTitle(string title) {
	
		m_textTitle.text = title;
	}
	
	private void setRemainingTimeDescriptionText() {
		
		if (m_currentState == State.Done) {
		
			m_textTimeDescription.text = string.Empty;
		} else if (m_currentState == State.Wait) {
		
			m_textTimeDescription.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_remainingtimefornextdungeon");
		} else {
		
			m_textTimeDescription.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString ("static_remainingtimeforremovecurrentfieldraidonmainview");
		}
	}
	
	private void Update() {
	
		// Nothing runs until SetInfo has supplied info, and the Done state skips the countdown
		// entirely.
		if (m_info == null || m_currentState == State.Done)
			return;

		updateRemainingTimeText ();
	}
	
	private void updateRemainingTimeText() {
	
		double totalSec = (m_targetTime - DateTime.UtcNow).TotalSeconds;
	
		if (totalSec > 0.0) {
		
			string remainingTimeString = CommonDCUILogic.GetRemainingTimeString(totalSec);
			m_textRemainingTime.text = remainingTimeString;
			m_textRemainingTimeShadow.text = remainingTimeString;
		} else {
		
			if (m_currentState == State.Ing) {
			
				Display(false);
			} else if (m_currentState == State.Wait) {
			
				// Re-running SetInfo with the stored info and data re-evaluates the state against
				// the current time, so the target moves from the start to the end time.
				SetInfo(m_info, m_data);
			}
		}
	}
	
	/// <summary>
	/// The disable overlay is shown only while the raid has not yet started.
	/// </summary>
	private void setDisableCell() {
	
		m_imageDisableCell.enabled = m_currentState == State.Wait;
	}
	
	#endregion
}
