/*
 * Turns server request errors and clock-based reset points into calls on abstract hooks that a
 * concrete subclass implements. While the component is enabled, it listens to NetworkManager's
 * error event and runs a one-minute timer coroutine. Each error closes any open indicator, is
 * mapped by one switch to an ActionType, and is then passed to HandlingRequestErrorTypeAction
 * together with the raw error. The timer and the resume callback both compare a start time with
 * the current time, shifted by a configured hour offset, to decide which daily, weekly, infinite,
 * guild raid and guild ranking reset hooks to fire. m_pauseTime is the only state: it is written
 * on pause and read on resume, when a background span over 15 minutes also calls
 * backgroundTimeOutApplication.
 */
using System;
using System.Collections;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;
using UnityEngine;

/// <summary>
/// Abstract, so it only works through a subclass that supplies the error handler and the six reset
/// hooks. The Unity messages are private and reach subclasses only through the protected virtual
/// and abstract members.
/// </summary>
public abstract class ErrorReceiver : MonoBehaviour
{
    /// <summary>
    /// GetActionType reduces every RequestErrorType to one of these values, and the subclass
    /// decides what each value does. Every member here is produced by at least one case in that
    /// switch, and kAlert is also the result for any error the switch does not list.
    /// </summary>
    protected enum ActionType
    {
        kRetry,
        kAlert,
        kGoAppStore,
        kQuitApp,
        kRenewAuthentication,
        kRelogin,
        kPhysicalAction,
        kBan,
        kModifyLogicData,
        kRefresh_Post,
        kRefresh_Store,
        kRefresh_Mission,
        kRefresh_Exploration,
        kRefresh_Friend,
        kRefresh_FriendPoint,
        kRefresh_InfiniteDungeon,
        kRefresh_FieldRaid,
        kRefresh_GuildMember,
        kRefreshAndClose_GuildMember,
        kRefresh_GuildRaid,
        kClearValidationData,
        kRefresh_PackageShop,
        kRefreshMatchData,
    }

    /// <summary>
    /// UTC time of the latest pause. On resume it serves both as the start of the reset-check
    /// window and as the base for measuring how long the app stayed in the background. It holds
    /// default(DateTime) until the first pause is recorded.
    /// </summary>
    private DateTime m_pauseTime;

    private void OnEnable()
    {
        // Started by name so the name-based StopCoroutine in OnDisable can find it. Each enable
        // starts a fresh loop whose first window begins at that moment.
        StartCoroutine("checkTimer");

        // The event is reached through the type, so the subscription outlives this call. Unity
        // pairs OnEnable with OnDisable, so each enable adds exactly one handler and each disable
        // removes it. Adding the handler anywhere else would make one error reach this receiver
        // twice.
        NetworkManager.ErrorPacketReceived += errorPacketReceived;

        // Subclass setup runs after the timer and the subscription are in place, so an error event
        // raised from inside onEnable already reaches this receiver.
        onEnable();
    }

    /// <summary>
    /// Empty extension point, needed because OnEnable itself is private. Overrides do not need to
    /// call the base.
    /// </summary>
    protected virtual void onEnable()
    {
        //Virtual Function 입니다.
    }

    private void OnDisable()
    {
        // Stops the reset timer so no reset hook fires on a disabled component. The window the
        // loop was waiting on is dropped without being checked.
        StopCoroutine("checkTimer");

        // Removes the handler added in OnEnable, so a disabled receiver no longer responds to
        // network errors.
        NetworkManager.ErrorPacketReceived -= errorPacketReceived;

        // Base teardown runs first, so by the time the subclass hook runs, no more error or timer
        // callbacks can arrive from this class.
        onDisable();
    }

    /// <summary>
    /// Empty extension point that mirrors onEnable.
    /// </summary>
    protected virtual void onDisable()
    {
        //Virtual Function 입니다.
    }

    // 리퀘스트 에러가 발생하면 호출된다.
    private void errorPacketReceived(RequestErrorType error)
    {
        // Any open indicator is closed before the error is handled, so it does not stay on screen
        // while the subclass shows a popup or starts a refresh.
        if (UIIndicator.IsEnable())
        {
            UIIndicator.CloseIndicator();
        }

        // The error is mapped first and then forwarded with its action. The subclass can therefore
        // choose its response from the action and its message from the raw error. For example,
        // kBlocked arrives as (kBan, kBlocked).
        HandlingRequestErrorTypeAction(GetActionType(error), error);
    }

    // 얼럿 팝업을 띄우고 okayButtonClicked delegate 함수를 등록한다.
    protected virtual void DisplayAlertPopup(RequestErrorType errorType, Action okayButtonClicked)
    {
        // A fresh delegate object for each popup, so a callback from an earlier popup cannot fire
        // for this one.
        var handler = new PopupViewDelegate();
        // The button index is ignored, so any button on the popup runs the callback. A null
        // callback makes the click do nothing here.
        handler.ButtonClicked += (index) => {
            if (null != okayButtonClicked)
            {
                okayButtonClicked();
            }
        };
        
        // The lookup key is built from the enum member's name; for example, kBlocked gives
        // message_kBlocked. Renaming a RequestErrorType member therefore changes which localized
        // string is found.
        var messageKey = string.Format("message_{0}", errorType.ToString());
        
        // There are three outcomes. A known key normally shows its own message. A known key while
        // the promotion-code flag is set shows the preregister reward message instead. An unknown
        // key falls back to the generic message.
        if (TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.ContainsKey(messageKey))
        {
            if (FireBaseInviteObject.isPromotionCodeEnable == false)
            {
                // The numeric value of the error is the format argument, so localized text
                // containing {0} shows the error code, and text without a placeholder is shown as
                // written.
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(messageKey), (int)errorType), false, handler, null, true);
            }
            else
            {
                // The flag is cleared before the popup is shown, so only the first error with a
                // known message after the flag is set gets the preregister text. Later errors show
                // their own messages.
                FireBaseInviteObject.isPromotionCodeEnable = false;
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_error_preregisterreward"), false, handler, null, true);
            }
        }
        else
        {
            // Unknown errors reuse the message_kErrorDBError text with their own numeric code
            // substituted. The promotion-code flag is neither read nor cleared on this path.
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_kErrorDBError"), (int)errorType), false, handler, null, true);
        }
    }

    // protected abstract 에서 정의한 virtual 함수를 상속 받는 곳에서 구현한다.
    protected abstract void HandlingRequestErrorTypeAction(ActionType actionType, RequestErrorType errorType);

    // error type을 ActionType에 맞게 매핑
    // default는 DisplayAlertPopup을 한다.
    private ActionType GetActionType(RequestErrorType type)
    {
        // Starting from kAlert means any error not named in the switch receives the alert action.
        var result = ActionType.kAlert;

        // C# rejects duplicate case labels, so each error listed here has exactly one action.
        // Several groups map explicitly to kAlert, which gives the same result as the default
        // branch.
        switch (type)
        {
            // Package shop purchase mismatches ask the subclass to reload the package shop.
            case RequestErrorType.kDoNotBuy:
            case RequestErrorType.kResourcePriceDifferent:
                result = ActionType.kRefresh_PackageShop;
                break;

            // This is the only error that yields kRetry.
            case RequestErrorType.kServerInteralError:
                result = ActionType.kRetry;
                break;

            // Kept as a plain alert, unlike the two server version errors below, which yield
            // kGoAppStore.
            case RequestErrorType.kLowClientVersion:
                result = ActionType.kAlert;
                break;
            case RequestErrorType.kGoogleServerVersionLow:
            case RequestErrorType.kCashServerVersionLow:
                result = ActionType.kGoAppStore;
                break;

            // Maintenance is the only error that yields kQuitApp.
            case RequestErrorType.kServerRunningMaintenance:
                result = ActionType.kQuitApp;
                break;

            // An expired validation is the only case that yields kRenewAuthentication rather than
            // a full relogin.
            case RequestErrorType.kValidationExpired:
                result = ActionType.kRenewAuthentication;
                break;

            // Only kBlocked yields kBan.
            case RequestErrorType.kBlocked:
                result = ActionType.kBan;
                break;

            // Both post-info mismatches refresh the infinite dungeon, not the post box.
            // kRefresh_Post is reached only through the mail group further down.
            case RequestErrorType.kPrePostInfoDifferent:
            case RequestErrorType.kPostInfoDifferent:
                result = ActionType.kRefresh_InfiniteDungeon;
                break;

            // 공용 difinition
            case RequestErrorType.kDB_FieldRaidDefNotExist:
            // Missing field raid definitions, phases or phase rewards all refresh field raid data.
            case RequestErrorType.kDB_FieldRaidPhaseNotExist:
            case RequestErrorType.kDB_FieldRaidPhaseRewardNotExist:
                result = ActionType.kRefresh_FieldRaid;
                break;

            // A single error maps to the friend point refresh, separate from the broader friend
            // refresh group.
            case RequestErrorType.kDBFriendPointExpired:
                result = ActionType.kRefresh_FriendPoint;
                break;

            // Any missing guild raid definition, phase, monster HP, reward, user log or buff
            // refreshes guild raid data.
            case RequestErrorType.kDB_GuildRaidDefNotExist:
            case RequestErrorType.kDB_GuildRaidPhaseNotExist:
            case RequestErrorType.kDB_GuildRaidMonsterHPNotExist:
            case RequestErrorType.kDB_GuildRaidPhaseRewardNotExist:
            case RequestErrorType.kDB_GuildRaidUserLogNotExist:
            case RequestErrorType.kDB_GuildRaidMemberBuffDefNotExist:
            case RequestErrorType.kDB_GuildRaidGuildBuffNotExist:
                result = ActionType.kRefresh_GuildRaid;
                break;

            // 플레이 종료를 해야 하는 경우
            case RequestErrorType.kMissionNotExists:
            // Mission progress and count errors refresh mission data.
            case RequestErrorType.kProgressIncorrect:
            case RequestErrorType.kValueNotEnough:
            case RequestErrorType.kTooFewNumber:
            case RequestErrorType.kTooManyNumber:
                result = ActionType.kRefresh_Mission;
                break;

            // 재화 던전 에러 케이스
            case RequestErrorType.kDBDungeonPointLocked:
            // Every listed dungeon point error, from locked or not purchasable to the various wave
            // and monster limits, refreshes the store.
            case RequestErrorType.kDBDungeonPointNotPurchasable:
            case RequestErrorType.kDBDungeonPointNotExist:
            case RequestErrorType.kDBDungeonPointOver:
            case RequestErrorType.kDBDungeonPointWrongDate:
            case RequestErrorType.kDBDungeonPointWaveOver:
            case RequestErrorType.kDBDungeonPointMonsterOver:
            case RequestErrorType.kDBDungeonPointMonsterAverageOver:
            case RequestErrorType.kDBDungeonPointWaveSizeOver:
            case RequestErrorType.kDBDungeonPointMonsterSizeOver:
                result = ActionType.kRefresh_Store;
                break;

            // 탐험 에러 케이스
            case RequestErrorType.kAdventureLocked:
            // Adventure errors, including time sync and wrong date or day, refresh exploration
            // data.
            case RequestErrorType.kAdventureNotExist:
            case RequestErrorType.kAdventureNotPurchasable:
            case RequestErrorType.kAdventureNotWithdraw:
            case RequestErrorType.kAdventureOver:
            case RequestErrorType.kAdventureTimeSync:
            case RequestErrorType.kAdventureWrongDate:
            case RequestErrorType.kAdventureWrongDay:
            case RequestErrorType.kAdventurePurchased:
                result = ActionType.kRefresh_Exploration;
                break;

            // 우편 에러케이스
            case RequestErrorType.kMailDoesnot_Exist:
            // The mail errors are the only path to kRefresh_Post.
            case RequestErrorType.kMailPointDifferent:
            case RequestErrorType.kMailResourceAddFail:
            case RequestErrorType.kMailResourceLack:
                result = ActionType.kRefresh_Post;
                break;

            // Guild, tournament and two social errors are listed only to give them an alert, the
            // same result as the default branch.
            case RequestErrorType.kGuildNotExists:
            case RequestErrorType.kGuildRaid_MemberNotExist:
            case RequestErrorType.kGuildRaidMemberNotParticipated:
            case RequestErrorType.kGuildRank_NotExist:
            case RequestErrorType.kGuildReward_NotExist:
            case RequestErrorType.kGuildReward_AlreadyReceived:
            case RequestErrorType.kGuildReward_OverFlow:
            case RequestErrorType.kGuildReward_ValueDifferent:
            case RequestErrorType.kTournament_CurrentPhaseNotWithdraw:
            case RequestErrorType.kSocial_FriendShipQuitInDeletedState:
            case RequestErrorType.kSocial_FIND_FRIENDSHIP_COUNT_ZERO:
            case RequestErrorType.kTournament_LastPhaseNotInJoingStage:
            case RequestErrorType.kTournament_LastPhaseNotWithdraw:
            case RequestErrorType.kTournament_StageOver:
            case RequestErrorType.kTournament_TargetNotExist:
                result = ActionType.kAlert;
                break;

            // Cache, summary, mission and missing-data errors map to kModifyLogicData.
            case RequestErrorType.kModifyWithOutTool:
            case RequestErrorType.kModifyWithTool:
            case RequestErrorType.kNanoCacheDeserializedFail:
            case RequestErrorType.kNanoError_GreaterEqualCachedTimestamp:
            case RequestErrorType.kNoUserInformation:
            case RequestErrorType.kNoFullLoginhistoryuser:
            case RequestErrorType.kCashResponseFailed:
            case RequestErrorType.kGeneral:
            case RequestErrorType.kNoParameter:
            case RequestErrorType.kCountOver:
            case RequestErrorType.kDB_OrderItemListEmpty:
            case RequestErrorType.kDB_ItemListEmpty:
            case RequestErrorType.kDB_UserResourceInfoEmpty:
            case RequestErrorType.kExidElement_Or_TransitionFail:
            case RequestErrorType.k_update_userSummaryData_415:
            case RequestErrorType.kNotFoundShardPointData:
            case RequestErrorType.kShardPointMonsterAverageOver:
            case RequestErrorType.kShardPointCharacterDeathOver:
            case RequestErrorType.kUserSummaryNotExist:
            case RequestErrorType.kSum_AdventurePassNotExist:
            case RequestErrorType.kDB_DailyMissionGroupEmpty:
            case RequestErrorType.kDB_WeeklyMissionGroupEmpty:
            case RequestErrorType.kDB_AchievementGroupEmpty:
            case RequestErrorType.kSum_InfestDataNotFound:
            case RequestErrorType.kNotFoundMissionBoxReward:
            case RequestErrorType.kMissionNotCleared:
            case RequestErrorType.kDB_TournamentRewardNotFound:
            case RequestErrorType.kinfinity_dungeon_difficult_no_exist:
            case RequestErrorType.kRedis_SetNanoCache:
            case RequestErrorType.kRedis_GetNanoCache:
                result = ActionType.kModifyLogicData;
                break;

            // Friendship request and list-size conflicts refresh friend data.
            case RequestErrorType.kSocial_OppositeUserNotExist:
            case RequestErrorType.kSocial_OppositeUidNotExist:
            case RequestErrorType.kSocial_FriendShipAlreadyExist:
            case RequestErrorType.kSocial_MyFriendShipListMaxSizeOver:
            case RequestErrorType.kSocial_OppositeFriendShipListMaxSizeOver:
            case RequestErrorType.kSameSocialFriendshipRequestedRegister:
            case RequestErrorType.kAlreadyFriendship_In_DeleteState:
            case RequestErrorType.kCantRequest_ByDisconn_In_UserData:
            case RequestErrorType.kSameDeletedFriendshipRequestedRegister:
            case RequestErrorType.kSameFriendListWriteData:
                result = ActionType.kRefresh_Friend;
                break;

            // Guild recharge, leave, raid log, defense line-up and join-request failures refresh
            // the guild member view without closing it.
            case RequestErrorType.kGuildRechargeCheckFail:
            case RequestErrorType.kGuildLeaveCheckFail:
            case RequestErrorType.kGuildRaidUserLogWriteFail:
            case RequestErrorType.kGuildRaidGuildClear:
            case RequestErrorType.kGuildDefenseLineUpWriteFail:
            case RequestErrorType.kGuild_AssistTrial:
            case RequestErrorType.kGuild_PlayPermissionDenied:
            case RequestErrorType.kGuild_JoinRequestCancel:
                result = ActionType.kRefresh_GuildMember;
                break;

            // Guild recharge mismatches, guild name problems, promotion code reward errors and
            // post read errors get an alert.
            case RequestErrorType.kGuildRecharge_Not_equal_sum_number:
            case RequestErrorType.kGuildRecharge_Not_equal_supportStatus:
            case RequestErrorType.kGuildRechargeWriteFail:
            case RequestErrorType.kGuildLeaveCheck_over_sum_number:
            case RequestErrorType.kGuildLeaveWriteFail:
            case RequestErrorType.kGuild_NotParticipatedUser:
            case RequestErrorType.kGuildMaxUserScoreNotExist:
            case RequestErrorType.kGuild_NotLastPhase:
            case RequestErrorType.kDBPromotionCode_RegisterRewardError:
            case RequestErrorType.kDB_PromotionCode_RewardCountOverFlow:
            case RequestErrorType.kPost_ReadNotExist:
            case RequestErrorType.kPost_AlreadyReceived:
            case RequestErrorType.kPost_DividedOverFlow:
            case RequestErrorType.kGuildName_InvalidCharacters:
            case RequestErrorType.kGuildName_NotAvailable:
                result = ActionType.kAlert;
                break;

            // Recharge and leave checks that fail because of a member's state both refresh and
            // close the guild member view.
            case RequestErrorType.kGuildRechargeCheckAlreadyRecharged:
            case RequestErrorType.kGuildRechargeCheckFull:
            case RequestErrorType.kGuildLeaveCheckUnderMemberRankFail:
            case RequestErrorType.kGuildLeaveCheckTarget:
            case RequestErrorType.kGuildLeaveCheckOwner:
            case RequestErrorType.kGuildLeaveCheckFatigue:
            case RequestErrorType.kGuildLeaveCheckReadyState:
            case RequestErrorType.kGuildLeaveCheckPlaying:
                result = ActionType.kRefreshAndClose_GuildMember;
                break;

            // Login history, transaction and the long run of database insert, update and delete
            // errors all force a relogin. A second, separate group further down also maps to
            // kRelogin.
            case RequestErrorType.kGuildRewardWriteFail:
            case RequestErrorType.kGuild_NotEnoughtAccountLevel:
            case RequestErrorType.kGuild_JoinRequestRefuse:
            case RequestErrorType.kGuild_JoinRequestFull:
            case RequestErrorType.kGuild_JoinRequestSearchFail:
            case RequestErrorType.kGuild_JoinRequested:
            case RequestErrorType.kDB_GuildRaidMaxDamageUserNotExist:
            case RequestErrorType.kLogin_NotFollow:
            case RequestErrorType.kLogin_NotCurrentUserLog:
            case RequestErrorType.kLogin_DataDifferWithLastLogout:
            case RequestErrorType.kLoginH_DoesnotLogOut:
            case RequestErrorType.kLoginH_Doesnot_FullLogin:
            case RequestErrorType.kLoginH_ShutDown_Required:
            case RequestErrorType.k_userSummary_Error_1209:
            case RequestErrorType.kTransaction_RetryExceeded:
            case RequestErrorType.kTransaction_RetryOverFlow_by_Validate_Error:
            case RequestErrorType.kTransaction_RetryOverFlow_by_Server_Error:
            case RequestErrorType.kTransaction_DB_OldId:
            case RequestErrorType.kTransaction_DB_111:
            case RequestErrorType.kNotFoundUser_Who_May_Be_compensation:
            case RequestErrorType.kInvalidProtocol:
            case RequestErrorType.k_DB_Update_Get_Error:
            case RequestErrorType.kInvalidGlobalServerIp:
            case RequestErrorType.kIDGeneratorMaxSizeOver:
            case RequestErrorType.kPracticeParty_Player_Loss:
            case RequestErrorType.kCachingFailureByEmptyTSMemory:
            case RequestErrorType.kBilling_RequestValidationBeforeCache:
            case RequestErrorType.k_Insert_userResourceInfo_Error:
            case RequestErrorType.k_update_UserDailyData_For_LastLoginDate_Error:
            case RequestErrorType.k_update_userDailyData_Error:
            case RequestErrorType.k_insert_userDailyLogData_Error:
            case RequestErrorType.k_insert_IDGenerator_Error:
            case RequestErrorType.k_update_IDGenerator_Error:
            case RequestErrorType.k_update_UsersIncompleteProgress_Error_207:
            case RequestErrorType.k_update_DS_Equipment_Error:
            case RequestErrorType.k_insert_DS_Costume_Error:
            case RequestErrorType.k_insert_DS_Rune_Error:
            case RequestErrorType.k_DB_Update_Error_213:
            case RequestErrorType.k_insert_DS_Scroll_Error:
            case RequestErrorType.k_update_DS_Character_Error:
            case RequestErrorType.k_update_DS_Pet_Error:
            case RequestErrorType.k_DB_Update_Error_222:
            case RequestErrorType.k_DB_Update_Error_223:
            case RequestErrorType.k_insert_UsersIncompleteProgress_Error_224:
            case RequestErrorType.k_insert_DS_Scroll_Error_225:
            case RequestErrorType.k_insert_DS_AccessoryList_Error_226:
            case RequestErrorType.k_insert_DS_Costume_Error_227:
            case RequestErrorType.kSocial_FriendShipRequestListMaxSizeOver:
            case RequestErrorType.kSocial_MyFriendShipRequestListMaxSizeOver:
            case RequestErrorType.k_update_userSummary_Error_1908:
            case RequestErrorType.k_update_userSummary_Error_108:
            case RequestErrorType.k_delete_Invent_Error_109:
            case RequestErrorType.k_insert_updateDS_110:
            case RequestErrorType.k_delete_DS_Equipment_Error_111:
            case RequestErrorType.k_delete_DS_Rune_Error_112:
            case RequestErrorType.k_delete_DS_Scroll_Error_113:
            case RequestErrorType.k_delete_Invent_Error_115:
            case RequestErrorType.k_updata_DS_Equipment_Error_116:
            case RequestErrorType.k_delete_DS_Equipment_Error_117:
            case RequestErrorType.k_insert_DS_Costume_Error_118:
            case RequestErrorType.k_updata_DS_Costume_Error_119:
            case RequestErrorType.k_updata_DS_Rune_Error_120:
            case RequestErrorType.k_delete_DS_Rune_Error_121:
            case RequestErrorType.k_update_DS_Scroll_Error_122:
            case RequestErrorType.k_delete_DS_Scroll_Error_123:
            case RequestErrorType.k_update_DS_Equipment1_Error_124:
            case RequestErrorType.k_update_DS_Costume1_Error_125:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_21:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_22:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_23:
            case RequestErrorType.k_update_NonRecoveryData_Error:
            case RequestErrorType.k_delete_IDGenerator_Error:
            case RequestErrorType.k_Update_userSummary_Error_401:
            case RequestErrorType.k_update_userResource_Error:
            case RequestErrorType.k_userResourceInfo_Error_407:
            case RequestErrorType.k_userResourceInfo_Error:
            case RequestErrorType.k_asset_setup_failed:
            case RequestErrorType.k_Insert_userResourceInfo_Error_414:
            case RequestErrorType.k_update_userDailyData_Error_416:
            case RequestErrorType.k_update_userDailyData_E417:
            case RequestErrorType.k_insert_userPromotionData_Error_418:
            case RequestErrorType.k_insert_userSummaryData_501:
            case RequestErrorType.k_update_userDailyLogData_503:
            case RequestErrorType.k_update_userAchievementData_504:
            case RequestErrorType.k_update_userNotificationData_Error_505:
            case RequestErrorType.k_insert_userDailyLogData_Error_506:
            case RequestErrorType.k_update_userDailyLogData_Error_507:
            case RequestErrorType.k_update_Fullleveluser_Error_508:
            case RequestErrorType.k_insert_DB_userBanInfo_Error_509:
            case RequestErrorType.k_update_Fullleveluser_Error_510:
            case RequestErrorType.k_Insert_UsersInframeMission_Error_1701:
            case RequestErrorType.k_update_UsersInframeMission_Error_1702:
            case RequestErrorType.k_update_userAchievementData_Error_1704:
            case RequestErrorType.k_insert_userAchievementData_Error_1705:
            case RequestErrorType.k_update_userAchievementData_Error_1706:
            case RequestErrorType.k_update_userDailyMissionData_Error_1709:
            case RequestErrorType.k_update_UserSummaryEventData_Error_302:
            case RequestErrorType.k_insert_UserSummaryEventData_Error_303:
            case RequestErrorType.k_update_UserDailyEventData_Error_304:
            case RequestErrorType.k_insert_UserDailyEventData_Error_305:
            case RequestErrorType.k_update_UserWeeklyEventData_Error_306:
            case RequestErrorType.k_insert_UserWeeklyEventData_Error_307:
            case RequestErrorType.k_DB_UpdateSumForInfinityDungeonMatch_Error_308:
            case RequestErrorType.k_Insert_DB_UsersInframePromotionData_Error_2001:
            case RequestErrorType.k_isnert_userDailyMissionData_Error:
            case RequestErrorType.k_insert_weekly_userDailyMissionData_Error:
            case RequestErrorType.k_update_weekly_userDailyMissionData_Error:
            case RequestErrorType.k_insert_userAchievementData_Error:
            case RequestErrorType.k_update_UsersIncompleteProgress_Error_2305:
            case RequestErrorType.k_update_UsersIncompleteProgress_Error_5001:
            case RequestErrorType.k_update_userAchievementData_Error:
            case RequestErrorType.k_insert_userResourceLogData_Error:
            case RequestErrorType.k_insert_PurchaseHistory_Error:
            case RequestErrorType.k_update_userDailyData_0005:
            case RequestErrorType.k_update_userSummary_01_Error_5006:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_1502:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_1503:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_1504:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_1505:
            case RequestErrorType.k_insert_userSummary_Error:
            case RequestErrorType.k_update_userSummary_Error:
            case RequestErrorType.k_update_DCCharacterDataSetList_Error:
            case RequestErrorType.k_Insert_userBill_Error:
            case RequestErrorType.k_DB_Insert_SumSterilizeTelephone_Error_2205:
            case RequestErrorType.k_update_UsersIncompleteprogress_Error_1802:
            case RequestErrorType.k_update_userSummaryEventData_Error_1301:
            case RequestErrorType.k_insert_UserEventData_Error_1302:
            case RequestErrorType.k_DB_Update_SumGuildUser_Error_1303:
            case RequestErrorType.k_Update_userSummary_Error_332:
            case RequestErrorType.k_insert_userSummaryData_Error_333:
            case RequestErrorType.k_update_UsersInCompleteProgress_Error_1401:
                result = ActionType.kRelogin;
                break;

            // These three errors are the only path to kPhysicalAction.
            case RequestErrorType.k_update_userDailyData_2022_04_26_34:
            case RequestErrorType.k_update_UsersIncompleteProgress_Error_35:
            case RequestErrorType.k_insert_update_userDsData_Error_36:
                result = ActionType.kPhysicalAction;
                break;

            // Packet decoding failures, plus a set of resource, summary and daily data update
            // errors, clear validation data instead of relogging.
            case RequestErrorType.kErrorPacket_PayloadTooLargeException:
            case RequestErrorType.kErrorPacket_InvalidProtocolBufferException:
            case RequestErrorType.kErrorPacket_InvalidWireTypeException:
            case RequestErrorType.kErrorPacket_InvalidEndGroup:
            case RequestErrorType.k_update_UsersIncompleteProgress_Error_100005:
            case RequestErrorType.k_update_userResource_Error_100006:
            case RequestErrorType.k_update_userResource_Error_100007:
            case RequestErrorType.k_updata_userResource_Error_100008:
            case RequestErrorType.kErrorPacket_InvalidDataTypeException:
            case RequestErrorType.k_updata_userResoure_Error_100010:
            case RequestErrorType.kErrorPacket_InvalidMessageTypeException:
            case RequestErrorType.k_update_UserSummary_Error_100012:
            case RequestErrorType.k_updata_userDailyData_100013:
            case RequestErrorType.k_updata_userSummaryData_100014:
            case RequestErrorType.k_delete_IDGenerator_Error_100015:
            case RequestErrorType.k_update_userResourceInfo_Error_100016:
                result = ActionType.kClearValidationData;
                break;

            // Second relogin group: authentication, third-party login, billing, cache and ID
            // generator failures.
            case RequestErrorType.kLogin_Success_Really_DataDiffer:
            case RequestErrorType.kLoginH_getValidationObject_Fail:
            case RequestErrorType.kLoginH_DoAfterLogin_Fail:
            case RequestErrorType.kForcedQuitDataCheckInvalid:
            case RequestErrorType.kAuthenticationFailed:
            case RequestErrorType.k_insert_DS_Rune_Error_228:
            case RequestErrorType.kCachingFailure:
            case RequestErrorType.kFacebookProfileNotMatched:
            case RequestErrorType.kFacebookTokenExpired:
            case RequestErrorType.kFacebookWebViewAbort:
            case RequestErrorType.kInvalidNickName:
            case RequestErrorType.kInvalidSelectedFacebookId:
            case RequestErrorType.kAdjustWebViewAbort:
            case RequestErrorType.kAdjust_RequestTrackerToken_Fail:
            case RequestErrorType.kAdjust_RequestTrackerToken_Fail_InvalidFormat:
            case RequestErrorType.kNotFoundUser_OR_PostHis:
            case RequestErrorType.kBilling_CacheRegisterFailed:
            case RequestErrorType.kBilling_ForceRequestValidationResponse:
            case RequestErrorType.kDB_TransactionNotExist:
            case RequestErrorType.kBilling_DeveloperPayloadIsNotFound:
            case RequestErrorType.kDB_Credid_Production_History_Failed:
            case RequestErrorType.kCachingDeserializeFailure:
            case RequestErrorType.kMainCacheWriteIsFailed:
            case RequestErrorType.kForce_Relogin_Equip_Max_Over:
            case RequestErrorType.kInvalid_Email:
            case RequestErrorType.kNotFound_AccessToken:
            case RequestErrorType.kDB_CouldNotFind_RaceInfinityData:
            case RequestErrorType.kIDGeneratorNotExistsById_On_DB_Error:
            case RequestErrorType.kDB_IdGenerator_GlobalId_InitialValueCreationFail:
            case RequestErrorType.kTransaction_0_Duplicated:
            case RequestErrorType.k_update_userSummary_2502:
            case RequestErrorType.k_userSummary_Error_2503:
                result = ActionType.kRelogin;
                break;

            // Only a missing rival refreshes match data.
            case RequestErrorType.kMatch_Rival_Not_Found:
                result = ActionType.kRefreshMatchData;
                break;

            // An already-matched state is listed explicitly but gets the same alert as the default
            // branch.
            case RequestErrorType.kMatching_State_Already_Matched:
                result = ActionType.kAlert;
                break;

            default:
                result = ActionType.kAlert;
                break;
        }

        // The switch assigns a value on every path, including the default, so the initializer's
        // kAlert is never the value returned without passing through a case.
        return result;


    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // Stored in UTC so the span measured on resume does not depend on the device's time
            // zone.
            m_pauseTime = DateTime.UtcNow;
        }
        else
        {
            // Checks resets over the whole span from pause to resume. Reset hooks run before the
            // timeout check, so one resume can trigger both resets and a timeout.
            checkResetTime(m_pauseTime);

            // 특정 시간 이상 로그아웃 시 일괄로 재시작 처리 추가 (콘텐츠 부분에 추가 해 필요 없음)
            var subtractTime = DateTime.UtcNow - m_pauseTime;
            // For example, a pause at 10:00 UTC and a resume at 10:16 give 16 minutes, which
            // exceeds 15 and calls backgroundTimeOutApplication. A span of exactly 15 minutes does
            // not.
            if (subtractTime.TotalMinutes > 15.0d)
            {
                backgroundTimeOutApplication();
            }
        }
    }

    private IEnumerator checkTimer()
    {
        // One WaitForSeconds instance is reused for every loop, avoiding an allocation each
        // minute. It counts Unity's scaled game time, so a changed timeScale changes the real
        // length of each window.
        WaitForSeconds delay = new WaitForSeconds(60.0f);

        // Runs until OnDisable stops the coroutine or the component is destroyed.
        while (true)
        {
            // The window starts before the wait, so each check covers the minute just waited.
            // Consecutive windows meet, with only the time of one check between them.
            var beforeTime = DateTime.UtcNow;

            yield return delay;

            // Any reset point crossed during the wait fires its hook here, once per window.
            checkResetTime(beforeTime);
        }
    }

    private void checkResetTime(DateTime beforeUtcTime)
    {
        // Global data에서 offset 시간 가져오기
        GlobalValueData globalValue = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData;
        // Both ends are moved from UTC by time_offset hours. For example, an offset of 9 turns
        // 19:58 UTC into 04:58 and 20:00 UTC into 05:00.
        DateTime userBeforeTime = beforeUtcTime.AddHours(globalValue.time_offset);
        DateTime userCurrentTime = DateTime.UtcNow.AddHours(globalValue.time_offset);

        // 0 = 월요일, 6 = 일요일
        var beforeIndex = CommonDCUILogic.GetDayOfWeekIndex(userBeforeTime.DayOfWeek);
        // Day indexes for both ends come from GetDayOfWeekIndex, and the weekly checks below
        // compare them with configured reset days.
        var currentIndex = CommonDCUILogic.GetDayOfWeekIndex(userCurrentTime.DayOfWeek);

        // daily reset check
        if (userBeforeTime.Hour < globalValue.daily_reset_time && userCurrentTime.Hour >= globalValue.daily_reset_time)
        {
            // Fires when the hour moves from below daily_reset_time to at or above it. With a
            // reset hour of 5, 04:58 to 05:00 fires. A span from 06:00 to 07:00 on a later day
            // does not fire, because only hours are compared, not dates.
            dailyResetApplication();
        }

        // weekly reset check
        if (beforeIndex <= globalValue.weekly_reset_time && currentIndex >= globalValue.weekly_reset_time
            && userBeforeTime.Hour < globalValue.daily_reset_time && userCurrentTime.Hour >= globalValue.daily_reset_time)
        {
            // Needs the day index to move from at most weekly_reset_time to at least it, plus the
            // same daily hour crossing; here weekly_reset_time is used as a day index. With
            // weekly_reset_time 0 and reset hour 5, going from index 0 at 04:58 to index 0 at
            // 05:00 fires, and the daily reset fires in the same call.
            weeklyResetApplication();
        }

        // infinite weekly reset check
        if (beforeIndex <= globalValue.infinite_weekly_reset_day && currentIndex >= globalValue.infinite_weekly_reset_day
            && userBeforeTime.Hour < globalValue.infinite_weekly_reset_time && userCurrentTime.Hour >= globalValue.infinite_weekly_reset_time)
        {
            // Same shape as the weekly check but with the infinite dungeon's own day and hour
            // fields, so it can fire at an hour other than the daily reset's.
            infiniteWeeklyResetApplication();
        }

        // Guild reset days and hours come from the guild settings, not from the global values used
        // above.
        GuildValueData guildValue = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData;

        // guild raid weekly reset check
        if (beforeIndex <= guildValue.guild_raid_weekly_reset_day && currentIndex >= guildValue.guild_raid_weekly_reset_day
            && userBeforeTime.Hour < guildValue.guild_raid_weekly_reset_time && userCurrentTime.Hour >= guildValue.guild_raid_weekly_reset_time)
        {
            // Fires on the guild raid's own day and hour crossing, independent of the global
            // weekly reset.
            guildRaidResetApplication();
        }

        // guild ranking weekly reset check
        if (beforeIndex <= guildValue.guild_ranking_weekly_reset_day && currentIndex >= guildValue.guild_ranking_weekly_reset_day
            && userBeforeTime.Hour < guildValue.guild_ranking_weekly_reset_time && userCurrentTime.Hour >= guildValue.guild_ranking_weekly_reset_time)
        {
            // Checked last. Several hooks can run in one call when their crossings fall in the
            // same window.
            guildRankingResetApplication();
        }
    }

    /// <summary>
    /// Called on resume after more than 15 minutes in the background, after any reset hooks for
    /// that same span have already run.
    /// </summary>
    protected abstract void backgroundTimeOutApplication();
    /// <summary>
    /// Called from checkResetTime whenever the daily hour crossing is detected. The weekly hook can
    /// also run in the same call, after this one.
    /// </summary>
    protected abstract void dailyResetApplication();
    protected abstract void weeklyResetApplication();
    protected abstract void infiniteWeeklyResetApplication();
    protected abstract void guildRaidResetApplication();
    protected abstract void guildRankingResetApplication();
}
