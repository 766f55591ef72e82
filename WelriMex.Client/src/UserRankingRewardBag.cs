/*
 * Sends ranking reward check and claim requests and caches each check result by ranking type. A
 * claim depends on an earlier check for the same type, because the claim's success handler writes
 * into the cached check result. Both requests show the loading indicator until a reply or an error
 * arrives, and report the outcome through a string callback.
 */
using System;
using System.Collections.Generic;
using DCClient.Data;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;
using PelbeLor.Library;

/// <summary>
/// Latest ranking reward check result for each ranking type. IsChecked becomes true once any result
/// is stored.
/// </summary>
public class UserRankingRewardBag
{
    public Dictionary<RankingType, RankingRewardCheckResult> RankingRewardCheckResultDict;

    public UserRankingRewardBag()
    {
        RankingRewardCheckResultDict = new Dictionary<RankingType, RankingRewardCheckResult>();
    }

    public void Clear()
    {
        RankingRewardCheckResultDict.Clear();
    }

    public bool IsChecked
    {
        // Storing a result for one type makes this true, even if other ranking types were never
        // checked.
        get { return RankingRewardCheckResultDict.Count > 0; }
    }

    public void RequestRankingRewardCheck(RankingType rankingType, Action<string> taskDone)
    {
        UIIndicator.Display(true);
        RankingRewardCheckRequest request = new RankingRewardCheckRequest();
        request.rankingType = (uint)rankingType;
        TMonoSingleton<NetworkManager>.Instance.RequestMessage<RankingRewardCheckRequest, RankingRewardCheckResult>(request, (result) =>
        {
            // A repeated check for the same type overwrites the earlier result instead of throwing
            // on a duplicate key.
            if (RankingRewardCheckResultDict.ContainsKey(rankingType))
                RankingRewardCheckResultDict[rankingType] = result;
            else
                RankingRewardCheckResultDict.Add(rankingType, result);

            // An empty string marks success, while the error path passes error.ToString().
            taskDone(string.Empty);

            UIIndicator.Display(false);
        }, (error) =>
        {
            taskDone(error.ToString());
            UIIndicator.Display(false);
        });
    }

    public void RequestRankingReward(RankingType rankingType, Action<string, int> taskDone)
    {
        UIIndicator.Display(true);
        RankingRewardRequest request = new RankingRewardRequest();
        request.rankingType = (uint)rankingType;
        TMonoSingleton<NetworkManager>.Instance.RequestMessage<RankingRewardRequest, RankingRewardResult>(request, (result) =>
        {
            // Requires a prior RequestRankingRewardCheck for this type; without it the lookup
            // throws inside the success callback.
            RankingRewardCheckResultDict[rankingType].isAvailable = false;
            // On success the reward package id is returned with the empty string, and on failure
            // the id passed is 0.
            taskDone(string.Empty, result.rewardPackageId);
            UIIndicator.Display(false);
        }, (error) =>
        {
            taskDone(error.ToString(), 0);
            UIIndicator.Display(false);
        });
    }
}
