/*
 * Drives the paged guild ranking screen, which shows the player's own guild in a header and ranked
 * guilds in five-row pages up to rank 50. A picker switches between weekly, total, and the two
 * views centred on the player's guild. Every page change goes through requestRankDataList: it asks
 * RankingManager for the rank range, then asks SocialManager for the guild records of the returned
 * ids, and only then stores the new range and redraws the cells. The shared state is
 * m_currentRankingType together with the start and end rank fields. Reset sets the weekly type,
 * sends the first request and fills the header.
 */
using WelriMex.Logic;
using System.Collections.Generic;
using System.Linq;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildRankingView : MonoBehaviour
{
  // const.
  //
  private const int maxDisplayingRank = 50;

  // enum.
  //
  public enum UIRankingType
  {
    Weekly,
    Weekly_MyGuild,
    Total,
    Total_MyGuild,
    
    /// <summary>
    /// Count follows the four real types as an end marker, and GetCurrentGuildRankingType maps it
    /// to the all-time ranking through its default value.
    /// </summary>
    Count
  }

  // field.
  //
  [SerializeField]
  private Image m_imageEmblem = null;
  [SerializeField]
  private Text m_textMyGuildName = null;
  [SerializeField]
  private Text m_textMyGuildNameShadow = null;
  [SerializeField]
  private Text m_textMyGuildWeeklyRankDescription = null;
  [SerializeField]
  private Text m_textMyGuildTotalRankDescription = null;
  [SerializeField]
  private List<UIGuildRankingCell> m_cells = null;
  [SerializeField]
  private Text m_textCurrentPage = null;
  [SerializeField]
  private Image m_imageLeftArrowButton = null;
  [SerializeField]
  private Image m_imageRightArrowButton = null;
  [SerializeField]
  private GameObject m_objectBottomPageTools = null;
  [SerializeField]
  private UIMonsterCardDeckSortingUI m_sortingUI = null;
  [SerializeField]
  private GameObject m_rankingListObject = null;
  [SerializeField]
  private Text m_textCurrentRankingType = null;
  [SerializeField]
  private Text m_textCurrentRankingTypeShadow = null;

  /// <summary>
  /// Start and end are 1-based inclusive ranks, normally five apart, and together with the type
  /// they describe what the cells currently show.
  /// </summary>
  private UIRankingType m_currentRankingType = UIRankingType.Weekly;
  private int m_currentRankStart = 1;
  private int m_currentRankEnd = 5;

  // method.
  //
  public void Display(bool display)
  {
    gameObject.SetActive(display);
  }

  /// <summary>
  /// The rank fields are set here and again by changeRankingType. The header is filled after the
  /// first request is sent, from data SocialManager and RankingManager already hold.
  /// </summary>
  public void Reset()
  {
    m_currentRankStart = 1;
    m_currentRankEnd = 5;
    changeRankingType(UIRankingType.Weekly);
    setUserGuildInformation();
  }

  private void setUserGuildInformation()
  {
    // If the player has no guild, the header is left as it was and keeps whatever text it showed
    // before.
    GuildInfo myGuildInfo = TMonoSingleton<SocialManager>.Instance.MyGuildInfo;
    if (null != myGuildInfo)
    {
      // The emblem is read straight from the table, without the missing-key fallback that the
      // ranking cell uses.
      setEmblemIcon(CommonDCUILogic.GetGuildEmblemIcon(TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[(int)myGuildInfo.emblem].resource));
      int guildLevel = CommonDCUILogic.CalculateGuildLevel(myGuildInfo.point);
      setGuildName(string.Format("<color=#FDBD04>Lv.{0}</color> {1}", guildLevel, myGuildInfo.name));

      // A ranking of zero is treated as unranked, and the localized "nothing" text is shown
      // instead of points and rank.
      if (0 != TMonoSingleton<RankingManager>.Instance.GuildWeeklyMyRanking)
      {
        // The two string.Empty arguments fill slots {2} and {4}, so the result is the label, the
        // points, a newline, and the coloured rank number.
        setGuildWeeklyRankingInformation(string.Format("{0} : {1}{2}\n<color=#F5C903>{3}{4}</color>",
                                                   TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_weekly"),
                                                   myGuildInfo.point_weekly, string.Empty,
                                                   TMonoSingleton<RankingManager>.Instance.GuildWeeklyMyRanking, string.Empty));
      }
      else
      {
        setGuildWeeklyRankingInformation(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothingrank"));
      }

      if (0 != TMonoSingleton<RankingManager>.Instance.GuildTotalMyRanking)
      {
        setGuildTotalRankingInformation(string.Format("{0} : {1}{2}\n<color=#5B3102>{3}{4}</color>",
                                                      TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_total"),
                                                      myGuildInfo.point, string.Empty,
                                                      TMonoSingleton<RankingManager>.Instance.GuildTotalMyRanking, string.Empty));
      }
      else
      {
        setGuildTotalRankingInformation(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothingrank"));
      }
    }
  }

  private void setEmblemIcon(Sprite sprite)
  {
    m_imageEmblem.EnableSprite(sprite);
  }

  private void setGuildName(string name)
  {
    m_textMyGuildName.text = name;
    m_textMyGuildNameShadow.text = name;
  }

  private void setGuildWeeklyRankingInformation(string text)
  {
    m_textMyGuildWeeklyRankDescription.text = text;
  }
  
  private void setGuildTotalRankingInformation(string text)
  {
    m_textMyGuildTotalRankDescription.text = text;
  }

  public void DisplayNextRank()
  {
    // When end is already 50 there is no further page, so only a message is shown and no request
    // is sent.
    if (maxDisplayingRank <= m_currentRankEnd)
    {
      TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_lastpage"));
    }
    else
    {
      // Example: on ranks 6 to 10 this requests 11 to 15, and the fields change only after the
      // response succeeds.
      int start = Mathf.Clamp(m_currentRankStart + 5, 1, maxDisplayingRank - 4); // 1~46 순위를 Clamp합니다.
      int end = Mathf.Clamp(m_currentRankEnd + 5, 5, maxDisplayingRank); // 5~50 순위를 Clamp합니다.
      requestRankDataList(start, end);
    }
  }

  public void DisplayBeforeRank()
  {
    // A start of 1 means the first page is showing, so only a message is shown.
    if (1 >= m_currentRankStart)
    {
      TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_firstpage"));
    }
    else
    {
      int start = Mathf.Clamp(m_currentRankStart - 5, 1, maxDisplayingRank - 4); // 1~46 순위를 Clamp합니다.
      int end = Mathf.Clamp(m_currentRankEnd - 5, 5, maxDisplayingRank); // 5~50 순위를 Clamp합니다.
      requestRankDataList(start, end);
    }
  }

  /// <summary>
  /// Maps the four UI types to the server ranking kind; each MyGuild variant shares the list of its
  /// base type.
  /// </summary>
  private WelriMex.Logic.GuildRankingType GetCurrentGuildRankingType()
  {
    WelriMex.Logic.GuildRankingType type = WelriMex.Logic.GuildRankingType.kAlltime;

    switch (m_currentRankingType)
    {
      case UIRankingType.Total:
      case UIRankingType.Total_MyGuild:
        type = WelriMex.Logic.GuildRankingType.kAlltime;
        break;

      case UIRankingType.Weekly:
      case UIRankingType.Weekly_MyGuild:
        type = WelriMex.Logic.GuildRankingType.kWeekly;
        break;
    }

    return type;
  }

  private void requestRankDataList(int start, int end)
  {
    // The range is clamped again here because changeRankingType passes raw ranks around the
    // player's guild. Rank 100 gives 98 to 102, which becomes 46 to 50, the last page.
    start = Mathf.Clamp(start, 1, maxDisplayingRank - 4);
    end = Mathf.Clamp(end, 5, maxDisplayingRank);

    // This is computed before the asynchronous call, so the redraw uses the mode that was in
    // effect when the request was made.
    bool isMyRank = m_currentRankingType == UIRankingType.Total_MyGuild || m_currentRankingType == UIRankingType.Weekly_MyGuild;

    WelriMex.Logic.GuildRankingType type = GetCurrentGuildRankingType();
    // RankingManager keys its results by its own enum, so the server type is translated here to
    // pick the right RankingDict entry in the callback.
    RankingManager.RankingType rankingManagerType = (type == WelriMex.Logic.GuildRankingType.kAlltime) ? RankingManager.RankingType.GuildRanking_Total : RankingManager.RankingType.GuildRanking_Weekly;
    TMonoSingleton<RankingManager>.Instance.RequestGuildRanking(type, start, end, (requestRankingError) =>
    {
      if (string.IsNullOrEmpty(requestRankingError))
      {
        List<ulong> requestedGuildIdList = new List<ulong>();
        // Guild ids are collected rank by rank, stopping at the first missing rank, so a gap ends
        // the list and no later ranks are requested.
        for (long i = start; i <= end; ++i)
        {
          if (TMonoSingleton<RankingManager>.Instance.RankingDict[rankingManagerType].ContainsKey(i))
          {
            requestedGuildIdList.Add(TMonoSingleton<RankingManager>.Instance.RankingDict[rankingManagerType][i].uid);
          }
          else
          {
            // 이 경우가 발생한다면 서버의 Response data를 다시 확인해야 합니다.
            break;
          }
        }

        // When no ids were found the view still redraws, which hides every cell for the new range.
        if (0 < requestedGuildIdList.Count)
        {
          // start ~ end 순위에 해당하는 guild 정보 요청.
          TMonoSingleton<SocialManager>.Instance.RequestGuildData(requestedGuildIdList, (error) =>
          {
            // Only a successful guild fetch commits the new range. On failure the old range and
            // cells stay as they were, and an alert shows the error text.
            if (string.IsNullOrEmpty(error))
            {
              // start 순위로 UI 갱신.
              SetCurrentRankingNumberAndUpdateRankingData(rankingManagerType, start, end, isMyRank);
            }
            else
            {
              TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestGuildData failed...\n(type: {0})", error));
            }
          }, true);
        }
        else
        {
          // start 순위로 UI 갱신.
          SetCurrentRankingNumberAndUpdateRankingData(rankingManagerType, start, end, isMyRank);
        }
      }
      else if (requestRankingError == "Empty data.")
      {
        // The exact error text "Empty data." is taken to mean the range is past the last ranked
        // guild; a soft message is shown and the current page stays in place.
        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("message_lastrankingdata"));
      }
      else
      {
        TMonoSingleton<UIManager>.Instance.PopupController.DisplayAlertPopup(string.Format("RequestGuildRanking failed...\n(type: {0})", requestRankingError));
      }
    });
  }

  private void SetCurrentRankingNumberAndUpdateRankingData(RankingManager.RankingType rankingType, int start, int end, bool isMyRank)
  {
    // Writing the range only after data has arrived keeps the paging state matched to what is
    // actually cached.
    m_currentRankStart = start;
    m_currentRankEnd = end;
    updateRankingData(rankingType, isMyRank);
  }

  private void updateRankingData(RankingManager.RankingType rankingType, bool isMyRank = false)
  {
    updateCell(rankingType);

    // Arrow tint applies only to the paged views; in the my-guild views the whole bottom page bar
    // is hidden instead.
    if (false == isMyRank)
    {
      m_imageLeftArrowButton.color = ((m_currentRankStart > 1) ? Color.white : Color.gray);
      m_imageRightArrowButton.color = ((m_currentRankEnd < maxDisplayingRank) ? Color.white : Color.gray);
    }

    m_objectBottomPageTools.SetActive(false == isMyRank);

    // Integer division turns the start rank into a page number: start 1 is page 1, 6 is page 2,
    // and 46 is page 10. A my-guild start of 11 shows page 3.
    var page = (m_currentRankStart / 5) + 1;
    string pageText = string.Format("{0} {1}", page, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_page"));
    m_textCurrentPage.text = pageText;
  }

  private void updateCell(RankingManager.RankingType rankingType)
  {
    // Cell i shows rank start plus i. It is shown only when both the ranking entry and the guild
    // record for its uid are cached; otherwise it is hidden.
    Dictionary<long, RankingInfo> rankingDataOfCurrentType = TMonoSingleton<RankingManager>.Instance.RankingDict[rankingType];

    for (int i = 0; i < m_cells.Count; ++i)
    {
      long currentRankNumber = m_currentRankStart + i;

      if (rankingDataOfCurrentType.ContainsKey(currentRankNumber))
      {
        if (TMonoSingleton<SocialManager>.Instance.GuildInfoDict.ContainsKey(rankingDataOfCurrentType[currentRankNumber].uid))
        {
          m_cells[i].SetGuildInfo(rankingDataOfCurrentType[currentRankNumber], TMonoSingleton<SocialManager>.Instance.GuildInfoDict[rankingDataOfCurrentType[currentRankNumber].uid]);
          m_cells[i].gameObject.SetActive(true);
        }
        else
        {
          m_cells[i].gameObject.SetActive(false);
        }
      }
      else
      {
        m_cells[i].gameObject.SetActive(false);
      }
    }
  }

  private void changeRankingType(UIRankingType type)
  {
    // The plain views always go back to the first page, while the my-guild views centre a
    // five-rank window on the player's rank.
    if (UIRankingType.Total == type || UIRankingType.Weekly == type)
    {
      m_currentRankStart = 1;
      m_currentRankEnd = 5;
    }
    else if (UIRankingType.Total_MyGuild == type)
    {
      if (0 != TMonoSingleton<RankingManager>.Instance.GuildTotalMyRanking)
      {
        int myRankingNumber = (int)TMonoSingleton<RankingManager>.Instance.GuildTotalMyRanking;
        // Example: rank 2 gives 0 to 4, which is clamped to 1 to 5, and rank 13 gives 11 to 15.
        // requestRankDataList later caps the range at 50.
        m_currentRankStart = Mathf.Clamp(myRankingNumber - 2, 1, int.MaxValue - 4);
        m_currentRankEnd = Mathf.Clamp(myRankingNumber + 2, 5, int.MaxValue);
      }
      else
      {
        // 랭킹에 없을 경우, Total 랭킹으로 이동하면서 alert 메세지 추가.
        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothingrank"));
        // Falling back changes the type used below, so the label, the button highlight and the
        // request all switch to the total list while keeping the current range.
        type = UIRankingType.Total;
      }
    }
    else if (UIRankingType.Weekly_MyGuild == type)
    {
      if (0 != TMonoSingleton<RankingManager>.Instance.GuildWeeklyMyRanking)
      {
        int myRankingNumber = (int)TMonoSingleton<RankingManager>.Instance.GuildWeeklyMyRanking;
        m_currentRankStart = Mathf.Clamp(myRankingNumber - 2, 1, int.MaxValue - 4);
        m_currentRankEnd = Mathf.Clamp(myRankingNumber + 2, 5, int.MaxValue);
      }
      else
      {
        // 랭킹에 없을 경우, Weekly 랭킹으로 이동하면서 alert 메세지 추가.
        TMonoSingleton<UIDescriptionText>.Instance.AddMessage(TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_nothingrank"));
        type = UIRankingType.Weekly;
      }
    }

    // The type is stored before the request, so GetCurrentGuildRankingType and the my-rank check
    // inside requestRankDataList see the new choice.
    m_currentRankingType = type;
    setCurrentRankingTypeText(type);
    m_sortingUI.SetButtonBackground((int)type);
    requestRankDataList(m_currentRankStart, m_currentRankEnd);
  }

  private void setCurrentRankingTypeText(UIRankingType type)
  {
    // The label key is the enum index plus one, so Weekly reads static_guildrankingmenu1 and
    // Total_MyGuild reads static_guildrankingmenu4.
    var key = string.Format("static_guildrankingmenu{0}", ((int)type) + 1);
    string currentRankingType = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(key);
    m_textCurrentRankingType.text = currentRankingType;
    m_textCurrentRankingTypeShadow.text = currentRankingType;
  }

  public void OnClickRankingTypeButton()
  {
    TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
    m_rankingListObject.SetActive(true);
  }

  public void OnSelectRankingTypeButton(int rankingTypeIndex)
  {
    TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
    // The button's integer is cast straight to the enum, so the order of entries in the picker has
    // to match the order of UIRankingType.
    changeRankingType((UIRankingType)rankingTypeIndex);
    m_rankingListObject.SetActive(false);
  }

  public void OnClickDisableSortingModeButton()
  {
    TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
    m_rankingListObject.SetActive(false);
  }

  public void OnClickRankingRewardInformationButton()
  {
    TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
    // The reward popup always opens for the weekly guild ranking, whichever ranking type is
    // currently shown.
    TMonoSingleton<UIManager>.Instance.PopupController.DisplayRankingRewardPopup((int)WelriMex.Logic.RankingType.kGuildWeekly, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_guildrankdescription"));
  }
}
