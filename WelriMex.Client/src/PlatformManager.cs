/*
 * Handles account sign-up ("join"), login and account linking through Facebook, Google Play Games
 * or device-generated "DC" credentials. Each path builds a PlatformAuthenticationData (a platform
 * type plus a protobuf payload) and sends it through NetworkManager. Results come back as events.
 * The credentials of the last successful join, login or link are stored in PlayerPrefs as
 * base64url protobuf, mirrored in m_savedPlatformData, and reused by AutoLogin. The shared flag
 * isChangedFromGuest decides whether a finished Facebook or Google sign-in leads to a login or to
 * linking the current account.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library;
using System;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using NorreNor;

using Facebook.Unity;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;


public class PlatformManager : TMonoSingleton<PlatformManager>
{
	// 옵저버 이벤트
	public event Action OnJoinSuccessEvent;
	public event Action<JoinErrorType> OnJoinFailedEvent;

	public event Action<LoginResult> OnLoginSuccessEvent;
	public event Action<LoginErrorType> OnLoginFailedEvent;

	/// <summary>
	/// PlatformManager의 PlatformAuth정보가 변경되었을 때 발생하는 이벤트.
	/// </summary>
	public static event Action PlatformChanged;



	// 플랫폼 정보 관련
	/// <summary>
	/// 해당 키 stirng값으로 PlayerPrefs에 플랫폼 정보를 검색함.
	/// </summary>
	private static readonly string m_kPlatformKeyString = "platformauthdata";
	/// <summary>
	/// In-memory copy of what is stored under m_kPlatformKeyString; SavePlatformData,
	/// RemovePlatformData and loadPlatformData keep the two in step.
	/// </summary>
	private WelriMex.Auth.PlatformAuthenticationData m_savedPlatformData = null;
	/// <summary>
	/// 해당 값이 저장됐는지 확인하여 자동 로그인에 활용
	/// </summary>
	public WelriMex.Auth.PlatformAuthenticationData SavedPlatformData { get { return m_savedPlatformData; } }


	/// <summary>
	/// Credentials of the login in flight; OnLoginSuccess persists exactly this value when
	/// m_isSavedLoginData is set.
	/// </summary>
	private WelriMex.Auth.PlatformAuthenticationData m_currentTryingLoginPlatformData = null;
	/// <summary>
	/// Nickname and credentials of the last join request, kept so RetryLastRequestedJoinPacket can
	/// resend them unchanged.
	/// </summary>
	private WelriMex.Auth.PlatformAuthenticationData m_lastRequestedPlatformData = null;
	private string m_lastRequestedJoinNickname = null;
	// 로그인 관련
	private bool m_isAutoLogin = true;

    /// <summary>
    /// 현재 LoginData가 저장되어 있는지 확인하고 로그인을 활성화함.
    /// </summary>
    public bool IsAutoLogin()
    {
        // Auto-login needs both the flag and stored credentials, so after RemovePlatformData this
        // returns false.
        return m_isAutoLogin && m_savedPlatformData != null;
    }



    /// <summary>
    /// Only Login(authData, bool) assigns this; AutoLogin's DC branch keeps whatever the last call
    /// set, which starts as true.
    /// </summary>
    private bool m_isSavedLoginData = true;


    /// <summary>
    /// loadPlatformData runs last, so SavedPlatformData and IsAutoLogin are valid once Initialize
    /// returns; the Facebook init finishes asynchronously in initCallback.
    /// </summary>
    public override void Initialize()
    {
		initIgaworkPlatForm();
		initIgaworksInfo();
        InitFB();
        InitGoogle();
        loadPlatformData();
    }

	public override void Destroy()
	{
		
	}

	private void initIgaworkPlatForm()
	{
		IgaworksUnityPluginAOS.InitPlugin();
		IgaworksUnityPluginAOS.Common.startApplication();
		// The device identifier with its hyphens removed serves as the plugin's user id;
		// GenerateDCPlatformData uses the same stripped value as the guest password.
		IgaworksUnityPluginAOS.Common.setUserId(SystemInfo.deviceUniqueIdentifier.Replace ("-", string.Empty));
	}

	public void initIgaworksInfo()
    {
		IgaworksUnityPluginAOS.LiveOps.requestPopupResource();
		IgaworksUnityPluginAOS.LiveOps.flushTargetingData();
		IgaworksUnityPluginAOS.LiveOps.enableService(true);
		IgaworksUnityPluginAOS.LiveOps.initialize();
		IgaworksUnityPluginAOS.LiveOps.setNotificationIconStyle("notify_icon_small", "notify_icon_big", "ff9d261c");
	}

	public void IgaworksTrackingSession(string session)
	{
		// Passes the caller's session string straight to the plugin as a first-time-experience
		// marker.
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(session);
	}

    void OnJoinSuccess(WelriMex.Auth.PlatformAuthenticationData platformData)
	{
        // Saving before the event lets OnJoinSuccessEvent handlers rely on SavedPlatformData and
        // auto-login.
        SavePlatformData(platformData);

		if(OnJoinSuccessEvent != null) OnJoinSuccessEvent.Invoke();
    }

	void OnJoinFailed(WelriMex.Auth.JoinErrorType error)
	{
		if(OnJoinFailedEvent != null) OnJoinFailedEvent.Invoke(error);
	}

	void OnLoginSuccess(WelriMex.Auth.LoginResult result)
	{
        if (m_isSavedLoginData)
        {
            // When the caller asked not to save, the previously stored credentials stay in place
            // even though the login succeeded.
            SavePlatformData(m_currentTryingLoginPlatformData);
        }

		if(OnLoginSuccessEvent != null) OnLoginSuccessEvent.Invoke(result);
	}

	void OnLoginFailed(WelriMex.Auth.LoginErrorType error)
	{
		if(OnLoginFailedEvent != null) OnLoginFailedEvent.Invoke(error);
	}

    public void Join(string nickname, WelriMex.Auth.PlatformAuthenticationData platformData)
	{
		// Both values are stored before sending, so the reply handlers and a later retry use the
		// same request data.
		m_lastRequestedJoinNickname = nickname;
		m_lastRequestedPlatformData = platformData;
		NetworkManager.Instance.RequestJoin(nickname, m_lastRequestedPlatformData, onRequestJoinResponse, onRequestJoinNetworkFailed);
    }

	public void RetryLastRequestedJoinPacket()
	{
		// Resends the stored nickname and credentials; since a successful reply clears the
		// credentials, this repeats the last failed or still pending attempt.
		Join(m_lastRequestedJoinNickname, m_lastRequestedPlatformData);
	}

	void onRequestJoinResponse(WelriMex.Auth.JoinResultData response)
	{
        if (response.isJoinSuccess)
        {
            OnJoinSuccess(m_lastRequestedPlatformData);
            // The platform data is cleared after a successful join only: a failure's handlers may
            // have resent it (RetryLastRequestedJoinPacket), and that join's reply still needs it.
            m_lastRequestedPlatformData = null;
        }
        else
        {
            // The server's integer error code is cast directly to JoinErrorType.
            OnJoinFailed((WelriMex.Auth.JoinErrorType)response.joinErrorCode);
        }
    }

	void onRequestJoinNetworkFailed(string error)
	{
		// The transport error text is dropped; every transport failure reaches listeners as
		// kNetworkError.
		OnJoinFailed(WelriMex.Auth.JoinErrorType.kNetworkError);
	}

    /// <summary>
    /// 로그인이 활성화 상태일시 로그인을 시도함.
    /// </summary>
    public void AutoLogin()
    {
        // Facebook and Google go through their SDK sign-in again and build fresh credentials, so
        // the saved entry only picks the platform there; DC credentials are sent to the server as
        // stored. Other platform types do nothing.
        if(IsAutoLogin())
        {
            m_currentTryingLoginPlatformData = m_savedPlatformData;
            switch((WelriMex.Auth.AccountPlatformType)m_currentTryingLoginPlatformData.platformType)
            {
                case WelriMex.Auth.AccountPlatformType.kFacebook:
                    LoginFB();
                    break;
                case WelriMex.Auth.AccountPlatformType.kGoogle:
                    LoginGoogle();
                    break;
                case WelriMex.Auth.AccountPlatformType.kDC:
                    // The indicator is shown here because the DC branch skips LoginFB and
                    // LoginGoogle, which show it themselves.
                    UIIndicator.Display(true);
                    NetworkManager.Instance.RequestLogin(m_savedPlatformData, 
                        result =>
                        {
                            if (result.isLoginSuccess)
                            {
                                OnLoginSuccess(result);
                            }
                            else
                            {
                                OnLoginFailed((WelriMex.Auth.LoginErrorType)result.loginErrorCode);
                            }
                        },
                    error => 
                        {
                            OnLoginFailed(WelriMex.Auth.LoginErrorType.kNetworkError);
                        }
                    );
                    break;
            }

        }
    }

    /// <summary>
    /// 저장된 로그인 정보로 로그인함.
    /// </summary>
    public void Login(bool isSavedLoginData)
    {
        Login(m_savedPlatformData, isSavedLoginData);
    }

	/// <summary>
	/// Logs in with an already linked account chosen in loadProcess. On success it replaces the
	/// stored credentials, clears the guest nickname and hands off to UserManager.AutoLogin instead
	/// of raising OnLoginSuccessEvent. The indicator is hidden on every outcome.
	/// </summary>
	public void platformChangeLogin(PlatformAuthenticationData authData)
	{
		NetworkManager.Instance.RequestLogin(authData, result =>
		{
			if(result.isLoginSuccess)
			{
				SavePlatformData(authData);
				GuestNickname = string.Empty;

				UserManager.Instance.AutoLogin();
			}
			else
			{
				OnLoginFailed((WelriMex.Auth.LoginErrorType)result.loginErrorCode);
			}
			UIIndicator.Display(false);
		},
		error =>
		{
			OnLoginFailed(WelriMex.Auth.LoginErrorType.kNetworkError);
			UIIndicator.Display(false);
		});
	}

    /// <summary>
    /// 인자로 받는 플랫폼 정보 로그인
    /// 리퀘스트 성공 여부는 콜 플러그되는 서버 패킷 이벤트 핸들러에서 처리됨
    /// </summary>
    public void Login(WelriMex.Auth.PlatformAuthenticationData authData, bool isSavedLoginData)
    {
        // Set before the request so OnLoginSuccess knows whether to persist and which credentials
        // belong to this attempt.
        m_isSavedLoginData = isSavedLoginData;
        m_currentTryingLoginPlatformData = authData;
        NetworkManager.Instance.RequestLogin(authData, result =>
        {
            if (result.isLoginSuccess)
            {
                OnLoginSuccess(result);
            }
            else
            {
                OnLoginFailed((WelriMex.Auth.LoginErrorType)result.loginErrorCode);
            }
        },
        error =>
        {
            OnLoginFailed(WelriMex.Auth.LoginErrorType.kNetworkError);
        });
    }



	/// <summary>
	/// 유저 정보를 로컬 PlayerPrefs 자장소에 저장합니다.
	/// </summary>
	/// <param name="platformData">Platform data.</param>
	public void SavePlatformData(WelriMex.Auth.PlatformAuthenticationData platformData)
	{
		// Serialized to protobuf and then base64url text, because PlayerPrefs stores strings;
		// loadPlatformData reverses both steps.
		var protobufByteArray = ProtobuffUtil<WelriMex.Auth.PlatformAuthenticationData>.Serialize(platformData);
		var base64String = WelriMex.Data.HttpBinaryEncodingUtility.ToBase64UrlString(protobufByteArray);
		PlayerPrefs.SetString(m_kPlatformKeyString, base64String);
		// The field is updated after the PlayerPrefs write, so memory and storage match once this
		// returns.
		m_savedPlatformData = platformData;
	}

	/// <summary>
	/// 저장된 정보를 제거합니다.
	/// </summary>
	public void RemovePlatformData()
	{
		m_savedPlatformData = null;
		// Deleting the key makes the next start load null, which turns auto-login off.
		PlayerPrefs.DeleteKey(m_kPlatformKeyString);
	}


	/// <summary>
	/// 게임 시작 시 저장된 PlayerPrefs 자장소의  유저 정보를 불러옵니다.
	/// </summary>
	void loadPlatformData()
	{
		// Without a stored key the field is null and IsAutoLogin returns false.
		if (PlayerPrefs.HasKey(m_kPlatformKeyString))
		{
			var base64String = PlayerPrefs.GetString(m_kPlatformKeyString);
			var protobufData = WelriMex.Data.HttpBinaryEncodingUtility.FromBase64UrlString(base64String);
			m_savedPlatformData = ProtobuffUtil<WelriMex.Auth.PlatformAuthenticationData>.Deserialize(protobufData);
		}
		else
		{
			m_savedPlatformData = null;
		}
	}



    // 기본 디시 정보 생성기

    /// <summary>
    /// 유저 닉네임에 해당하는 기본 디바이스 정보 생성
    /// </summary>
    public static WelriMex.Auth.PlatformAuthenticationData GenerateDCPlatformData(string nickname)
    {
        // Each call creates a new random id: a GUID's 36-character string loses its four hyphens,
        // leaving 32 hex characters. The password is the stripped device identifier, so these
        // credentials live only in what SavePlatformData stores after a successful join.
        var data = new WelriMex.Auth.DcAuthenticationData();

        data.id = System.Guid.NewGuid().ToString().Replace("-", string.Empty);
        data.password = UnityEngine.SystemInfo.deviceUniqueIdentifier.Replace("-", string.Empty);

        var platformData = new WelriMex.Auth.PlatformAuthenticationData()
        {
            platformType = (int)AccountPlatformType.kDC,
            payload = ProtobuffUtil<WelriMex.Auth.DcAuthenticationData>.Serialize(data),
        };

        return platformData;
    }


    /// <summary>
    /// Unlike the guest generator, the id is the nickname and the password is fixed, so the same
    /// nickname always produces the same credentials.
    /// </summary>
    public static WelriMex.Auth.PlatformAuthenticationData GenerateTestDCPlatformData(string nickname)
    {
        var data = new WelriMex.Auth.DcAuthenticationData();
        data.id = nickname;
        data.password = "1234";

        var platformData = new WelriMex.Auth.PlatformAuthenticationData()
        {
            platformType = (int)AccountPlatformType.kDC,
            payload = ProtobuffUtil<WelriMex.Auth.DcAuthenticationData>.Serialize(data),
        };

        return platformData;
    }

	public void JoinProcess(AccountPlatformType joinType, string nickname)
	{
		// kNone is treated as a guest join.
		if(joinType == AccountPlatformType.kNone) joinType = AccountPlatformType.kDC; // 임시 디버깅.
        // Any other platform type sends nothing.
        switch (joinType)
        {
            case AccountPlatformType.kDC:
                // The guest nickname is stored before the join request, whatever its outcome.
                GuestNickname = nickname;
				tryGuestJoin(nickname);
                break;
            case AccountPlatformType.kGoogle:
                tryGoogleJoin(nickname);
                break;
            case AccountPlatformType.kFacebook:
                tryFacebookJoin(nickname);
                break;
        }
	}

    public void TryTestJoin(string nickname)
    {
        Join(nickname, GenerateTestDCPlatformData(nickname));
    }

    private void tryGuestJoin(string nickname)
    {
        Join(nickname, GenerateDCPlatformData(nickname));
    }

    private void tryGoogleJoin(string nickname)
    {
        // The server auth code arrives asynchronously; on any non-success status no join is sent
        // and no failure event is raised.
        PlayGamesPlatform.Instance.GetServerAuthCode(delegate(CommonStatusCodes status, string auth)
        {
            if (status == CommonStatusCodes.Success)
            {
                var googledata = new GoogleAuthenticationData();
                googledata.id = PlayGamesPlatform.Instance.GetUserId();
                googledata.authKey = auth;

                var platformData = new PlatformAuthenticationData()
                {
                    platformType = (int)AccountPlatformType.kGoogle,
                    payload = ProtobuffUtil<GoogleAuthenticationData>.Serialize(googledata),
                };

                Join(nickname, platformData);
            }
        });
    }

    private void tryFacebookJoin(string nickname)
    {
        // Reads the SDK's current token, so a Facebook login must have completed first.
        AccessToken aToken = AccessToken.CurrentAccessToken;

        var facebookData = new FacebookAuthenticationData();
        facebookData.id = aToken.UserId;
        facebookData.token = aToken.TokenString;

        var platformData = new PlatformAuthenticationData()
        {
            platformType = (int)AccountPlatformType.kFacebook,
            payload = ProtobuffUtil<FacebookAuthenticationData>.Serialize(facebookData),
        };

        Join(nickname, platformData);
    }

	public void ChangePlatform(AccountPlatformType loginType)
	{
		// Only Facebook and Google can be linked; any other type does nothing.
		switch(loginType)
		{
			case AccountPlatformType.kFacebook:
				tryFacebookChange();
				break;
			case AccountPlatformType.kGoogle:
				tryGoogleChange();
				break;
		}
	}

	private void tryGoogleChange()
	{
		PlayGamesPlatform.Instance.GetServerAuthCode(delegate(CommonStatusCodes status, string auth)
		{
			if (status == CommonStatusCodes.Success)
			{
				var platformChange = new PlatformChangeRequest();
				var googledata = new GoogleAuthenticationData();
				googledata.id = PlayGamesPlatform.Instance.GetUserId();
				googledata.authKey = auth;

				platformChange.authData = new PlatformAuthenticationData()
				{
					platformType = (int)AccountPlatformType.kGoogle,
					payload = ProtobuffUtil<GoogleAuthenticationData>.Serialize(googledata),
				};

				sendChangePlatform(platformChange);
			}
			else
			{
				// The indicator is hidden on a failed auth-code request, since no server call will
				// hide it later.
				UIIndicator.Display(false);
			}
		});
	}

	private void tryFacebookChange()
	{
		PlatformChangeRequest platformChange = new PlatformChangeRequest();
		AccessToken aToken = AccessToken.CurrentAccessToken;

		var facebookdata = new FacebookAuthenticationData();
		facebookdata.id = aToken.UserId;
		facebookdata.token = aToken.TokenString;

		platformChange.authData = new PlatformAuthenticationData()
		{
			platformType = (int)AccountPlatformType.kFacebook,
			payload = ProtobuffUtil<FacebookAuthenticationData>.Serialize(facebookdata),
		};

		sendChangePlatform(platformChange);
	}

	void sendChangePlatform(PlatformChangeRequest platformChangeRequest)
	{
		// On success the linked credentials become the stored ones and the guest nickname is
		// cleared. If the platform account already exists, the user chooses between loading it and
		// overwriting it. Any other error only hides the indicator.
		NetworkManager.Instance.RequestMessage(platformChangeRequest,
		                                       () =>
		                                       {
			// A new PlatformAuthenticationData is built from the request's type and payload rather
			// than storing the request's own authData object.
			SavePlatformData(new PlatformAuthenticationData()
			{
				platformType = platformChangeRequest.authData.platformType,
				payload = platformChangeRequest.authData.payload,
			});
			GuestNickname = string.Empty;

			if(PlatformChanged != null) PlatformChanged.Invoke();

			UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_accountlinkcomplete"), false, null, null, false);
			UIIndicator.Display(false);
		},
		error =>
		{
			UIIndicator.Display(false);
			if(error == RequestErrorType.kPlatformAlreadyJoined)
			{
                PopupViewDelegate popupDelegate = new PopupViewDelegate();
                popupDelegate.ButtonClicked += (int index) =>
                {
                    // Buttons are passed as [overwrite, load], so index 1 is "load"; every other
                    // index, 0 included, goes to overwrite.
                    if (index == 1)
                    {
                        loadProcess(platformChangeRequest);
                    }
                    else
                    {
                        overWriteProcess(platformChangeRequest);
                    }
                };
				UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_accountoverwrite"), true, popupDelegate, new string[] { LogicDataManager.Instance.StringBagStorage.GetString("button_accountoverwrite"), LogicDataManager.Instance.StringBagStorage.GetString("button_accountload") }, true);
			}
		});
	}

	void loadProcess(PlatformChangeRequest platformChangeRequest)
	{
        PopupViewDelegate popupDelegate = new PopupViewDelegate();
        // Index 1 confirms; any other click closes the popup without a request.
        popupDelegate.ButtonClicked += (int clickIndex) =>
        {
            if (clickIndex == 1)
            {
                UIIndicator.Display(true);
                // Logs in as the existing platform account, which on success replaces the stored
                // credentials of the current one.
                platformChangeLogin(new PlatformAuthenticationData()
                {
                    platformType = platformChangeRequest.authData.platformType,
                    payload = platformChangeRequest.authData.payload,

                });
            }
        };
		UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_accountload_confirm"), true, popupDelegate);
	}

	void overWriteProcess(PlatformChangeRequest platformChangeRequest)
	{
        PopupViewDelegate popupDelegate = new PopupViewDelegate();
        popupDelegate.ButtonClicked += (int clickIndex) =>
        {
            if (clickIndex == 1)
            {
                UIIndicator.Display(true);
                // Sends the same credentials as the rejected link request, this time as an
                // overwrite request; success is handled like a link success but shows no popup.
                PlatformOverwriteRequest platformOverWriteRequest = new PlatformOverwriteRequest();
                platformOverWriteRequest.authData = new PlatformAuthenticationData()
                {
                    payload = platformChangeRequest.authData.payload,
                    platformType = platformChangeRequest.authData.platformType,
                };

                NetworkManager.Instance.RequestMessage(platformOverWriteRequest,
                                                       () =>
                                                       {
                    SavePlatformData(new PlatformAuthenticationData()
                    {
                        platformType = platformChangeRequest.authData.platformType,
                        payload = platformChangeRequest.authData.payload,
                    });
                    GuestNickname = string.Empty;

                    if (PlatformChanged != null) PlatformChanged();

                    UIIndicator.Display(false);
                },
                overwriteError =>
                {
                    // On failure only the indicator is hidden; the stored credentials and guest
                    // nickname stay unchanged.
                    UIIndicator.Display(false);
                });
            }
        };

		UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_accountoverwrite_confirm"), true, popupDelegate);
	}

	public void PreLoginProcess(AccountPlatformType loginType)
	{
		// Builds fresh credentials from the SDK and calls Login with saving enabled; other
		// platform types do nothing.
		switch(loginType)
		{
		case AccountPlatformType.kFacebook :
			tryFacebookLogin();
			break;
		case AccountPlatformType.kGoogle :
			tryGoogleLogin();
			break;
		}
	}

	private void tryGoogleLogin()
	{
        PlayGamesPlatform.Instance.GetServerAuthCode(delegate(CommonStatusCodes status, string auth)
        {
            if (status == CommonStatusCodes.Success)
            {
                var googledata = new GoogleAuthenticationData();
                googledata.id = PlayGamesPlatform.Instance.GetUserId();
                googledata.authKey = auth;

                var platformData = new PlatformAuthenticationData()
                {
                    platformType = (int)AccountPlatformType.kGoogle,
                    payload = ProtobuffUtil<GoogleAuthenticationData>.Serialize(googledata),
                };

                // true makes OnLoginSuccess persist these credentials for later auto-login.
                Login(platformData, true);
            }
            else
            {
                UIIndicator.Display(false);
            }
        });
	}

	private void tryFacebookLogin()
	{
		AccessToken aToken = AccessToken.CurrentAccessToken;

		var facebookData = new FacebookAuthenticationData();
		facebookData.id = aToken.UserId;
		facebookData.token = aToken.TokenString;

		var platformData = new PlatformAuthenticationData()
		{
			platformType = (int)AccountPlatformType.kFacebook,
			payload = ProtobuffUtil<FacebookAuthenticationData>.Serialize(facebookData),
		};

		Login(platformData, true);
	}

    public void InitFB()
    {
        if (!FB.IsInitialized)
        {
            // initCallback only activates the app; the login flow uses LoginFB's own init
            // callback.
            FB.Init(initCallback, null, null);
        }
    }

    /// <summary>
    /// Shared by LoginFB, LoginGoogle and their callbacks; the last call decides whether the
    /// finished sign-in logs in or links, for either platform.
    /// </summary>
    bool isChangedFromGuest = false;
    public void LoginFB(bool _isChangedFromGuest = false)
    {
        UIIndicator.Display(true);
        isChangedFromGuest = _isChangedFromGuest;

        if (!FB.IsInitialized)
        {
            // Uninitialized SDK: init, then initWithLoginCallback logs in with publish
            // permissions. Initialized but logged out: login with read permissions. Already logged
            // in: go straight on.
            FB.Init(initWithLoginCallback, null);
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                if (!isChangedFromGuest)
                {
                    PreLoginProcess(AccountPlatformType.kFacebook);
                }
                else
                {
                    ChangePlatform(AccountPlatformType.kFacebook);
                }
            }
            else
            {
                FB.LogInWithReadPermissions(null, authCallback);
            }
        }
    }

    void initCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
    }

    void initWithLoginCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            FB.LogInWithPublishPermissions(null, authCallback);
        }
        else
        {
            UIIndicator.Display(false);
        }
    }

	void authCallback(ILoginResult result)
	{
		// The indicator stays on only on the success path; each failure branch hides it here.
		if(FB.IsLoggedIn)
		{
			if(result.Error != null)
			{
				// The error details are read as a nested dictionary under "error", and its "type"
				// string is compared.
				var da = (Dictionary<string, object>) result.ResultDictionary["error"];
				string type = (string)da["type"];
				if(type.Equals("OAuthException"))
				{
					// After an OAuthException the SDK session is logged out, so the next LoginFB
					// finds FB.IsLoggedIn false and starts a new login.
					FB.LogOut();
				}
				UIIndicator.Display(false);
			}
			else
			{
				if(!isChangedFromGuest)
				{
					PreLoginProcess(AccountPlatformType.kFacebook);
				}
				else
				{
					ChangePlatform(AccountPlatformType.kFacebook);
				}
			}
		}
		else
		{
			UIIndicator.Display(false);
		}
	}

	public void InitGoogle()
	{
        // Uses the default client configuration; Activate makes PlayGamesPlatform the active
        // Social implementation, so Social.localUser.Authenticate in LoginGoogle goes through
        // Google Play Games.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();

        PlayGamesPlatform.InitializeInstance(config);

        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }

	public void LoginGoogle(bool _isChangedFromGuest = false)
    {
        isChangedFromGuest = _isChangedFromGuest;

		UIIndicator.Display(true);

        // An already authenticated user skips the sign-in dialog; otherwise the same login-or-link
        // choice runs in the Authenticate callback.
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            if (!isChangedFromGuest)
            {
				PreLoginProcess(AccountPlatformType.kGoogle);
            }
            else
            {
                ChangePlatform(AccountPlatformType.kGoogle);
            }
        }
        else
        {
            Social.localUser.Authenticate(success =>
                {
                    if(success)
                    {
						if(!isChangedFromGuest)
						{
							PreLoginProcess(AccountPlatformType.kGoogle);
						}
                        else
                        {
                            ChangePlatform(AccountPlatformType.kGoogle);
                        }
                    }
                    else
					    UIIndicator.Display(false);
                }
            );
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs rather than a field, so it survives restarts; it reads as empty when
    /// unset and is cleared once the account is linked or switched.
    /// </summary>
    public static string GuestNickname
    {
		get { return PlayerPrefs.GetString("guestusernickname", string.Empty); }
		set { PlayerPrefs.SetString("guestusernickname", value); }
    }
}
