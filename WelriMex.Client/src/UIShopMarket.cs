/*
 * Hosts the material, friend and guild shops under one tab view and refreshes whichever one
 * matches the selected tab. A back press is offered to each sub-shop before the base handling. The
 * guild tab needs the player to be in a guild; otherwise a message is shown and the view returns
 * to the last tab that was not the guild tab.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIShopMarket : UIBase
{
	public enum TabType : int
	{
		Material,
		Friend,
		Guild,
	}

	TabType m_currentTabType;
	int m_beforeTabIndex;

	[SerializeField]
	TabView m_tabView;

	[SerializeField]
	UIShopBlackMarket m_materialShop;

	[SerializeField]
	UIFriendShop m_friendShop;

	[SerializeField]
	UIGuildMarket m_guildShop;

	public override void Close()
	{
		gameObject.SetActive(false);

		SendClosedEvent();
	}

	public override void Dispose()
	{
		m_tabView.TabChanged -= tabChanged;
	}

	public override UIType GetUIType()
	{
		return UIType.kBlackMarket;
	}

	public override void Initialize()
	{
		m_tabView.TabChanged += tabChanged;
		m_tabView.Initialize(true);

		m_isInitialized = true;
	}

	public override void Open()
	{
		checkInitialize();

		gameObject.SetActive(true);
	}

	public override void Display(int type = 0)
	{
		base.Display(type);

		m_tabView.Tab(type);
	}

	public override bool OnBackPressed()
	{
		// The sub-shops are asked in order, and the first one that handles the press ends the
		// chain.
		if(m_materialShop.OnBackPressed())
		{
			return true;
		}

		if (m_friendShop.OnBackPressed())
		{
			return true;
		}

		if (m_guildShop.OnBackPressed())
		{
			return true;
		}

		return base.OnBackPressed();
	}

	public void OnClickCloseButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
		Close();
	}

	public TabType GetCurrentTabType()
	{
		return m_currentTabType;
	}

	void tabChanged(int tabIndex, bool isRefresh)
	{
		// change current screen type
		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType(tabIndex);

		m_currentTabType = (TabType)tabIndex;

		// Only non-guild tabs are recorded, so the redirect never loops back to Guild; the
		// recorded index starts at 0, which is Material.
		if(m_currentTabType != TabType.Guild)
		{
			m_beforeTabIndex = tabIndex;
		}

		refreshCurrentTabView();
	}

	void refreshCurrentTabView()
	{
		if(m_currentTabType == TabType.Material)
		{
			m_materialShop.Refresh();
		}
		else if(m_currentTabType == TabType.Friend)
		{
			m_friendShop.Refresh();
		}
		else if(m_currentTabType == TabType.Guild)
		{
			// With no guild info, selecting m_beforeTabIndex fires tabChanged again and shows that
			// tab instead.
			if(null == TMonoSingleton<SocialManager>.Instance.MyGuildInfo)
			{
				TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(DCUIString.message_guildshopisnotopened));

				m_tabView.Tab(m_beforeTabIndex);
			}
			else
			{
				m_guildShop.Refresh();
			}
		}
	}

	public void Refresh()
	{
		refreshCurrentTabView();
	}
}
