/*
 * Shows a boss-appearance banner. A caller sets the displayed name with SetName, then calls Play,
 * which sounds the boss alert and starts one of two Animator states. GetImageBaseObject hands out
 * the banner's image root so callers can place content under it.
 */
using UnityEngine;
using UnityEngine.UI;

using PelbeLor.Library;

public class BossIn : MonoBehaviour {

    /// <summary>
    /// A monster's appear_effect: 1 and 3 play this banner, 2 is the dragon's own entrance.
    /// </summary>
    public enum EffectType
    {
        None = 0,
        Effect01 = 1,
        Effect02 = 2,
        Effect03 = 3,
    }

    #region UNityInspector Property

    [SerializeField]    
    Animator            m_animator;

    [SerializeField]
    Text                m_name;

    [SerializeField]
    GameObject          m_baseImageObject;

    #endregion

    #region Method

    public void Play(EffectType appearType)
    {
        Play((int)appearType);
    }

    /// <summary>
    /// Both overloads end here. The alert SFX plays before the animation on every call, so each
    /// call to Play sounds the alert again.
    /// </summary>
    public void Play(int appearType)
    {
        SoundManager.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(InGameAudioClipType.fx_boss_alert));

        // Only value 3 selects "Boss_In". Every other value, including 0, 1 and 2, falls through
        // to "Boss_In_Sub".
        if (appearType == 3)
            m_animator.Play("Boss_In");
        else
            m_animator.Play("Boss_In_Sub");

    }

    public void SetName(string name)
    {
        m_name.text         = name;
    }

    public GameObject GetImageBaseObject()
    {
        return m_baseImageObject;
    }

    #endregion
}
