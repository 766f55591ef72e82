/*
 * Holds the player's VIP benefits, one entry per benefit type, filled from server data and reduced
 * when a benefit is used. RequestVipData stores the VIP grade and merges the benefit list.
 * RequestUseVipBenefit takes one use off the local value only after the server accepts it. The
 * Attach methods read a benefit value as a percentage and add that share to gold or experience.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using WelriMex.Logic;
using PelbeLor.Library;

public class UserVipBag {

    /// <summary>
    /// AddAndUpdateBenefitInfo keeps at most one entry per benefitType here.
    /// </summary>
    private List<VipBenefitInfo> m_benefitInfos;

    public UserVipBag() {
        m_benefitInfos = new List<VipBenefitInfo>();
    }

    /// <summary>
    /// Merges and never clears, so a benefit type missing from the input keeps its old entry.
    /// </summary>
    public void SetBenefitInfos(List<VipBenefitInfo> benefitInfos) {
        for (int i = 0; i < benefitInfos.Count; ++i) {
            AddAndUpdateBenefitInfo(benefitInfos[i]);
        }
    }

    /// <summary>
    /// Copies lastcheck and value into the existing object rather than replacing it. A reference
    /// returned earlier by GetBenefitInfo therefore sees the new values.
    /// </summary>
    public void AddAndUpdateBenefitInfo(VipBenefitInfo benefitInfo) {
        VipBenefitInfo hadBenefitInfo = m_benefitInfos.Find(info => {
            return (info.benefitType== benefitInfo.benefitType);
        });

        if (hadBenefitInfo == null) {
            m_benefitInfos.Add(benefitInfo);
        } else {
            hadBenefitInfo.lastcheck = benefitInfo.lastcheck;
            hadBenefitInfo.value = benefitInfo.value;
        }
    }

    /// <summary>
    /// An absent benefit counts as 0, so the Attach methods add no bonus for it.
    /// </summary>
    public int GetBenefitValue(VipBenefitType benefitType) {
        int benefitTypeIndex = (int)benefitType;
        VipBenefitInfo hadBenefitInfo = m_benefitInfos.Find(info => {
            return info.benefitType == benefitTypeIndex;
        });

        if (hadBenefitInfo != null) {
            return (int)hadBenefitInfo.value;
        }
        return 0;
    }

    public VipBenefitInfo GetBenefitInfo(VipBenefitType benefitType) {
        int benefitTypeIndex = (int)benefitType;
        return m_benefitInfos.Find(info => {
            return info.benefitType == benefitTypeIndex;
        });
    }

    /// <summary>
    /// Does nothing if the benefit type has no entry.
    /// </summary>
    public void UseBenefit(VipBenefitType benefitType, int count) {
        int benefitTypeIndex = (int)benefitType;
        VipBenefitInfo hadBenefitInfo = m_benefitInfos.Find(info => {
            return info.benefitType == benefitTypeIndex;
        });
        if (hadBenefitInfo != null) {
            hadBenefitInfo.value -= (uint)count;
        }
    }

    public void RequestVipData(Action<string> taskDone) {
        UIIndicator.Display(true, true);
        VipDataRequest requestInfo = new VipDataRequest();

        NetworkManager.Instance.RequestMessage<VipDataRequest, VipDataResult>(requestInfo,
            vipDataResult => {

                // The grade is set before the benefits are merged, and both happen before taskDone
                // reports success.
                UserManager.Instance.VIP = (int)vipDataResult.grade;
                this.SetBenefitInfos(vipDataResult.vipInfos);

                taskDone.Invoke(string.Empty);
                UIIndicator.Display(false, true);
            },
            error => {
                taskDone.Invoke(error.ToString());
                UIIndicator.Display(false, true);
            });
    }
    
    public void RequestUseVipBenefit(VipBenefitType benefitType, Action<string> taskDone) {
        UIIndicator.Display(true, true);
        VipBenefitUseRequest requestInfo = new VipBenefitUseRequest();
        requestInfo.benefitType = (uint)benefitType;

        NetworkManager.Instance.RequestMessage<VipBenefitUseRequest>(requestInfo,
            () => {
                // Takes off one use locally to match the use the server just accepted.
                this.UseBenefit(benefitType, 1);
                taskDone.Invoke(string.Empty);
                UIIndicator.Display(false, true);
            },
            error => {
                taskDone.Invoke(error.ToString());
                UIIndicator.Display(false, true);
            });
    }

    public RewardResultInfo AttachGoldBuyBonus(RewardResultInfo rewardResultInfo) {
        // The benefit is a percentage and the result is truncated. Example: 1000 gold with a value
        // of 15 gives a bonus of 150.
        int bonus = ( int)(rewardResultInfo.gold * (GetBenefitValue(VipBenefitType.kGoldBuyBonus) * 0.01f));

        rewardResultInfo.gold += bonus;

        // The same bonus goes into the user's gold total, when one is attached, so it matches the
        // reward.
        if (rewardResultInfo.userInfo != null) {
            rewardResultInfo.userInfo.gold += (ulong)bonus;
        }

        return rewardResultInfo;
    }

    public int AttachMonsterCardExpBonus(int exp) {
        // Example: 250 exp with a value of 10 gives 275. Truncation means 9 exp at 10% gets no
        // bonus.
        int bonus = ( int)(exp * (GetBenefitValue(VipBenefitType.kExpBonus) * 0.01f));
        return exp + bonus;
    }
}
