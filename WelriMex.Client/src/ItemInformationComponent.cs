/*
 * Holds a serialized item slot and, when the slot is clicked, reads that slot's current item id.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library;

public class ItemInformationComponent : MonoBehaviour {
    [SerializeField]
    private AbstractItemSlot m_slot;

    [SerializeField]
    private bool m_useGoNowButton = true;

    public void OnClickSlot() {
        int itemId = m_slot.GetCurrentItemId();
    }
}
