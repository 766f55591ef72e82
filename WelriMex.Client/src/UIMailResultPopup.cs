using System.Collections.Generic;
using WelriMex.Logic;
using UnityEngine;

/// <summary>
/// Lists the rewards just taken from the mailbox, one slot each; slots beyond the rewards are
/// hidden. It opens as a popup of its own, or as the mailbox's result view through Display.
/// </summary>
public class UIMailResultPopup : UIPopupBase
{
    [SerializeField]
    private List<UIExplorationReward> m_rewards;

    /// <summary>
    /// Set when shown through Display, so closing hides the view instead of destroying it.
    /// </summary>
    private bool m_isView = false;

    public void DrawPopup(List<RewardInfo> rewards)
    {
        for (int i = 0; i < m_rewards.Count; i++)
        {
            if (i < rewards.Count)
            {
                m_rewards[i].SetRewardInfo(rewards[i]);
            }
            m_rewards[i].Display(i < rewards.Count);
        }
    }

    public void Display(bool display)
    {
        m_isView = true;
        gameObject.SetActive(display);
    }

    public void OkayButtonClicked()
    {
        if (m_isView)
        {
            Display(false);
        }
        else
        {
            buttonClickEvent(UIButtonEventIndex.Cancel);
        }
    }
}
