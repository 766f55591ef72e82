/*
 * Keeps one character's data id and table row, shows its name, and switches two overlays: the
 * disable cover together with the description text, and the selection frame. Initialize puts the
 * slot back to unselected and enabled. Callers set the note's text and colour separately with
 * SetDescriptionText, and it shows only after DisableSlot.
 */
using UnityEngine;
using UnityEngine.UI;
using WelriMex.Logic;
using PelbeLor.Library;

/// <summary>
/// One character in the selection list: its name, a note when it can't be chosen (greyed out),
/// and a frame while it is the selected one.
/// </summary>
public class UICharacterSelectionCharacterSlot : MonoBehaviour
{
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textDescription;
    [SerializeField]
    private GameObject m_objectDisable;
    [SerializeField]
    private GameObject m_objectSelected;

    private int m_dataId;
    private CharacterData m_data;

    public bool IsSelected
    {
        // There is no separate flag: the frame's own activeSelf is the selected state, so the two
        // can never disagree.
        get { return m_objectSelected.activeSelf; }
        set { m_objectSelected.SetActive(value); }
    }

    public void Initialize()
    {
        IsSelected = false;
        EnableSlot();
    }

    public void SetCharacterData(int dataId, CharacterData data)
    {
        m_dataId = dataId;
        m_data = data;
        // The data's name is a string-bag key, not display text.
        m_textName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(data.name);
    }

    public int GetDataId()
    {
        return m_dataId;
    }

    public CharacterData GetData()
    {
        return m_data;
    }

    public void SetDescriptionText(string text, Color color)
    {
        m_textDescription.text = text;
        m_textDescription.color = color;
    }

    public void EnableSlot()
    {
        m_objectDisable.SetActive(false);
        // The note hides along with the cover, so text already set stays in place but unseen until
        // DisableSlot shows it again.
        m_textDescription.gameObject.SetActive(false);
    }

    public void DisableSlot()
    {
        m_objectDisable.SetActive(true);
        m_textDescription.gameObject.SetActive(true);
    }
}
