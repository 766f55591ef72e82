/*
 * Shows one view per tab and styles the tab buttons by selection. Initialize must run before tabs
 * respond: it sets IsEnable and resets the previous index to -1, and while IsEnable is false
 * changeTabState does nothing. Each selection path goes through changeTabState, which turns off
 * every other tab's view and styling, turns on the chosen one and records it as current. It can
 * then raise TabChanged with the index and whether it repeats the previous selection. Button
 * parents switch between m_enableParent and m_disableParent, so the active tab moves into its own
 * transform.
 */
using UnityEngine.UI;
using UnityEngine;
using PelbeLor.Library;
using PelbeLor;
using System.Collections.Generic;
using System;

public class TabView : MonoBehaviour {
    [SerializeField]
    private List<Button> m_tabButtons;
    public List<Button> TabButtons {
        get {
            return m_tabButtons;
        }
    }

    [SerializeField]
    private List<GameObject> m_viewObjects;

    [SerializeField]
    private int m_defaultTabIndex;

    [SerializeField]
    private AudioClip m_tabSFX;

    [SerializeField]
    private Sprite m_enableSprite;

    [SerializeField]
    private Sprite m_disableSprite;

    [SerializeField]
    private List<Text> m_text;

    [SerializeField]
    private Color m_enableTabTextColor;
    [SerializeField]
    private Color m_disableTabTextColor;
	[SerializeField]
	private Transform m_enableParent;
	[SerializeField]
	private Transform m_disableParent;

	public System.Action<int, bool> TabChanged;

    private int m_beforeActiveTabIndex;

    public bool IsEnable { get; set; }
    private int m_currentActiveTabIndex;
    public int CurrentActiveTabIndex {
        get {
            return m_currentActiveTabIndex;
        }
    }

    public void Initialize(bool isDisplayDefaultTabView = true) {
        loadTabSprites();
        IsEnable = true;
        m_beforeActiveTabIndex = -1;
        if (isDisplayDefaultTabView) {
            DisplayDefaultTabView();
        }
    }

    void loadTabSprites() {
    }

    public void DisplayDefaultTabView() {
        changeTabState(m_defaultTabIndex, true);
    }


	private void changeTabState(int tabIndex, bool sendEvent) {
		if (!IsEnable) {
			return;
		}

		bool isEnable = false;
		int length = m_tabButtons.Count;

		for (int i = 0; i < length; i++) {
			isEnable = i == tabIndex;

			if (!isEnable) {
				enableView(i, isEnable);
				changeTabIcon(i, isEnable);
			}
		}

		enableView(tabIndex, true);
		changeTabIcon(tabIndex, true);

		m_currentActiveTabIndex = tabIndex;
		if (sendEvent) {
			SendTabChagedEvent(tabIndex);
		}

        // Updated after the event, so TabChanged compares against the earlier tab; e.g. selecting
        // 2 twice reports false and then true.
        m_beforeActiveTabIndex = m_currentActiveTabIndex;
	}

	void SendTabChagedEvent(int tabIndex) {
		if (null != TabChanged) {
			TabChanged(tabIndex, m_beforeActiveTabIndex == tabIndex);
		}
	}

    protected virtual void enableView(int tabIndex, bool enable) {
        // Views are optional per tab: indices beyond m_viewObjects are skipped, but every tab
        // index needs a button.
        if (null != m_viewObjects && tabIndex < m_viewObjects.Count) {
            m_viewObjects[tabIndex].SetActive(enable);
        }
		m_tabButtons[tabIndex].transform.SetParent(enable ? m_enableParent : m_disableParent);
    }

    protected virtual void changeTabIcon(int tabIndex, bool enable) {
        m_tabButtons[tabIndex].image.EnableSprite(enable ? m_enableSprite : m_disableSprite, false);
        // Text entries are optional and may be null or fewer than the buttons.
        if (m_text.Count > tabIndex && null != m_text[tabIndex]) {
            m_text[tabIndex].color = enable ? m_enableTabTextColor : m_disableTabTextColor;
        }
    }

    private void PlayTabSound() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_tabMenu));
    }

    //button event receiver
    public void Tab(int index, bool playTabSound) {
        changeTabState(index, true);
        if (playTabSound) {
            PlayTabSound();
        }
    }

    /// <summary>
    /// Always plays the tab sound. The two-argument overload makes the sound optional, and
    /// TabForDontSendEvent switches tabs without raising TabChanged or playing a sound.
    /// </summary>
    public void Tab(int index) {
        changeTabState(index, true);
        PlayTabSound();
    }

    public void TabForDontSendEvent(int index) {
        changeTabState(index, false);
    }
}
