/*
 * One infinite-battle ranking row: rank, nickname, cleared stage and deck, on top of RankingData.
 */
using System.Collections.Generic;

public class InfiniteBattleDungeonRankingData : RankingData
{
    public bool isMe;
    public int rank;
    public int cardDataId;
    public string nickname;
    public int clearedStage;
    public List<WelriMex.Logic.MonsterCardInfo> deck;
}
