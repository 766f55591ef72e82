/*
 * Runs the PvP main screen. Refresh reads energy, rank, score, win and defence records and both
 * PvP decks from the singleton managers and writes them into labels that each have a shadow copy.
 * It then sets the energy purchase button and the reward button sprite. Initialize subscribes to
 * the user manager's energy recharge countdown, and each tick redraws the timer, energy and
 * purchase button; Dispose removes that handler. Button handlers buy energy through a VIP benefit
 * after a cash check, claim the weekly ranking reward, open the deck editors, and start a match
 * only after the checks in OnClickNextButton pass in order.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PvP 메인 UI.
/// </summary>
public class UIPvPMain : UIBase
{
    #region Inspector Variables

    [SerializeField] private Text       m_textEnergy;   // pvp 에너지량.
    [SerializeField] private Text       m_textEnergyShadow;
    /// <summary>
    /// Emptied whenever energy is at or above the global maximum, so no countdown shows on a full
    /// bar.
    /// </summary>
    [SerializeField] private Text       m_textEnergyTimer;  // pvp 에너지 충전 시간.
    /// <summary>
    /// Active only while PvP energy is below the global maximum.
    /// </summary>
    [SerializeField] private GameObject m_objectPurchaseEnergyButton;   // 결투장 에너지 구매 버튼.

    [SerializeField] private Text       m_textRank;     
    [SerializeField] private Text       m_textRankShadow;// 현재 랭킹.
    [SerializeField] private Text       m_textRankPercent;
    [SerializeField] private Text       m_textRankPercentShadow;// 상위권 퍼센트.

    [SerializeField] private Text       m_textScore;    // 현재 점수.
    [SerializeField] private Text       m_textScoreShadow;

    [SerializeField] private Text       m_textRecord;   // 결투장 승리 기록.
    [SerializeField] private Text       m_textRecordShadow;

    [SerializeField] private Text       m_textWinningStreak;    // 연승.
    
    [SerializeField] private Text       m_textRecordForDefence; // 방어측 승리 기록.
    [SerializeField] private Text       m_textRecordForDefenceShadow;

    /// <summary>
    /// The defence and offence decks are filled from different deck bag numbers in Refresh.
    /// </summary>
    [SerializeField] private UIPlayerDeckInformation    m_defenceDeck;  // 방어 덱.
    [SerializeField] private UIPlayerDeckInformation    m_offenceDeck;  // 공격 덱.

    /// <summary>
    /// setGetRewardButton swaps this button's image between the two sprites below; the click
    /// handler checks availability again before it does anything.
    /// </summary>
    [SerializeField] private Button     m_buttonGetReward;      // 보상 버튼.
    [SerializeField] private Sprite     m_spriteEnableGetRewardButton;  // 보상 받기 가능.
    [SerializeField] private Sprite     m_spriteDisableGetRewardButton; // 보상 받기 불가능.

    #endregion

    #region Public Methods

    /// <summary>
    /// The handler is only attached when the UserManager instance exists, but m_isInitialized is
    /// set either way.
    /// </summary>
    public override void Initialize()
    {
        if(null != TMonoSingleton<UserManager>.Instance)
            TMonoSingleton<UserManager>.Instance.UpdateNextAddPvPEnergyRemainingTime   += updateNextAddPvPEnergyRemainingTime;

        m_isInitialized = true;
    }

    /// <summary>
    /// Removes the same handler that Initialize added, so the countdown stops driving this view's
    /// labels.
    /// </summary>
    public override void Dispose()
    {
        TMonoSingleton<UserManager>.Instance.UpdateNextAddPvPEnergyRemainingTime   -= updateNextAddPvPEnergyRemainingTime;
    }

    public override void Open()
    {
        checkInitialize();

        gameObject.SetActive(true);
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
         return UIType.kPvPMain;
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        Close();
    }

    /// <summary>
    /// Every Display call runs Refresh, so the screen re-reads all manager state each time it is
    /// shown.
    /// </summary>
    public override void Display(int type = 0)
    {
        base.Display(type);

        Refresh();
    }

    #endregion

    #region Events

    /// <summary>
    /// Called by UserManager with the seconds left until the next energy point.
    /// </summary>
    private void updateNextAddPvPEnergyRemainingTime(long seconds)
    {
        updateRemainingTime(seconds);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The labels are set first, then the two decks, and last the two buttons that depend on the
    /// current energy and reward state.
    /// </summary>
    public void Refresh()
    {
        setCurrentEnergy(TMonoSingleton<UserManager>.Instance.PVPEnergy, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max );
        setMyRank(TMonoSingleton<RankingManager>.Instance.PvPMyRanking, TMonoSingleton<RankingManager>.Instance.PvPTotalRankUser);
        setScore(TMonoSingleton<UserManager>.Instance.PVPInfo.point);
        setRecord(TMonoSingleton<UserManager>.Instance.PVPInfo.win, TMonoSingleton<UserManager>.Instance.PVPInfo.lose, TMonoSingleton<UserManager>.Instance.PVPInfo.continuous);
        setRecordForDefence(TMonoSingleton<UserManager>.Instance.PVPInfo.defence_win, TMonoSingleton<UserManager>.Instance.PVPInfo.defence_lose);

        // 유저 덱 세팅.
        m_defenceDeck.SetDeck(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetDeckNumberCardArray((int)DeckBagNumber.kPvPDefence));
        m_offenceDeck.SetDeck(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetDeckNumberCardArray((int)DeckBagNumber.kPvPOffence));

        setPurchaseJoinTicketButton();
        setGetRewardButton();
    }

    /// <summary>
    /// The timer is cleared by comparing against the global pvp_energy_max, not the total
    /// parameter; 3 of 5 shows the current value in colour as "3/5" and plainly on the shadow.
    /// </summary>
    private void setCurrentEnergy(int current, int total)
    {
        if (current >= TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max)
            m_textEnergyTimer.text = string.Empty;

        m_textEnergy.text = string.Format("<color=#08CCFF>{0}</color>/{1}", current, total);
        m_textEnergyShadow.text = string.Format("{0}/{1}", current, total);
    }
   
    /// <summary>
    /// 0 seconds gives an empty string. Above 3600, 3725 gives "1:02:05". Otherwise it gives
    /// minutes and seconds, so 125 gives "2:05" and exactly 3600 gives "60:00". The string is still
    /// dropped when energy is full.
    /// </summary>
    private void updateRemainingTime(long seconds)
    {
        var strTime = seconds == 0 ? string.Empty :
            seconds > 3600 ? string.Format("{0}:{1:00}:{2:00}", seconds / 3600, (seconds % 3600) / 60, seconds % 60) :
            string.Format("{0}:{1:00}", seconds / 60, seconds % 60);

        m_textEnergyTimer.text = TMonoSingleton<UserManager>.Instance.PVPEnergy >= TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max ? string.Empty : strTime;

        setCurrentEnergy(TMonoSingleton<UserManager>.Instance.PVPEnergy, TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max);

        setPurchaseJoinTicketButton();
    }

    /// <summary>
    /// Ties the purchase button to energy below the maximum, so it disappears once energy reaches
    /// the cap.
    /// </summary>
    private void setPurchaseJoinTicketButton()
    {
        m_objectPurchaseEnergyButton.SetActive(TMonoSingleton<UserManager>.Instance.PVPEnergy < TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max);
    }

    /// <summary>
    /// Without a PvP entry in the check result dictionary the disabled sprite is used, the same as
    /// a result that is not available.
    /// </summary>
    private void setGetRewardButton()
    {
        RankingRewardCheckResult checkResult;

        if(TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict.TryGetValue(RankingType.kPVP, out checkResult))
        {
            m_buttonGetReward.image.EnableSprite(checkResult.isAvailable ? m_spriteEnableGetRewardButton : m_spriteDisableGetRewardButton , false);
        }
        else//체크 결과가 없으면 보상 받기 불가능 상태.
            m_buttonGetReward.image.EnableSprite(m_spriteDisableGetRewardButton, false);
    }

    /// <summary>
    /// All four labels are cleared first, so a rank with no percentage leaves no old text behind. A
    /// rank of 0 or less shows the "static_nothing" string. A positive rank shows with group
    /// separators.
    /// </summary>
    private void setMyRank(long rank, double totalRanker)
    {
        m_textRank.text = string.Empty;
        m_textRankShadow.text = string.Empty;
        m_textRankPercent.text = string.Empty;
        m_textRankPercentShadow.text = string.Empty;

        if (0 < rank)
        {
            m_textRank.text = rank.ToString("n0");
            m_textRankShadow.text = rank.ToString("n0");

            // Ranks 1 to 50 show no percentage. Rank 120 of 1000 ranked users shows the
            // "static_highrank" string followed by about 12.0%.
            if (50 < rank)
            {
                string rankPercentString = string.Format("{0} {1:P1}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_highrank"), rank / totalRanker);
                m_textRankPercent.text = rankPercentString;
                m_textRankPercentShadow.text = rankPercentString;
            }
        }
        else
        {
            string rankString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothing");
            m_textRank.text = rankString;
            m_textRankShadow.text = rankString;
        }
    }

    /// <summary>
    /// The n0 format adds group separators, so 12345 shows as "12,345" in cultures that use commas.
    /// </summary>
    private void setScore(uint score)
    {
        m_textScore.text = score.ToString("n0");
        m_textScoreShadow.text = score.ToString("n0");
    }

    /// <summary>
    /// The rate is only added when there is at least one win. This also keeps 0/0 out when both
    /// counts are zero. The float cast makes it a real division, so 3 wins and 1 loss shows 75.0%.
    /// </summary>
    private void setRecord(uint win, uint defeat, uint winningStreak)
    {
        if (0 < win)
        {
            string recordString = string.Format("{0}{1} {2}{3} ({4:P1})",
                win.ToString("n0"),
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_win"),
                defeat.ToString("n0"),
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_lose"),
                win / (float)(win + defeat));

            m_textRecord.text = recordString;
            m_textRecordShadow.text = recordString;
        }
        else
        {
            string recordString = string.Format("{0}{1} {2}{3}",
                     win.ToString("n0"),
                     TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_win"),
                     defeat.ToString("n0"),
                     TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_lose"));

            m_textRecord.text = recordString;
            m_textRecordShadow.text = recordString;
        }

        // The streak label is refreshed on every call, so it is cleared when the streak drops.
        setWinningStreak(winningStreak);
    }

    /// <summary>
    /// Uses the same layout and zero-win rule as setRecord, but does not touch the streak label.
    /// </summary>
    private void setRecordForDefence(uint win, uint defeat)
    {
        if (0 < win)
        {
            string recordString = string.Format("{0}{1} {2}{3} ({4:P1})",
                win.ToString("n0"),
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_win"),
                defeat.ToString("n0"),
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_lose"),
                win / (float)(win + defeat));

            m_textRecordForDefence.text = recordString;
            m_textRecordForDefenceShadow.text = recordString;
        }
        else
        {
            string recordString = string.Format("{0}{1} {2}{3}",
                     win.ToString("n0"),
                     TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_win"),
                     defeat.ToString("n0"),
                     TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_lose"));

            m_textRecordForDefence.text = recordString;
            m_textRecordForDefenceShadow.text = recordString;
        }
    }

    /// <summary>
    /// A streak of 0 or 1 shows nothing; 5 shows "5" followed by the "static_successive" string.
    /// </summary>
    private void setWinningStreak(uint winningStreak)
    {
        if (1 < winningStreak)
            m_textWinningStreak.text = string.Format("{0}{1}", winningStreak, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_successive"));
        else
            m_textWinningStreak.text = string.Empty;
    }

    /// <summary>
    /// With a PvP VIP benefit above zero, a purchase popup shows the benefit cost for the user's
    /// VIP level. If that popup's kDouble button is pressed and cash is enough, the benefit is
    /// requested from the server. Without the benefit, a popup saying tickets cannot be bought is
    /// shown, with the daily reset time.
    /// </summary>
    public void OnClickPurchaseEnergyButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        VipBenefitInfo benefitInfo = TMonoSingleton<UserManager>.Instance.VipBag.GetBenefitInfo(VipBenefitType.kPvP);

        // pvp 입장횟수 증가 혜택이 있는지 확인.
        if (null != benefitInfo && 0 < benefitInfo.value)
        {
            PopupViewDelegate oneButtonDelegate = new PopupViewDelegate();

            oneButtonDelegate.ButtonClicked += (index) =>
            {
                if ((int)PopupButtonType.kDouble == index)
                {
                    // 캐시 검사하고. 진행.
                    if (TMonoSingleton<UserManager>.Instance.IsEnoughCash(TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[(int)VipBenefitType.kPvP].benefit_cost))
                    {
                        // Cash and energy change locally only when the callback's error is null or
                        // empty; on an error nothing here changes.
                        TMonoSingleton<UserManager>.Instance.VipBag.RequestUseVipBenefit(VipBenefitType.kPvP, (error) =>
                        {
                            // 혜택 사용이 성공했을 때.
                            if (string.IsNullOrEmpty(error))
                            {
                                // 비용 지불.
                                TMonoSingleton<UserManager>.Instance.Cash -= TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[(int)VipBenefitType.kPvP].benefit_cost;
                                TMonoSingleton<UserManager>.Instance.PVPEnergy++;// 결투장 티켓 갱신.
                                setCurrentEnergy((int)TMonoSingleton<UserManager>.Instance.PVPInfo.stamina , (int)TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_energy_max);
                                setPurchaseJoinTicketButton();
                            }
                        });
                    }
                    else
                    {
                        // When cash is short, an alert is shown instead; its kDouble button opens
                        // the currency UI on tab 2.
                        PopupViewDelegate twoButtonDelegate = new PopupViewDelegate();
                        twoButtonDelegate.ButtonClicked += (index2) =>
                        {
                            if ((int)PopupButtonType.kDouble == index2)
                            {
                                var currencyShop = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                                currencyShop.OnTab(2);
                            }
                        };
                        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughcash"), true, twoButtonDelegate);
                    }
                }
            };

            // 비용 지불을 확인하는 팝업 호출.
            string titleString = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchasepvpticketbody"),TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_pvp"), benefitInfo.value);
            string descriptionString = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_purchaseticketpopupdescription");

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayPurchaseTicketPopup(titleString, descriptionString, CurrencyType.kCash, TMonoSingleton<LogicDataManager>.Instance.VipDataStorage.VipDataDict[TMonoSingleton<UserManager>.Instance.VIP].benefitData[(int)VipBenefitType.kPvP].benefit_cost, oneButtonDelegate);
        }
        else
        {
            string titleString = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupbody"), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("title_pvp"));
            string descriptionString = string.Format(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_donotpurchaseticketpopupdescription"), TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.daily_reset_time);

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayDoNotPurchaseTicketPopup(titleString, descriptionString);
        }
    }

    #region Actions For Tutorial Hints

    /// <summary>
    /// Matches the defence-deck handler except for the argument to Open: 3 here and 4 there. The
    /// over-cost popup in OnClickNextButton also opens with 3.
    /// </summary>
    public void OnClickEditOffenceDeckButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        UIMonsterCardDeck monsterCardDeckView = (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDeck) as UIMonsterCardDeck);

        TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 3);
    }

    public void OnClickEditDefenceDeckButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        UIMonsterCardDeck monsterCardDeckView = (TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDeck) as UIMonsterCardDeck);

        TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 4);
    }

    #endregion

    /// <summary>
    /// Shows the PvP description popup using two strings from the string table.
    /// </summary>
    public void OnClickInformationButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.PopupController.DisplayContentsDescriptionPopup(
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_description"),
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_pvpdescription"));    // 설명창 팝업.
    }

    /// <summary>
    /// A reward is only requested when a PvP check result exists and is available; otherwise the
    /// empty-reward message is shown.
    /// </summary>
    public void OnClickGetRewardButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        RankingRewardCheckResult checkResult;

        TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RankingRewardCheckResultDict.TryGetValue(RankingType.kPVP, out checkResult);

        // 보상 확인용 팝업.
        if (null != checkResult && checkResult.isAvailable)
        {
            // When the request fails, the callback shows the error message and stops before it
            // reads the package table.
            TMonoSingleton<UserManager>.Instance.UserRankingRewardBag.RequestRankingReward(RankingType.kPVP, (error, rewardId) =>
            {
                if (!string.IsNullOrEmpty(error))
                {
                    TMonoSingleton<UIDescriptionText>.Instance.AddMessage(error);
                    return;
                }

                // The rewardId returned by the request is the key into the package table that the
                // popup displays.
                PackageTableData tableData = TMonoSingleton<LogicDataManager>.Instance.PackageTableDataStorage.PackageTableDataDict[rewardId];

                TMonoSingleton<UIManager>.Instance.PopupController.DisplayWeeklyRewardPopup(
                    TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_weeklyrewarddescription1"),
                    string.Format("{0} {1}", CommonDCUILogic.ConvertRankingString(checkResult.ranking), TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_rankingunit")),
                    tableData);

                // 보상 버튼 리프레시.
                setGetRewardButton();
            });
        }
        else
        {
            // 메시지 띄움.
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_weekly_reward_empty"));
        }
    }

    /// <summary>
    /// Each check shows its own message or popup and stops, and the ready view opens only when all
    /// of them pass.
    /// </summary>
    public void OnClickNextButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // 덱 세팅 유효성 체크
        var currentDeckCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetDeckNumberCards((int)DeckBagNumber.kPvPOffence);
        var currentDeckCards2 = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetDeckNumberCards((int)DeckBagNumber.kPvPDefence);

        // An empty slot in either PvP deck stops here with the deck setup message.
        if (currentDeckCards.Contains(null) || currentDeckCards2.Contains(null))
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_pvpdecksetdescription_main"));
            return;
        }

        // Only the offence deck's card costs are added up and compared with the level limit.
        int cardCostSum = 0;

        for (int i = 0; i < currentDeckCards.Count; ++i)
        {
            if (null == currentDeckCards[i])
            {
                TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_currentdeckexistemptyslot"));
                return;
            }

            cardCostSum += currentDeckCards[i].CardCost;
        }

        // The limit is the same level-based card_cost that UIPlayerDeckInformation shows as the
        // cost maximum.
        int maxCardCost = TMonoSingleton<LogicDataManager>.Instance.AccountDataStorage.AccountDataDict[TMonoSingleton<UserManager>.Instance.Level].card_cost;

        // A closed PvP period is checked first, then energy, then deck cost, then monster card
        // space, then equipment space.
        if(CommonDCUILogic.CheckIsClosedPvP())
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_kPVPMatchClosed"));
        }
        else if (0 >= TMonoSingleton<UserManager>.Instance.PVPEnergy)
        {
            // With no energy the click goes to the energy purchase flow instead of a match.
            OnClickPurchaseEnergyButton();
        }
        else if(cardCostSum > maxCardCost)
        {
            // Confirming this alert opens the deck view with 3, the same as the offence deck edit
            // button.
            PopupViewDelegate oneButtonDelegate = new PopupViewDelegate();

            oneButtonDelegate.ButtonClicked += (index) =>
            {
                if ((int)PopupButtonType.kDouble == index)
                {
                    TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 3);
                }
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_yourdeckovermaxcardcostforjoindungeon"), true, oneButtonDelegate);
        }
        // 보유 몬스터 카드 확인
        else if(false == TMonoSingleton<UserManager>.Instance.EnoughSpaceForNewMonsterCard(1))
        {
            PopupViewDelegate oneButtonDelegate = new PopupViewDelegate();

            oneButtonDelegate.ButtonClicked += (index) =>
            {
                if ((int)PopupButtonType.kDouble == index)
                {
                    TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 0);
                }
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughmonstercardinventoryslot"), true, oneButtonDelegate);
        }
        // 보유 장비 카드 확인
        else if(false == TMonoSingleton<UserManager>.Instance.EnoughSpaceForNewEquipments(1))
        {
            PopupViewDelegate oneButtonDelegate = new PopupViewDelegate();

            oneButtonDelegate.ButtonClicked += (index) =>
            {
                if ((int)PopupButtonType.kDouble == index)
                {
                    TMonoSingleton<UIManager>.Instance.Open(UIType.kInventory, 0);
                }
            };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughequipmentinventoryslot"), true, oneButtonDelegate);
        }
        else
        {
            // Reached only when every check above has passed.
            TMonoSingleton<UIManager>.Instance.OpenPvPReadyView();
        }
    }

    /// <summary>
    /// Plays the click sound, then opens the PvP ranking view.
    /// </summary>
    public void OnClickRankingButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.OpenPvPRankingView();
    }

    #endregion
}
