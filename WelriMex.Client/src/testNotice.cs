/*
 * On Init it requests a notice from SGSManager and shows the panel. A success or failure updates
 * the label and reveals the button, and a failure retries the request while fewer than three
 * failures have happened. Clicking the button hides the panel and switches to the login scene.
 */
using UnityEngine;
using PelbeLor.Library;
using UnityEngine.UI;

public class testNotice : MonoBehaviour {

	[SerializeField]
	UnityEngine.GameObject	m_buttonEventObj;

	[SerializeField]
	private Text	text;

	int 	m_failCount;


	// Use this for initialization
	public void Init () {
		m_failCount = 0;
		gameObject.SetActive(true);
		TMonoSingleton<SGSManager>.Instance.PostNotice("test", OnSuccess, OnFailed);
	}

	public void OnSuccess(string test)
	{
		PelbeLor.Library.NoticeReceive data = JsonUtility.FromJson<NoticeReceive>(test);
		text.text = "최신 공지입니다";
		
		m_buttonEventObj.SetActive(true);
	}

	public void OnFailed(string test)
	{
		m_failCount++;

		// The incoming failure text is replaced by a fixed message followed by the current failure
		// count.
		test = "\n\n\n 공지 다운 실패 \n\n\n 재시도 중 ";
		test += m_failCount.ToString();
		text.text = test;

		// The third failure stops retrying, and the button is still shown so the user can move on.
		if(m_failCount < 3)
			TMonoSingleton<SGSManager>.Instance.PostNotice("test", OnSuccess, OnFailed);
		
		m_buttonEventObj.SetActive(true);
	}
	
	public void OnClick()
	{
		gameObject.SetActive(false);
		TMonoSingleton<SceneManager>.Instance.ChangeScene(SceneType.kLoginScene);
	}
}
