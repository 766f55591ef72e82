/*
 * Text with an image that follows a target and replays the "Idle" animation from its start each
 * time it is shown. Initialize must run first, because it caches the components and hides the
 * object.
 */
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

public class UIInGameText : MonoBehaviour
{
    private Text m_text;
    private UIFollowObject m_followObject;
    private Animator m_animator;

    public void Initialize()
    {
        m_text = transform.FindChild("Image/Text").GetComponent<Text>();
        m_followObject = GetComponent<UIFollowObject>();
        m_animator = transform.FindChild("Image").GetComponent<Animator>();

        gameObject.SetActive(false);
    }

    public void SetTarget(GameObject target, Vector3 adjustPosition, bool alwaysFollow = false)
    {
        m_followObject.SetTarget(target, adjustPosition, alwaysFollow);

        // When following is not continuous, the text is placed once at the target's current
        // position.
        if (!alwaysFollow)
        {
            m_followObject.Follow();
        }
    }

    public void DrawText(string text)
    {
        m_text.text = text;
    }

    public void Play()
    {
        gameObject.SetActive(true);
        m_animator.Play("Idle", 0, 0f);
    }

    /// <summary>
    /// Hides the object until Play is called again.
    /// </summary>
    public void EndAnimation()
    {
        gameObject.SetActive(false);
    }
}
