using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One step of the guild attendance reward bar: the reward icon and amount, a mark once the
/// attendance reached the step, and a check once its reward was taken.
/// </summary>
public class UIGuildAttendanceRewardIcon : MonoBehaviour
{
    [SerializeField]
    private Image m_imageIcon;
    [SerializeField]
    private Text m_text;
    [SerializeField]
    private Text m_textShadow;
    [SerializeField]
    private GameObject m_objectReached;
    [SerializeField]
    private GameObject m_objectReceived;

    public Image GetImage()
    {
        return m_imageIcon;
    }

    public Text GetText()
    {
        return m_text;
    }

    public Text GetShadowText()
    {
        return m_textShadow;
    }

    /// <summary>
    /// canGetReward is false once today's reward was taken, so a reached step then shows as received.
    /// </summary>
    public void SetReward(bool isReached, bool canGetReward)
    {
        m_objectReached.SetActive(isReached && canGetReward);
        m_objectReceived.SetActive(isReached && !canGetReward);
    }
}
