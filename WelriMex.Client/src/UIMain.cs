/*
 * Drives the main lobby screen: a notice banner, a scrolling chat ticker, the user info header,
 * the main-quest panel, event buff icons, new-item marks and the buttons that open other screens.
 * Initialize subscribes handlers to user, mission, chat, mail and deep-link events, and Dispose
 * removes the same handlers. Each time UIManager reports a displayed screen, UIOpenedEvent runs
 * the lobby checks if that screen is the main one. On first entry this can start a chain of notice
 * popups, then the ranking reward check, then attendance popups, then a promotion-code redemption,
 * each waiting for the previous popups to close. Navigation buttons go through
 * clearUIHistoriesAndOpen, which ignores new requests while m_isOpening is set. Popup cooldowns
 * are kept in PlayerPrefs per popup key and user uid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WelriMex;
using WelriMex.Data;
using WelriMex.Logic;
using System;
using WelriMex.Network;
using UnityEngine.UI;
using PelbeLor.Library;

public class UIMain : UIBase
{
    /// <summary>
    /// Full scroll passes the notice banner still has left. onChattingReceived resets it to 3 for
    /// each notice, and Update hides the banner when it reaches 0.
    /// </summary>
    int noticeCount = 3;

    [SerializeField]
    UIMainUserInfo m_userInfo;

    [SerializeField]
    GameObject m_objectMainQuest;

    [SerializeField]
    GameObject m_objectEvent;

    /// <summary>
    /// Lets checkFirstHud call drawEventPopups at most once per instance; it is cleared after the
    /// first call.
    /// </summary>
    bool m_isDrawEventPopup = true;

    /// <summary>
    /// Start x of the notice shadow text: half its preferred width plus 350. Update wraps the text
    /// back here once x reaches the negative of this value. For a 600-wide text this is 650, so one
    /// pass covers 1300 units, which takes 65 seconds at 20 units per second.
    /// </summary>
    float noticeFirstPosition = 0;

    [SerializeField]
    GameObject m_objectNotice;

    [SerializeField]
    Text m_textNoticeShadow;

    [SerializeField]
    Text m_textNotice;

    [SerializeField]
    GameObject m_objectMainUserChat;

    [SerializeField]
    GameObject m_objectMainGachaChat;

    [SerializeField]
    Text m_textMainUserChatName;

    [SerializeField]
    Text m_textMainUserChatMessage;

    [SerializeField]
    Text m_textMainGachaChatMessage;

    /// <summary>
    /// FIFO of non-notice chat entries waiting for the single main chat line. MoveChatting drains
    /// it, showing one entry about every 3 seconds.
    /// </summary>
    Queue<ChatEntity> chatStack = new Queue<ChatEntity>();

    /// <summary>
    /// Set by setMainChat when a message is wider than 518 units; while it is true, Update scrolls
    /// the chat text left.
    /// </summary>
    bool isChatMove = false;

    /// <summary>
    /// Seconds left before MoveChatting may replace the current chat line; it is counted down per
    /// frame and reset to 3.
    /// </summary>
    float chatWaitTime = 3.0f;

    /// <summary>
    /// True when MoveChatting may dequeue and show the next entry; it starts true, so the first
    /// message ever received shows at once.
    /// </summary>
    bool isChatShow = true;

    bool isKorean = true;

    /// <summary>
    /// Objects shown only while the main screen is the displayed UI; displayMainIcons toggles them.
    /// </summary>
    [SerializeField]
    List<GameObject> m_objectMainUIs;

    /// <summary>
    /// Static list, so it is shared by every instance and outlives any one of them.
    /// onChattingReceived adds each non-notice entry that arrives while the chat screen is missing
    /// or inactive.
    /// </summary>
    public static List<ChatEntity> recentChatEntityList = new List<ChatEntity>();

    /// <summary>
    /// Hooks up the event handlers before marking the screen initialized. Showing the quest panel
    /// here also draws its current contents.
    /// </summary>
    public override void Initialize()
    {
        RegisterDCEvents (true);
        displayMainQuestSimpleView(true);
        m_isInitialized = true;
    }

    /// <summary>
    /// Both branches must name the same handlers with the same events. A handler added only to the
    /// enable branch stays attached after Dispose and keeps calling into this screen.
    /// </summary>
    void RegisterDCEvents(bool enable)
    {
        if (enable)
        {
            UIManager.UIDisplayedEvent += UIOpenedEvent;
            PelbeLor.Library.TMonoSingleton<UIManager>.Instance.FireBaseChatting.OnChatReceived += onChattingReceived;

            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UpdateNextAddStaminaRemainingTime += UpdateReaminingNextAddStaminaTime;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.LevelChanged += UserLevelChanged;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.GoldChanged += UpdateUserGold;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.CashChanged += UpdateUserCash;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.StaminaChanged += UpdateUserStamina;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ExpChanged += expChanged;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ProfileMonsterCardIdChanged += profileMonsterCardIdChanged;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.VIPChanged += VIPChanged;
            MissionManager.MissionInfoDataUpdated += MissionInfoDataUpdated;
            DCEvent.CheckPopupMailEvent += displayPopupPostList;

            UnityDeeplinks.deepLinkReceived += checkPromotionCode;
        }
        else
        {
            UIManager.UIDisplayedEvent -= UIOpenedEvent;
            PelbeLor.Library.TMonoSingleton<UIManager>.Instance.FireBaseChatting.OnChatReceived -= onChattingReceived;

            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.UpdateNextAddStaminaRemainingTime -= UpdateReaminingNextAddStaminaTime;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.LevelChanged -= UserLevelChanged;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.GoldChanged -= UpdateUserGold;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.CashChanged -= UpdateUserCash;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.StaminaChanged -= UpdateUserStamina;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ExpChanged -= expChanged;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.ProfileMonsterCardIdChanged -= profileMonsterCardIdChanged;
            PelbeLor.Library.TMonoSingleton<UserManager>.Instance.VIPChanged -= VIPChanged;
            MissionManager.MissionInfoDataUpdated -= MissionInfoDataUpdated;
            DCEvent.CheckPopupMailEvent -= displayPopupPostList;

            UnityDeeplinks.deepLinkReceived -= checkPromotionCode;
        }
    }

    /// <summary>
    /// Moves two texts each frame: the notice shadow text while the banner is visible, and the chat
    /// line while isChatMove is set. Both move left at 20 units per second, scaled by
    /// Time.deltaTime.
    /// </summary>
    void Update()
    {
        if (m_objectNotice.activeSelf)
        {
            // Each pass slides the shadow text left until it reaches the mirrored start position,
            // then counts one pass off and jumps back to the start.
            if (noticeCount > 0)
            {
                m_textNoticeShadow.transform.localPosition = new Vector3(m_textNoticeShadow.transform.localPosition.x - Time.deltaTime * 20, m_textNoticeShadow.transform.localPosition.y, 0);

                if (m_textNoticeShadow.transform.localPosition.x <= -noticeFirstPosition)
                {
                    noticeCount--;
                    m_textNoticeShadow.transform.localPosition = new Vector3(noticeFirstPosition , m_textNoticeShadow.transform.localPosition.y, 0);
                }

            }
            else
            {
                // After the last pass, the text is parked at x 2000 and the banner is hidden, so
                // this block stops running on the next frame.
                m_textNoticeShadow.gameObject.transform.localPosition = new Vector3(2000, 0, 0);
                m_objectNotice.SetActive(false);
            }
        }

        if (isChatMove)
        {
            m_textMainUserChatMessage.transform.localPosition = new Vector3(m_textMainUserChatMessage.transform.localPosition.x - Time.deltaTime * 20, m_textMainUserChatMessage.transform.localPosition.y, 0);

            // The chat text wraps back to 279 once it has moved left by its overflow beyond 518.
            // For a 718-wide message the limit is 249 - 200 = 49, so it travels 230 units, about
            // 11.5 seconds, before restarting.
            if (m_textMainUserChatMessage.transform.localPosition.x <= 249 - (m_textMainUserChatMessage.preferredWidth - 518))
            {
                m_textMainUserChatMessage.transform.localPosition = new Vector3(279, -14, 0);
            }
        }
    }

    /// <summary>
    /// Splits incoming chat by type. Notices replace the banner text and restart its three passes.
    /// Every other type is queued for the chat ticker, and it is also remembered in
    /// recentChatEntityList when the chat screen is not showing.
    /// </summary>
    void onChattingReceived(ChatEntity entity)
    {
        if (entity.chatType == ChatType.kNotice)
        {
            // Newlines are removed so the banner stays on one line. The text and its shadow get
            // the same string so they match.
            string message = entity.message.Replace("\n", string.Empty);
            m_textNotice.text = message;
            m_textNoticeShadow.text = message;
            noticeCount = 3;
            m_objectNotice.SetActive(true);
            // The text is assigned first because preferredWidth is measured from the current text;
            // computing the start position earlier would use the previous message's width.
            noticeFirstPosition = m_textNoticeShadow.preferredWidth / 2 + 350;
            m_textNoticeShadow.transform.localPosition = new Vector3( noticeFirstPosition, m_textNoticeShadow.transform.localPosition.y, 0);
        }
        else
        {
            chatStack.Enqueue(entity);
            // The string overload is used for both stop and start, because StopCoroutine by name
            // only stops coroutines started by name. Restarting keeps isChatShow and chatWaitTime,
            // so the countdown for the current line is not reset.
            StopCoroutine("MoveChatting");
            StartCoroutine("MoveChatting");

            // The null check runs first so IsActive is not called when the chat screen has not
            // been created.
            if (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kChat) == null ||
                !TMonoSingleton<UIManager>.Instance.GetUI(UIType.kChat).IsActive())
            {
                recentChatEntityList.Add(entity);
            }
        }
    }

    /// <summary>
    /// Fills the main chat line for one entry. It first clears scrolling and puts the text at 259.
    /// User chat turns rich text off, so markup typed by a player shows as plain characters, while
    /// system lines keep rich text for their formatted strings. An entry of any other type keeps
    /// the previous text but still gets the position reset.
    /// </summary>
    void setMainChat(ChatEntity entity)
    {
        isChatMove = false;
        m_textMainUserChatMessage.supportRichText = true;
        m_textMainUserChatMessage.transform.localPosition = new Vector3(259, -14, 0);

        if (entity.chatType == ChatType.kUserChat)
        {
            m_textMainUserChatMessage.supportRichText = false;
            string chat = string.Format("{0} : {1}", entity.nickName, entity.message);
            m_textMainUserChatMessage.text = chat;   
        }
        else if (entity.chatType == ChatType.kMonsterCardGet)
        {
            // Card name and base grade come from the monster card table, keyed by the entry's
            // dataId cast to int.
            string name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)entity.dataId].name);
            int grade;
            // The grade sent in the message wins if it parses as an int. For example, "5" gives 5,
            // while an empty or non-numeric message falls back to the card's base_grade.
            grade = int.TryParse(entity.message, out grade) ? grade : TMonoSingleton<LogicDataManager>.Instance.MonsterCardDataStorage.MonsterCardDataDict[(int)entity.dataId].base_grade;
            m_textMainUserChatMessage.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_gachamonstercardget"), entity.nickName, name, grade);   
        }
        else if (entity.chatType == ChatType.kEquipmentGet)
        {
            // Equipment entries always take their grade from the equipment table; the message text
            // is not read.
            string name = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[(int)entity.dataId].name);
            int grade = (int)TMonoSingleton<LogicDataManager>.Instance.EquipmentDataStorage.EquipmentDataDict[(int)entity.dataId].grade;
            m_textMainUserChatMessage.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_gachaequipmentget"), entity.nickName, name, grade);   
        }  

        // 518 is the visible width: a line wider than that starts at 279 and scrolls, while a
        // shorter one stays still at 259.
        if (m_textMainUserChatMessage.preferredWidth > 518)
        {
            isChatMove = true;
            m_textMainUserChatMessage.transform.localPosition = new Vector3(279, -14, 0);
        }
    }

    /// <summary>
    /// Shows queued entries one at a time. An entry is dequeued only when isChatShow is true, then
    /// the 3-second countdown runs across frames. When it ends, isChatShow is set and the loop
    /// dequeues the next entry in the same frame. After the last entry is shown, the coroutine
    /// exits while isChatShow is still false. A message that arrives later therefore waits for the
    /// rest of that countdown before it appears.
    /// </summary>
    IEnumerator MoveChatting()
    {
        while(chatStack.Count > 0)
        {
            if (isChatShow)
            {
                setMainChat(chatStack.Dequeue());
                isChatShow = false;
            }
            
            if (chatWaitTime > 0)
            {
                chatWaitTime -= Time.deltaTime;
                yield return null;
            }
            else
            {
                isChatShow = true;
                chatWaitTime = 3.0f;
            }
        }
    }

    /// <summary>
    /// Looks up a stored purchase validation request for the landed user's uid and, if one exists,
    /// sends it again. The result callback does nothing with the error.
    /// </summary>
    void checkValidationRequestMessage()
    {
        PurchaseValidationRequest request = TMonoSingleton<StoreManager>.Instance.GetValidationRequestMessage(TMonoSingleton<UserManager>.Instance.GetGameLandingUserDataResult().userInfo.uid);
        if (request != null)
        {
            TMonoSingleton<StoreManager>.Instance.RequestPurchaseValidation(request, (error) => {

            });
        }
    }

    /// <summary>
    /// Redraws the quest panel contents on every mission data update, whether or not the panel is
    /// visible.
    /// </summary>
    void MissionInfoDataUpdated()
    {
        drawMainQuestSimpleView();
    }

    /// <summary>
    /// Runs for every screen UIManager displays, not only this one. m_isLobbyMain records whether
    /// the main screen is now on top, and the main icons follow that value.
    /// </summary>
    public void UIOpenedEvent(UIType type)
    {
        m_isLobbyMain = type == UIType.kMain;

        displayMainIcons(m_isLobbyMain);

        // The lobby checks run in this order: the menu is activated, checkFirstHud may start the
        // popup chain, and a tutorial flagged by UserLevelChanged is started once, because the
        // flag is cleared before DoTutorial.
        if (m_isLobbyMain)
        {
            checkValidationRequestMessage();
            checkEventButtons();
            checkShouldEnableNewMark();
            
            TMonoSingleton<UIManager>.Instance.ActiveMenu();
            checkFirstHud();
            if (m_shouldPlayingTutorial)
            {
                m_shouldPlayingTutorial = false;
                TutorialType type2 = TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial();
                TMonoSingleton<TutorialManager>.Instance.DoTutorial(type2, true);
            }

            setEventBuffDisplay();
            displayPopupPostList();
        }

        // Dungeon, tower and guild screens switch to one BGM, and the main screen switches to the
        // town BGM. Any other screen type leaves the current BGM playing.
        if(type == UIType.kAdventureGuild || type == UIType.kDayOfWeekDungeon || type == UIType.kFieldRaid || type == UIType.kInfiniteDungeon ||
            type == UIType.kSelectFriendCard || type == UIType.kTower || type == UIType.kWeekDungeon || type == UIType.kGuild)
        {
            TMonoSingleton<SoundManager>.Instance.PlayBGM(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bgm_sceneC));
        }
        else if (type == UIType.kMain)
        {
            TMonoSingleton<SoundManager>.Instance.PlayBGM(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bgm_town));
        }
    }

    /// <summary>
    /// Only runs when no main tutorial is playing. If the user manager asks for the attendance
    /// view, that flag is cleared here. The notice popup routine then starts with
    /// checkShouldDisplayingAttendanceView as its final step, and a launch banner named after the
    /// language code is requested; for example, code "en" gives "launch_banner_en". Otherwise
    /// attendance icons are drawn, and the random event popup is tried once.
    /// </summary>
    void checkFirstHud()
    {
        if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() == TutorialType.kNotPlaying)
        {
            if (TMonoSingleton<UserManager>.Instance.shouldDisplayingAttendanceView)
            {
                StartCoroutine(checkShouldDisplayingNoticePopup(checkShouldDisplayingAttendanceView));
                string locale = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.CurrentLanguageCode;
                string bannerName = "launch_banner_" + locale;

                NorreNor.IgaworksUnityPluginAOS.LiveOps.showPopUp(bannerName);

                TMonoSingleton<UserManager>.Instance.shouldDisplayingAttendanceView = false;
            }
            else
            {
                drawAttendanceIcons();
                if (m_isDrawEventPopup)
                {
                    drawEventPopups();
                    m_isDrawEventPopup = false;
                }
            }
        }
       
    }

    /// <summary>
    /// Walks the store HUD popup entries whose store_type is 1 and shows them one at a time. An
    /// entry is shown only if its saved available time has passed and at least one of its packages
    /// can be purchased. After each popup, the routine waits until no popup is open. A purchase
    /// makes it skip all remaining entries. The ranking reward routine then runs to completion
    /// before nextStep is called.
    /// </summary>
    IEnumerator checkShouldDisplayingNoticePopup(Action nextStep)
    {
        bool forceNextStep = false;

        int noticePopupTypeIndex = 1;
        foreach(var aData in TMonoSingleton<LogicDataManager>.Instance.StoreHudPopupDataStorage.StoreHudPopupDataDict)
        {
            int key = aData.Key;

            if (aData.Value.store_type == noticePopupTypeIndex)
            {
                DateTime availableTime = getEventPopupAvailableTime(key);

                StorePackageInfo displayInfo;
                if (DateTime.UtcNow >= availableTime && canPurchaseProducts(aData.Value, out displayInfo))
                {
                    // For appear_type 2, appear_value is the key of another store HUD popup entry.
                    // If any package listed there can still be purchased, this popup is skipped,
                    // so it shows only once those packages can no longer be bought.
                    if (aData.Value.appear_type == 2) // 조건부노출
                    {
                         bool condition = true;

                        List<int> productIds = TMonoSingleton<LogicDataManager>.Instance
                            .StoreHudPopupDataStorage.StoreHudPopupDataDict[(int)aData.Value.appear_value].product_ids;

                        for (int index = 0; index < productIds.Count; ++index)
                        {
                            var conditionPackageInfo = TMonoSingleton<StoreManager>.Instance.PackageStoreList.Find(
                                (pInfo) => { return (long)pInfo.packageId == productIds[index]; }
                            );

                            if (conditionPackageInfo != null && TMonoSingleton<StoreManager>.Instance.CanPurchasePackage(conditionPackageInfo))
                            {
                                condition = false;
                                break;
                            }
                        }

                        if (!condition) { continue; }
                    }

                    // Button index 1 moves this popup's next available time to the next daily
                    // reset. The time is computed in offset local time and stored back in UTC. For
                    // example, with reset hour 5, local 14:20 becomes 14:20 the next day, then
                    // 05:20, then 05:00. Seconds are not cleared.
                    PopupViewDelegate viewDelegate = new PopupViewDelegate();
                    viewDelegate.ButtonClicked += (int a) => {
                        int timeOffset = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
                        int dailyResetTime = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.daily_reset_time;
                        if (a == 1)
                        {
                            DateTime time = DateTime.UtcNow.AddHours(timeOffset);
                            time = time.AddDays(1);
                            time = time.AddHours(dailyResetTime - time.Hour).AddMinutes(-time.Minute);

                            setEventPopupAvailableTime(key, time.AddHours(-timeOffset));
                        }
                    };

                    // The completion callback records whether the user bought the package, which
                    // ends the loop below.
                    TMonoSingleton<UIManager>.Instance.PopupController.DisplayHudNoticePopup(aData.Value, displayInfo, (bool purchased) => { forceNextStep = purchased; }, viewDelegate);

                    // The loop polls each frame until every popup is closed, so popups never
                    // stack.
                    while(TMonoSingleton<UIManager>.Instance.PopupController.GetCurrentEnablePopupCount() > 0)
                    {
                        yield return null;
                    }

                    if (forceNextStep)
                    {
                        break;
                    }
                }
            }
        }

        yield return StartCoroutine(rankingRewardCheckRoutine());

        if (nextStep != null)
        {
            nextStep();
        }
    }

    /// <summary>
    /// Redeems a promotion code saved from a deep link, but only when no main tutorial is playing.
    /// The saved key is deleted before the request is sent, so each code is sent at most once.
    /// isPromotionCodeEnable stays true while the request is pending and is cleared only in the
    /// success callback. Both callbacks hide the loading indicator.
    /// </summary>
    void checkPromotionCode()
    {
        if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() != TutorialType.kNotPlaying)
        {
            return;
        }

        if (PlayerPrefs.HasKey(FireBaseInviteObject.kDeepLinkPromotionString))
        {
            CouponUseRequest request = new CouponUseRequest();
            request.coupon = PlayerPrefs.GetString(FireBaseInviteObject.kDeepLinkPromotionString);
            FireBaseInviteObject.isPromotionCodeEnable = true;
            PlayerPrefs.DeleteKey(FireBaseInviteObject.kDeepLinkPromotionString);
            TMonoSingleton<NetworkManager>.Instance.RequestMessage<CouponUseRequest>(request,
                                                                                     ()=> {
                                                                                         UIIndicator.Display(false, true);
                                                                                         FireBaseInviteObject.isPromotionCodeEnable = false;
                                                                                     },
                                                                                     (RequestErrorType error) => {
                                                                                         UIIndicator.Display(false, true);
                                                                                     });
        }
    }

    /// <summary>
    /// Handles attendance entries from currentIndex down to 0, one at a time. displayNextAttendance
    /// is passed as the popup's close callback, so the next entry is handled only after the current
    /// popup closes. After index 0 it draws the attendance icons and then checks for a promotion
    /// code. If the request fails, only the indicator is hidden and the chain ends. A new reward
    /// that arrives during a main tutorial shows no popup and does not continue the chain.
    /// </summary>
    void displayAttendaceUI(List<Tuple<int, AttendanceData>> attendanceDataList, int currentIndex)
    {
        Action displayNextAttendance = () => {
            if (currentIndex != 0)
            {
                displayAttendaceUI(attendanceDataList, currentIndex - 1);
            }
            else
            {
                drawAttendanceIcons();
                checkPromotionCode();
            }
        };
        int timeOffset = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset;
        // The table's start and end times are compared with UTC shifted by the configured
        // time_offset hours. The start is inclusive and the end exclusive.
        DateTime currentTime = DateTime.UtcNow.AddHours(timeOffset);
        if (currentTime >= attendanceDataList[currentIndex].Item2.start_time && 
            currentTime < attendanceDataList[currentIndex].Item2.end_time)
        {
            AttendanceRewardRequest attendanceRewardRequest = new AttendanceRewardRequest();
            attendanceRewardRequest.attendanceId = (uint)attendanceDataList[currentIndex].Item1;
            TMonoSingleton<NetworkManager>.Instance.RequestMessage<AttendanceRewardRequest, AttendanceRewardResult>(attendanceRewardRequest, (AttendanceRewardResult attendanceRewardResult) =>
            {
                // The latest result is stored under the attendance table key, replacing any
                // earlier result; drawAttendanceIcons reads these results.
                if (TMonoSingleton<UserManager>.Instance.AttendanceRewardResult.ContainsKey(attendanceDataList[currentIndex].Item1))
                {
                    TMonoSingleton<UserManager>.Instance.AttendanceRewardResult[attendanceDataList[currentIndex].Item1] = attendanceRewardResult;
                }
                else
                {
                    TMonoSingleton<UserManager>.Instance.AttendanceRewardResult.Add(attendanceDataList[currentIndex].Item1, attendanceRewardResult);
                }

                // A popup appears only when the server marks the reward as new. Repeat-type
                // attendance uses the popup that shows the continuous count, and every other type
                // uses the one-time popup.
                if (attendanceRewardResult.isNew)
                {
                    int attendanceId = (int)attendanceRewardResult.attendance.attendanceId;
                    AttendanceData data = TMonoSingleton<LogicDataManager>.Instance.AttendanceDataStorage.AttendanceDataDict[attendanceId];
                    if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() == TutorialType.kNotPlaying)
                    {
                        AttendanceType type = (AttendanceType)attendanceDataList[currentIndex].Item2.type;
                        if (type == AttendanceType.kRepeat)
                        {
                            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAttendancePopup(attendanceId, data, 
                                                                                                      (int)attendanceRewardResult.attendance.day, (int)attendanceRewardResult.attendance.continuous, 
                                                                                                      displayNextAttendance);
                        }
                        else
                        {
                            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAttendancePopupForOnce(attendanceId, data, 
                                                                                                             (int)attendanceRewardResult.attendance.day, true, 
                                                                                                             displayNextAttendance);
                        }
                    }
                }
                else
                {
                    displayNextAttendance();
                }

                UIIndicator.Display(false, true);
            }, (RequestErrorType error) =>
            {
                UIIndicator.Display(false, true);
            });
        }
        else
        {
            displayNextAttendance();
        }
    }

    /// <summary>
    /// Does nothing during a main tutorial. If the reward bag is already marked checked, it hides
    /// the indicator and stops. Otherwise it requests a check for each ranking type in turn,
    /// waiting for each callback before the next. If any result is available, it opens the ranking
    /// reward popup once with the whole result dictionary, then waits until all popups close.
    /// </summary>
    IEnumerator rankingRewardCheckRoutine()
    {
        if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() == TutorialType.kNotPlaying)
        {
            UIIndicator.Display(true, true);
            if (TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.IsChecked)
            {
                UIIndicator.Display(false, true);
                yield break;
            }

            foreach (RankingType type in Enum.GetValues(typeof(RankingType)))
            {
                // kInvalid is not a real ranking, and kGuildAll is excluded from the reward check.
                if (type == RankingType.kInvalid || 
                    type == RankingType.kGuildAll)
                {
                    continue;
                }

                // checkDone is set by the request callback even on error, so the wait below ends
                // whatever the result. Types the user cannot access are marked done at once.
                bool checkDone = false;

                if (enableRankingRewardContent(type))
                {
                    TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RequestRankingRewardCheck(type, (error) => {

                        checkDone = true;
                    });
                }
                else
                {
                    checkDone = true;
                }

                while (!checkDone)
                {
                    yield return null;
                }
            }

			// Results are shown for PvP only when this global value is exactly 1.
			bool isPvPEnabled = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_enable_aos == 1;

            // The first qualifying result opens the popup and stops the loop. The popup receives
            // the full dictionary, so it opens at most once.
            foreach (var aData in TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict)
            {
                if (aData.Value.isAvailable)
                {
					if (aData.Key == RankingType.kPVP)
					{
						if (isPvPEnabled == true)
						{
							TMonoSingleton<UIManager>.Instance.PopupController.DisplayRankingRewardMainPopup (TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict);
							break;
						}
					}
					else
					{
						TMonoSingleton<UIManager>.Instance.PopupController.DisplayRankingRewardMainPopup(TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict);
						break;
					}
                }
            }

            UIIndicator.Display(false, true);

            while (TMonoSingleton<UIManager>.Instance.PopupController.GetCurrentEnablePopupCount() > 0)
            { 
                yield return null; 
            }
        }
    }

    /// <summary>
    /// Level gates for each ranking type. Guild rankings also require the user to be in a guild.
    /// Any type not listed here returns false.
    /// </summary>
    bool enableRankingRewardContent(RankingType type)
    {
        bool result = false;
        int level = TMonoSingleton<UserManager>.Instance.Level;

        if (type == RankingType.kBattleInfinite)
        {
            result = CommonDCUILogic.CheckEnableInfiniteDungeon(level);
        }
        else if (type == RankingType.kPVP)
        {
            result = CommonDCUILogic.CheckEnablePvP(level);
        }
        else if (type == RankingType.kGuildAll || type == RankingType.kGuildWeekly)
        {
            result = CommonDCUILogic.CheckEnableGuildContent(level);

            if (result)
            {
                result = TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null;
            }
        }

        return result;
    }

    /// <summary>
    /// Fills the once-type and event-type attendance icons, in result order, from results whose day
    /// is still below the number of configured days and that have a promo image. Icon slots left
    /// over are hidden, so calling this again after the results change drops icons that no longer
    /// qualify.
    /// </summary>
    void drawAttendanceIcons()
    {
        int onceIdx = 0;
        int eventIdx = 0;

        foreach (var aData in TMonoSingleton<UserManager>.Instance.AttendanceRewardResult)
        {
            if (onceIdx < m_attendanceIcons.Count)
            {
                AttendanceData data = TMonoSingleton<LogicDataManager>.Instance.AttendanceDataStorage.AttendanceDataDict[aData.Key];
                // For example, with 7 entries in dayData, a result whose day is 7 or more gets no
                // icon.
                if ((long)aData.Value.attendance.day < data.dayData.Count && 
                    !string.IsNullOrEmpty(data.promo_img))
                {
                    AttendanceType type = (AttendanceType)data.type;
                    if (type == AttendanceType.kOnce)
                    {
                        m_attendanceIcons[onceIdx].SetIcon(aData.Key, aData.Value);
                        m_attendanceIcons[onceIdx].gameObject.SetActive(true);
                        onceIdx++;
                    }
                    else if (type == AttendanceType.kEvent)
                    {
                        m_attendanceEventIcons[eventIdx].SetIcon(aData.Key, aData.Value);
                        m_attendanceEventIcons[eventIdx].gameObject.SetActive(true);
                        eventIdx++;
                    }
                }
            }
        }

        for (int i = onceIdx; i < m_attendanceIcons.Count; ++i)
        {
            m_attendanceIcons[i].gameObject.SetActive(false);
        }

        for(int i = eventIdx; i < m_attendanceEventIcons.Count; ++i)
        {
            m_attendanceEventIcons[i].gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Copies the attendance table into a list in dictionary enumeration order and starts the chain
    /// at the last element, so entries are handled from last to first.
    /// </summary>
    void checkShouldDisplayingAttendanceView()
    {
        List<Tuple<int, AttendanceData>> datas = new List<Tuple<int, AttendanceData>>();
        foreach(var aData in TMonoSingleton<LogicDataManager>.Instance.AttendanceDataStorage.AttendanceDataDict)
        {
            datas.Add(new Tuple<int, AttendanceData>(aData.Key, aData.Value));
        }

        displayAttendaceUI(datas, datas.Count - 1);
    }

    [SerializeField]
    List<UIAttendanceIcon> m_attendanceIcons;

    [SerializeField]
    List<UIAttendanceEventIcon> m_attendanceEventIcons;

    /// <summary>
    /// Shows one alert for each pending popup post and then clears the list, so each post is shown
    /// once. popup_type 1 means the popup field is shown as literal text; any other value treats it
    /// as a string table key. During a main tutorial nothing is shown, and the list is kept for
    /// later.
    /// </summary>
    void displayPopupPostList()
    {
        if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() == TutorialType.kNotPlaying)
        {
            List<PostInfo> popupPostList = TMonoSingleton<UserManager>.Instance.PostBag.ShoudDisplayingPopupPostList;

            for (int i = 0; i < popupPostList.Count; ++i)
            {
                TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(popupPostList[i].popup_type == 1u ? popupPostList[i].popup : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(popupPostList[i].popup));
            }

            TMonoSingleton<UserManager>.Instance.PostBag.ShoudDisplayingPopupPostList.Clear();
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the roll is 1 to 99 and a popup
    /// is tried when the roll is below the chance. For example, chance 30 passes on 29 of 99 rolls;
    /// 0 or 1 never passes, and 100 always does.
    /// </summary>
    void drawEventPopups()
    {
        int itemShopTriggerChance = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.goblin_store_popup_chance;

        if (UnityEngine.Random.Range(1,100) < itemShopTriggerChance)
        {
            // Candidates are the store_type 2 entries whose cooldown has passed, each passed with
            // its ratio value to CalculateRatio, which returns one entry.
            Dictionary<Tuple<int, StoreHudPopupData>, int> ratioTable = new Dictionary<Tuple<int, StoreHudPopupData>, int>();

            int itemShopTypeIndex = 2;
            foreach (var aData in TMonoSingleton<LogicDataManager>.Instance.StoreHudPopupDataStorage.StoreHudPopupDataDict)
            {
                if (aData.Value.store_type == itemShopTypeIndex)
                {
                    DateTime time = getEventPopupAvailableTime(aData.Key);
                    if (DateTime.UtcNow >= time)
                    {
                        ratioTable.Add(new Tuple<int, StoreHudPopupData>(aData.Key, aData.Value), aData.Value.ratio);
                    }
                }
            }

            if (ratioTable.Count > 0)
            {
                Tuple<int, StoreHudPopupData> data = CommonDCUILogic.CalculateRatio(ratioTable);

                StorePackageInfo displayInfo;
                // Only the chosen entry is tried. If none of its packages can be purchased, no
                // popup is shown this time.
                if (canPurchaseProducts(data.Item2, out displayInfo))
                {
                    TMonoSingleton<UIManager>.Instance.PopupController.DisplayHudNoticePopup(data.Item2, displayInfo, 
                        (bool purchased) => { 
                            if (purchased)
                            {
                                // Buying and closing start separate cooldowns, measured in hours
                                // from the global values and stored through
                                // setEventPopupAvailableTime.
                                setEventPopupAvailableTime(data.Item1, DateTime.UtcNow.AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.goblin_store_popup_buy_delay));
                            }
                            else
                            {
                                setEventPopupAvailableTime(data.Item1, DateTime.UtcNow.AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.goblin_store_popup_close_delay));
                            }
                        }, null);
                }
            }
        }
    }

    /// <summary>
    /// Returns the first package, in product_ids order, that is in the store list and can be
    /// purchased. If none qualifies, package is null and the result is false.
    /// </summary>
    bool canPurchaseProducts(StoreHudPopupData popupData, out StorePackageInfo package)
    {
        package = null;
        for (int index = 0; index < popupData.product_ids.Count; ++index)
        {
            var packageInfo = TMonoSingleton<StoreManager>.Instance.PackageStoreList.Find(
                (info) => {
                    return (long)info.packageId == popupData.product_ids[index];
                }
            );

            if (packageInfo != null && TMonoSingleton<StoreManager>.Instance.CanPurchasePackage(packageInfo))
            {
                package = packageInfo;
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Cooldowns are stored per popup key and per user uid, so each account on a device has its
    /// own. A missing value returns two days ago, which every caller treats as already available.
    /// Stored values are protobuf-serialized DateTime bytes encoded as base64url, matching
    /// setEventPopupAvailableTime.
    /// </summary>
    DateTime getEventPopupAvailableTime(int key)
    {
        string value = PlayerPrefs.GetString(string.Format("hudeventpopup_{0}_{1}", key, TMonoSingleton<UserManager>.Instance.UserProperty.uid), string.Empty);
        if (string.IsNullOrEmpty(value))
        {
            return DateTime.UtcNow.AddDays(-2);
        }

        byte[] bytes = HttpBinaryEncodingUtility.FromBase64UrlString(value);

        return ProtobuffUtil<DateTime>.Deserialize(bytes);
    }

    /// <summary>
    /// Writes under the same key format that getEventPopupAvailableTime reads.
    /// </summary>
    void setEventPopupAvailableTime(int key, DateTime dateTime)
    {
        byte[] bytes = ProtobuffUtil<DateTime>.Serialize(dateTime);

        string value = HttpBinaryEncodingUtility.ToBase64UrlString(bytes);

        PlayerPrefs.SetString(string.Format("hudeventpopup_{0}_{1}", key, TMonoSingleton<UserManager>.Instance.UserProperty.uid), value);
    }

    void displayMainIcons(bool display)
    {
        for (int i = 0; i < m_objectMainUIs.Count; ++i)
        {
            m_objectMainUIs[i].SetActive(display);
        }
    }

    /// <summary>
    /// Removes every handler that Initialize added.
    /// </summary>
    public override void Dispose()
    {
        RegisterDCEvents (false);
    }

    /// <summary>
    /// The parse button is hidden on every open.
    /// </summary>
    public override void Open()
    {
        checkInitialize();
        gameObject.SetActive(true);
        m_objectParseButton.SetActive(false);
    }

    public override void Close()
    {
    }

    public override void Display(int type)
    {
        base.Display( type );
    }

    public override void Hide()
    {
    }

    public override UIType GetUIType()
    {
        return UIType.kMain;
    }

    /// <summary>
    /// Asks for confirmation before quitting; only button index 1 quits the application.
    /// </summary>
    public override bool OnBackPressed()
    {
        PopupViewDelegate viewDelegate = new PopupViewDelegate();
        viewDelegate.ButtonClicked += (int index) => {
            if ( index == 1 )
            {
                CommonLogic.ApplicationQuit();
            }
        };
        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup( TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString( "message_Areyousureyouwanttoquit" ), true, viewDelegate);

        return false;
    }

    public UIMainUserInfo GetMainUserInfoUI()
    {
        return m_userInfo;
    }

    /// <summary>
    /// Loaded from Resources the first time AddBuff runs, then reused.
    /// </summary>
    GameObject m_buffIconPrefab;
    [SerializeField] Transform m_buffIconParent;

    bool m_isLobbyMain = false;

    /// <summary>
    /// Adds an icon for each buff without removing existing icons, so calling it twice with the
    /// same list shows each buff twice.
    /// </summary>
    public void SetBuffList(List<BuffInfo> buffList)
    {
        for (int i = 0; i < buffList.Count; ++i)
        {
            AddBuff(buffList[i]);
        }
    }

    public void AddBuff(BuffInfo buff)
    {
        if (null == m_buffIconPrefab)
        {
            m_buffIconPrefab = Resources.Load<GameObject>("Prefabs/Image Buff Icon");
        }
        UIBuffIcon buffObj = PelbeLor.Library.InstantiationHelper.Instantiate<UIBuffIcon>(m_buffIconPrefab, m_buffIconParent, false);
        buffObj.SetBuffInfo(buff);
    }

    [SerializeField]
    List<Image> m_imageEventBuffIconList;

    [SerializeField]
    GameObject m_objectEventBuffDescription;

    [SerializeField]
    Text m_textEventBuffDescription;

    /// <summary>
    /// Hides every event buff icon and the description, then shows the icon of each time event
    /// active now. An event is active when the offset local time is inside its timestamp range, its
    /// hour is between startTime and endTime inclusive, and today's DayOfWeek number (Sunday is 0)
    /// is in dayOfWeeks. For example, startTime 12 and endTime 14 cover 12:00 to 14:59. The icon
    /// index is optionType minus 1.
    /// </summary>
    void setEventBuffDisplay()
    {
        foreach(var icon in m_imageEventBuffIconList)
        {
            icon.gameObject.SetActive(false);
        }
        m_objectEventBuffDescription.SetActive(false);

        if (TMonoSingleton<UserManager>.Instance.timeEventInfos == null)
        {
            return;
        }

        DateTime currentTime = DateTime.UtcNow.AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);

        foreach(var info in TMonoSingleton<UserManager>.Instance.timeEventInfos)
        {
            if (currentTime > TimeUtility.GetTimeFromTimestamp(info.startTimestamp) && 
               currentTime < TimeUtility.GetTimeFromTimestamp(info.endTimestamp) &&
               currentTime.Hour >= info.startTime && 
               currentTime.Hour <= info.endTime)
            {
                for(int i = 0; i < info.dayOfWeeks.Count; ++i)
                {
                    if (info.dayOfWeeks[i] == (int)currentTime.DayOfWeek)
                    {
                        m_imageEventBuffIconList[(int)info.optionType - 1].gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// index is the event's optionType, so the matching icon is at index - 1. The description box
    /// is shown even if no event matches, and it is placed 93 units above the pressed icon.
    /// </summary>
    public void PointerDownItem(int index)
    {
        m_objectEventBuffDescription.SetActive(true);
        var data = TMonoSingleton<UserManager>.Instance.timeEventInfos.Find(
            (tInfo) => { return (int)tInfo.optionType == index; }
        );

        if (data != null)
        {
            m_textEventBuffDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message), data.optionValue);
            m_objectEventBuffDescription.transform.LocalPositionSetY(m_imageEventBuffIconList[index - 1].transform.localPosition.y + 93);
        }
    }

    /// <summary>
    /// Updates the description only while it is already showing, so moving across icons with the
    /// pointer held down switches the text.
    /// </summary>
    public void PointerEnterItem(int index)
    {
        if (m_objectEventBuffDescription.activeSelf)
        {
            var data = TMonoSingleton<UserManager>.Instance.timeEventInfos.Find(
                (tInfo) => { return (int)tInfo.optionType == index; }
            );

            if (data != null)
            {
                m_textEventBuffDescription.text = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.message), data.optionValue);
                m_objectEventBuffDescription.transform.LocalPositionSetY(m_imageEventBuffIconList[index - 1].transform.localPosition.y + 93);
            }
        }
    }

    public void PointUpItem(int index)
    {
        m_objectEventBuffDescription.SetActive(false);
    }

    public void OnClickAttendenceEvent()
    {
    }

    /// <summary>
    /// Set by UserLevelChanged when the new level has a tutorial; UIOpenedEvent clears it when it
    /// starts that tutorial.
    /// </summary>
    bool m_shouldPlayingTutorial = false;

    /// <summary>
    /// Uses the guild emblem if the user is in a guild, otherwise the default emblem id if it is
    /// non-zero, otherwise no icon.
    /// </summary>
    public void SetUserData()
    {
        UserProperty userProperty = TMonoSingleton<UserManager>.Instance.UserProperty;
        m_userInfo.SetNickname(userProperty.name);
        int defaultEmblemId = TMonoSingleton<SocialManager>.Instance.GetMyGuildEmblemDataId();

        if (TMonoSingleton<SocialManager>.Instance.MyGuildInfo != null)
        {
            m_userInfo.SetGuildIcon( CommonDCUILogic.GetGuildEmblemIcon( TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[(int)TMonoSingleton<SocialManager>.Instance.MyGuildInfo.emblem].resource) );
        }
        else if (defaultEmblemId != 0)
        {
            m_userInfo.SetGuildIcon( CommonDCUILogic.GetGuildEmblemIcon( TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[defaultEmblemId].resource));
        }
        else
        {
            m_userInfo.SetGuildIcon(null);
        }

        m_userInfo.SetLevel(userProperty.level);
        m_userInfo.SetVip(userProperty.vip);
    }

    public void SetUserProfileIcon(string profileMonsterPortraitName, string assetBundle)
    {
        m_userInfo.SetUserProfileMonsterCard(profileMonsterPortraitName, assetBundle);
    }

    /// <summary>
    /// Flags a tutorial to start on the next main-screen display if any tutorial entry above level
    /// 1 matches the new level. A level with no match leaves the flag unchanged.
    /// </summary>
    public void UserLevelChanged()
    {
        List<TutorialData> tutorialDatas = new List<TutorialData>();
        foreach(var aData in TMonoSingleton<LogicDataManager>.Instance.TutorialDataStorage.TutorialDataDict.Values)
        {   
            if (aData.player_level > 1)
            {
                tutorialDatas.Add(aData);
            }
        }

        for (int i = 0; i < tutorialDatas.Count; ++i)
        {
            if (tutorialDatas[i].player_level == TMonoSingleton<UserManager>.Instance.Level)
            {
                m_shouldPlayingTutorial = true;
                break;
            }
        }
    }

    /// <summary>
    /// The event overloads play a sound and then read the current total from the user manager; the
    /// passed value is not used.
    /// </summary>
    public void UpdateUserGold(int value)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_goldUse));
        UpdateUserGold();
    }

    public void UpdateUserGold()
    {
        m_userInfo.SetGold(TMonoSingleton<UserManager>.Instance.Gold);
    }

    public void UpdateUserCash(int value)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_jewelUse));
        UpdateUserCash();
    }

    public void UpdateUserCash()
    {
        m_userInfo.SetCash(TMonoSingleton<UserManager>.Instance.Cash);
    }

    public void UpdateUserStamina(int value)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.fx_goldTouch));
        UpdateUserStamina();
    }

    /// <summary>
    /// A change in experience refreshes only the displayed level.
    /// </summary>
    void expChanged(int currentExp)
    {
        m_userInfo.SetLevel(TMonoSingleton<UserManager>.Instance.Level);
    }

    /// <summary>
    /// Card id 0 means no profile card and gives an empty icon. An id that does not resolve to a
    /// card is handled the same way.
    /// </summary>
    void profileMonsterCardIdChanged(ulong newCardId)
    {
        MonsterCardData card = newCardId != 0 ? TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetMonsterCardData(newCardId) : null;
        if (card == null)
        {
            SetUserProfileIcon(string.Empty, string.Empty);
        }
        else
        {
            SetUserProfileIcon(card.portrait, card.portraitassetname);
        }
    }

    /// <summary>
    /// The upgrade alert is skipped during a main tutorial, but the VIP display is still updated.
    /// </summary>
    void VIPChanged(int vip)
    {
        m_userInfo.SetVip(vip);

        if (TMonoSingleton<TutorialManager>.Instance.CheckMainTutorial() == TutorialType.kNotPlaying)
        {
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_upgradeviplevel"), vip));
        }
    }

    /// <summary>
    /// The stamina maximum is the energy value from the account table row for the user's current
    /// level.
    /// </summary>
    public void UpdateUserStamina()
    {
        m_userInfo.SetStamina(TMonoSingleton<UserManager>.Instance.Stamina,  TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].energy);
    }
    public void UpdateReaminingNextAddStaminaTime(long seconds)
    {
        m_userInfo.SetRemainingNextAddStaminaTime(seconds);
    }

    void displayNotAvailableAlertPopup()
    {
       TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_Thisfunctionnotavailable"));
    }

    public void OnClickChat()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        TMonoSingleton<UIManager>.Instance.Open(UIType.kChat);
    }

    public void OnClickBank(int tab)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        UIShopCurrency uiReference = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;


        uiReference.OnTab(tab);
    }

    public void OnClickStoryMode()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        clearUIHistoriesAndOpen(UIType.kTower);
    }

    public void OnClickAdventureGuild()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        if (CommonDCUILogic.CheckEnableDayOfWeekDungeon(TMonoSingleton<UserManager>.Instance.Level))
        {
            TMonoSingleton<UIManager>.Instance.OpenAdventureGuild();
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_disabledayofweekdungeonmenu"));
        }
    }

    public void OnClickDungeon()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        if (CommonDCUILogic.CheckEnableCaveContent(TMonoSingleton<UserManager>.Instance.Level))
        {
            GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceRuin");
            clearUIHistoriesAndOpen(UIType.kCave);
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_disableexplorationmenu"));
        }
    }

    public void OnClickHouse()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceHouse");
        clearUIHistoriesAndOpen(UIType.kHouse);
    }

    /// <summary>
    /// Does nothing if the main screen is already current. Otherwise it clears the UI history,
    /// shows this screen and starts openDelay.
    /// </summary>
    public void OnClickHome()
    {
        if (TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType() == UIType.kMain)
        {
            return;
        }

        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.ClearHistories(() => {
            Display(0);
            StartCoroutine("openDelay");
        });
    }

    public void OnClickUserInfo()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceAdventurer");
        clearUIHistoriesAndOpen(UIType.kUserInformation);
    }

    /// <summary>
    /// Store data is refreshed first, and the currency screen opens when that call completes.
    /// </summary>
    public void OnClickShopButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        TMonoSingleton<StoreManager>.Instance.CheckShouldRefreshStoreData(()=>{
            clearUIHistoriesAndOpen(UIType.kCurrency);
        });

    }

    public void OnClickMonsterCard()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceCard");
        clearUIHistoriesAndOpen(UIType.kMonsterCardDeck);
    }

    public void OnClickMonsterCardBook()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        clearUIHistoriesAndOpen(UIType.kMonsterCardBook);
    }

    public void OnClickCharacter()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        displayNotAvailableAlertPopup();
    }

    public void OnClickInventory()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceInventory");
        clearUIHistoriesAndOpen(UIType.kInventory);
    }

    public void OnClickNormalShop()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceMission");
        clearUIHistoriesAndOpen(UIType.kBlackMarket);
    }

    public void OnClickMission()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceMission");
        clearUIHistoriesAndOpen(UIType.kMission);
    }

    /// <summary>
    /// Post data is requested first. The callback opens the post box and shows any pending popup
    /// posts, whether or not an error is reported.
    /// </summary>
    public void OnClickMailBox()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        TMonoSingleton<UserManager>.Instance.PostBag.RequestPostData((error) => {
            clearUIHistoriesAndOpen(UIType.kPostBox);
            displayPopupPostList();
        });
    }

    /// <summary>
    /// The indicator stays up while guild information is requested. The guild screen opens in the
    /// callback even if an error is reported.
    /// </summary>
    public void OnClickGuild()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        if (CommonDCUILogic.CheckEnableGuildContent(TMonoSingleton<UserManager>.Instance.Level))
        {
            UIIndicator.Display(true, true);
            TMonoSingleton<SocialManager>.Instance.RequestRoutineGetMyGuildInformation(TMonoSingleton<UserManager>.Instance.UserProperty.uid, (error) => {
                clearUIHistoriesAndOpen(UIType.kGuild);
                UIIndicator.Display(false, true);
            });
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_disableguildmenu"));
        }
    }

    public void OnClickPvPContent()
    {
        if (CommonDCUILogic.CheckEnableInfiniteDungeon(TMonoSingleton<UserManager>.Instance.Level))
        {
            TMonoSingleton<UIManager>.Instance.OpenCompertitionView();
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_disablepvpmenu"));
        }
    }

    public void OnClickRanking()
    {
        displayNotAvailableAlertPopup();
    }

    [SerializeField]
    GameObject m_objectEventListButton;

    /// <summary>
    /// The button is shown only if at least one event list entry has aos equal to 1 and the offset
    /// local time lies strictly between its start and end times.
    /// </summary>
    public void SetEventListButton()
    {
        List<EventListData> datas = new List<EventListData>();
        DateTime now = DateTime.UtcNow.AddHours(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.time_offset);
        foreach (var aData in TMonoSingleton<LogicDataManager>.Instance.EventListDataStorage.EventListDataDict.Values)
        {
            if (aData.start_time < now && aData.end_time > now && aData.aos == 1)
            {
                datas.Add(aData);
            }
        }
        m_objectEventListButton.SetActive(datas.Count > 0);
    }

    public void OnClickEventList()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        clearUIHistoriesAndOpen(UIType.kEventList);
    }

    public void OnClickFriends()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceFriends");
        clearUIHistoriesAndOpen(UIType.kFriend);
    }

    public void OnClickSettings()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        TMonoSingleton<UIManager>.Instance.PopupController.DisplaySettingsPopup();
    }
        
    /// <summary>
    /// Blocks overlapping navigation. It is set when clearUIHistoriesAndOpen starts, and openDelay
    /// clears it 0.25 seconds after the new screen opens; taps in between are ignored.
    /// </summary>
    bool m_isOpening = false;

    /// <summary>
    /// Does nothing if a navigation is already in progress or the target screen is already current.
    /// Otherwise it clears the UI history and, in that callback, opens the target, runs done, and
    /// starts the cooldown.
    /// </summary>
    void clearUIHistoriesAndOpen(UIType type, Action done = null)
    {
        if (m_isOpening)
        {
            return;
        }

        if (TMonoSingleton<UIManager>.Instance.GetCurrentUI().GetUIType() != type)
        {
            m_isOpening = true;
            TMonoSingleton<UIManager>.Instance.ClearHistories(() =>{
                Close();
                TMonoSingleton<UIManager>.Instance.Open(type);
                if (done != null)
                {
                    done();
                }
                StartCoroutine("openDelay");
            });
        }
    }

    IEnumerator openDelay()
    {
        yield return new WaitForSeconds(0.25f);
        m_isOpening = false;
    }


    void checkEventButtons()
    {
    }

    /// <summary>
    /// Opens the attendance popup for the result stored under key 1, if there is one.
    /// </summary>
    public void OnClickAttendanceButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        AttendanceRewardResult result;
        if (TMonoSingleton<UserManager>.Instance.AttendanceRewardResult.TryGetValue(1, out result))
        {
            int attendanceId = (int)result.attendance.attendanceId;
            AttendanceData data = TMonoSingleton<LogicDataManager>.Instance.AttendanceDataStorage.AttendanceDataDict[attendanceId];
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAttendancePopup(attendanceId, data, (int)result.attendance.day, (int)result.attendance.continuous);
        }
    }

    public void OnClickGachaButton()
    {
        TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterGacha);
    }

    [SerializeField]
    GameObject m_objectMainQuestSimpleView;

    [SerializeField]
    GameObject m_objectMainQuestButton;

    [SerializeField]
    Text m_textMainQuestName;

    [SerializeField]
    Text m_textMainQuestDescription;

    [SerializeField]
    Text m_textMainQuestProgress;

    [SerializeField]
    Text m_textMainQuestProgressShadow;

    [SerializeField]
    Image m_imageMainQuestRewardIcon;

    [SerializeField]
    Text m_textMainQuestRewardAmount;

    [SerializeField]
    Text m_textMainQuestRewardAmountShadow;

    [SerializeField]
    GameObject m_objectMainQuestGoNowButton;

    [SerializeField]
    GameObject m_objectMainQuestGetRewardButton;

    MissionInfo m_currentMainQuestInfo;

    /// <summary>
    /// Takes the first uncleared mission of missionType 3 in mission list order. If there is none,
    /// the panel and its button are hidden. Otherwise it fills the text and reward from the first
    /// target of the mission's reward package. Target 11 parses option as an int for
    /// UserItemBag.GetItemData, and target 14 parses it as a random gift id; both draw at scale
    /// 0.45. Any other target uses the currency sprite for that target at scale 0.8. An option that
    /// does not parse gives no sprite at scale 1.
    /// </summary>
    void drawMainQuestSimpleView()
    {
        int mainQuestIndex = 3;
        List<MissionInfo> mainQuestMissionList = TMonoSingleton<MissionManager>.Instance.MissionList.FindAll(
            (mission) => { return mission.missionType == (uint)mainQuestIndex; }
        );

        // The mission kept here is the one the go-now and reward buttons act on, so they use
        // whatever the last draw chose.
        m_currentMainQuestInfo = getCurrentMissionInfo(mainQuestMissionList);

        if (m_currentMainQuestInfo == null)
        {
            displayMainQuestSimpleView(false);
            displayMainQuestButton(false);
        }
        else
        {
            MissionData missionData = TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.MissionDataDict[(int)m_currentMainQuestInfo.missionId];
            setCurrentMainQuestDescription(missionData.name, missionData.desc, m_currentMainQuestInfo.currentValue, m_currentMainQuestInfo.clearValue, missionData.shortcut);

            PackageTableTargetData rewardData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[(int)missionData.reward_ID].packageTableTargetList[0];
            if (rewardData.target == 11)
            {
                int grade;
                if (int.TryParse(rewardData.option, out grade))
                {
                    ItemData itemdata = UserItemBag.GetItemData(grade);
                    setCurrentMainQuestRewardIcon(CommonDCUILogic.GetItemResourcePath(itemdata.resource), 0.45f);
                }
                else
                {
                    setCurrentMainQuestRewardIcon(null, 1f);
                }
            }
            else if (rewardData.target == 14)
            {
                int id;
                if (int.TryParse(rewardData.option, out id))
                {
                    RandomGiftData randomGiftData = TMonoSingleton<LogicDataManager>.Instance.RandomGiftDataStorage.RandomGiftDataDict[id];
                    setCurrentMainQuestRewardIcon(CommonDCUILogic.GetItemResourcePath(randomGiftData.icon), 0.45f);
                }
                else
                {
                    setCurrentMainQuestRewardIcon(null, 1f); 
                }
            }
            else
            {
                setCurrentMainQuestRewardIcon(CommonDCUILogic.GetCurrencySprite((uint) rewardData.target, string.Empty), 0.8f);
            }

            setCurrentMainQuestRewardAmount(rewardData.count);
        }
    }

    /// <summary>
    /// Progress is shown only when total is above 0, with current in color #FFC605, for example
    /// 3/10. The go-now button needs unfinished progress and a non-zero shortcut. The reward button
    /// shows whenever current reaches total, which includes total 0.
    /// </summary>
    void setCurrentMainQuestDescription(string nameKey, string descriptionKey, uint current, uint total, int shortcut)
    {
        m_textMainQuestName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(nameKey);
        m_textMainQuestDescription.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(descriptionKey);

        if (total > 0)
        {
            string progressStr = string.Format("<color=#FFC605>{0}</color>/{1}", current, total);
            m_textMainQuestProgress.text = progressStr;
            m_textMainQuestProgressShadow.text = progressStr;
        }
        else
        {
            m_textMainQuestProgress.text = string.Empty;
            m_textMainQuestProgressShadow.text = string.Empty;
        }

        m_objectMainQuestGoNowButton.SetActive(current < total && shortcut != 0);
        m_objectMainQuestGetRewardButton.SetActive(current >= total);
    }

    void setCurrentMainQuestRewardIcon(Sprite sprite, float ratio)
    {
        m_imageMainQuestRewardIcon.EnableSprite(sprite, true, ratio);
    }

    /// <summary>
    /// Zero or negative amounts leave both texts empty.
    /// </summary>
    void setCurrentMainQuestRewardAmount(int amount)
    {
        if (amount > 0)
        {
            m_textMainQuestRewardAmount.text = amount.ToString();
            m_textMainQuestRewardAmountShadow.text = amount.ToString();
        }
        else
        {
            m_textMainQuestRewardAmount.text = string.Empty;
            m_textMainQuestRewardAmountShadow.text = string.Empty;
        }
    }

    /// <summary>
    /// Returns the first uncleared mission in list order, or null if the list is empty or all are
    /// cleared.
    /// </summary>
    MissionInfo getCurrentMissionInfo(List<MissionInfo> missions)
    {
        MissionInfo info = null;
        for (int i = 0; i < missions.Count; ++i)
        {
            if (!missions[i].isCleared)
            {
                info = missions[i];
                break;
            }
        }

        return info;
    }

    /// <summary>
    /// Swaps the panel and its button. If the panel was visible it is hidden and the button shown;
    /// otherwise the panel is shown and redrawn.
    /// </summary>
    public void OnClickMainQuestButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        bool activeSelf = m_objectMainQuestSimpleView.activeSelf;
        displayMainQuestButton(activeSelf);
        displayMainQuestSimpleView(!activeSelf);
    }

    void displayMainQuestSimpleView(bool display)
    {
        m_objectMainQuestSimpleView.SetActive(display);
        if (display)
        {
            drawMainQuestSimpleView();
        }
    }

    void displayMainQuestButton(bool display)
    {
        m_objectMainQuestButton.SetActive(display);
    }

    public void OnClickOpenMainQuestListButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        GoogleAnalyticsLS.LogEvent("Action", "Interface", "ActionInterfaceMainQuest");
        DisableMainQuestSimpleView();
        clearUIHistoriesAndOpen(UIType.kStoryMission);
    }

    public void OnClickMainQuestGonowButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        DisableMainQuestSimpleView();
        UIMissionCell.gonow(TMonoSingleton<LogicDataManager>.Instance.MissionDataStorage.MissionDataDict[(int)m_currentMainQuestInfo.missionId].shortcut);
    }

    /// <summary>
    /// Claims the current quest's reward. The callback shows the reward message and redraws the
    /// panel to move to the next quest, whether or not an error is reported.
    /// </summary>
    public void OnClickMainQuestGetRewardButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        TMonoSingleton<MissionManager>.Instance.MissionCleared(m_currentMainQuestInfo.missionId, (error) => {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_getrewardmission"));
            drawMainQuestSimpleView();
        });
    }

    public void DisableMainQuestSimpleView()
    {
    }

    public void OnClickMissionButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        clearUIHistoriesAndOpen(UIType.kMission);
    }

    [SerializeField]
    Image m_imageNewMarkMonsterCard;
    [SerializeField]
    Image m_imageNewMarkInventory;
    [SerializeField]
    Image m_imageNewMarkMission;
    [SerializeField]
    Image m_imageNewMarkGacha;
    [SerializeField]
    Image m_imageNewMarkFriend;
    [SerializeField]
    Image m_imageNewMarkGuild;
    [SerializeField]
    Image m_imageNewMarkPostBox;
    [SerializeField]
    Image m_imageNewMarkCave;

    /// <summary>
    /// Monster card and inventory marks are always off here. Every other mark follows its manager's
    /// state each time the main screen is displayed.
    /// </summary>
    void checkShouldEnableNewMark()
    {
        m_imageNewMarkMonsterCard.enabled = false;
        m_imageNewMarkInventory.enabled = false;
        m_imageNewMarkMission.enabled = TMonoSingleton<MissionManager>.Instance.IsMainNewMission();
        m_imageNewMarkGacha.enabled = TMonoSingleton<StoreManager>.Instance.IsMainNew();
        m_imageNewMarkFriend.enabled = TMonoSingleton<UserManager>.Instance.FriendBag.GetWaitAcceptFriends().Count > 0;
        m_imageNewMarkGuild.enabled = TMonoSingleton<SocialManager>.Instance.GuildJoinInfoListToMyGuild.Count > 0;
        m_imageNewMarkPostBox.enabled = TMonoSingleton<UserManager>.Instance.PostBag.PostBox.Count > 0;
        m_imageNewMarkCave.enabled = TMonoSingleton<UserManager>.Instance.ExploreBag.IsNewMarkMain();
    }

    [SerializeField]
    UIStoreHudEventIcons m_storeHudEventIconParent;

    public void RefreshStoreHudEventIcons()
    {
        m_storeHudEventIconParent.RefreshIcons();
    }

    [SerializeField]
    GameObject m_objectParseButton;

    [SerializeField]
    GameObject m_objectParseTime;

    [SerializeField]
    Text m_textParseTime;

    public void OnClickParseTimeButton()
    {
    }
}
