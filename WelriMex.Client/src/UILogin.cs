/*
 * Runs the login screen around a LoginRoutine. Initialize wires the routine's done and error
 * callbacks, then attempts auto-login. On success, user data is initialized. New players unlock a
 * free character first, and then the lobby scene loads. A terms-agreement error opens the terms
 * view, and other errors open an alert that retries auto-login once an auto-login has started.
 * Button handlers cover Google, Facebook, guest, local single mode and test login or join, and
 * nickname entry is validated before guest or test joins. m_loginType records the chosen platform
 * for the later join call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System;
using WelriMex;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.Network;
using WelriMex.Logic;

public class UILogin : UIBase
{
    [SerializeField]
    TermsView m_termsView;
    [SerializeField]
    private LoginRoutine m_loginRoutine;
    [SerializeField]
    private GameObject m_objectLoginView;
    [SerializeField]
    private GameObject m_objectGoogleButton = null;

    /// <summary>
    /// Read by OnClickGuestNicknameButton as the platform passed to JoinProcess.
    /// </summary>
    private AccountPlatformType m_loginType;
    string m_currentNickname = string.Empty;

    public static bool IsDefaultLoginButtonEnabled = true;
    /// <summary>
    /// Set once an auto-login starts and never cleared here, so from then on every error popup
    /// click retries auto-login.
    /// </summary>
    bool m_isAutologin;

    void Awake()
    {
        m_objectGoogleButton.SetActive(true);
    }

    public override void Initialize()
    {
        // Server mode is the default. OnClickLocalServer switches it off for single mode.
        NetworkManager.connectionToTheServer = true;

        SetTempLoginUI();
        initializeDefaultPlayerPrefsKeys();

        m_termsView.Init();
        m_loginRoutine.Initialize();
        // The callbacks are registered before TryAutoLogin, so an auto-login result reaches
        // loginRoutineDoneEvent or loginRoutineErrorEvent.
        m_loginRoutine.SetEventDelegate(loginRoutineDoneEvent, loginRoutineErrorEvent);
        m_isInitialized = true;

        TryAutoLogin();
    }

    public LoginRoutine GetLoginRoutine()
    {
        return m_loginRoutine;
    }

    void initializeDefaultPlayerPrefsKeys()
    {
        PlayerPrefs.DeleteKey("monstercardinventorysortingtype");
        PlayerPrefs.DeleteKey("monstercarddecksortingtype");
    }

    void loginRoutineDoneEvent()
    {
        UIIndicator.Display(false);
        UserManager.Instance.InitializeUserData();
        if (UserManager.Instance.UserProperty.isNewbie)
        {
            // Character 1 is the fallback. Otherwise the first entry with free == 1, in dictionary
            // enumeration order, is unlocked.
            int unlockCharacterId = 1;
            foreach (KeyValuePair<int, CharacterData> kvp in LogicDataManager.Instance.CharacterDataStorage.CharacterDataDict)
            {
                if (kvp.Value.free == 1)
                {
                    unlockCharacterId = kvp.Key;
                    break;
                }
            }
            RequestFirstCharacterSetting(unlockCharacterId);
        }
        else
        {
            LoadLobbyScene();
        }

    }

    void loginRoutineErrorEvent(string errorMessage)
    {
        UIIndicator.CloseIndicator();
        // The error string is compared with the enum member's name, so the routine must report it
        // in exactly that form.
        if (LoginErrorType.kNeedTermsAgreement.ToString() == errorMessage)
        {
            m_termsView.gameObject.SetActive(true);
            m_objectLoginView.SetActive(false);
        }
        else
        {
            PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
            popupViewDelegate.ButtonClicked +=
                (index) =>
                {
                    // Without an active auto-login, clicking the alert only closes it.
                    if (m_isAutologin)
                    {
                        UIIndicator.CloseIndicator();
                        TryAutoLogin();
                        return;
                    }
                };

            // The text is looked up under the key "message_" followed by the error string.
            UIManager.Instance.PopupController.DisplayLoginAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString(string.Format(
                string.Format("message_{0}", errorMessage), errorMessage)), false, false, popupViewDelegate);
        }
    }

    void RequestFirstCharacterSetting(int characterId)
    {
        UIIndicator.Display(true);
        UserManager.Instance.RequestCharacterUnlock(characterId, true, false, (error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                // The unlocked character becomes the selected one, and clearing isNewbie sends
                // later logins straight to the lobby.
                UserManager.Instance.UserProperty.gameCharacter = UserManager.Instance.CharacterBag.FindCharacter(characterId).CharacterId;
                UserManager.Instance.UserProperty.isNewbie = false;

                UIIndicator.Display(false);

                LoadLobbyScene();
            }
            else
            {
                // An unlock failure goes through the same error handler, so the alert and the
                // auto-login retry apply.
                loginRoutineErrorEvent(error.ToString());
                UIIndicator.Display(false);
            }
        });
    }

    public override void Dispose()
    {
        m_loginRoutine.Dispose();
    }

    public override void Open()
    {
        checkInitialize();
    }

    public override void Close()
    {
    }

    public override UIType GetUIType()
    {
        return UIType.kLogin;
    }

    public void endEditNicknameInputField(string value)
    {
        m_currentNickname = value;
    }

    public void TryAutoLogin()
    {
        // When the routine starts an auto-login, the login view is hidden. Otherwise the indicator
        // is cleared and the buttons are shown.
        if (m_loginRoutine.TryAutoLogin())
        {
            m_objectLoginView.SetActive(false);
            m_isAutologin = true;
        }
        else
        {
            UIIndicator.Display(false);
            m_objectLoginView.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the indicator before handing off. The result arrives through the routine's callbacks.
    /// </summary>
    void login(bool isSavedLoginData = true)
    {
        UIIndicator.Display(true);

        m_loginRoutine.Login(isSavedLoginData);
    }

    void LoadLobbyScene()
    {
        // Once the main scene is loaded, the main tutorial check runs and its result is started.
        SceneManager.Instance.ChangeScene(SceneType.kMain, ()=>{
            TutorialType tutorialType = TutorialManager.Instance.CheckMainTutorial();
            TutorialManager.Instance.DoTutorial(tutorialType);
        }, null, useLoadingAnimation: true,
            sceneTransitionAnimationType: SceneTransitionAnimationType.kCharacterLoading);
    }

    #region
    [SerializeField]
    private GameObject m_objectNicknameui;
    [SerializeField]
    private InputField m_inputFieldGuestNickname;

    [SerializeField]
    private InputField m_inputFieldTestLogin;


    [SerializeField]
    private GameObject m_objectTempLoginUI;

    static System.Action bol;
    #endregion

    bool checkCanJoinAndWarringPopup()
    {
        bool isSuccess = true;

        // Only the first failing check among the first three shows a popup. The bad-word check
        // below runs regardless and may show a second popup.
        if (string.IsNullOrEmpty(m_currentNickname))
        {
            isSuccess = false;
            UIManager.Instance.PopupController.DisplayLoginAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_pleaseenteryournickname"), false, false);
        }
        else if (!isValidString(m_currentNickname))
        {
            isSuccess = false;
            UIManager.Instance.PopupController.DisplayLoginAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_pleasechecknicknamecharactertype"), false, false);
        }
        else if (CommonDCUILogic.CheckAllowStringType(m_currentNickname, 2, 8, false) != CommonDCUILogic.StringTypeError.Nothing)
        {
            isSuccess = false;
            UIManager.Instance.PopupController.DisplayLoginAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_nicknametoolong"), false, false);
        }

        List<string> outChars;
        if (CommonDCUILogic.BadWordFilter.CheckUsingProhibitableWord(m_currentNickname, out outChars))
        {
            isSuccess = false;
            var builder = new StringBuilder();
            for (int i = 0; i < outChars.Count; i++)
            {
                builder.AppendFormat(outChars[i]);
                // Prohibited words are joined with commas, so ["a", "b"] shows as "a, b".
                if (i < outChars.Count - 1)
                    builder.Append(", ");
            }

            UIManager.Instance.PopupController.DisplayLoginAlertPopup(string.Format("{0}\n({1})",
                LogicDataManager.Instance.StringBagStorage.GetString("message_stringusingprohibitablewords"),
                builder.ToString()), false, false);
        }

        return isSuccess;
    }

    bool isValidString(string text)
    {
        if (!CommonDCUILogic.isSafeOneWordString(text))
            return false;

        // The text must be one or more word characters from start to end, so spaces and
        // punctuation fail.
        string filter = @"^\w+$";
        return System.Text.RegularExpressions.Regex.IsMatch(text, filter);
    }

    public void OnClickLocalServer()
    {
        // Single mode turns off the server connection, disposes the routine and logs in through
        // the platform with a one-shot success handler.
        NetworkManager.connectionToTheServer = false;
        m_loginRoutine.Dispose();
        PlatformManager.Instance.OnLoginSuccessEvent += onLoginSuccessEventForSingleMode;
        PlatformManager.Instance.Login(false);
    }

    void onLoginSuccessEventForSingleMode(LoginResult result)
    {
        UserManager.Instance.RequestUserData((error) =>
        {
            // The error from RequestUserData is not checked. Store currency data is cleared and
            // the lobby loads either way.
            StoreManager.Instance.SetStoreData(StoreType.kCurrency, null);
            UserManager.Instance.InitializeUserData();
            LoadLobbyScene();
        });
        // The handler is removed on its first run, so each click logs in at most once.
        PlatformManager.Instance.OnLoginSuccessEvent -= onLoginSuccessEventForSingleMode;
    }

    public void OnClickGooglePlusButton()
    {
        m_loginType = AccountPlatformType.kGoogle;
        GoogleAnalyticsLS.LogEvent("Funnel", "Initiate", "FunnelInitiateLoginGoogle");
        PlatformManager.Instance.LoginGoogle(false);
    }

    public void OnClickFacebookButton()
    {
        m_loginType = AccountPlatformType.kFacebook;
        GoogleAnalyticsLS.LogEvent("Funnel", "Initiate", "FunnelInitiateLoginFacebook");
        PlatformManager.Instance.LoginFB(false);
    }

    public void OnClickGuestButton()
    {

        m_loginType = AccountPlatformType.kDC;

        // With no stored guest nickname, a warning appears first, and its okay button (index 1)
        // opens the terms view. A returning guest logs in with saved data.
        if (string.IsNullOrEmpty(PlatformManager.GuestNickname))
        {
            PopupViewDelegate popupViewDelegate = new PopupViewDelegate();
            GoogleAnalyticsLS.LogEvent("Funnel", "Initiate", "FunnelInitiateLoginGuest");
            popupViewDelegate.ButtonClicked +=
                (index) =>
                {
                    if (index == 1)
                    {
                        m_termsView.gameObject.SetActive(true);
                        m_objectLoginView.SetActive(false);
                    }
                };
            UIManager.Instance.PopupController.DisplayLoginAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_guestloginwarningpopup"),
            true, true, popupViewDelegate);
        }
        else
        {
            login();
        }
    }

    /// <summary>
    /// Replaces the terms and login views with an empty nickname form.
    /// </summary>
    public void DisplayNicknameUI()
    {
        m_termsView.gameObject.SetActive(false);
        m_inputFieldGuestNickname.text = string.Empty;
        m_objectNicknameui.SetActive(true);

        m_objectLoginView.SetActive(false);
    }

    public void OnClickGuestNicknameButton()
    {
        string nickname = m_inputFieldGuestNickname.text;
        // Validation runs on m_currentNickname, which endEditNicknameInputField sets, while the
        // join uses the text read from the field.
        if (checkCanJoinAndWarringPopup())
        {
            UIIndicator.Display(true);
            PlatformManager.Instance.JoinProcess(m_loginType, nickname);
            GoogleAnalyticsLS.LogEvent("Funnel", "Initiate", "FunnelInitiateInputNickname");
        }
    }

    public void SetTempLoginUI()
    {
        // The temporary login UI is always hidden.
        m_objectTempLoginUI.SetActive(false);    
    }

    public void OnClickTest_LoginButton2()
    {
        // Test login stores fixed DC credentials for the typed name as saved platform data.
        // Login(true) then reads that saved data.
        m_currentNickname = m_inputFieldTestLogin.text;
        if (checkCanJoinAndWarringPopup())
        {
            UIIndicator.Display(true);

            DcAuthenticationData dataSet = new DcAuthenticationData();
            dataSet.id = m_currentNickname;
            dataSet.password = "1234";

            PlatformAuthenticationData testAuthData = new PlatformAuthenticationData
            {
                platformType = (int)AccountPlatformType.kDC,
                payload = ProtobuffUtil<DcAuthenticationData>.Serialize(dataSet)
            };

            PlatformManager.Instance.SavePlatformData(testAuthData);

            m_loginType = AccountPlatformType.kDC;
            m_loginRoutine.Login(true);
        }
    }

    public void OnClickTest_JoinButton()
    {
        m_currentNickname = m_inputFieldTestLogin.text;
        if (checkCanJoinAndWarringPopup())
        {
            UIIndicator.Display(true);
            m_loginType = AccountPlatformType.kDC;

            // The test join uses the typed nickname, and its result comes back through the
            // platform and the routine rather than here.
            PlatformManager.Instance.TryTestJoin(m_currentNickname);
        }
    }



}
