/*
 * Package shop screen built around a TabView. Initialize subscribes to tab changes and initializes
 * the tabs, Display selects the tab given by its type argument, and the close button plays a click
 * and closes the view. tabChanged is empty, so switching tabs has no effect in this class.
 */
using UnityEngine;

public class UIShopPackage : UIBase
{
	//	Members
	[SerializeField]
	private TabView				m_tabView;
	//	Functions
	// UIBase
	public override void Initialize()
	{
		m_tabView.TabChanged += new System.Action<int, bool>(tabChanged);
		m_tabView.Initialize();

        m_isInitialized = true;
	}
	public override void Dispose()
	{
		// Removing a freshly created delegate still works, because delegates for the same instance
		// method on the same target compare equal.
		m_tabView.TabChanged -= new System.Action<int, bool>(tabChanged);
	}
	public override void Open()
	{
		checkInitialize();
		gameObject.SetActive(true);
	}
	public override void Display( int type = (int)UIType.kInvalid )
	{
		base.Display(type);

		// The type argument, kInvalid by default, is passed straight through as the tab index.
		m_tabView.Tab(type);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
		SendClosedEvent();
	}

    public override bool OnBackPressed()
    {
        return base.OnBackPressed();
    }

	public override UIType GetUIType()
	{
		return UIType.kPackageShop;
	}

	// Event
	public void OnClickCloseViewButton()
	{
		PelbeLor.Library.TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		Close();
	}

	private void tabChanged( int tabIndex, bool isRefresh )
	{
	}
}
