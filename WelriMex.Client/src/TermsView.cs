/*
 * Handles the agreement screen before nickname entry: two check boxes each toggle a bool and the
 * visibility of a check mark. OK moves on to the nickname UI only when both are checked, otherwise
 * a popup offers to tick the missing ones; Cancel wipes saved preferences and quits.
 */
using PelbeLor.Library;
using UnityEngine;

public class TermsView : MonoBehaviour
{
    [SerializeField]
    UILogin m_uiLogin = null;

    [SerializeField]
    GameObject m_infoCheck = null;

    [SerializeField]
    GameObject m_termCheck = null;

    public GUIText status;

    bool m_okInfo;
    bool m_okTerm;

    /// <summary>
    /// Resets both flags and hides both marks so the bools and the visuals start in step.
    /// </summary>
    public void Init()
    {
        m_okInfo = false;
        m_okTerm = false;
        m_infoCheck.SetActive(false);
        m_termCheck.SetActive(false);
    }

    public void OnClickInfoCheck()
    {
        // Flag and mark flip together, so they stay equal after every click.
        m_okInfo = !m_okInfo;
        m_infoCheck.SetActive(m_okInfo);
    }

    public void OnClickTermCheck()
    {
        m_okTerm = !m_okTerm;
        m_termCheck.SetActive(m_okTerm);
    }

    public void OnClickInfoView()
    {
        NorreNor.IgaworksUnityPluginAOS.LiveOps.showPopUp("info");
    }

    public void OnClickTermView()
    {
        NorreNor.IgaworksUnityPluginAOS.LiveOps.showPopUp("term");
    }

    public void OnClickOK()
    {
        if (m_okInfo && m_okTerm)
        {
            // 파이어베이스 - 퍼널 정보 이용약관 동의
            GoogleAnalyticsLS.LogEvent("Funnel", "Initiate", "FunnelInitiateAgreementProvision");

            // 닉네임 UI 출력
            m_uiLogin.DisplayNicknameUI();
        }
        else
        {
            // 서비스 이용약관에 모두 동의 바랍니다
            PopupViewDelegate dlg = new PopupViewDelegate();
            dlg.ButtonClicked += (index) =>
            {
                // Only button index 1 ticks the missing boxes; OnClickOK is not called again, so
                // the user must press OK once more to proceed.
                if (index == 1)
                {
                    if (m_okInfo == false) OnClickInfoCheck();
                    if (m_okTerm == false) OnClickTermCheck();
                }
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayLoginAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_agree_policy_and_terms"), true, false, dlg, null, false);
        }
    }

    public void OnClickCancle()
    {
        // Every PlayerPrefs key is deleted before quitting, so declining also discards locally
        // saved settings.
        PlayerPrefs.DeleteAll();
        CommonLogic.ApplicationQuit();
    }
}
