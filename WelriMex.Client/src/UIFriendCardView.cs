/*
 * Shows the screen for choosing a helper monster card before entering a dungeon. It displays the
 * player's deck, the currently selected helper and the candidates from
 * DungeonManager.DungeonHelperList. Open fills every part. Choosing a candidate stores it in
 * UserMonsterCardBag and redraws the helper slot. The refresh button checks gold, requests a new
 * candidate list through DungeonManager and then clears the selection. The join button invokes the
 * callback set by SetJoinDungeonButtonClickedEvent, but only after a helper has been chosen.
 * SetCurrentPlayType should be called before a refresh, because its value is passed to the
 * request.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 仲間のカード情報表示
/// </summary>
public class UIFriendCardView : UIBase
{
    /// <summary>
    /// Filled in deck order, with the leader in slot 0.
    /// </summary>
    [SerializeField]
    List<UIMonsterCardSlot> m_deckSlots;

    [SerializeField]
    UIMonsterCardSlot m_friendSlot;

    /// <summary>
    /// Placeholder shown in place of m_friendSlot while no helper is selected.
    /// </summary>
    [SerializeField]
    GameObject m_objectEmptyFriendSlot;

    /// <summary>
    /// Passed to RequestDungeonHelper on refresh. It holds the enum default until
    /// SetCurrentPlayType is called.
    /// </summary>
    PlayType m_currentPlayType;

    /// <summary>
    /// リフレッシュボタン.
    /// </summary>
    [SerializeField]
    PurchaseButton m_refreshButton;

    /// <summary>
    /// フレンドモンスターカードの情報リスト.
    /// </summary>
    [SerializeField]
    List<UIFriendMonsterCardSimpleInformation> m_friendMonsterCardInformationViewList;

    /// <summary>
    /// 選択音の状態.
    /// </summary>
    bool m_ignoreSelectionSound;

    /// <summary>
    /// ダンジョンに行くボタン.
    /// </summary>
    private Action m_joinDungeonButtonClicked;

    /// <summary>
    /// 初期化処理.
    /// </summary>
    public override void Initialize()
    {
        // Only marks the view as initialized. All content is filled in Open.
        m_isInitialized = true;
    }

    /// <summary>
    /// 破棄処理.
    /// </summary>
    public override void Dispose()
    {

    }

    /// <summary>
    /// 開く.
    /// </summary>
    public override void Open()
    {
        checkInitialize();

        // 自分のモンスターカードの情報を表示する.
        setUserMonsterCardDeck();

        // 仲間のカードの初期化.
        setFriendCard();

        // リフレッシュボタンのセット.
        SetRefreshButton(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.friend_card_refresh_gold);

        // フレンドモンスターカードをセットする.
        SetFriendMonsterCardInformation(convertToFriendMonsterCardList(TMonoSingleton<DungeonManager>.Instance.DungeonHelperList));

        // The view becomes visible only after every part has been filled.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 閉じる.
    /// </summary>
    public override void Close()
    {
        gameObject.SetActive(false);
        // Hides the view, then raises the closed event.
        SendClosedEvent();
    }

    /// <summary>
    /// UIの種類.
    /// </summary>
    /// <returns></returns>
    public override UIType GetUIType()
    {
        return UIType.kSelectFriendCard;
    }

    /// <summary>
    /// 更新.
    /// </summary>
    public void Refresh(Action a)
    {
        // Rebuilds the candidate views from the list DungeonManager currently holds.
        SetFriendMonsterCardInformation(convertToFriendMonsterCardList(TMonoSingleton<DungeonManager>.Instance.DungeonHelperList));
    }

    /// <summary>
    /// 仲間のカードをリセットする.
    /// </summary>
    public void ResetFriendCard()
    {
        // Clears every border, removes the stored helper and redraws the slot, which then shows
        // the empty placeholder.
        hideAllEnableBorder();
        TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.RemoveCurrentFriendMonsterCard();
        setFriendCard();
    }

    /// <summary>
    /// 現在のプレイタイプをセットする.
    /// </summary>
    /// <param name="playType"></param>
    public void SetCurrentPlayType(PlayType playType)
    {
        m_currentPlayType = playType;
    }

    /// <summary>
    /// 自分のモンスターデッキの初期化.
    /// 5個固定.
    /// </summary>
    void setUserMonsterCardDeck()
    {
        // Slots beyond the number of deck cards are not touched. With 5 slots and 3 cards, slots 3
        // and 4 keep whatever they showed before.
        var userCards = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.GetCurrentDeckCards();
        for (int i = 0; i < m_deckSlots.Count; i++)
        {
            if (i < userCards.Count)
            {
                // セット.
                // リーダーは0個目.
                m_deckSlots[i].SetMonsterCard(userCards[i], ( i == 0 ));
                m_deckSlots[i].SetSelectSlotEvent(i, null);
            }
        }
    }

    /// <summary>
    /// 仲間のモンスターカードの初期化.
    /// </summary>
    void setFriendCard()
    {
        ClientMonsterCard card = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard;
        if (card == null)
        {
            // With no helper, the real slot is hidden and the placeholder is shown instead.
            m_friendSlot.gameObject.SetActive(false);
            m_objectEmptyFriendSlot.SetActive(true);
        }
        else
        {
            m_objectEmptyFriendSlot.SetActive(false);
            m_friendSlot.gameObject.SetActive(true);
            m_friendSlot.SetMonsterCard(card);
            m_friendSlot.SetSelectSlotEvent(0, null);
            // The selected helper is always drawn with the enabled border.
            m_friendSlot.DisplayEnableBorder(true);// 仲間のカードの場合は、対象.
        }
    }

    /// <summary>
    /// リフレッシュボタンの値段変更.
    /// </summary>
    /// <param name="price">値段.</param>
    public void SetRefreshButton(int price)
    {
        // The button's price is the same friend_card_refresh_gold value that OnClickRefreshButton
        // checks.
        m_refreshButton.SetPrice(price);
        m_refreshButton.SetDescription(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("button_refreshlist"));
    }

    /// <summary>
    /// サーバから、ヘルパーカードの情報を
    /// 画面に表示する為のデータに変換する.
    /// </summary>
    /// <param name="helperInfos"></param>
    /// <returns></returns>
    List<FriendMonsterCard> convertToFriendMonsterCardList(List<HelperInfo> helperInfos)
    {
        // Keeps the order of helperInfos, so candidate view i shows helperInfos[i].
        var friendMonsterCardList = new List<FriendMonsterCard>();

        // モンスターカードの変換 and モンスターの設定.
        for (int i = 0; i < helperInfos.Count; i++)
        {
            // Declared without new and filled field by field, which C# allows only for a struct.
            // Each entry added to the list is therefore a separate value.
            FriendMonsterCard friendMonsterCard;
            friendMonsterCard.userName = helperInfos[i].nickname;
            friendMonsterCard.uid = helperInfos[i].uid;
            // The numeric helperType is cast straight to DungeonHelperType. That value picks the
            // friend or guild mark in the candidate view.
            friendMonsterCard.dungeonHelperType = (DungeonHelperType)(helperInfos[i].helperType);
            // Builds a client card from the helper's profile monster. The equipment is applied to
            // it next.
            var clientMonsterCard = TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.ConvertMonsterCardInfoToClientMonsterCard(0, helperInfos[i].profileMonster);

            // 装備反映.
            clientMonsterCard.UpdateEquipment(helperInfos[i].equipInfo);

            friendMonsterCard.monsterCard = clientMonsterCard;
            friendMonsterCardList.Add(friendMonsterCard);
        }

        return friendMonsterCardList;
    }

    /// <summary>
    /// フレンドモンスターカード簡易表示情報をセットする.
    /// </summary>
    /// <param name="friendMonsterCards"></param>
    public void SetFriendMonsterCardInformation(List<FriendMonsterCard> friendMonsterCards)
    {
        for (int i = 0; i < m_friendMonsterCardInformationViewList.Count; i++)
        {
            // Views beyond the number of candidates are hidden. With 4 views and 2 candidates,
            // views 2 and 3 are deactivated.
            if (i < friendMonsterCards.Count)
            {
                // 表示データあり.
                m_friendMonsterCardInformationViewList[i].SetMonsterCard(friendMonsterCards[i]);
                m_friendMonsterCardInformationViewList[i].gameObject.SetActive(true);
            }
            else
            {
                // 表示データないので、スロットを非表示にする.
                m_friendMonsterCardInformationViewList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 詳細情報ボタン.
    /// </summary>
    public void OnClickInformationButton(int slotIndex)
    {
        // SE再生.
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
        // slotIndex indexes the candidate view list, so it must be lower than that list's count.
        TMonoSingleton<UIManager>.Instance.OpenOtherMonsterCardInformationView(m_friendMonsterCardInformationViewList[slotIndex].GetCurrentMonsterCard());
    }

    /// <summary>
    /// 登録ボタン.
    /// </summary>
    public void OnClickRegisterButton(int slotIndex)
    {
        // m_ignoreSelectionSound mutes exactly one click and is cleared immediately after.
        if (!m_ignoreSelectionSound)
        {
            // SE再生.
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_itemSelect));
        }
        m_ignoreSelectionSound = false;

        // Only the chosen candidate keeps its border. All the others are turned off.
        displayEnableBorderSelectedSlot(slotIndex);

        // パーティ全員登録可能.
        FriendMonsterCard selectedFriendMonsterCard = m_friendMonsterCardInformationViewList[slotIndex].GetCurrentFriendMonsterCard();
        // Stores the helper's card together with its uid as the current helper. setFriendCard then
        // reads it back.
        TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.SetFriendMonsterCard(selectedFriendMonsterCard.monsterCard, selectedFriendMonsterCard.uid);

        // 仲間のカードの初期化.
        setFriendCard();
    }

    /// <summary>
    /// 選択されている仲間の情報の有効表示をさせる.
    /// </summary>
    private void displayEnableBorderSelectedSlot(int slotIndex)
    {
        for (int i = 0; i < m_friendMonsterCardInformationViewList.Count; i++)
        {
            m_friendMonsterCardInformationViewList[i].DisplayEnableBorder(i == slotIndex);
        }
    }

    /// <summary>
    /// 有効の表示を全てオフにする.
    /// </summary>
    private void hideAllEnableBorder()
    {
        for (int i = 0; i < m_friendMonsterCardInformationViewList.Count; i++)
        {
            m_friendMonsterCardInformationViewList[i].DisplayEnableBorder(false);
        }
    }

    /// <summary>
    /// リフレッシュボタン.
    /// </summary>
    public void OnClickRefreshButton()
    {
        // SE再生.
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // Gold is checked on the client against the same price the button shows.
        if (TMonoSingleton<UserManager>.Instance.IsEnoughGold(TMonoSingleton<LogicDataManager>.Instance.GlobalValueDataStorage.GlobalValueData.friend_card_refresh_gold))
        {
            // ゴールドが十分.
            TMonoSingleton<DungeonManager>.Instance.RequestDungeonHelper(true, m_currentPlayType, (string error) =>
            {
                // 通信成功.
                if (string.IsNullOrEmpty(error))
                {
                    // A null or empty error means success. The old selection is dropped because
                    // the list has been replaced. On failure the screen stays as it was.
                    ResetFriendCard();
                    Refresh(null);
                }
            });
        }
        else
        {
            // ゴールドが足りない.
            PopupViewDelegate delegatePopup = new PopupViewDelegate();
            delegatePopup.ButtonClicked += (index) => 
            {
                // Button index 1 opens the currency shop on its Gold tab.
                if(index == 1)
                {
                    // 課金.
                    var ui = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency, 0) as UIShopCurrency;
                    ui.OnTab((int)UIShopCurrency.TabType.Gold);
                }
            };
            TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_notenoughgold"), true, delegatePopup);
        }
    }

    /// <summary>
    /// 閉じるボタン.
    /// </summary>
    public void OnClickCloseButton()
    {
        Close();
    }

    /// <summary>
    /// ダンジョンに行くボタンのイベントを登録する.
    /// </summary>
    /// <param name="joinDungeonButtonClicked"></param>
    public void SetJoinDungeonButtonClickedEvent(Action joinDungeonButtonClicked)
    {
        m_joinDungeonButtonClicked = joinDungeonButtonClicked;
    }

    /// <summary>
    /// ダンジョンに行くボタン.
    /// </summary>
    public void OnClickJoinDungeonButton()
    {
        // SE再生.
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        // A helper is required to join. Without one, a message is shown and the callback is not
        // invoked.
        if (TMonoSingleton<UserManager>.Instance.UserMonsterCardBag.FriendMonsterCard == null)
        {
            // 仲間は必須にする.
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_selectfriendcardfirst"));
            return;
        }

        // Does nothing if no callback has been registered.
        if (m_joinDungeonButtonClicked != null)
        {
            m_joinDungeonButtonClicked();
        }
    }
}
