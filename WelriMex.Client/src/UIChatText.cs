/*
 * Shows a chat message whose link elements are tinted a fixed link colour, and runs a stored
 * callback when a link index is clicked.
 */
using UnityEngine;
using System;

public class UIChatText : MonoBehaviour {

    [SerializeField]
    private TextWithEvents m_text;

    private Action[] m_actions;

    private Color m_linkCrossFadeColor = new Color(1f, 0f, 1f, 1f);

    public void Link(int index)
    {
        // SetMessage must have run first, because m_actions is only assigned there; an index past
        // the last action is ignored.
        if(m_actions.Length > index)
        {
            m_actions[index]();
        }
    }

    public void SetMessage(string message, params Action[] actions)
    {
        m_actions = actions;

        m_text.text = message;

        updateLinkTextColor();
    }

    private void updateLinkTextColor()
    {
        foreach (var links in m_text.linksList)
        {
            for (int i=0; i<links.Value.Count; i++)
            {
                links.Value[i].CrossFadeColor(m_linkCrossFadeColor, true, true, true);
            }
        }
    }
}
