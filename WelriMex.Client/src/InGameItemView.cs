/*
 * Holds the respin item and exposes it as its base type; Display toggles the whole view.
 */
using UnityEngine;

public class InGameItemView : MonoBehaviour
{
    [SerializeField] private InGameItemRespin m_itemRespin;

    public InGameItemInfo GetItemRespin()
    {
        return m_itemRespin;
    }

    public void Reset()
    {
    }

    public void Display(bool display)
    {
        gameObject.SetActive(display);
    }


}
