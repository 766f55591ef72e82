/*
 * Drives one reward card on the betting screen. SetRewardGold resets the card to a hidden,
 * unselected state that holds a gold amount, and the owning view enables its button afterwards.
 * Selected fires the select callback and plays the selected clip. SetSelectedParent reparents the
 * card and reveals the amount. SelectDone tweens the card to the new parent's origin, enlarges it,
 * and ends in MoveCardToCenterDone, which reports the gold through the second callback.
 */
using UnityEngine;
using PelbeLor.Library;
using UnityEngine.UI;

public class UIBettingCard : MonoBehaviour
{
    [SerializeField]
    private Text m_textResult;
    [SerializeField]
    private Image m_imageCard;
    [SerializeField]
    private Button m_button;

    [SerializeField]
    private Animator m_animator;

    [SerializeField]
    private Transform m_defaultParent;
    [SerializeField]
    private Transform m_selectedParent;

    public bool IsInDeck
    {
        get; private set;
    }

    private int m_rewardGold;
    /// <summary>
    /// Both callbacks are stored by SetSelectDoneEvent and may be null; each call site checks for
    /// null before invoking.
    /// </summary>
    private System.Action m_selectDone;
    private System.Action<int> m_selectAnimationDone;

    private System.Action m_animationDone;

    public void SetRewardGold(int gold)
    {
        m_rewardGold = gold;

        // Resets everything a previous pick changed (animation, text visibility, parent, rotation
        // and scale) and leaves the button off until the view enables it.
        playAnimation(AnimationType.None);

        enableResultText(false);

        // The n0 format adds group separators and no decimals, so 12345 becomes 12,345 under an
        // English culture.
        setResultText(string.Format("{0}", gold.ToString("n0")));

        moveDefaultParent();

        setCardLocalEulerAngles(Vector3.zero);

        setCardLocalScale(Vector3.one);

        EnableButton(false);
    }

    void setResultText(string text)
    {
        m_textResult.text = text;
    }

    void enableResultText(bool enable)
    {
        m_textResult.enabled = enable;
    }

    void setCardLocalEulerAngles(Vector3 localEulerAngles)
    {
        m_imageCard.rectTransform.localEulerAngles = localEulerAngles;
        transform.localEulerAngles = localEulerAngles;
    }

    void setCardLocalScale(Vector3 localScale)
    {
        m_imageCard.rectTransform.localScale = localScale;
        transform.localScale = localScale;
    }

    public void SetSelectDoneEvent(System.Action selectDone, System.Action<int> selectAnimationDone)
    {
        m_selectDone = selectDone;
        m_selectAnimationDone = selectAnimationDone;
    }

    void moveDefaultParent()
    {
        transform.SetParent(m_defaultParent);
        transform.localPosition = Vector3.zero;
    }

    public void EnableButton(bool enable)
    {
        m_button.enabled = enable;
    }

    public void SetSelectedParent()
    {
        // SetParent keeps the world position here, so the card stays in place on screen until
        // SelectDone moves it to the new parent's local origin.
        transform.SetParent(m_selectedParent);

        enableResultText(true);
    }

    public void SelectDone()
    {
        // The move and the rotation both start after 0.5 s and end at 1 s; the scale to 1.2 starts
        // at 1 s and ends at 1.2 s.
        iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "delay", 0.5f, "time", 0.5f));

        iTween.RotateTo(gameObject, iTween.Hash("z", 0, "islocal", true, "delay", 0.5f, "time", 0.5f));
        // iTween calls the completion method by its name string, so renaming MoveCardToCenterDone
        // breaks this chain.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "islocal", true, "delay", 1f, "time", 0.2f, "oncompletetarget", gameObject, "oncomplete", "MoveCardToCenterDone"));
    }

    public void MoveCardToCenterDone()
    {
        if (null != m_selectAnimationDone)
        {
            m_selectAnimationDone(m_rewardGold);
        }
    }

    public void Selected()
    {
        if (null != m_selectDone)
        {
            m_selectDone();
        }

        playAnimation(AnimationType.Selected);
    }

    private void playAnimation(AnimationType type)
    {
        switch (type)
        {
            case AnimationType.None:
                // Layer 0 with normalized time 0 restarts the state from its first frame, even if
                // it is already playing.
                m_animator.Play("DefaultCard", 0, 0f);
                break;            
            case AnimationType.Selected:
                m_animator.Play("CardSelected", 0, 0f);
                break;
        }   
    }

    enum AnimationType
    {
        None,        
        Selected
    }
}
