/*
 * Requests the terms through SGSManager and shows either whether the received version is current
 * or a download failure with its attempt count. The user can continue to the notice screen only
 * after ticking the toggle.
 */
using UnityEngine;
using PelbeLor.Library;
using UnityEngine.UI;

public class testTerm : MonoBehaviour
{
    [SerializeField] GameObject m_toggleObj;
    [SerializeField] GameObject m_noticeObj;
    [SerializeField] GameObject m_buttonEventObj;
    [SerializeField] GameObject m_toggleEventObj;
    [SerializeField] Text text;

    bool m_isCheck;

    int m_failCount;

    public void Init()
    {
        m_failCount = 0;
        m_isCheck = false;
        TMonoSingleton<SGSManager>.Instance.PostTerm("test", OnSuccess, OnFailed);
    }

    public void OnSuccess(string test)
    {
        TermReceive receive = JsonUtility.FromJson<TermReceive>(test);

        // Dots are stripped before the comparison, so version "1.0.1" matches "101".
        string ver = receive.ver.Replace(".", string.Empty);
        if (!ver.Equals("101"))
        {
            test = "\n\n\n 최신 약관이 아닙니다";
        }
        else
        {
            test = "\n\n\n 최신 약관입니다";
        }

        text.text = test;

        m_toggleEventObj.SetActive(true);
        m_buttonEventObj.SetActive(true);
    }

    public void OnFailed(string test)
    {
        m_failCount++;

        test = "\n\n\n 약관 다운 실패 \n\n\n 재시도 중 ";
        test += m_failCount.ToString();
        text.text = test;

        // A retry follows only the first and second failures, so at most three requests are sent
        // per Init.
        if (m_failCount < 3)
        {
            TMonoSingleton<SGSManager>.Instance.PostTerm("test", OnSuccess, OnFailed);
        }

        m_toggleEventObj.SetActive(true);
        m_buttonEventObj.SetActive(true);
    }

    public void OnCheck()
    {
        m_isCheck = m_toggleObj.GetComponent<Toggle>().isOn;
    }

    public void OnClick()
    {
        // m_isCheck changes only in OnCheck, so the toggle must have been read as on before the
        // click takes effect.
        if (!m_isCheck)
            return;

        gameObject.SetActive(false);
        m_noticeObj.SetActive(true);
        m_noticeObj.GetComponent<testNotice>().Init();
    }
}
