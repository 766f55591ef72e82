using UnityEngine;

/// <summary>
/// Keeps a UI element over a world object, offset by an adjustment: every frame while it always
/// follows, or once per Follow call.
/// </summary>
public class UIFollowObject : MonoBehaviour
{
    private GameObject m_target;
    private Vector3 m_adjustPos;
    private bool m_alwaysFollow;

    public void SetTarget(GameObject target, Vector3 adjustPos, bool alwaysFollow = false)
    {
        m_target = target;
        m_adjustPos = adjustPos;
        m_alwaysFollow = alwaysFollow;
        Follow();
    }

    public void SetAdjustPos(Vector3 adjustPos)
    {
        m_adjustPos = adjustPos;
    }

    public void Follow()
    {
        if (m_target != null)
        {
            transform.position = m_target.transform.position + m_adjustPos;
        }
    }

    public void Stop()
    {
        m_target = null;
        m_alwaysFollow = false;
    }

    void Update()
    {
        if (m_alwaysFollow)
        {
            Follow();
        }
    }
}
