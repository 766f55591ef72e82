/*
 * Base for ranking rows: two setters store a player info and a ranking info that subclasses can
 * read.
 */
using WelriMex.Logic;

public class RankingData
{
    protected PlayerInfo playerInfo;
    protected RankingInfo rankingInfo;

    public void SetPlayerInfo(PlayerInfo playerInfo)
    {
        this.playerInfo = playerInfo;
    }

    public void SetRankingInfo(RankingInfo rankingInfo)
    {
        this.rankingInfo = rankingInfo;
    }
}
