using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A group of radio boxes: each box has an id and a checked mark, and only the current id's mark
/// shows.
/// </summary>
public class UIRadioBoxController : MonoBehaviour
{
    [SerializeField]
    private List<int> m_ids;

    [SerializeField]
    private List<GameObject> m_objectCheckedMarks;

    private int m_currentId;

    /// <summary>
    /// Starts on the first box.
    /// </summary>
    public void Initialize()
    {
        SetCurrentId(m_ids.Count > 0 ? m_ids[0] : 0);
    }

    public void SetCurrentId(int id)
    {
        m_currentId = id;

        for (int i = 0; i < m_objectCheckedMarks.Count && i < m_ids.Count; i++)
        {
            m_objectCheckedMarks[i].SetActive(m_ids[i] == m_currentId);
        }
    }
}
