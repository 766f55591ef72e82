/*
 * Fills one row of the guild ranking list from a ranking entry and its guild record. SetGuildInfo
 * is the only public entry point. It picks the background by comparing the guild id with the
 * player's own guild, writes the rank, and looks up the emblem. It then formats level, name,
 * weekly points and total points through the private setters, each of which also writes the shadow
 * copy where there is one.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildRankingCell : MonoBehaviour
{
  // fields.
  //
  [SerializeField]
  private Image m_imageBackground = null;
  [SerializeField]
  private Sprite m_spriteRankerBackground = null;
  [SerializeField]
  private Sprite m_spriteDefaultBackground = null;
  [SerializeField]
  private Sprite m_spriteIsMeBackground = null;
  [SerializeField]
  private Text m_textRank = null;
  [SerializeField]
  private Text m_textRankShadow = null;
  [SerializeField]
  private Image m_imageEmblemIcon = null;
  [SerializeField]
  private Text m_textGuildName = null;
  [SerializeField]
  private Text m_textGuildNameShadow = null;
  [SerializeField]
  private Text m_textWeeklyScore = null;
  [SerializeField]
  private Text m_textTotalScore = null;

  // method.
  //
  public void SetGuildInfo(RankingInfo rankingInfo, GuildInfo guildInfo)
  {
    // The null check runs first, so a player with no guild gets the default background and
    // MyGuildInfo is never dereferenced.
    setBackground(null != TMonoSingleton<SocialManager>.Instance.MyGuildInfo && TMonoSingleton<SocialManager>.Instance.MyGuildInfo.guildId == guildInfo.guildId);
    setRank(rankingInfo.ranking);

    // An emblem id that is not in the emblem table clears the icon with a null sprite, instead of
    // throwing on the dictionary lookup.
    if (TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict.ContainsKey((int)guildInfo.emblem))
    {
      setGuildEmblem(CommonDCUILogic.GetGuildEmblemIcon(TMonoSingleton<LogicDataManager>.Instance.GuildEmblemDataStorage.GuildEmblemDataDict[(int)guildInfo.emblem].resource));
    }
    else
    {
      setGuildEmblem(null);
    }

    // Level comes from total points, not weekly points, so the name prefix is the same in the
    // weekly and total views.
    int guildLevel = CommonDCUILogic.CalculateGuildLevel(guildInfo.point);
    setGuildName(string.Format("<color=#FDBD04>Lv.{0}</color> {1}", guildLevel, guildInfo.name));
    setGuildWeeklyScore(guildInfo.point_weekly);
    setGuildTotalScore(guildInfo.point);
  }

  private void setBackground(bool isMyGuild)
  {
    m_imageBackground.EnableSprite(isMyGuild ? m_spriteIsMeBackground : m_spriteDefaultBackground);
  }

  private void setRank(long rank)
  {
    m_textRank.text = rank.ToString();
    m_textRankShadow.text = rank.ToString();
  }

  private void setGuildEmblem(Sprite sprite)
  {
    m_imageEmblemIcon.EnableSprite(sprite);
  }

  private void setGuildName(string name)
  {
    m_textGuildName.text = name;
    m_textGuildNameShadow.text = name;
  }

  private void setGuildWeeklyScore(uint score)
  {
    // Builds the localized weekly label, a colon, the raw point count, and the localized unit
    // suffix, with the unit appended directly after the number and no space.
    m_textWeeklyScore.text = string.Format("{0} : {1}{2}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_weekly"),
                              score, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_scoreunit"));
  }

  private void setGuildTotalScore(uint score)
  {
    m_textTotalScore.text = string.Format("{0} : {1}{2}", TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_total"),
                          score, TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("static_scoreunit"));
  }
}
