/*
 * Drives the PvP ranking panel. It pages through ranks 1 to 80 one screen of m_rankerCells at a
 * time, or jumps to a window around the player's own rank. Every navigation sets
 * m_currentRankStart and m_currentRankEnd, then requestRankDataList asks RankingManager for that
 * window, asks SocialManager for player data, and redraws cells, arrow colours and the page label
 * from the shared RankingDict and PlayerDict. Selecting a cell fills and positions m_deckViewer,
 * and each navigation closes that viewer first. Open only resets the tabs, so
 * RequestDefaultRankerData is what loads the first page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using static CommonLogic;
using WelriMex.Logic;
using PelbeLor.Library;

public class UIPvPRank : UIBase
{
    [SerializeField]
    private List<UIInfiniteDungeonRankCell> m_rankerCells;
    [SerializeField]
    private List<GameObject> m_buttons;
    [SerializeField]
    private Text m_textSubTitle;
    [SerializeField]
    private GameObject m_objectMyRankButton;
    [SerializeField]
    private GameObject m_objectTotalRankButton;
    [SerializeField]
    private GameObject m_objectBottomPageTools;
    [SerializeField]
    private Image m_imageLeftArrowButton;
    [SerializeField]
    private Image m_imageRightArrowButton;
    [SerializeField]
    private Text m_textCurrentPage;

    private bool m_isMyRank;

    [SerializeField]
    private UIInfiniteDungeonRankDeckViewer m_deckViewer;

    /// <summary>
    /// Inclusive, 1-based rank window that is requested and then drawn into the cells.
    /// </summary>
    private int m_currentRankStart = 1;
    private int m_currentRankEnd = 8;

    public override void Initialize()
    {
        // Tapping a card inside the deck viewer opens that card's information view.
        m_deckViewer.SetOnSelectedMonsterCardSlot(onSelectedDeckViewerMonsterCardSlot);

        m_isInitialized = true;
    }

    public override void Dispose()
    {
    }

    public override void Open()
    {
        checkInitialize();

        // Reset closes the deck viewer and restores the total-rank tab and subtitle. It does not
        // request any ranking data.
        Reset();

        gameObject.SetActive(true);
    }

    public override void Close()
    {
        gameObject.SetActive(false);

        SendClosedEvent();
    }

    /// <summary>
    /// A back press first closes an open deck viewer and reports it as handled. Only when no viewer
    /// is open does the base class handle it.
    /// </summary>
    public override bool OnBackPressed()
    {
        if (m_deckViewer.IsEnabled())
        {
            m_deckViewer.Display(false);

            return true;
        }
        else
        {
            return base.OnBackPressed();
        }
    }

    public override UIType GetUIType()
    {
        return UIType.kPvPRank;
    }

    public void OnClickCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        Close();
    }

    public override void Display(int type = 0)
    {
        base.Display(type);
    }

    public void Reset()
    {
        OnClickDeckViewerCloseButton();

        updateRankTabButtons(false);
        updateRankSubTitleText(false);
    }

    /// <summary>
    /// Keeps a full page inside ranks 1 to 80. With 8 cells the start is clamped to 1..73 and the
    /// end to 8..80, so paging past the ends pins to those pages.
    /// </summary>
    private void setRankStartAndEnd(int start, int end)
    {
        m_currentRankStart = Mathf.Clamp(start, 1, (80 - m_rankerCells.Count) + 1);
        m_currentRankEnd = Mathf.Clamp(end, m_rankerCells.Count, 80);
    }

    /// <summary>
    /// Same clamping as setRankStartAndEnd but without the 80 cap, for the window around the
    /// player's own rank. The end is never below the cell count.
    /// </summary>
    private void setMyRankStartAndEnd(int start, int end)
    {
        m_currentRankStart = Mathf.Clamp(start, 1, int.MaxValue - m_rankerCells.Count - 1);
        m_currentRankEnd = Mathf.Clamp(end, m_rankerCells.Count, int.MaxValue);
    }

    private void updateRankSubTitleText(bool isMyRank)
    {
        m_textSubTitle.text = isMyRank
            ? TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_myrank")
            : TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_all");
    }

    public void RequestDefaultRankerData(Action taskDone)
    {
        // First page is ranks 1 to the cell count. The empty-data notice is turned off for this
        // load.
        setRankStartAndEnd(1, m_rankerCells.Count);

        requestRankDataList(taskDone, false);
    }

    /// <summary>
    /// Fetches the ranking window and then any player profiles in it. taskDone(true) runs on
    /// success, even when the profile request reports an error. taskDone(false) runs on the "Empty
    /// data." error and on any other error, so the page is still refreshed.
    /// </summary>
    private void tryRequestRankingData(Action<bool> taskDone, bool displayingEmptyDataMessage = true)
    {
        TMonoSingleton<RankingManager>.Instance.RequestPvPRanking(
            m_currentRankStart,
            m_currentRankEnd,
            (requestPvPRankingError) =>
            {
                if (string.IsNullOrEmpty(requestPvPRankingError))
                {
                    var notExistPlayerInfoUids = findNotExistPlayerInfoUids(
                        m_currentRankStart,
                        m_currentRankEnd);

                    // Player data is requested only when the window holds at least one ranked
                    // entry. Its error string is not inspected.
                    if (notExistPlayerInfoUids.Count > 0)
                    {
                        TMonoSingleton<SocialManager>.Instance.RequestPlayerData(
                            notExistPlayerInfoUids,
                            (requestPlayerDataError) =>
                            {
                                taskDone(true);
                            },
                            MonsterCardDeckType.kPVPAttack
                            );
                    }
                    else
                    {
                        taskDone(true);
                    }
                }
                else if (requestPvPRankingError == "Empty data.")
                {
                    // The empty-data notice is skipped while a scene is loading or when the caller
                    // turned it off.
                    if (!TMonoSingleton<SceneManager>.Instance.IsLoading && displayingEmptyDataMessage)
                    {
                        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_lastrankingdata")
                            );
                    }

                    taskDone(false);
                }
                else
                {
                    taskDone(false);
                }
            });
    }

    /// <summary>
    /// Returns the uid of each rank from start to end inclusive that the PvP ranking dictionary
    /// holds, skipping absent ranks. PlayerDict is not consulted, so uids whose data is already
    /// loaded are included too.
    /// </summary>
    private List<ulong> findNotExistPlayerInfoUids(int start, int end)
    {
        var rankings = TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.PvP];

        var query = new List<ulong>();

        for (long i = start; i <= end; ++i)
        {
            if (!rankings.ContainsKey(i))
            {
                continue;
            }

            query.Add(rankings[i].uid);
        }

        return query;
    }

    private void updateRankingData()
    {
        updateCell();

        // Arrows turn gray at the ends: the left one when the window starts at rank 1, the right
        // one when it reaches rank 80.
        m_imageLeftArrowButton.color = m_currentRankStart > 1
            ? Color.white
            : Color.gray;

        m_imageRightArrowButton.color = m_currentRankEnd < 80
            ? Color.white
            : Color.gray;

        // Page number uses integer division, start / cell count + 1. With 8 cells, start 1 gives
        // page 1 and start 9 gives 9 / 8 + 1 = 2.
        var text = string.Format("{0} {1}", (m_currentRankStart / m_rankerCells.Count + 1),
            TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_page"));

        m_textCurrentPage.text = text;
    }

    private void updateCell()
    {
        var rankings = TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.PvP];

        // Cell i shows rank start + i, no matter what m_currentRankEnd is. A cell shows only when
        // both its ranking entry and that player's PvP-attack data are loaded; otherwise the cell
        // and its button are hidden.
        for (int i = 0; i < m_rankerCells.Count; i++)
        {
            var ranking = m_currentRankStart + i;

            if (rankings.ContainsKey(ranking)
                && TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kPVPAttack].ContainsKey(rankings[ranking].uid))
            {
                m_rankerCells[i].gameObject.SetActive(true);
                m_buttons[i].gameObject.SetActive(true);

                // The score is cast to int for display.
                m_rankerCells[i].SetRankData(ranking, (int)rankings[ranking].score,
                    TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kPVPAttack][rankings[ranking].uid]);

                m_rankerCells[i].SetSelectedEvent(onSelectedCell);
            }
            else
            {
                m_rankerCells[i].gameObject.SetActive(false);
                m_buttons[i].gameObject.SetActive(false);
            }
        }
    }

    private void onSelectedCell(long ranking)
    {
        var uid = TMonoSingleton<RankingManager>.Instance.RankingDict[RankingManager.RankingType.PvP][ranking].uid;

        var deck = getPlayerDeck(uid);

        // The cell index is the rank's offset from the window start, so the viewer lines up with
        // the tapped cell. For example, rank 11 with start 9 uses cell 2.
        var cellIndex = ranking - m_currentRankStart;

        m_deckViewer.SetPositionY(
            m_rankerCells[(int)cellIndex].GetRect().anchoredPosition.y
            );

        m_deckViewer.SetMonsterCardDeck(deck,
            TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kPVPAttack][uid].equipmentInfos);

        m_deckViewer.Display(true);
    }

    /// <summary>
    /// Builds a four-slot deck from the entries whose deckId is 21. Each entry's symbol picks the
    /// slot, and the slot gets the player's card with the matching cardId. Slots with no matching
    /// entry stay null in the returned list.
    /// </summary>
    private List<MonsterCardInfo> getPlayerDeck(ulong uid)
    {
        var playerInfo = TMonoSingleton<SocialManager>.Instance.PlayerDict[MonsterCardDeckType.kPVPAttack][uid];
        var pvpAttackDeckNumber = 21;

        var playerDeck = playerInfo.monsterCardDeckInfos.FindAll(deckInfo => pvpAttackDeckNumber == deckInfo.deckId);

        var deckCardInfo = new MonsterCardInfo[4];

        for (int i = 0; i < playerInfo.monsterCardInfos.Count; i++)
        {
            for (int j = 0; j < playerDeck.Count; j++)
            {
                if (playerDeck[j].cardId == playerInfo.monsterCardInfos[i].cardId)
                {
                    // Symbol values 1 to 4 map to slots 0 to 3. Any other value falls outside the
                    // array.
                    deckCardInfo[(int)playerDeck[j].symbol - 1] = playerInfo.monsterCardInfos[i];
                }
            }
        }

        return deckCardInfo.ToList();
    }

    /// <summary>
    /// The my-rank view hides the my-rank button and the page tools and shows the total-rank
    /// button. The total view does the reverse.
    /// </summary>
    private void updateRankTabButtons(bool isMyRank)
    {
        m_objectMyRankButton.SetActive(!isMyRank);
        m_objectBottomPageTools.SetActive(!isMyRank);
        m_objectTotalRankButton.SetActive(isMyRank);
    }

    public void OnClickRewardInformationButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.PopupController.DisplayRankingRewardPopup(3, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_pvprankdescription"));
    }

    public void OnClickMainCloseButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        Close();
    }

    public void OnClickMyRankButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        OnClickDeckViewerCloseButton();

        // A ranking of 0 means the player has no rank, so only a notice is shown and the window
        // stays as it was.
        if (TMonoSingleton<RankingManager>.Instance.PvPMyRanking != 0)
        {
            // The window starts three ranks above the player's rank. Rank 10 gives 7..15, and
            // updateCell fills cells from 7, so rank 10 lands in the fourth cell. Rank 2 clamps to
            // 1..9.
            int start = Mathf.Clamp((int)TMonoSingleton<RankingManager>.Instance.PvPMyRanking - 3, 1, int.MaxValue - 8);
            
            setMyRankStartAndEnd(start, start + 8);
            
            requestRankDataList(null);

            updateRankTabButtons(true);
            updateRankSubTitleText(true);
        }
        else
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_nomyrankdata")
                );
        }
    }

    public void OnClickTotalRankButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        OnClickDeckViewerCloseButton();

        // Back to the first page. The end is raised to the cell count if that is larger than 8.
        setRankStartAndEnd(1, 8);

        requestRankDataList(null);

        updateRankTabButtons(false);
        updateRankSubTitleText(false);
    }

    public void OnClickLeftArrowButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        DisplayBeforeRank();
    }

    public void OnClickRightArrowButton()
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
            LobbyAudioClipType.bt_smallButton));

        DisplayNextRank();
    }

    public void DisplayNextRank()
    {
        OnClickDeckViewerCloseButton();

        // Paging stops at rank 80 or at the total ranked users. With 20 users, the window 9..16
        // can still move to 17..24, but then 24 ≥ 20 blocks further paging.
        if (m_currentRankEnd >= 80
            || m_currentRankEnd >= TMonoSingleton<RankingManager>.Instance.PvPTotalRankUser)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_lastpage")
                );

            return;
        }

        // Shifts the window by one page. With 8 cells, 9..16 becomes 17..24.
        setRankStartAndEnd(m_currentRankStart + m_rankerCells.Count, m_currentRankEnd + m_rankerCells.Count);

        requestRankDataList(null);
    }

    public void DisplayBeforeRank()
    {
        OnClickDeckViewerCloseButton();

        // Only a window starting at rank 1 counts as the first page. From 9..16 the previous page
        // is 1..8.
        if (m_currentRankStart <= 1)
        {
            TMonoSingleton<UIDescriptionText>.Instance.AddMessage(
                TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_firstpage")
                );

            return;
        }

        setRankStartAndEnd(m_currentRankStart - m_rankerCells.Count, m_currentRankEnd - m_rankerCells.Count);

        requestRankDataList(null);
    }

    private void requestRankDataList(Action taskDone = null, bool displayingEmptyDataMessage = true)
    {
        // The succeed flag is ignored: cells, arrows and page label are redrawn after every
        // outcome, and taskDone runs afterwards if one was given.
        tryRequestRankingData((succeed) =>
        {
            updateRankingData();

            if (null != taskDone)
            {
                taskDone();
            }

        }, displayingEmptyDataMessage);
    }

    /// <summary>
    /// The sound plays only when there is an open viewer to close, so the navigation methods can
    /// call this on every step.
    /// </summary>
    public void OnClickDeckViewerCloseButton()
    {
        if (m_deckViewer.IsEnabled())
        {
            TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
               LobbyAudioClipType.bt_smallButton));

            m_deckViewer.Display(false);
        }
    }

    private void onSelectedDeckViewerMonsterCardSlot(int index, ClientMonsterCard monsterCard)
    {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(
               LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.OpenOtherMonsterCardInformationView(monsterCard);
    }
}
