/*
 * Drives a guild screen with a tab bar, one view per tab, and pop-up sub-views for attendance,
 * ranking, emblem, name, master changes, description, leaving or deleting, and joining a raid.
 * Initialize wires the sub-views and subscribes tabChangedEvent to the tab view, and Dispose
 * removes that subscription. Display(true) selects a tab, and tabChanged records it, reports it to
 * UIManager and refreshes that tab's view, reselecting the tab once the refresh finishes. The raid
 * join view replaces this view while it is open, and m_currentTabType lets the main view come back
 * on the same tab. Guild changes are sent through SocialManager, whose callbacks pass an error
 * string that is null or empty on success.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;

public class UIGuildMainView : MonoBehaviour {
    /// <summary>
    /// Values are cast straight from tab indices in tabChanged, and the same index is passed to
    /// m_tabView, so their order must match the tab order: Information 0, Notice 1, Members 2, Raid
    /// 3, Shop 4, and Count is 5.
    /// </summary>
    public enum TabType {
        Information = 0,
        Notice,
        Members,
        Raid,
        Shop,
        
        Count,
    }

    /// <summary>
    /// Set by every tabChanged call and read when the join raid view closes, so the main view
    /// reopens on the tab it left.
    /// </summary>
    TabType m_currentTabType;

    [SerializeField]
    TabView m_tabView;

    [SerializeField]
    Image m_imageBackground;

    /// <summary>
    /// Enabled only while the Raid tab (index 3) is selected, in place of m_imageBackground;
    /// tabChangedEvent keeps exactly one of the two enabled.
    /// </summary>
    [SerializeField]
    Image m_imageBackgroundForTab4;

    [SerializeField]
    UIGuildInformationView m_informationView;

    [SerializeField]
    UIGuildAttendanceView m_attendanceView;

    [SerializeField]
    UIGuildRankingView m_rankingView;

    [SerializeField]
    UIGuildNoticeView m_noticeView;

    [SerializeField]
    UIGuildMemberView m_memberView;

    [SerializeField]
    UIGuildSimpleInformationViewForMaster m_simpleViewForMaster;

    [SerializeField]
    UIGuildSimpleInformationViewForMember m_simpleViewForMember;

    [SerializeField]
    UIGuildSelectEmblemIconView m_selectEmblemIconView;

    [SerializeField]
    UIGuildChangeGuildNameView m_changeGuildNameView;

    [SerializeField]
    UIGuildChangeGuildMasterView m_changeGuildMasterView;

    [SerializeField]
    UIGuildChangeGuildSubMasterView m_changeGuildSubMasterView;

    [SerializeField]
    UIGuildRaidView m_raidView;

    [SerializeField]
    UIJoinGuildRaidView m_joinRaidView;

    #region Initialize

    public void Initialize() {
        m_attendanceView.Initialize();
        m_noticeView.Initialize();
        m_memberView.Initialize();

        m_selectEmblemIconView.Initialize();

        m_changeGuildNameView.Initialize();
        m_changeGuildNameView.SetChangeButtonEvent(onClickedChangeGuildNameButton);

        m_changeGuildMasterView.Initialize();
        m_changeGuildSubMasterView.Initialize();

        // When the sub-master view is closed, control returns to the master information view.
        m_changeGuildSubMasterView.SetCloseButtonEvent(onClickedChangeSubmasterCloseButton);
        m_changeGuildSubMasterView.Initialize();

        // The handler is attached before the tab view initializes, so any TabChanged it raises
        // while initializing already reaches tabChangedEvent.
        m_tabView.TabChanged += this.tabChangedEvent;
        m_tabView.Initialize(true);
    }
    #endregion

    #region Dispose

    /// <summary>
    /// Pairs with the subscription in Initialize; without it the tab view would keep calling this
    /// object after teardown.
    /// </summary>
    public void Dispose() {
        m_tabView.TabChanged -= this.tabChangedEvent;
    }

    #endregion

    #region BackButton

    /// <summary>
    /// Returns true when the press was used to close one sub-view. Sub-views are checked in a fixed
    /// priority order and only the first open one is closed. If none is open, the main view hides
    /// itself and returns false, so the caller still handles the press.
    /// </summary>
    public bool OnBackPressed() {
        if (this.gameObject.activeSelf) {
            // Closing ranking or attendance also refreshes the information view, because both
            // close helpers do so.
            if (m_rankingView.gameObject.activeSelf) {
                closeRankingView();

                return true;
            }

            if (m_attendanceView.gameObject.activeSelf) {
                closeAttendanceView();

                return true;
            }

            if (m_selectEmblemIconView.gameObject.activeSelf) {
                m_selectEmblemIconView.Display(false);
                return true;
            }

            if (m_changeGuildNameView.gameObject.activeSelf) {
                m_changeGuildNameView.Display(false);
                return true;
            }

            if(m_changeGuildMasterView.gameObject.activeSelf){
                m_changeGuildMasterView.OnClickCloseButton();
                return true;
            }

            if(m_changeGuildSubMasterView.gameObject.activeSelf){
                m_changeGuildSubMasterView.OnClickCloseButton();
                return true;
            }

			if(m_simpleViewForMember.gameObject.activeSelf){
                m_simpleViewForMember.Display(false);
                return true;
			}

			if(m_simpleViewForMaster.gameObject.activeSelf){
                m_simpleViewForMaster.Display(false);
                return true;
			}

			// The raid view's total damage ranking counts as open when this call returns true; it
			// is closed through the raid view's own close handler.
			if(m_raidView.GetTotalDamageRankingView()){
				m_raidView.OnClickGuildRaidViewTotalDamageCloseButton();
				return true;
			}
            
            this.Display(false);

            return false;  
        }

        // With the main view inactive, the only thing Back closes is the join raid view. Closing
        // it reopens the main view on the last tab.
        if (m_joinRaidView.gameObject.activeSelf) {
            displayJoinRaidView(false);
            return true;
        }

        return false;  
    }

    #endregion

    #region Display

    /// <summary>
    /// Hiding only deactivates the game object. Showing goes through the tab path instead, and
    /// tabChangedEvent is what activates the object again.
    /// </summary>
    public void Display(bool display, bool refresh = false, int tabIndex = 0) {
        // While the join raid view is open, a request to show the main view rebuilds the join
        // view's stage instead. The main view stays hidden.
        if (display && m_joinRaidView.gameObject.activeSelf) {
            displayJoinRaidView(true);
            return;
        }

        if (display) {
            // Selects the tab on the tab view first. Tab then records the type and starts that
            // tab's refresh.
            m_tabView.Tab(tabIndex);
            
            Tab(tabIndex);
        }
        else
            this.gameObject.SetActive(display);
    }
    #endregion

    #region Tab

    public void Tab(int tabIndex) {
        tabChanged(tabIndex, false);
    }

    /// <summary>
    /// Only Information, Notice, Members and Raid have a refresh. Selecting Shop records the type
    /// and updates the new mark, but refreshes nothing.
    /// </summary>
    void tabChanged(int tabIndex, bool refresh) {
        m_currentTabType = (TabType)tabIndex;
        UIManager.Instance.ChangeCurrentUIScreenType((int)m_currentTabType);

        // The members tab shows its new mark whenever the guild has at least one pending join
        // request, whichever tab is chosen.
        m_memberView.SetNewMark(SocialManager.Instance.GuildJoinInfoListToMyGuild.Count > 0);

        if (m_currentTabType == TabType.Information) {
            // Each refresh reselects the same tab in its completion callback, so the tab view is
            // set again once the tab's data has loaded.
            m_informationView.Refresh(() => {
                m_tabView.Tab(tabIndex);
            });
        }
        else if (m_currentTabType == TabType.Notice) {
            m_noticeView.Refresh(() => {
                m_tabView.Tab(tabIndex);
            });
        }
        else if (m_currentTabType == TabType.Members) {
            m_memberView.Refresh(() => {
                m_tabView.Tab(tabIndex);
            });
        }
        else if (m_currentTabType == TabType.Raid) {
            m_raidView.Refresh(() => {
                m_tabView.Tab(tabIndex);
            });
        }
    }

    /// <summary>
    /// The callback is empty, so raid data is refreshed without reselecting a tab or touching the
    /// current tab type.
    /// </summary>
    public void RefreshGuildRaidView() {
        m_raidView.Refresh(() => {});
    }

    /// <summary>
    /// Example: tabIndex 3 turns m_imageBackground off and m_imageBackgroundForTab4 on; tabIndex 0
    /// does the reverse. It also activates the view if it is hidden, so a tab change is what makes
    /// the screen visible.
    /// </summary>
    void tabChangedEvent(int tabIndex, bool refresh) {

        const int id = (int)TabType.Raid;

        m_imageBackground.enabled = !(tabIndex == id);
        m_imageBackgroundForTab4.enabled = tabIndex == id;

        if (this.gameObject.activeSelf == false) {
            this.gameObject.SetActive(true);
        }
    }

    #endregion

    #region CallBack

    /// <summary>
    /// Both list-change callbacks refresh the member view with a null callback, so the selected tab
    /// is left as it is.
    /// </summary>
    void MyGuildMemberListChanged() {
        m_memberView.Refresh(null);
    }

    void MyGuildJoinInfoListChanged() {
        m_memberView.Refresh(null);
    }

    public void UpdateMyRanking() {
    }

    #endregion

    #region Attendance

    public void OnClickAttendanceRewardButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_attendanceView.Display(true);
    }

    /// <summary>
    /// The information view is refreshed after the attendance pop-up closes, so it shows any change
    /// made there.
    /// </summary>
    void closeAttendanceView() {
        m_attendanceView.Display(false);

        m_informationView.Refresh(null);
    }

    /// <summary>
    /// Same pattern as closeAttendanceView: hide the ranking pop-up, then refresh the information
    /// view.
    /// </summary>
    void closeRankingView() {
        m_rankingView.Display(false);

        m_informationView.Refresh(null);
    }

    public void OnClickAttendanceViewCloseButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        closeAttendanceView(); 
    }

    #endregion

    #region Ranking

    public void OnClickGuildRankingButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The ranking view is reset before each opening rather than keeping its state from the
        // last visit.
        m_rankingView.Reset();
        m_rankingView.Display(true);
    }

    public void OnClickGuildRankingViewCloseButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        closeRankingView();
    }
    #endregion

    #region Shop

    public void OnClickGuildShopButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // Opens the black market screen with argument 2 instead of showing a Shop tab view.
        UIManager.Instance.Open(UIType.kBlackMarket, 2);
    }

    #endregion

    #region Info
    public UIGuildSimpleInformationViewForMaster GetSimpleViewForMaster() {
        return m_simpleViewForMaster;
    }

    public void OnClickGuildInformationButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The local user's member entry decides which information view opens. Admin and sub-admin
        // get the master view, and every other member type gets the read-only member view.
        GuildMemberInfo guildMember = SocialManager.Instance.FindGuildMemberInfo(UserManager.Instance.UserProperty.uid);
        GuildMemberType type = (GuildMemberType)guildMember.memberType;

        if (type == GuildMemberType.kAdmin || type == GuildMemberType.kSubAdmin)
            m_simpleViewForMaster.Display(true);
        else
            m_simpleViewForMember.Display(true);
    }
    #endregion

    #region Emblem

    public void OnClickChangeEmblemButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // Both handlers are set again each time the view opens. The current guild emblem is set as
        // the default after the view is shown.
        m_selectEmblemIconView.SetSelectEmblemButtonEvent(onSelectedEmblemIcon);
        m_selectEmblemIconView.SetCloseButtonEvent(onClosedEmblemSelectionView);
        m_selectEmblemIconView.Display(true);

        m_selectEmblemIconView.SetDefaultEmblemId((int)SocialManager.Instance.MyGuildInfo.emblem);
    }

    void onSelectedEmblemIcon(int id, Sprite sprite) {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // Choosing the emblem the guild already has sends no request and leaves the selection view
        // open.
        if ((long)SocialManager.Instance.MyGuildInfo.emblem != id) {
            SocialManager.Instance.RequestChangeEmblem(id, (string error) => {
                if (string.IsNullOrEmpty(error)) {
                    // On success the selection view is replaced by the master information view,
                    // and the main UI reloads user data so the new emblem shows there.
                    m_simpleViewForMaster.Display(true);
                    m_selectEmblemIconView.Display(false);

                    UIMain mainUI = UIManager.Instance.GetUI(UIType.kMain) as UIMain;
					mainUI.SetUserData();
				}
                else {
                    UIManager.Instance.PopupController.DisplayAlertPopup(string.Format("RequestChangeEmblem failed...\n({0})", error.ToString()));
                }
            });
        }
    }

    private void onClosedEmblemSelectionView() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_simpleViewForMaster.Display(true);
    }

    #endregion

    #region Name

    public void OnClickChangeGuildNameButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_changeGuildNameView.Display(true);
    }

    /// <summary>
    /// Cash is checked locally against the configured rename cost, and the cost is taken off only
    /// after the server accepts the name. Example: cost 100 and cash 250 sends the request, and on
    /// success cash becomes 150. With cash 50, the not-enough-cash popup opens instead.
    /// </summary>
    void onClickedChangeGuildNameButton(string guildName) {
        int price = LogicDataManager.Instance.GuildValueDataStorage.GuildValueData.guild_name_change_cost;

        if(UserManager.Instance.IsEnoughCash(price)){
            SocialManager.Instance.RequestChangeGuildName(guildName, (string error) => {
                if (string.IsNullOrEmpty(error)) {
                    UserManager.Instance.Cash -= price;

                    m_simpleViewForMaster.Display(true);
                    m_changeGuildNameView.Display(false);
				}
                else {
                    UIManager.Instance.PopupController.DisplayAlertPopup(string.Format("RequestChangeGuildName failed...\n({0})", error.ToString()));
                }

            });

            
        }else{
            PopupViewDelegate del = new PopupViewDelegate();
            del.ButtonClicked += delegate(int index) {
                // Button index 1 in the not-enough-cash popup opens the currency shop on its tab
                // 2. Any other index only dismisses the popup.
                if (index == 1) {
                    UIShopCurrency shopUI = UIManager.Instance.Open(UIType.kCurrency) as UIShopCurrency;
                    shopUI.OnTab(2);
                }
            };
            UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughcash"), true, del);
        }



    }
    #endregion

    #region Master

    public void OnClickChangeGuildMasterButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_changeGuildMasterView.Display(true);
    }

    public void OnClickChangeGuildSubMasterButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        m_changeGuildSubMasterView.Display(true);
    }

    /// <summary>
    /// Registered in Initialize as the sub-master view's close handler; it returns to the master
    /// information view.
    /// </summary>
    void onClickedChangeSubmasterCloseButton() {
        m_simpleViewForMaster.Display(true);
    }

    #endregion

    #region Description

    /// <summary>
    /// Invoked with the edited text. Unchanged text resets the input field and sends nothing. Text
    /// that fails CheckAllowGuildDescription is reverted to the saved description. Text that passes
    /// that check but fails isSafeString raises an alert and is left as typed. Otherwise prohibited
    /// words are filtered, and the filtered text is both shown and sent.
    /// </summary>
    public void OnChangeGuildDescription(string description) {
        string originalText = SocialManager.Instance.MyGuildInfo.desc;

        if (originalText == description) {
            m_simpleViewForMaster.m_inputFieldDescription.text = originalText;
            return;
        }

        if (CommonDCUILogic.CheckAllowGuildDescription(description)) {
            if (CommonDCUILogic.isSafeString(description)) {
                // The filtered text, not the typed text, goes into the input field and the
                // request, so both match what the server receives.
                description = CommonDCUILogic.BadWordFilter.FilterProhibitableWords(description);
                m_simpleViewForMaster.m_inputFieldDescription.text = description;

                SocialManager.Instance.RequestChangeGuildDescription(description, (string error) => {
                    if (string.IsNullOrEmpty(error)) {
                        m_simpleViewForMaster.Display(true);
                    }
                    else {
                        UIManager.Instance.PopupController.DisplayAlertPopup(string.Format("RequestChangeGuildDescription failed...\n({0})", error.ToString()));
                    }
                });
            }
            else {
                UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_isnotsafestring"));
            }
        }
        else {
            m_simpleViewForMaster.m_inputFieldDescription.text = originalText;
        }
    }
    #endregion

    #region Delete
    /// <summary>
    /// Only the guild admin gets the delete confirmation, and every other member type falls through
    /// to the leave flow. The click sound plays inside the admin branch because
    /// OnClickLeaveGuildButton plays its own.
    /// </summary>
    public void OnClickDeleteGuildButton() {

        GuildMemberInfo guildMember = SocialManager.Instance.FindGuildMemberInfo(UserManager.Instance.UserProperty.uid);
        GuildMemberType type = (GuildMemberType)guildMember.memberType;

        if (type == GuildMemberType.kAdmin) {
            SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
            
            PopupViewDelegate del = new PopupViewDelegate();
            del.ButtonClicked += delegate(int index) {
                // Index 1 is the confirm button. Any other index closes the popup without sending
                // a request.
                if (index == 1) {
                    SocialManager.Instance.RequestDeleteGuild((string error) => {
                        // After a successful delete, both information views are hidden, the whole
                        // guild UI is closed, and the main UI reloads user data.
                        if (string.IsNullOrEmpty(error)) {
                            m_simpleViewForMember.Display(false);
                            m_simpleViewForMaster.Display(false);

                            UIGuild guildUI = UIManager.Instance.GetUI(UIType.kGuild) as UIGuild;
                            guildUI.Close();

                            UIMain mainUI = UIManager.Instance.GetUI(UIType.kMain) as UIMain;
                            mainUI.SetUserData();
                        }
                        else {
                            UIManager.Instance.PopupController.DisplayAlertPopup(string.Format("RequestLeaveGuild failed...\n({0})", error.ToString()));
                        }
                    });
                }
            };
            UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_deleteguildpopup"), true, del);
        }
        else
            OnClickLeaveGuildButton();
    }

    /// <summary>
    /// Asks for confirmation first. On success it closes the information views and the guild UI and
    /// refreshes the main UI, the same way a successful delete does.
    /// </summary>
    public void OnClickLeaveGuildButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        PopupViewDelegate del = new PopupViewDelegate();
        del.ButtonClicked += delegate(int index) {
            if (index == 1) {
                SocialManager.Instance.RequestLeaveGuild((string error) => {
                    if (string.IsNullOrEmpty(error)) {
                        m_simpleViewForMember.Display(false);
                        m_simpleViewForMaster.Display(false);

                        UIGuild guildUI = UIManager.Instance.GetUI(UIType.kGuild) as UIGuild;
                        guildUI.Close();

                        UIMain mainUI = UIManager.Instance.GetUI(UIType.kMain) as UIMain;
                        mainUI.SetUserData();
                    }
                    else {
                        UIManager.Instance.PopupController.DisplayAlertPopup(string.Format("RequestLeaveGuild failed...\n({0})", error.ToString()));
                    }
                });
            }
        };
        UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_leaveguildpopup"), true, del);
    }
    #endregion

    #region Raid

    /// <summary>
    /// Checks run in order: raid closed, all chapters cleared, then energy. Each failure shows a
    /// message and stops. Example: an entry cost of 1 with guildRaidEnergy 0 shows the
    /// not-enough-energy alert.
    /// </summary>
    public void OnClickGoJoinViewButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if(CommonDCUILogic.CheckIsClosedGuildRaid()){
            UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_guildraidclosed"));
            return;
        }

        if(m_raidView.IsClearedChapter()){
            UIDescriptionText.Instance.AddMessage(LogicDataManager.Instance.StringBagStorage.GetString("message_allclearedguildraiddescription"));
            return;
        }

        int entranceCount = LogicDataManager.Instance.GuildValueDataStorage.GuildValueData.guild_raid_use_enter_count;

        if(SocialManager.Instance.MyGuildMemberInfo.guildRaidEnergy >= entranceCount){
            displayJoinRaidView(true);
        }else{
            UIManager.Instance.PopupController.DisplayAlertPopup(LogicDataManager.Instance.StringBagStorage.GetString("message_notenoughguildraidenergy"));
        }
    }

    void displayJoinRaidView(bool display) {
        if (display) {
            // The raid data dictionary is keyed one above the raid view's level type, and the
            // cleared-stage count indexes that chapter's stageList directly. Example: level type 0
            // with 2 cleared stages gives chapter 1, stageList[2].
            int chapter = m_raidView.GetCurrentLevelType() + 1;
            int curClearedStage = m_raidView.GetCurrentClearedStage();

            m_joinRaidView.SetStage(SocialManager.Instance.MyGuildRaidInfo, LogicDataManager.Instance.BattleGuildRaidDataStorage.BattleGuildRaidDataDict[chapter].stageList[curClearedStage]);
            // The join view is activated before Display(false), which only deactivates the main
            // view.
            m_joinRaidView.gameObject.SetActive(true);

            Display(false);
        }
        else {
            // The join view must go inactive before Display(true) runs; otherwise Display would
            // see it open and rebuild it instead of showing the main view.
            m_joinRaidView.gameObject.SetActive(false);

            Display(true, false, (int)m_currentTabType);
        }
    }

    public void OnClickJoinviewBackButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        displayJoinRaidView(false);
    }

    /// <summary>
    /// Same behavior as the back button: the join view closes and the main view returns on the
    /// stored tab.
    /// </summary>
    public void OnClickJoiViewCloseButton() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        displayJoinRaidView(false);
    }

    public void OnClickGoSelectFriendCardButton(){
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // The friend selection opens only when the join view's ProcessJoinDungeon returns true.
        // Its join callback starts the dungeon.
        if(m_joinRaidView.ProcessJoinDungeon()){
            UIManager.Instance.OpenSelectFriendView(PlayType.kGuildRaid, friendCardViewJoinButtonClicked);
        }
    }

    void friendCardViewJoinButtonClicked() {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

		// Chapter and stage are worked out the same way as in displayJoinRaidView, so the dungeon
		// entered matches the stage the join view showed.
		int chapter = m_raidView.GetCurrentLevelType() + 1;
		int curClearedStage = m_raidView.GetCurrentClearedStage();

		DungeonManager.Instance.EnterGuildRaidDungeon(chapter,
													curClearedStage);
    }
    #endregion
}
