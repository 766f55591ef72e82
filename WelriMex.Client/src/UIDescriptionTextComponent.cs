/*
 * Single message slot that writes the text and its shadow, restarts the "Play" animation and
 * brings the slot to the front. Its normalized playback time tells the pool which slot is furthest
 * along.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDescriptionTextComponent : MonoBehaviour {

    [SerializeField]
    private Animator m_animator;

    [SerializeField]
    private Text m_text;

    [SerializeField]
    private Text m_textShadow;

    public void Initialize()
    {
        // Starting at normalized time 1 leaves a fresh slot at the end of its animation, so the
        // pool treats it as finished.
        m_animator.Play("Play", 0, 1);
    }

    public void Play(string message)
    {
        setMessage(message);
        m_animator.enabled = true;
        m_animator.Play("Play", 0, 0);
        // Moving the slot to the last sibling draws the newest message above the older ones.
        transform.SetSiblingIndex(transform.parent.childCount - 1);
    }

    public float getPlaybackTime()
    {
        return m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
    }

    private void setMessage(string message)
    {
        m_text.text = message;
        m_textShadow.text = message;
    }

    /// <summary>
    /// Each text is updated only if it carries a FontChanger.
    /// </summary>
    public void ResetFontFiles()
    {
        FontChanger fntChanger = m_text.GetComponent<FontChanger>();

        if ( null != fntChanger )
        {
            fntChanger.UpdateFontFile();
            fntChanger.RepositionText();
        }

        FontChanger fntChangerForShadow = m_textShadow.GetComponent<FontChanger>();

        if ( null != fntChangerForShadow )
        {
            fntChangerForShadow.UpdateFontFile();
            fntChangerForShadow.RepositionText();
        }
    }
}
