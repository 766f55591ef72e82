/*
 * Turns a few client milestones into funnel analytics events. initGoogleAP logs a first-launch
 * event guarded by a PlayerPrefs flag, and SendTutorialLogEvent reads a tutorial's data and picks
 * an action name from the tutorial type and step index. Both hand LogEvent a category and type
 * taken from the string constants below, plus an action name. The class keeps no instance state;
 * the PlayerPrefs key is the only state it keeps between launches.
 */
using UnityEngine;
using PelbeLor.Library;
using WelriMex.Logic;
using DCClient.Data;
using System;
using DCClient;

/// <summary>
/// 피닉스를 위한 구글 에널리틱 
/// </summary>
public class GoogleAnalyticsLS
{
	/// <summary>
	/// Only the presence of this PlayerPrefs key is checked, through HasKey, so the stored value
	/// itself is never read back.
	/// </summary>
	public const string m_kInitGoogleAPString = "googleAP";

	/// <summary>
	/// Event categories, passed as LogEvent's first argument; the methods here pass only
	/// kCategoryFunnel.
	/// </summary>
	public const string kCategoryFunnel  = "Funnel";
	public const string kCategoryData    = "Data";
	public const string kCategoryAction  = "Action";		

	/// <summary>
	/// Event types, passed as LogEvent's second argument; the methods here pass kTypeInitiate and
	/// kTypeTutorial.
	/// </summary>
	public const string kTypeInitiate = "Initiate";
	public const string kTypeTutorial = "Tutorial";
	public const string kTypeBattle = "Battle";
	public const string kTypeStage = "Stage";
	public const string kTypeGuild = "Guild";
	public const string kTypeBoard = "Board";
	public const string kTypeCharacterSelect = "CharacterSelect";
	public const string kTypeDungeon = "Dungeon";
	public const string kTypeMonster = "Monster";
	public const string kTypeRuin = "Ruin";
	public const string kTypeItem = "Item";
	public const string kTypeInterface = "Interface";

	/// <summary>
	/// The PlayerPrefs key ensures the first-launch funnel event is logged only once per install.
	/// </summary>
	public static void initGoogleAP()
	{
		if (!PlayerPrefs.HasKey (m_kInitGoogleAPString)) 
		{
			LogEvent(kCategoryFunnel, kTypeInitiate, "FunnelInitiateTitlePageFirstTime");		
			// Unity keeps PlayerPrefs changes in memory until PlayerPrefs.Save or a normal quit,
			// so if the app ends abruptly before then, the flag can be lost and the first-launch
			// event is logged again.
			PlayerPrefs.SetString(m_kInitGoogleAPString, "init");
		}
	}

	/// <summary>
	/// Empty body: every event routed here is dropped, so funnel events are never sent.
	/// </summary>
	public static void LogEvent(string category, string type, string action)
	{
	}


	// 스테이지에 대한 카테고리 
	//userlevel = 유저레벨/monsterlevel = 몬스터레벨/maxMonsterGrade = 몬스터 최대등급
	public static void StageLogEvent(string action, string stageName, int userLevel, int monsterLevel, int maxMonsterGrade)
	{
	}

	/// <summary>
	/// Maps tutorial steps to funnel event names. index is the step number, and reaching
	/// contents.Count marks the last step.
	/// </summary>
	public static void SendTutorialLogEvent(TutorialType tType, int index)
	{		
		// The dictionary indexer throws on an unknown type before the null check is reached. The
		// check only catches entries stored as null.
		TutorialData vTutorialData = LogicDataManager.Instance.TutorialDataStorage.TutorialDataDict[(int)tType];
		if (vTutorialData == null)
		{
			Debug.Log (string.Format ("{0} DataDict == null", tType.ToString () ));
			return;
		}

		// Any TutorialType without a case here matches nothing, so it logs no event.
		switch (tType) {
		case TutorialType.kStageStart:
			{
				// For the stage-start tutorial only step 1 is logged, and there is no completion
				// event.
				if (index == 1) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialStartDialogue"); 												
				}
			}			
			break;
		// Steps 2, 5, 8, 11 and 15 log milestones. The completion check is separate, so a
		// milestone that is also the last step logs both events.
		case TutorialType.kStage1_end:
			{			

				if (index == 2) {					
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialAdventureButton");
				} else if (index == 5) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialEnterStage");
				} else if (index == 8) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialEnterButton");							
				} else if (index == 11) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialSelectFriend");																
				} else if (index == 15) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialStartButton");																					
				}

				// Steps are compared to contents.Count, so they are counted from 1 and the last
				// step's index equals the count. For example, with 12 entries, index 12 is the
				// last step.
				if (vTutorialData.contents.Count == index) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 1");																																	
				}

			}
			break;
		case TutorialType.kStoryTutorial_1:
			{							
				// Here the completion check is an else-if branch, unlike kStage1_end, so a last
				// step that is also step 3 or 10 logs only the milestone. For example, with 10
				// entries, index 10 logs FunnelTutorialAttackButton but not FunnelTutorialCombat
				// 1.
				if (index == 3) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialSpin");
				} else if (index == 10) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialAttackButton");
				} else if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialCombat 1");					
				}
			}

			break;
		case TutorialType.kMonsterCardIGrow:
			{
				// From here to the end of the switch, each case logs a single event, and only when
				// index reaches that tutorial's contents.Count; earlier steps log nothing.
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 2");
				}
			}
			break;
		case TutorialType.kStoryTutorial_2:
			{				
				if (index== vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialCombat 2");
				}
			}			
			break;
		case TutorialType.kEquipmentInchance:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 3");
				}

			}			
			break;
		case TutorialType.kStoryTutorial_3:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialCombat 3");
				}
			}			
			break;
		case TutorialType.kStoryTutorial_4:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialCombat 4");					
				}
			}			
			break;
		case TutorialType.kMail:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 4");
				}
			}			
			break;
		case TutorialType.kStoryTutorial_5:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialCombat 5");					
				}
			}			
			break;
		case TutorialType.kCharacterSpinboard:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 5");
				}
			}			
			break;
		case TutorialType.kMonsterCardSummon:
			{
				if (index == vTutorialData.contents.Count) {					
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 6");
				}
			}			
			break;
		case TutorialType.kStoryTutorial_6:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 7");
				}
			}
			break;
		case TutorialType.kExplore:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 8");										
				}
			}
			break;
		case TutorialType.kDungeonDayofweek:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 9");					
				}
			}
			break;
		case TutorialType.kDungeonFieldRaid:
			{
				if (index == vTutorialData.contents.Count) {
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 10");										
				}
			}
			break;
		case TutorialType.kDungeonInfinite:
			{
				if (index == vTutorialData.contents.Count) {					
					LogEvent (kCategoryFunnel, kTypeTutorial, "FunnelTutorialInterface 11");													
				}
			}
			break;
		}
	}
}
