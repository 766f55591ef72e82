/*
 * Thin wrapper that passes character setup and visibility to its one CharacterSlot.
 */
using UnityEngine;

public class CharacterView : MonoBehaviour
{
    [SerializeField] private CharacterSlot m_characterSlot;

    public void SetCharacter(Creature character)
    {
        m_characterSlot.SetCharacter(character);
    }

    public CharacterSlot GetCharacterSlot()
    {
        return m_characterSlot;
    }

    public void Display(bool display)
    {
        if (display)
            m_characterSlot.Display(display);
        else
        {
            // DieCreature(false) shows the slot and refreshes its bars before the next call hides
            // it.
            m_characterSlot.DieCreature(false);
            m_characterSlot.Display(display);
        }
    }
}
