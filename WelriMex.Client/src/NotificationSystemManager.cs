/*
 * Queues in-game popups for mission clears and finished explorations, and schedules device local
 * notifications when the app is paused. ShouldMissionClearEvent and ExploreDoneEvent check a
 * per-user list of keys already notified, which is saved in PlayerPrefs. They then build
 * DCNotificationData and append it to a queue, and Update shows that queue one item at a time
 * under the scene's notify parent. A scene load resets the queue's display flags and holds display
 * until that parent is found. On pause, registerNotification works out delays from user, store and
 * table data, and resuming cancels every scheduled notification.
 */
using UnityEngine;
using PelbeLor.Library;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;
using System;
using System.Collections;


public class NotificationSystemManager : TMonoSingleton<NotificationSystemManager> {

    /// <summary>
    /// Each value's integer is the index into UISettingsPopup.m_notificationArray and the local
    /// notification id, and value + 1 is its PushDataDict key; Count only bounds the loop in
    /// registerNotification.
    /// </summary>
    public enum LocalNotificationType {
        MaxStamina,
        MaxInfiniteStamina,
        NewFieldRaid,
        NewGuildRaid,
        AutoRefreshedBasicShop,
        AutoRefreshedSocialShop,
        AutoRefreshedGuildShop,
        ExploreFinished,
        FreeGacha,
        Count,
    }

    /// <summary>
    /// Placed after Count so these ids do not overlap the local types: with Count at 9, Day2_7 is
    /// 10 and Day3_6 is 11, used as both the notification id and the PushDataDict key.
    /// </summary>
    public enum NewbiAttendancePushType {
        Day2_7 = LocalNotificationType.Count+1,
        Day3_6 = LocalNotificationType.Count+2
    }

    /// <summary>
    /// Stays null until setPopupParent finds the notify parent after a scene load.
    /// </summary>
    private Transform m_parent;
    public Transform GetPopupParent() { return m_parent; }
    /// <summary>
    /// Pending popups, first in first out; Update displays the head, and the head is removed when
    /// its data raises closed. The list is created on the first scene load, so AddNotification
    /// needs a scene to have loaded.
    /// </summary>
    private List<DCNotification> m_notificationQueue;

    /// <summary>
    /// True only once the current scene's notify parent has been found; Update shows nothing while
    /// it is false.
    /// </summary>
    public bool IsRunning { get; private set; }

    // Utility
    private SpritePack m_missionIconSpritePack;


    /// <summary>
    /// Loads and initializes the sprite pack prefab on first access, then reuses the same instance.
    /// </summary>
    private SpritePack MissionIconSpritePack {
        get {
            if (null == m_missionIconSpritePack) {
                m_missionIconSpritePack = TMonoSingleton<ResourceManager>.Instance.Load<GameObject>("Prefabs/MissionIcon/MissionIconSpritePack").GetComponent<SpritePack>();

                m_missionIconSpritePack.Initialize();
            };
            return m_missionIconSpritePack;
        }
    }

    public override void Initialize() {
        IsRunning = false;

        // Any exception from cancelling is swallowed, so event registration below still runs.
        clearAllNotifications();
        registerDCEvent(true);
    }

    private void clearAllNotifications() {
        try {
            LocalNotification.CancelAllNotifications();
        } catch (Exception) {

        }
    }

    /// <summary>
    /// Keys such as "done_12" or "exploredone_5" that have already produced a popup for the current
    /// user, so each mission clear or exploration finish shows at most once on this device.
    /// </summary>
    List<string> m_keyList;

    /// <summary>
    /// Must run before any mission or exploration event is handled, because those handlers read
    /// m_keyList; it loads the list stored for the current user's uid.
    /// </summary>
    public void LoadKeyList() {
        load();
    }
    /// <summary>
    /// Removes the handlers that Initialize subscribed.
    /// </summary>
    public override void Destroy () {
		registerDCEvent(false);
	}
	private void OnLevelWasLoaded () {
		// Popups wait until the new scene has finished loading and its notify parent has been
		// found.
		IsRunning = false;

		initializeDCNotificationQueue();
		StartCoroutine("waitForSceneLoadingDone");
	}

	IEnumerator waitForSceneLoadingDone () {
		while (TMonoSingleton<SceneManager>.Instance.IsLoading) {
			yield return null;
		}

		setPopupParent();

	}

	/// <summary>
	/// Clearing IsDisplaying lets a popup that was showing when the scene changed be shown again
	/// under the new scene's parent.
	/// </summary>
	private void initializeDCNotificationQueue () {
		if (null == m_notificationQueue) {
			m_notificationQueue = new List<DCNotification>();
		}
		for (int i = 0; i < m_notificationQueue.Count; i++) {
			m_notificationQueue[i].IsDisplaying = false;
		}
	}
	/// <summary>
	/// If the object is missing, IsRunning stays false and queued popups keep waiting.
	/// </summary>
	private void setPopupParent () {
		var notifyCanvas = GameObject.Find("Notify Canvas/Notify Parent");
		if (null != notifyCanvas) {
			m_parent = notifyCanvas.transform;
			IsRunning = true;
		} else {
			m_parent = null;
		}
	}

	/// <summary>
	/// The queue removal is hooked to the data's closed event, so closing a popup drops it from the
	/// queue; only the Default type builds a popup here.
	/// </summary>
	public void AddNotification(DCNotificationData data, DCNotificationType type = DCNotificationType.Default) {
		DCNotification notification = null;
		data.closed += removeNotification;

		switch (type) {
		case DCNotificationType.Default:
			notification = new DefaultNotification(data);
			break;
		}

		m_notificationQueue.Add(notification);
	}

	/// <summary>
	/// Shows the head popup directly, so the queue must not be empty.
	/// </summary>
	public void DisplayNextNotification () {
		m_notificationQueue[0].Display(m_parent);
	}

	private void removeNotification (DCNotification notification) {
		m_notificationQueue.Remove(notification);
	}

	private void Update () {
		// The IsDisplaying check stops the head being displayed again every frame; the next item
		// appears only after the head closes and is removed.
		if (IsRunning && m_notificationQueue.Count > 0 && !m_notificationQueue[0].IsDisplaying) {
			m_notificationQueue[0].Display(m_parent);
		}
	}

	/// <summary>
	/// Pass true to subscribe and false to unsubscribe; Initialize and Destroy pair the two calls.
	/// </summary>
	private void registerDCEvent (bool enable) {
        if (enable) {
            DCEvent.ShouldMissionClearEvent += ShouldMissionClearEvent;
			ClientExploration.ExploreDone += ExploreDoneEvent;
        } else {
            DCEvent.ShouldMissionClearEvent -= ShouldMissionClearEvent;
            ClientExploration.ExploreDone -= ExploreDoneEvent;
        }
	}
	private void ShouldMissionClearEvent (MissionInfo missionInfo) {
		// Titles and messages come from the string bag, so building the popup waits until the bag
		// has loaded.
		StartCoroutine(waitForStringBagLoadingDone(() => {
			registMuissionClearNotification(missionInfo);
		}));
	}

	private void registMuissionClearNotification (MissionInfo missionInfo) {
		var key = string.Format("done_{0}", missionInfo.missionId);

		// A mission whose key is already listed is skipped; otherwise the key is stored and saved
		// before the popup is queued.
		if (!m_keyList.Contains(key)) {
			addKeyList(key);

			// Mission type 1 uses the mission-done title, and any other type uses the achievement
			// title.
			var isMission = 1u == missionInfo.missionType;
			var missionData = TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.MissionDataDict[(int)missionInfo.missionId];

			var data = new DCNotificationData() {
				icon = MissionIconSpritePack.GetSprite(missionData.icon),
				title = isMission
					? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("notification_title_missiondone")
					: TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("notification_title_achivementdone"),
				message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(missionData.name),
				selected = () => {
					// Tapping the popup opens the matching screen: daily missions select the
					// Mission tab, achievements select the Achievement tab, and main quests open
					// the story mission screen unless it is already current; other types do
					// nothing.
					var type = (MissionType)missionInfo.missionType;
					if (type == MissionType.kDaily) {
						// A new mission UI is opened only when it is not the current UI; otherwise
						// the existing one is fetched, so the tab switch acts on the screen
						// already shown.
						var missionUI = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType() != UIType.kMission
							? TMonoSingleton<UIManager>.Instance.Open(UIType.kMission, 0, false) as UIMission
							: TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMission) as UIMission;

						missionUI.Tab((int)UIMission.TabType.Mission);
					}
					else if (type == MissionType.kAchivement) {
						var missionUI = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType() != UIType.kMission
							? TMonoSingleton<UIManager>.Instance.Open(UIType.kMission, 0, false) as UIMission
							: TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMission) as UIMission;

						missionUI.Tab((int)UIMission.TabType.Achievement);
					}
					else if (type == MissionType.kMainQuest) {
						if (TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType() != UIType.kStoryMission) {
							var missionUI = TMonoSingleton<UIManager>.Instance.Open(UIType.kStoryMission, 0, false);
						}
					}
				}
			};

			AddNotification(data);
		}
	}

	/// <summary>
	/// Checks once per frame until the string bag reports loading done, then runs the task if one
	/// was given.
	/// </summary>
	IEnumerator waitForStringBagLoadingDone (Action task) {
		while (!TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.LoadingDone) {
			yield return null;
		}

		if (null != task) {
			task();
		}
	}

	private void ExploreDoneEvent (ClientExploration exploration) {
		var key = string.Format("exploredone_{0}", exploration.info.exploreId);
		if (!m_keyList.Contains(key)) {
			addKeyList(key);

			// A finished exploration with no monster cards queues no popup, but its key is still
			// saved.
			var monsterCardList = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FindExploreMonsterCards(exploration.info.exploreId);
			if (null != monsterCardList && monsterCardList.Count > 0) {
				// The first card's portrait becomes the icon.
				var card = monsterCardList[0];
				var data = new DCNotificationData() {
					icon = CommonDCUILogic.GetMonsterCardPortrait(card.Data.portrait, card.Data.portraitassetname),
					title = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("notification_title_explorationdone"),
					message = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(exploration.questData.name),
					selected = () => {
						var caveUI = TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType() != UIType.kCave
									? TMonoSingleton<UIManager>.Instance.Open(UIType.kCave, 0, false) as UICave
									: TMonoSingleton<UIManager>.Instance.GetUI(UIType.kCave) as UICave;

						// time_type counts from 1 and tabs from 0, so time_type 2 selects tab 1.
						caveUI.Tab((int)exploration.data.time_type - 1);
					}
				};

				AddNotification(data);
			}
		}
	}

	/// <summary>
	/// The whole list is saved after every addition, so a key persists even if the app is killed.
	/// </summary>
	private void addKeyList (string key) {
		m_keyList.Add(key);
		save();
	}

	/// <summary>
	/// Serializes the list to binary, Base64-encodes it and stores it under
	/// "{uid}_lobbynotification", for example "1234_lobbynotification", so each account on the
	/// device keeps its own list.
	/// </summary>
	private void save () {
		PlayerPrefs.SetString(string.Format("{0}_lobbynotification", TMonoSingleton<UserManager>.Instance.UserProperty.uid),
			Utility.BytesToBase64String(BinaryUtil<List<string>>.Serialize(m_keyList)));
	}

	/// <summary>
	/// Reads the same key back, or starts an empty list when nothing has been saved.
	/// </summary>
	private void load () {
		if (PlayerPrefs.HasKey(string.Format("{0}_lobbynotification", TMonoSingleton<UserManager>.Instance.UserProperty.uid))) {
			m_keyList = BinaryUtil<List<string>>.Deserialize(Convert.FromBase64String(PlayerPrefs.GetString(string.Format("{0}_lobbynotification", TMonoSingleton<UserManager>.Instance.UserProperty.uid))));
		} else {
			m_keyList = new List<string>();
		}
	}

    void OnApplicationPause(bool pauseStatus) {

        // Local notifications are scheduled only in the main, game and PvP scenes, and only when
        // pausing with the global notification setting on.
        if ((TMonoSingleton<SceneManager>.Instance.CurrentScene == SceneType.kMain) ||
            (TMonoSingleton<SceneManager>.Instance.CurrentScene == SceneType.kGame) ||
            (TMonoSingleton<SceneManager>.Instance.CurrentScene == SceneType.kPvP)) {

            if (pauseStatus && UISettingsPopup.AllNotification) {
                registerNotification();
            }
        }

        // Resuming cancels everything scheduled, so each pause reschedules from current data
        // without duplicates building up.
        if(!pauseStatus) {
            LocalNotification.CancelAllNotifications();
        }

        // Pausing ends the plugin session, and resuming starts it again and resumes LiveOps.
        if (pauseStatus) {
            NorreNor.IgaworksUnityPluginAOS.Common.endSession();
        } else {
            NorreNor.IgaworksUnityPluginAOS.Common.startSession();
            NorreNor.IgaworksUnityPluginAOS.LiveOps.resume();
        } 
    }

	private void registerNotification () {

		// Types turned off in the settings array are skipped, and so is any type with no push data
		// at key i + 1.
		for (int i = 0; i < (int)LocalNotificationType.Count; ++i) {
			if (UISettingsPopup.m_notificationArray[i] == false)
				continue;

			var type = (LocalNotificationType)i;
			PushData data;

            if(TMonoSingleton<LogicDataManager>.Instance.PushDataStorage.PushDataDict.TryGetValue(i + 1, out data)) {

                switch (type) {
                    case LocalNotificationType.MaxStamina

                            : addMaxStaminaLocalNotification(i, data);
                                break;
                    case LocalNotificationType.MaxInfiniteStamina:
                        if (TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo != null) {
                            addMaxInfiniteDungeonStaminaLocalNotification(i, data);
                        }
                        break;
                    case LocalNotificationType.NewFieldRaid:
                        if (   (TMonoSingleton<UserManager>.Instance.BattleFieldRaidInfos != null)
                            && (CommonDCUILogic.CheckEnableFieldRaid(TMonoSingleton<UserManager>.Instance.Level))) {
                            addNewFieldRaidLocalNotification(i, data);
                        }
                        break;
                    // NewGuildRaid schedules nothing.
                    case LocalNotificationType.NewGuildRaid:
                        break;
                    case LocalNotificationType.AutoRefreshedBasicShop:
                        StoreInfo basicShopInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kCurrency, StoreManager.StoreIDType.BlackMarket);
                        if (basicShopInfo != null) {
                            addAutoRefreshedShopLocalNotification(basicShopInfo, i, data);
                        }
                        break;
                    case LocalNotificationType.AutoRefreshedSocialShop:
                        StoreInfo socialShopInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kSocial, StoreManager.StoreIDType.Friend_Random);
                        if (socialShopInfo != null) {
                            addAutoRefreshedShopLocalNotification(socialShopInfo, i, data);
                        }
                        break;
                    case LocalNotificationType.AutoRefreshedGuildShop:
                        // The guild shop needs a guild, because its store id comes from the guild
                        // level.
                        if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null) {
                            StoreInfo guildShopInfo = TMonoSingleton<StoreManager>.Instance.GetStoreInfoData(StoreType.kGuild, getMyGuildStoreId());
                            if (guildShopInfo != null) {
                                addAutoRefreshedShopLocalNotification(guildShopInfo, i, data);
                            }
                        }
                        break;
                    case LocalNotificationType.ExploreFinished:
                        addExploreFinishedLocalNotification(i, data);
                        break;
                    case LocalNotificationType.FreeGacha:
                        addFreeGachaLocalNotification(i, data);
                        break;
                    default:
                        
                        break;
                }
            }
		}

		// Attendance reminders are sent whatever the per-type settings array holds.
		addNewbiAttendanceBookNotification();
	}

	private void addMaxStaminaLocalNotification (int id, PushData data) {
        
		var staminaRecoveryDuration = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.energy_recharge_time;
        var lastTimestamp     = TimeUtility.GetTimeFromTimestamp(TMonoSingleton<UserManager>.Instance.UserProperty.staminaLastCheckTimestamp);
        var maxStamina    = TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].energy;
		var curStamina = TMonoSingleton<UserManager>.Instance.Stamina;
		// Seconds already spent in the current recovery tick: time since the last check minus the
		// ticks already credited. For example, 700 s elapsed with 2 credited ticks of 300 s gives
		// 100.
		var remainTimeAtStartUp = (long)(DateTime.UtcNow - lastTimestamp).TotalSeconds - TMonoSingleton<UserManager>.Instance.m_addedStaminaFromCurrentTimerBegginningUntilNow * staminaRecoveryDuration;

		// With a maximum of 50 and current stamina of 45, the delay is 5 * 300 - 100 = 1400
		// seconds; at full stamina nothing is sent.
		var diff = maxStamina - curStamina;
		if (diff > 0) {
            LocalNotification.SendNotification(id, (int)(diff * staminaRecoveryDuration - remainTimeAtStartUp), 0, 
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message), 
                "notify_icon_big");
		}
	}
	/// <summary>
	/// Same calculation as addMaxStaminaLocalNotification, but using the infinite-dungeon recharge
	/// time, cap and counters.
	/// </summary>
	private void addMaxInfiniteDungeonStaminaLocalNotification (int id, PushData data) {
        
        var staminaRecoveryDuration = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_recharge_time;
        var lastTimestamp = TimeUtility.GetTimeFromTimestamp(TMonoSingleton<UserManager>.Instance.BattleInfiniteInfo.lastStaminaUpdateTimestamp);
        var maxStamina = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.infinite_energy_max;
		var curStamina = TMonoSingleton<UserManager>.Instance.BattleInfiniteEnergy;
		var remainTimeAtStartUp = (long)(DateTime.UtcNow - lastTimestamp).TotalSeconds - TMonoSingleton<UserManager>.Instance.m_addedBattleInfiniteStaminaFromCurrentTimerBegginningUntilNow * staminaRecoveryDuration;

		var diff = maxStamina - curStamina;
		if (diff > 0) {
            LocalNotification.SendNotification(id, (int)(diff * staminaRecoveryDuration - remainTimeAtStartUp), 0,
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message), 
                "notify_icon_big");
		}
	}
	/// <summary>
	/// Sends one notification for each raid whose start is still ahead, delayed by the seconds
	/// until that start; all of them share the same id.
	/// </summary>
	private void addNewFieldRaidLocalNotification (int id, PushData data) {
		var infos = TMonoSingleton<UserManager>.Instance.BattleFieldRaidInfos;
		if (null != infos) {
			for (int i = 0; i < infos.Count; i++) {
				var timestamp = TimeUtility.GetTimeFromTimestamp(infos[i].startTimestamp);
				if (timestamp > DateTime.UtcNow) {
					LocalNotification.SendNotification(id, (int)(timestamp - DateTime.UtcNow).TotalSeconds, 0, 
                        TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message), 
                        "notify_icon_big");
				}
			}
		}
	}
	/// <summary>
	/// The delay is the number of seconds until the store's expire timestamp.
	/// </summary>
	private void addAutoRefreshedShopLocalNotification (StoreInfo storeInfo, int id, PushData data) {
		var timestamp = TimeUtility.GetTimeFromTimestamp(storeInfo.expireTimestamp);
        LocalNotification.SendNotification(id, (int)(timestamp - DateTime.UtcNow).TotalSeconds, 0, 
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message), 
            "notify_icon_big");
	}
	/// <summary>
	/// Turns guild points into a guild level, then reads that level's store id from the guild level
	/// table.
	/// </summary>
	private StoreManager.StoreIDType getMyGuildStoreId () {
		var lvl = CommonDCUILogic.CalculateGuildLevel(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.point);
		return (StoreManager.StoreIDType)TMonoSingleton<LogicDataManager>.Instance.GuildDataStorage.GuildLevelDataDict[lvl].store_id;
	}
	/// <summary>
	/// Collects the explorations in progress, then sends one notification for each whose expireTime
	/// is still ahead, with the quest name in brackets before the message.
	/// </summary>
	private void addExploreFinishedLocalNotification (int id, PushData data) {
		var list = TMonoSingleton<UserManager>.Instance.ExploreBag.ExploreList;
		var explorationList = new List<ClientExploration>();
		for (int i = 0; i < list.Count; ++i) {
			if (list[i].state == ExploreState.kInProgress) {
				explorationList.Add(list[i]);
			}
		}
		for (int i = 0; i < explorationList.Count; i++) {
			var timestamp = explorationList[i].expireTime;
			var diff = (timestamp - DateTime.UtcNow).TotalSeconds;
			if (diff > 0) {
				var message = string.Format("[{0}] {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(explorationList[i].questData.name),
                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message));
                LocalNotification.SendNotification(id, (int)diff, 0, message, "notify_icon_big");
            }
		}
	}
	/// <summary>
	/// Sends a notification for every freeable stock in each summon store whose free time is still
	/// ahead, with the store name in brackets before the message.
	/// </summary>
	private void addFreeGachaLocalNotification (int id, PushData data) {
		var summonStoreList = TMonoSingleton<StoreManager>.Instance.SummonStoreList;
		foreach (var storeInfo in summonStoreList) {
			foreach (var stockInfo in storeInfo.stockList) {
				if(stockInfo.freeable) {
					var timestamp = TimeUtility.GetTimeFromTimestamp(stockInfo.freeAvaialableTimestamp);
					var diff = (timestamp - DateTime.UtcNow).TotalSeconds;
					if (diff > 0) {
                        var message = string.Format("[{0}] {1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(storeInfo.name),
                            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message));
                        LocalNotification.SendNotification(id, (int)diff, 0, message, "notify_icon_big");
                    }
				}
			}
		}
	}
	/// <summary>
	/// For each unfinished attendance book of the once type, schedules a reminder for the next
	/// day's reward.
	/// </summary>
	private void addNewbiAttendanceBookNotification () {
		foreach (var kv in TMonoSingleton<UserManager>.Instance.AttendanceRewardResult) {
			var attendanceResult = kv.Value;
            var attendanceInfo = attendanceResult.attendance;
			var attendanceData = TMonoSingleton<LogicDataManager>.Instance.AttendanceDataStorage.AttendanceDataDict[(int)attendanceInfo.attendanceId];
            var lastTime = TimeUtility.GetTimeFromTimestamp(attendanceInfo.rewardLastcheck);

			if (attendanceData.type == (int)AttendanceType.kOnce && attendanceInfo.day < attendanceData.dayData.Count) {
				// After day 1 or day 6 the Day2_7 reminder at hour 10 is used; after any other
				// day, Day3_6 at hour 20.
				var pushType = (attendanceInfo.day == 1 || attendanceInfo.day == 6) ? NewbiAttendancePushType.Day2_7 : NewbiAttendancePushType.Day3_6;
                var timeOffset = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
                var targetHour = (pushType == NewbiAttendancePushType.Day2_7) ? 10 : 20;
                var dailyResetTime = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.daily_reset_time;
                var finalTime = getNextAttendancePushTime(lastTime, timeOffset, targetHour, dailyResetTime);
				// Both times are shifted by time_offset, so the difference is real seconds until
				// the push.
				var diff = (finalTime - DateTime.UtcNow.AddHours(timeOffset)).TotalSeconds;

				if (diff > 0) {
					var pushData = TMonoSingleton<LogicDataManager>.Instance.PushDataStorage.PushDataDict[(int)pushType];
                    // The push message is a format string whose first placeholder gets the reward
                    // value of dayData[day + 1].
                    var message = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(pushData.message), attendanceData.dayData[(int)attendanceInfo.day + 1].reward_value);
					LocalNotification.SendNotification((int)pushType, (int)diff, 0, message, "notify_icon_big");
				}
			}
		}
	}

	/// <summary>
	/// Works on the offset-shifted clock. Example: with offset 9, a last check at 01:30 UTC becomes
	/// 10:30; if that is after the returned reset boundary it moves to 10:30 the next day, is cut
	/// back to that day's start and then gets targetHour added, giving 10:00.
	/// </summary>
	private DateTime getNextAttendancePushTime (DateTime lastCheckTime, int timeOffset, int targetHour, int dailyResetTime) {
		DateTime utcNowTimeOffset = lastCheckTime.AddHours(timeOffset);
		DateTime lastResetTimeOffset = TimeUtility.CalculateLastHourResetTime(DateTime.UtcNow, dailyResetTime, timeOffset);
		if (utcNowTimeOffset > lastResetTimeOffset) {
			utcNowTimeOffset = utcNowTimeOffset.AddDays(1);
		}
		// Only hours and minutes are removed; seconds and smaller units remain.
		utcNowTimeOffset = utcNowTimeOffset.AddHours(-utcNowTimeOffset.Hour).AddMinutes(-utcNowTimeOffset.Minute);
		utcNowTimeOffset = utcNowTimeOffset.AddHours(targetHour);
		return  utcNowTimeOffset;
	}
}
