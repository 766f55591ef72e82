/*
 * Floating damage text that follows a target object and plays an Animator state named after an
 * AnimationType value. Initialize must run before any other call, because it caches the text,
 * follower and animator and then hides the object. Play shows the object again.
 */
using PelbeLor.Library;
using UnityEngine;
using TMPro;

public class UIDamageText : MonoBehaviour
{
    public enum AnimationType
    {
        Basic,
        Stretch_Y,
        Count
    }

    private TextMeshProUGUI m_text;
    private UIFollowObject m_followObject;
    private Animator m_animator;

    public void Initialize()
    {
        m_text = transform.FindChild("Text").GetComponent<TextMeshProUGUI>();
        m_followObject = GetComponent<UIFollowObject>();
        m_animator = m_text.GetComponent<Animator>();

        gameObject.SetActive(false);
    }

    public void SetTarget(GameObject target, Vector3 adjustPosition, bool alwaysFollow = false)
    {
        m_followObject.SetTarget(target, adjustPosition, alwaysFollow);

        // Without continuous following, the text is placed once at the target's current position
        // and stays there.
        if (!alwaysFollow)
        {
            m_followObject.Follow();
        }
    }

    public void DrawDamageText(string text, int fontSize = 30)
    {
        m_text.text = text;
    }

    public void Play(AnimationType animationType = AnimationType.Basic, float speed = 1)
    {
        gameObject.SetActive(true);
        m_animator.speed = speed;
        // The state name is the enum member's name, such as "Basic" or "Stretch_Y".
        m_animator.Play(animationType.ToString());
    }

    public void MoveUp()
    {
    }

    private System.Collections.IEnumerator MoveUpCoroutine()
    {
        Transform tr = transform;
        float moveUpSpeed = 3f;

        while (true)
        {
            tr.LocalPositionSetY(tr.localPosition.y + Time.deltaTime * moveUpSpeed * m_animator.speed * Time.timeScale);
            yield return null;
        }
    }

    /// <summary>
    /// Hides the object, which ends the text's display until Play is called again.
    /// </summary>
    public void EndAnimation()
    {
        gameObject.SetActive(false);
    }
}
