/*
 * Runs the guild screen for a player who has no guild. It has three tabs: founding a guild,
 * finding guilds and asking to join them, and listing the player's pending join requests.
 * Initialize must run first, because it subscribes tabChanged to the TabView; Dispose removes that
 * subscription. tabChanged records the tab and calls the matching Refresh_Tab method. Server work
 * goes through SocialManager with callbacks, and the screen then reads
 * SocialManager.MyGuildJoinInfos and GuildInfoDict. Recommended guilds are cached in
 * m_recommendGuildInfos and are only fetched again when the cache is null or the refresh button is
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex;
using PelbeLor.Library;

public class UIGuildNotYetJoinedGuild : MonoBehaviour
{
	/// <summary>
	/// Tab indexes are cast straight to these values, so their order must match the tab order in
	/// m_tabView. Count is not a tab: it is the number of tabs and bounds the index Display
	/// accepts.
	/// </summary>
	public enum TabType
	{
		Found,
		Register,
		Requested,
		Count
	}





	[SerializeField]TabView m_tabView;
	[SerializeField]UnityEngine.UI.Image m_imageEmblemEmptyIcon;
	[SerializeField]UnityEngine.UI.Image m_imageEmblemIcon;
	[SerializeField]UnityEngine.UI.Image m_imageEmblemBorder;
	[SerializeField]UnityEngine.UI.InputField m_inputFieldGuildName;
	[SerializeField]UnityEngine.UI.InputField m_inputFieldGuildDescription;
	[SerializeField]UnityEngine.UI.Text m_textGuildBirthday;
	[SerializeField]PurchaseButton m_foundButton;
	[SerializeField]UIGuildSelectEmblemIconView m_selectEmblemIconView;
	[SerializeField]UnityEngine.UI.InputField m_inputFieldSearch;
	[SerializeField]UIGuildRegisterGuildCell m_searchResultCell;
	[SerializeField]List<UIGuildRegisterGuildCell> m_recommendCells;
	[SerializeField]UIGuildSimpleInformationView m_guildSimpleInformationView;
	[SerializeField]List<UIGuildRegisterGuildCell> m_requestedGuildCells;
	[SerializeField]UnityEngine.UI.Text m_textRequestedCount;
	[SerializeField]UnityEngine.UI.Text m_textRequestedCountShadow;



	/// <summary>
	/// Set only in tabChanged, from the index the TabView reports.
	/// </summary>
	TabType m_currentTabType;

	/// <summary>
	/// Id of the emblem picked in m_selectEmblemIconView. ResetView sets it to 0, and
	/// requestFoundGuild sends it with the create request.
	/// </summary>
	int m_currentSelectedEmblemId;

	/// <summary>
	/// Stays null until the first GetRecommendGuilds reply arrives. Refresh_Tab2 treats null as the
	/// signal to fetch instead of reusing the cached list.
	/// </summary>
	List<GuildInfo> m_recommendGuildInfos;











	/// <summary>
	/// The handler is subscribed before m_tabView.Initialize, so any TabChanged raised during that
	/// call already reaches tabChanged.
	/// </summary>
	public void Initialize()
	{
		m_tabView.TabChanged += tabChanged;
		m_tabView.Initialize(true);
		m_selectEmblemIconView.Initialize();
		ResetView();
	}

	public void ResetView()
	{
		// Passing a null sprite clears the emblem: it shows the empty placeholder, hides the
		// border and sets the selected id to 0.
		onSelectedEmblemIcon(0, null);
		m_inputFieldGuildName.text = string.Empty;
		m_inputFieldGuildDescription.text = string.Empty;
		// The description length limit comes from guild value data, not from a constant.
		m_inputFieldGuildDescription.characterLimit = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_introduce_length;
		setFoundGuildButton();
		setGuildBirthday();
	}

	public void Dispose()
	{
		m_tabView.TabChanged -= tabChanged;
	}

	/// <summary>
	/// Each press closes at most one overlay, the emblem picker before the information view. It
	/// returns true when it consumed the press and false when the caller should handle it,
	/// including when this screen is inactive.
	/// </summary>
	public bool OnBackPressed()
	{
		if (gameObject.activeSelf)
		{
			if (m_selectEmblemIconView.IsEnabled())
			{
				m_selectEmblemIconView.Display(false);
				return true;
			}
			else if (m_guildSimpleInformationView.gameObject.activeSelf)
			{
				m_guildSimpleInformationView.Display(false);
				return true;
			}

			return false;
		}

		return false;
	}

	void tabChanged(int tabIndex, bool refresh)
	{
		m_currentTabType = (TabType)tabIndex;
		// The raw tab index is also passed to UIManager as the current screen type.
		TMonoSingleton<UIManager>.Instance.ChangeCurrentUIScreenType(tabIndex);

		if (m_currentTabType == TabType.Found)
		{
			Refresh_Tab1();
		}
		else if (m_currentTabType == TabType.Register)
		{
			Refresh_Tab2();
		}
		else if (m_currentTabType == TabType.Requested)
		{
			Refresh_Tab3();
		}
	}

	/// <summary>
	/// The tab switch happens only when refresh is true and tabIndex is below Count. For example,
	/// Display(true, true, 2) opens Requested, while Display(true, true, 3) only shows the screen.
	/// </summary>
	public void Display(bool display, bool refresh = false, int tabIndex = 0)
	{
		gameObject.SetActive(display);

		if (refresh && tabIndex < (int)TabType.Count)
		{
			m_tabView.Tab(tabIndex);
		}
	}

	public void Refresh_Tab1()
	{
	}

	void setFoundGuildButton()
	{
		m_foundButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_found"));
		m_foundButton.SetPrice(TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_found_cost);
	}

	void setGuildBirthday()
	{
		// The founding-date preview is the current UTC time formatted with the "D" pattern.
		m_textGuildBirthday.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetDateTimeCultureStringFormat("D", DateTime.UtcNow);
	}

	public void OnClickSetEmblemButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// The callback is set again on every open, so each emblem picked in the picker reaches
		// onSelectedEmblemIcon.
		m_selectEmblemIconView.SetSelectEmblemButtonEvent(onSelectedEmblemIcon);
		m_selectEmblemIconView.Display(true);
	}

	void onSelectedEmblemIcon(int id, Sprite sprite)
	{
		m_currentSelectedEmblemId = id;
		// A null sprite means no emblem. The placeholder is shown and the border hidden; otherwise
		// the reverse.
		bool emptyImage = null == sprite;
		m_imageEmblemEmptyIcon.enabled = emptyImage;
		m_imageEmblemBorder.enabled = !emptyImage;
		setEmblemIcon(sprite);
	}

	void setEmblemIcon(Sprite sprite)
	{
		m_imageEmblemIcon.EnableSprite(sprite);
	}

	public void OnClickFoundGuildButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		string guildName = m_inputFieldGuildName.text;
		string guildDescription = m_inputFieldGuildDescription.text;
		// The filtered description is written back to the field, so the player sees the text that
		// will actually be checked and sent.
		guildDescription = CommonDCUILogic.BadWordFilter.FilterProhibitableWords(guildDescription);
		m_inputFieldGuildDescription.text = guildDescription;

		// && short-circuits, so the checks run in order (emblem, name, description) and stop at
		// the first failure. isSafeString is only tried after all three pass.
		if (checkEmblemSelectDone() == true && 
			CommonDCUILogic.CheckAllowGuildName(guildName) == true && 
			CommonDCUILogic.CheckAllowGuildDescription(guildDescription) == true)
		{
			if (CommonDCUILogic.isSafeString(guildName) && CommonDCUILogic.isSafeString(guildDescription))
			{
				requestFoundGuild(guildName, guildDescription);
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_isnotsafestring"));
			}
		}
	}

	/// <summary>
	/// Emblem selection is judged by the sprite on the image, not by m_currentSelectedEmblemId.
	/// </summary>
	bool checkEmblemSelectDone()
	{
		if (m_imageEmblemIcon.sprite == null)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_foundguildselectemblem"));
			return false;
		}

		return true;
	}

	void requestFoundGuild(string guildName, string guildDescription)
	{
		int goldCost = TMonoSingleton<LogicDataManager>.Instance.GuildValueDataStorage.GuildValueData.guild_found_cost;
		// Gold is checked locally before any request is sent.
		if (TMonoSingleton<UserManager>.Instance.IsEnoughGold(goldCost))
		{
			TMonoSingleton<SocialManager>.Instance.RequestGuildCreate(guildName, guildDescription, m_currentSelectedEmblemId, 
				(error) => {
				if (string.IsNullOrEmpty(error))
				{
					// On success the cost is subtracted from the local gold balance, then the
					// guild UI is marked as a member and refreshed, and the lobby reloads its user
					// data.
					TMonoSingleton<UserManager>.Instance.Gold -= goldCost;

					UIGuild guildUI = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kGuild) as UIGuild;
					guildUI.SaveUserIsGuildMember(true);
					guildUI.Refresh();
					guildUI.GetMainView().UpdateMyRanking();

					UIMain lobby = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMain) as UIMain;
					lobby.SetUserData();
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("requestFoundGuild failed...\n({0})", error));
				}
			});
		}
		else
		{
			PopupViewDelegate popupDelegate = new PopupViewDelegate();
			popupDelegate.ButtonClicked += (index) => {
				// Button index 1 on the not-enough-gold popup opens the currency shop on tab 3;
				// any other button only closes the popup.
				if (index == 1)
				{
					UIShopCurrency shopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
					shopCurrency.OnTab(3);
				}
			};

			TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, popupDelegate);
		}
	}

	public void Refresh_Tab2()
	{
		// Recommendation cells are filled only inside this callback, whether or not it reports an
		// error. The first visit fetches recommendations; later visits reuse the cache.
		TMonoSingleton<SocialManager>.Instance.RequestMyRequestedGuildList((error) => {
			if (m_recommendGuildInfos == null)
			{
				requestRecommendGuilds();
			}
			else
			{
				updateRecommendGuildCells();
			}
		});

		// The search result cell is refreshed at once, without waiting for the request list call.
		m_searchResultCell.Refresh();
	}

	void disableAllRecommendGuildCells()
	{
		for (int i = 0; i < m_recommendCells.Count; i++)
		{
			m_recommendCells[i].Display(false);
		}
	}

	void requestRecommendGuilds()
	{
		TMonoSingleton<SocialManager>.Instance.GetRecommendGuilds((recommendGuildInfos) => {
			m_recommendGuildInfos = recommendGuildInfos;
			updateRecommendGuildCells();
		});
	}

	void updateRecommendGuildCells()
	{
		// Cells beyond the data count are hidden. For example, with 5 cells and 3 guilds, cells 0
		// to 2 are filled and cells 3 and 4 are hidden. Button events are set again on every
		// update.
		for (int i = 0; i < m_recommendCells.Count; i++)
		{
			if (i < m_recommendGuildInfos.Count)
			{
				m_recommendCells[i].SetInformationButtonEvent(onClickRecommendGuildCellInformationButton);
				m_recommendCells[i].SetRegisterButtonEvent(onClickRecommendGuildCellRegisterButton);
				m_recommendCells[i].SetCancelButtonEvent(onClickRecommendGuildCellCancelButton);
				m_recommendCells[i].SetGuildInfo(m_recommendGuildInfos[i]);
				m_recommendCells[i].Display(true);
			}
			else
			{
				m_recommendCells[i].Display(false);
			}
		}
	}

	public void OnClickSearchButton()
	{
		string guildName = m_inputFieldSearch.text;
		// The name must pass CheckAllowGuildName and then isSafeString before it is sent.
		if (CommonDCUILogic.CheckAllowGuildName(guildName))
		{
			if (CommonDCUILogic.isSafeString(guildName) == true)
			{
				requestSearchGuild(guildName);
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_isnotsafestring"));
			}
		}
	}

	void requestSearchGuild(string guildName)
	{
		TMonoSingleton<SocialManager>.Instance.RequestSearchGuildData(guildName, (error, guildInfo) => {
			if (string.IsNullOrEmpty(error))
			{
				setSearchResultCell(guildInfo);
			}
			else
			{
				// "NotFoundGuild" produces a short on-screen message; every other error opens a
				// popup.
				if (error == "NotFoundGuild")
				{
					TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notfoundguildname"));
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestSearchGuildData failed...\n({0})", error));
				}
			}
		});
	}

	void setSearchResultCell(GuildInfo guildInfo)
	{
		m_searchResultCell.SetInformationButtonEvent(onClickSearchResultCellInformationButton);
		m_searchResultCell.SetRegisterButtonEvent(onClickSearchResultCellRegisterButton);
		m_searchResultCell.SetCancelButtonEvent(onClickSearchResultCellCancelButton);
		m_searchResultCell.SetGuildInfo(guildInfo);
		m_searchResultCell.Display(true);
	}

	void onClickSearchResultCellInformationButton(GuildInfo guildInfo)
	{
		// The guild's members are fetched first: the summary names its deputies.
		TMonoSingleton<SocialManager>.Instance.RequestGuildMemberData(guildInfo.guildId, (string error) =>
		{
			m_guildSimpleInformationView.SetGuildInfo(guildInfo);
			m_guildSimpleInformationView.SetRegisterButtonEvent(onClickSimpleGuildInformationViewRegisterButton);
			m_guildSimpleInformationView.Display(true);
		});
	}

	void onClickSimpleGuildInformationViewRegisterButton(GuildInfo guildInfo)
	{
		// This path refuses a second request to a guild already listed in MyGuildJoinInfos.
		// Otherwise it closes the view before sending the request.
		if (TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Find((joinInfo) => guildInfo.guildId == joinInfo.guildId) != null)
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_alreadyrequestedjoinguild"));
		}
		else
		{
			m_guildSimpleInformationView.Display(false);
			requestJoinGuild(guildInfo);
		}
	}

	void onClickRecommendGuildCellRegisterButton(GuildInfo guildInfo)
	{
		// Cell buttons call requestJoinGuild directly, without the duplicate check done in the
		// information view.
		requestJoinGuild(guildInfo);
	}

	void onClickRecommendGuildCellInformationButton(GuildInfo guildInfo)
	{
		// The guild's members are fetched first: the summary names its deputies.
		TMonoSingleton<SocialManager>.Instance.RequestGuildMemberData(guildInfo.guildId, (string error) =>
		{
			m_guildSimpleInformationView.SetGuildInfo(guildInfo);
			m_guildSimpleInformationView.SetRegisterButtonEvent(onClickSimpleGuildInformationViewRegisterButton);
			m_guildSimpleInformationView.Display(true);
		});
	}

	void onClickSearchResultCellRegisterButton(GuildInfo guildInfo)
	{
		requestJoinGuild(guildInfo);
	}

	void requestJoinGuild(GuildInfo guildInfo)
	{
		// CanRequestJoinGuild decides whether another request is allowed. After a successful join
		// request, Refresh_Tab2 reloads the requests and redraws the cells.
		if (TMonoSingleton<SocialManager>.Instance.CanRequestJoinGuild())
		{
			TMonoSingleton<SocialManager>.Instance.RequestJoinGuild(guildInfo.guildId, (error) => {
				if (string.IsNullOrEmpty(error))
				{
					Refresh_Tab2();
				}
				else
				{
					TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestJoinGuild failed...\n({0})", error));
				}
			});
		}
		else
		{
			TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_overrequestjoinguildcount"));
		}
	}

	void onClickSearchResultCellCancelButton(GuildInfo guildInfo)
	{
		GuildJoinInfo guildJoinInfo = TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Find((joinInfo) => joinInfo.guildId == guildInfo.guildId);
		// A cancel is sent only if a pending request exists for this guild. Tab 2 is refreshed
		// after the reply, whatever the error.
		if (guildJoinInfo != null)
		{
			TMonoSingleton<SocialManager>.Instance.RequestGuildCancelJoin(guildJoinInfo.guildId, (error) => {
				Refresh_Tab2();
			});
		}
	}

	void onClickRecommendGuildCellCancelButton(GuildInfo guildInfo)
	{
		GuildJoinInfo guildJoinInfo = TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Find((joinInfo) => joinInfo.guildId == guildInfo.guildId);
		if (guildJoinInfo != null)
		{
			TMonoSingleton<SocialManager>.Instance.RequestGuildCancelJoin(guildJoinInfo.guildId, (error) => {
				Refresh_Tab2();
			});
		}
	}

	public void OnClickRefreshListButton()
	{
		TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Forces a new fetch that replaces the cached recommendation list.
		requestRecommendGuilds();
	}

	public void Refresh_Tab3()
	{
		// The count shows 0 until the list returns, and stays 0 if the call fails.
		setRequestedCountText(0);
		TMonoSingleton<SocialManager>.Instance.RequestMyRequestedGuildList((error) => {
			if (string.IsNullOrEmpty(error))
			{
				setRequestedJoinGuildCells();

				setRequestedCountText(TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Count);
			}
			else
			{
				TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestMyRequestedGuildList failed...\n({0})", error));
			}
		});

	}

	void setRequestedJoinGuildCells()
	{
		for (int i = 0; i < m_requestedGuildCells.Count; i++)
		{
			if (i < TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Count)
			{
				// Every pending guild id must be a key in GuildInfoDict; the indexer throws
				// KeyNotFoundException for a missing key. The info and register buttons reuse the
				// search-result handlers.
				GuildInfo guildInfo = TMonoSingleton<SocialManager>.Instance.GuildInfoDict[TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos[i].guildId];
				m_requestedGuildCells[i].SetInformationButtonEvent(onClickSearchResultCellInformationButton);
				m_requestedGuildCells[i].SetCancelButtonEvent(onClickRequestedJoinGuildCellCancelButton);
				m_requestedGuildCells[i].SetRegisterButtonEvent(onClickSearchResultCellRegisterButton);
				m_requestedGuildCells[i].SetGuildInfo(guildInfo);
				m_requestedGuildCells[i].Display(true);
			}
			else
			{
				m_requestedGuildCells[i].Display(false);
			}
		}
	}

	void onClickRequestedJoinGuildCellCancelButton(GuildInfo guildInfo)
	{
		GuildJoinInfo guildJoinInfo = TMonoSingleton<SocialManager>.Instance.MyGuildJoinInfos.Find((joinInfo) => joinInfo.guildId == guildInfo.guildId);
		if (guildJoinInfo != null)
		{
			TMonoSingleton<SocialManager>.Instance.RequestGuildCancelJoin(guildJoinInfo.guildId, (error) => {
				// Unlike the other cancel handlers, this one refreshes tab 3.
				Refresh_Tab3();
			});
		}
	}

	void setRequestedCountText(int requestedCount)
	{
		// The maximum shown is fixed at 10. For example, 3 pending requests show "3 / 10", and the
		// same string goes to the text and its shadow.
		int requestCountMax = 10;
		string countString = string.Format("{0} / {1}", requestedCount, requestCountMax);
		m_textRequestedCount.text = countString;
		m_textRequestedCountShadow.text = countString;
	}
}
