/*
 * Drives the client's sign-in sequence: it subscribes to the platform manager's join and login
 * events, reacts to each result, and after a successful login fetches the player's startup data
 * through a fixed chain of server requests. Each request's callback starts the next one, so the
 * steps run strictly one after another. A non-empty error string stops the chain and goes to the
 * error delegate, while reaching the end calls the done delegate. Initialize must run before a
 * join or login result arrives so the handlers are attached, and Dispose detaches them. The shared
 * time fields feed per-step and whole-sequence durations to the UI manager's loading-time display.
 */
using PelbeLor.Library;
using System;
using System.Net.NetworkInformation;
using System.Text;
using UnityEngine;

public class LoginRoutine : MonoBehaviour
{
    string m_currentNickname;
    WelriMex.Auth.PlatformAuthenticationData m_currentAuthData;
    /// <summary>
    /// When false, a join that fails with kDuplicatedUser turns into a normal Login call instead of
    /// an error popup.
    /// </summary>
    bool m_isGuestJoin;

    /// <summary>
    /// Guards Dispose so the handlers are removed only after Initialize has added them.
    /// </summary>
    bool isInitialized = false;

    /// <summary>
    /// Both delegates start as no-op lambdas, so the chain can finish or fail before
    /// SetEventDelegate is called without invoking a null delegate.
    /// </summary>
    System.Action m_doneEvent = () => { };
    System.Action<string> m_errorEvent = e => { };

    /// <summary>
    /// fullTime marks the login success and is read once at the end; time is overwritten by each
    /// step before its request and read in that step's callback, which works only because the steps
    /// never overlap.
    /// </summary>
    DateTime fullTime;
    DateTime time;
    DateTime totalTime;
    
    /// <summary>
    /// Replaces both delegates outright; passing null makes the later invocation throw, since they
    /// are called without a null check.
    /// </summary>
    public void SetEventDelegate(System.Action doneEvent, System.Action<string> errorEvent)
    {
        this.m_doneEvent = doneEvent;
        this.m_errorEvent = errorEvent;
    }

    // 로그인 플랫폼 매니저 이벤트 등록
    public void Initialize()
    {
        // Handlers are added with +=, so every event the platform manager raises reaches this
        // instance until Dispose removes them.
        TMonoSingleton<PlatformManager>.Instance.OnJoinSuccessEvent += joinSuccess;
        TMonoSingleton<PlatformManager>.Instance.OnJoinFailedEvent += joinFailed;
        TMonoSingleton<PlatformManager>.Instance.OnLoginSuccessEvent += loginSucceed;
        TMonoSingleton<PlatformManager>.Instance.OnLoginFailedEvent += loginFailed;

        isInitialized = true;
    }

    // 로그인 플랫폼 매니저 이벤트 해제
    public void Dispose()
    {
        // Skips the removal when the singleton instance is null, so Dispose can still run without
        // touching it.
        if (this.isInitialized && null != TMonoSingleton<PlatformManager>.Instance)
        {
            TMonoSingleton<PlatformManager>.Instance.OnJoinSuccessEvent -= joinSuccess;
            TMonoSingleton<PlatformManager>.Instance.OnJoinFailedEvent -= joinFailed;
            TMonoSingleton<PlatformManager>.Instance.OnLoginSuccessEvent -= loginSucceed;
            TMonoSingleton<PlatformManager>.Instance.OnLoginFailedEvent -= loginFailed;
        }

        // Cleared even when removal was skipped, so a second Dispose does nothing.
        this.isInitialized = false;
    }

    // 자동 로그인 시도
    public bool TryAutoLogin()
    {
        // Returns true only when the platform manager reports auto-login and AutoLogin has been
        // started; false leaves choosing another sign-in path to the caller.
        if (TMonoSingleton<PlatformManager>.Instance.IsAutoLogin() == true)
        {
            TMonoSingleton<PlatformManager>.Instance.AutoLogin();

            return true;
        }

        return false;
    }

    // 계정 등록 성공 시,
    void joinSuccess()
    {
        // IGAWorks 세션 체크
        TMonoSingleton<PlatformManager>.Instance.IgaworksTrackingSession("Join");

        // UI 완료 표시
        UIIndicator.Display(false, true);

        // 자동 로그인 시도
        TMonoSingleton<PlatformManager>.Instance.AutoLogin();
    }

    // 계정 등록 실패 시, 오류에 따른 메시지 출력
    void joinFailed(WelriMex.Auth.JoinErrorType error)
    {
        // A non-guest kDuplicatedUser switches to Login with saved data instead of showing an error.
        if (this.m_isGuestJoin == false && error == WelriMex.Auth.JoinErrorType.kDuplicatedUser)
        {
            // 게스트가 아닌 유저가 동일 아이디로 계정 등록 시, 로그인으로 자동 전환합니다.
            Login();
        }
        else if (error == WelriMex.Auth.JoinErrorType.kDuplicateNickname ||
                    error == WelriMex.Auth.JoinErrorType.kInvalidNickname ||
                    error == WelriMex.Auth.JoinErrorType.kEmptyNickname ||
                    error == WelriMex.Auth.JoinErrorType.kNickNotChangedYet ||
                    error == WelriMex.Auth.JoinErrorType.kNickForbiddenChar)
        {
            // Nickname errors close the indicator and show a popup whose button handler does
            // nothing, so the button only dismisses it.
            UIIndicator.CloseIndicator();

            // 닉네임 중복 오류가 날 경우, 경고 메시지
            PopupViewDelegate dlg = new PopupViewDelegate();
            dlg.ButtonClicked += (index) => { };

            // The text key is built from the enum name, e.g. kDuplicateNickname looks up
            // "message_kDuplicateNickname".
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayLoginAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format($"message_{error.ToString()}", (int)error))
                , false, false, dlg, null, false);
        }
        else
        {
            // 계정 등록 실패 시, 계정 등록 재시도
            TMonoSingleton<PlatformManager>.Instance.RetryLastRequestedJoinPacket();
        }
    }


    // 로그인 시도
    public void Login(bool isSavedLoginData = true)
    {
        // isSavedLoginData defaults to true, so the call from joinFailed and the network-error
        // retry both log in with saved data.
        TMonoSingleton<PlatformManager>.Instance.Login(isSavedLoginData);
    }

    // 로그인 성공 시,
    void loginSucceed(WelriMex.Auth.LoginResult result)
    {
        // 도움이 아이디
        TMonoSingleton<UserManager>.Instance.UserHelperId = result.helpId;

        // Start of the whole post-login sequence; CheckPurchaseValidation subtracts this from the
        // current time.
        this.fullTime = DateTime.UtcNow;

        // 유저 데이터 요청
        RequestUserData();
    }

    // 로그인 실패 시, 오류에 따른 처리
    void loginFailed(WelriMex.Auth.LoginErrorType error)
    {
        // Closed before any branch, so the indicator is gone behind the popup and before the error
        // delegate runs.
        UIIndicator.CloseIndicator();

        if (error == WelriMex.Auth.LoginErrorType.kBanned ||
            error == WelriMex.Auth.LoginErrorType.kResetTest)
        {
            // 차단 당한 경우, 게임 종료
            PopupViewDelegate dlg = new PopupViewDelegate();
            // Any button index quits the application, so a banned or kResetTest account cannot
            // dismiss the popup and continue.
            dlg.ButtonClicked += (index) =>
            {
                CommonLogic.ApplicationQuit();
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayLoginAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format($"message_{error.ToString()}", (int)error))
                , false, false, dlg, null, false);
        }
        else if (error == WelriMex.Auth.LoginErrorType.kNetworkError)
        {
            // 타임아웃일 경우에는 확인을 누르면 재시도
            PopupViewDelegate dlg = new PopupViewDelegate();
            // The button starts Login again with saved data; its result comes back through these
            // same handlers, so the popup and retry can repeat.
            dlg.ButtonClicked += (index) =>
            {
                Login();
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayLoginAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(string.Format($"message_{error.ToString()}", (int)error))
                , false, false, dlg, null, false);
        }
        else
        {
            // Every other login error goes to the caller as the enum's name, with no popup.
            m_errorEvent(error.ToString());
        }
    }
    
    // 유저 데이터 요청
    public void RequestUserData()
    {
        // Each step stores its start in time and its callback reports the elapsed seconds, e.g. a
        // reply 0.4 s later is logged as 0.4 under "RequestUserData : ".
        time = DateTime.UtcNow;
        totalTime = DateTime.UtcNow;

        // Routine 21 : 유저 데이터 정보
        // Routine 26 : 유저 미션 정보
        TMonoSingleton<UserManager>.Instance.RequestUserData((error) =>
        {
            // A null or empty error means success; the next step is called from inside this
            // callback, which is what keeps the chain sequential.
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestUserData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestMissionData();
            }
            else
            {
                // ToString on the string returns it unchanged; the chain stops here and no later
                // step runs.
                m_errorEvent(error.ToString());
            }
        });
    }
    /// <summary>
    /// Requests battlefield raid user data with true as the second argument and, on success,
    /// continues with RequestMissionData.
    /// </summary>
    void RequestBattleFieldRaidData()
    {
        // Routine 38 : 전장 레이드 유저 데이터
        TMonoSingleton<UserManager>.Instance.RequestBattleFieldRaidData((error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                RequestMissionData();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        }, true);
    }

    // 미션 데이터 요청
    void RequestMissionData()
    {
        time = DateTime.UtcNow;

        // Routine 25 : 미션 데이터 정보
        TMonoSingleton<MissionManager>.Instance.RequestMissionData((error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestMissionData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestMyGuildData();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 내 길드 데이터 요청
    void RequestMyGuildData()
    {
        time = DateTime.UtcNow;

        // The uid sent with the guild request is read from the user manager's landing result at
        // the moment of the call.
        TMonoSingleton<SocialManager>.Instance.RequestRoutineGetMyGuildInformation(TMonoSingleton<UserManager>.Instance.GetGameLandingUserDataResult().userInfo.uid, (error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestRoutineGetMyGuildInformation : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                // Reset after logging so the member request is timed apart from the guild-info
                // request.
                time = DateTime.UtcNow;

                // Players without a guild skip the member request and go straight to the currency
                // shop.
                if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null)
                {
                    // The member callback ignores errorg and always moves on to the currency shop,
                    // so a failed member request does not stop the login.
                    TMonoSingleton<SocialManager>.Instance.RequestGuildMemberData(TMonoSingleton<SocialManager>.Instance.MyGuildInfo.guildId, (errorg) =>
                    {
                        TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestGuildMemberData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                        RequestCurrencyShopData();
                    });
                }
                else
                {
                    RequestCurrencyShopData();
                }
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 재화 스토어 데이터 요청
    void RequestCurrencyShopData()
    {
        time = DateTime.UtcNow;

        // The shop steps differ only in StoreType: kCurrency here, then kSocial, kBlackMarket and,
        // for guild members, kGuild.
        TMonoSingleton<StoreManager>.Instance.RequestShopData(WelriMex.Logic.StoreType.kCurrency, (error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestCurrencyShopData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestFriendShopData();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 우정 상점 데이터 요청
    void RequestFriendShopData()
    {
        time = DateTime.UtcNow;

        TMonoSingleton<StoreManager>.Instance.RequestShopData(WelriMex.Logic.StoreType.kSocial, (error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestFriendShopData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestMaterialShopData();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 재료 스토어 데이터 요청
    void RequestMaterialShopData()
    {
        time = DateTime.UtcNow;

        TMonoSingleton<StoreManager>.Instance.RequestShopData(WelriMex.Logic.StoreType.kBlackMarket, (error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestMaterialShopData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestSummonStoreList();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 소환 스토어 리스트 요청
    void RequestSummonStoreList()
    {
        time = DateTime.UtcNow;

        TMonoSingleton<StoreManager>.Instance.RequestSummonStoreData((error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestSummonStoreData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestPackageStoreList();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 패키지 스토어 리스트 요청
    void RequestPackageStoreList()
    {
        time = DateTime.UtcNow;

        TMonoSingleton<StoreManager>.Instance.RequestPackageStoreData((error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestPackageStoreData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                // MyGuildInfo is read again here, so a player with no guild skips the kGuild shop
                // request and goes straight to exploration data.
                if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null)
                {
                    RequestGuildShopData();
                }
                else
                {
                    RequestExplorationData();
                }
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 길드 상점 데이터 요청
    void RequestGuildShopData()
    {
        time = DateTime.UtcNow;

        TMonoSingleton<StoreManager>.Instance.RequestShopData(WelriMex.Logic.StoreType.kGuild, (error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestGuildShopData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestExplorationData();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 탐험 보상 요청
    void RequestExplorationData()
    {
        time = DateTime.UtcNow;

        TMonoSingleton<UserManager>.Instance.ExploreBag.RequestExploreData((error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestExploreData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                RequestFriendList();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 친구목록 요청
    void RequestFriendList()
    {
        time = DateTime.UtcNow;

        TMonoSingleton<SocialManager>.Instance.RequestFriendData((error) =>
        {
            if (string.IsNullOrEmpty(error) == true)
            {
                TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "RequestFriendData : ", (float)(DateTime.UtcNow - time).TotalSeconds);

                // Last request; success leads to CheckPurchaseValidation, which ends the routine.
                CheckPurchaseValidation();
            }
            else
            {
                m_errorEvent(error.ToString());
            }
        });
    }

    // 로그인 루틴 완료
    private void CheckPurchaseValidation()
    {
        // Logs the seconds since loginSucceed, e.g. fullTime at 10.0 s and completion at 13.5 s
        // report 3.5, then signals the caller through m_doneEvent.
        TMonoSingleton<UIManager>.Instance.SetTestLoadingTime("Login", "LoginRoutineFullTime : ", (float)(DateTime.UtcNow - fullTime).TotalSeconds);

        m_doneEvent();
    }
}
