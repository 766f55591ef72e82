/*
 * Tracks game pause through Time.timeScale and runs registered pause and resume callbacks. It also
 * forwards application pause to its listeners and turns the Escape key into a back-pressed event.
 * Initialize must run before any Set callback method, because it creates the lists those methods
 * add to.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PelbeLor.Library;

public delegate void BoolCallback(bool parameter);

public class SystemManager : TMonoSingleton<SystemManager> {

	List<BoolCallback> m_onApplicationPauseCallback;
	List<VoidCallback> m_onUpdatePauseCallback;
	List<VoidCallback> m_onUpdateResumeCallback;
	public event Action OnBackPressedCallback;
	private bool m_useESCKey = true;
	public bool UseESCKey
	{
		get
		{
			return m_useESCKey;
		}
		set
		{
			m_useESCKey = value;
		}
	}
	public SystemManager() {

	}
	/// <summary>
	/// Paused means exactly that timeScale is 0, as set by Pause.
	/// </summary>
	public bool IsPaused {
		get {
			return 0.0f == Time.timeScale;
		}
	}
	public override void Initialize () {
		m_onApplicationPauseCallback = new List<BoolCallback>();
		m_onUpdatePauseCallback = new List<VoidCallback>();
		m_onUpdateResumeCallback = new List<VoidCallback>();
		// Starts the endless polling loop that watches the Escape key.
		StartCoroutine(PauseCoroutine());
	}
	public override void Destroy () {

	}

	private void OnApplicationPause (bool pauseStatus) {
		if (null != m_onApplicationPauseCallback) {
			foreach (var callback in m_onApplicationPauseCallback) {
				callback(pauseStatus);
			}
		}
	}

	private IEnumerator PauseCoroutine () {
		var delayTime = DateTime.UtcNow;

		while (true) {
			// While Escape is held, a back event fires at most once every 0.2 seconds. For
			// example, holding it for half a second fires at 0.0, 0.2 and 0.4 s.
			if (delayTime <= DateTime.UtcNow) {
                if (Input.GetKey(KeyCode.Escape)) {
                    // Back is ignored while a scene is loading, while the indicator is shown, or
                    // when UseESCKey is false; the delay below still applies in those cases.
                    if ((null != TMonoSingleton<SceneManager>.Instance) &&
                        (!TMonoSingleton<SceneManager>.Instance.IsLoading) &&
                        (!UIIndicator.IsEnable()) &&
						(m_useESCKey)) {
						SendOnBackPressedCallbackEvent();
					}
                    delayTime = DateTime.UtcNow.AddSeconds(0.20f);
                }
			}
			yield return null;
		}
	}

	public void SendOnBackPressedCallbackEvent() {
		if (null != OnBackPressedCallback) {
			OnBackPressedCallback();
		}
	}

	/// <summary>
	/// Pause callbacks run after timeScale is already 0.
	/// </summary>
	public void Pause () {
		Time.timeScale = 0.0f;
		if (null != m_onUpdatePauseCallback) {
			foreach (var callback in m_onUpdatePauseCallback) {
				callback();
			}
		}
	}
	public void Resume () {
		Time.timeScale = 1.0f;
		if (null != m_onUpdateResumeCallback) {
			foreach (var callback in m_onUpdateResumeCallback) {
				callback();
			}
		}
	}
	public void Quit () {
		CommonLogic.ApplicationQuit();
	}
	/// <summary>
	/// A callback that is already registered is not added again, so repeated registration does not
	/// call it twice.
	/// </summary>
	public void SetOnApplicationPauseCallback (BoolCallback callback) {
		if(null == m_onApplicationPauseCallback.Find(x => x == callback)) {
			m_onApplicationPauseCallback.Add(callback);
		}
	}
	public void SetOnUpdatePauseCallback (VoidCallback callback) {
		if(null == m_onUpdatePauseCallback.Find(x => x == callback)) {
			m_onUpdatePauseCallback.Add(callback);
		}
	}
	public void SetOnUpdateResumeCallback (VoidCallback callback) {
		if(null == m_onUpdateResumeCallback.Find(x => x == callback)) {
			m_onUpdateResumeCallback.Add(callback);
		}
	}
}
