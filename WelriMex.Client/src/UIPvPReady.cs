/*
 * Shows the PvP match screen: the player's rank, score and deck on one side, the current opponent
 * on the other, plus a paid rematch button and a start button. Refresh redraws all three from
 * UserManager and RankingManager. It runs when the screen is displayed and whenever UserManager
 * raises CurrentMatchDataSettingDone, which Initialize subscribes to and Dispose unsubscribes
 * from. Starting removes the friend card, saves deck number 21 and enters the PvP dungeon.
 */
using static CommonLogic;
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;

public class UIPvPReady : UIBase
{
    [SerializeField]
    private UIPvPUserInformation m_myInformation;
    [SerializeField]
    private UIPvPUserInformation m_opponentInformation;
    [SerializeField]
    private PurchaseButton m_refreshButton;

    private ClientPVPMatchData m_matchData;

    public override void Initialize()
    {
        TMonoSingleton<UserManager>.Instance.CurrentMatchDataSettingDone += currentMatchDataSettingDone;

        m_isInitialized = true;
    }

    public override void Dispose()
    {
        // Unsubscribes only when the UserManager instance is still present.
        if (null != TMonoSingleton<UserManager>.Instance)
        {
            TMonoSingleton<UserManager>.Instance.CurrentMatchDataSettingDone -= currentMatchDataSettingDone;
        }
    }

    private void currentMatchDataSettingDone()
    {
        Refresh();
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
        return UIType.kPvPReady;
    }

    public override void Display(int type = 0)
    {
        base.Display(type);

        Refresh();
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        Close();
    }

    public void Refresh()
    {
        refreshMyInformation();
        SetOpponent(TMonoSingleton<UserManager>.Instance.CurrentMatchData);
        setRefreshButton();
    }

    private void setRefreshButton()
    {
        // The rematch price grows linearly with the rematch count. A base of 100, an increment of
        // 50 and two rematches give 100 + 50 * 2 = 200.
        var price = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData .pvp_match_search_gold
            + TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_match_search_gold_increment
            * (int)TMonoSingleton<UserManager>.Instance.CurrentMatchData.matchInfo.rematch;

        m_refreshButton.SetPrice(price);

        m_refreshButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_rematch"));
    }

    private void refreshMyInformation()
    {
        m_myInformation.SetUserRankAndScore(
            TMonoSingleton<RankingManager>.Instance.PvPMyRanking,
            TMonoSingleton<UserManager>.Instance.PVPInfo.point
            );

        // Deck number 21 is shown for the player's side, the same number OnClickStartButton saves.
        m_myInformation.SetUserDeckInformation(TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetDeckNumberCards(21));
    }

    public void SetOpponent(ClientPVPMatchData matchData)
    {
        // Stores the match data. The opponent's deck list goes straight to the information panel,
        // which draws slots and summed stats from it.
        m_matchData = matchData;

        m_opponentInformation.SetUserNickName(matchData.matchInfo.level, matchData.matchInfo.nickname);

        m_opponentInformation.SetUserRankAndScore(matchData.ranking, matchData.point);

        m_opponentInformation.SetUserDeckInformation(matchData.deckMonsterCards);
    }

    public void OnClickChangeDeckButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        var monsterCardDeck = TMonoSingleton<UIManager>.Instance.GetUI(UIType.kMonsterCardDeck) as UIMonsterCardDeck;
        TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterCardDeck, 3, false);
    }

    public void OnClickRefreshButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        // Uses the same formula as setRefreshButton, so the gold check matches the price on the
        // button.
        var price = TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_match_search_gold
            + TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.pvp_match_search_gold_increment
            * (int)TMonoSingleton<UserManager>.Instance.CurrentMatchData.matchInfo.rematch;

        if (TMonoSingleton<UserManager>.Instance.IsEnoughGold(price))
        {
            // The screen is refreshed when the match request returns, whether or not it reported
            // an error.
            TMonoSingleton<UserManager>.Instance.RequestPvPMatch((error) =>
                {
                    Refresh();
                }, true);
        }
        else
        {
            PopupViewDelegate delegateValue = new PopupViewDelegate();

            delegateValue.ButtonClicked += (int index) =>
                {
                    // Button index 1 opens the currency shop on tab 3. Other indices do nothing in
                    // this handler.
                    if (1 == index)
                    {
                        UIShopCurrency uiShopCurrency = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                        uiShopCurrency.OnTab(3);
                    }
                };

            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, delegateValue);
        }
    }

    public void OnClickStartButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        // While PvP is closed, only a notice is shown and the deck state is left untouched.
        if (CommonDCUILogic.CheckIsClosedPvP())
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_kPVPMatchClosed"));
        }
        else
        {
            // The friend card is removed and deck number 21 is saved before the dungeon is
            // entered.
            TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.RemoveCurrentFriendMonsterCard();
            UserMonsterCardBag.SaveUserDeckNumber(21);
            TMonoSingleton<DungeonManager>.Instance.EnterPvPDungeon();
        }
    }
}
