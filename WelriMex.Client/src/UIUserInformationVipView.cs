/*
 * Shows the user's VIP level with progress toward the next level, and separately lets the player
 * page through any level's requirement and benefits. SetUserVipLevel writes the level text and
 * fills the slider using the next level's charge, or 0 when no next level exists. SetVipData
 * stores the browsed level and sets the title, requirement text, previous/next buttons and benefit
 * list. It then scrolls to the top. The before/next click handlers call SetVipData with the stored
 * level minus or plus one. Benefit UI objects are pooled and reused between levels.
 */
using WelriMex.Logic;
using PelbeLor.Library;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIUserInformationVipView : MonoBehaviour
{
    [SerializeField] private Text m_textVipLevel;
    [SerializeField] private Text m_textVipLevelShadow;
    [SerializeField] private Text m_textVipRequirePointCount;
    [SerializeField] private Text m_textVipRequirePointCountShadow;
    [SerializeField] private Slider m_sliderVipRequirePoint;
    [SerializeField] private Text m_textVipLevelBenefitTitle;
    [SerializeField] private Text m_textVipRequirePointDescription;
    [SerializeField] private Text m_textBeforeVipLevel;
    [SerializeField] private GameObject m_beforeButtonObject;
    [SerializeField] private Text m_textNextVipLevel;
    [SerializeField] private GameObject m_nextButtonObject;
    [SerializeField] private ScrollRect m_scrollRect;
    [SerializeField] private GameObject m_benefitUIObject;

    /// <summary>
    /// Level currently being browsed by SetVipData; the before/next clicks step from it,
    /// independent of the user's actual level.
    /// </summary>
    private int m_currentVipLevel = 0;
    private List<UIBenefit> m_benefitUIList = new List<UIBenefit>();

    public void SetUserVipLevel(int level, int currentPoint)
    {
        // The level must be a key in VipDataDict, or the indexer throws.
        VipData vipData = LogicDataManager.Instance.VipDataStorage.VipDataDict[level];
        // The next level's entry supplies the progress target; at the top level there is none, so
        // this is null.
        VipData requireVipData = LogicDataManager.Instance.VipDataStorage.VipDataDict.ContainsKey(level + 1) ? LogicDataManager.Instance.VipDataStorage.VipDataDict[level + 1] : null;

        setUserVipLevelText(level);
        // E.g. at level 2 with 150 points, where level 3 has charge 500, the slider gets 0.3 and
        // the text reads "150/500".
        setRequireVipPoint(currentPoint, requireVipData != null ? requireVipData.charge : 0);
    }

    private void setUserVipLevelText(int level)
    {
        m_textVipLevel.text = level.ToString();
        m_textVipLevelShadow.text = level.ToString();
    }

    private void setRequireVipPoint(int currentPoint, int requirePoint)
    {
        // The float casts avoid integer division, which would give 0 for any currentPoint below
        // requirePoint; 150/500 gives 0.3.
        m_sliderVipRequirePoint.value = (float)currentPoint / (float)requirePoint;
        string sliderValue = string.Format("{0}/{1}", currentPoint, requirePoint);
        m_textVipRequirePointCount.text = sliderValue;
        m_textVipRequirePointCountShadow.text = sliderValue;
    }

    public void SetVipData(int level)
    {
        m_currentVipLevel = level;
        int maxVipLevel = LogicDataManager.Instance.VipDataStorage.MaxVipLevel;
        VipData vipData = LogicDataManager.Instance.VipDataStorage.VipDataDict[level];

        setBenefitTitle(level);
        // Uses the browsed level's own charge, whereas the progress bar uses the next level's
        // charge.
        setVipRequirePointDescription(vipData.charge);
        setBeforeVipLevelButton(level);
        setNextVipLevelButton(level, maxVipLevel);
        setBenefitList(vipData.benefitData);

        // In Unity's ScrollRect, a vertical normalized position of 1 is the top of the list.
        m_scrollRect.verticalNormalizedPosition = 1f;
    }

    private void setBenefitTitle(int currentVipLevel)
    {
        // The localized format string receives the level as {0}.
        m_textVipLevelBenefitTitle.text = string.Format(LogicDataManager.Instance.StringBagStorage.GetString("userinformation_vipbenefittitle"), currentVipLevel);
    }

    private void setVipRequirePointDescription(int requirePoint)
    {
        m_textVipRequirePointDescription.text = string.Format(LogicDataManager.Instance.StringBagStorage.GetString("userinformation_viprequirepoint"), requirePoint);
    }

    private void setBeforeVipLevelButton(int currentVipLevel)
    {
        // Hidden at level 0, so the before button cannot lead below level 0.
        m_beforeButtonObject.SetActive(currentVipLevel > 0);
        m_textBeforeVipLevel.text = (currentVipLevel - 1).ToString();
    }

    private void setNextVipLevelButton(int currentVipLevel, int maxVipLevel)
    {
        // Hidden at MaxVipLevel, so browsing cannot step past the last level.
        m_nextButtonObject.SetActive(currentVipLevel < maxVipLevel);
        m_textNextVipLevel.text = (currentVipLevel + 1).ToString();
    }

    private void setBenefitList(Dictionary<int, VipBenefitData> benefitDict)
    {
        // Grows the pool to the number of benefit entries; the pool never shrinks.
        generateRequireBenefitUIs(benefitDict.Count - m_benefitUIList.Count);

        int index = 0;
        foreach (KeyValuePair<int, VipBenefitData> pair in benefitDict)
        {
            // Slots keep dictionary order, but entries with benefit_value of zero or less are
            // hidden; e.g. values 10, 0, 5 show slots 0 and 2 and hide slot 1.
            if (index < benefitDict.Count &&
                pair.Value.benefit_value > 0)
            {
                m_benefitUIList[index].SetBenefit(pair.Value);
                m_benefitUIList[index].Display(true);
            }
            else
            {
                m_benefitUIList[index].Display(false);
            }
            
            index++;
        }
    }

    private void generateRequireBenefitUIs(int requireCount)
    {
        for(int index = 0; index < requireCount; index++)
        {
            // Created under the scroll content so the benefits scroll with the list.
            m_benefitUIList.Add(InstantiationHelper.Instantiate<UIBenefit>(m_benefitUIObject, m_scrollRect.content));
        }
    }

    public void OnClickBeforeVipLevelButton()
    {
        SetVipData(m_currentVipLevel - 1);
    }

    public void OnClickNextVipLevelButton()
    {
        SetVipData(m_currentVipLevel + 1);
    }
}
