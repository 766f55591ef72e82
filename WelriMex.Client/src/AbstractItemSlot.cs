/// <summary>
/// Shows an item's description popup when its slot is clicked, using the id that each subclass
/// supplies, but only if that id has an entry in the item data dictionary.
/// </summary>
public abstract class AbstractItemSlot : UnityEngine.MonoBehaviour, UnityEngine.EventSystems.IEventSystemHandler, UnityEngine.EventSystems.IPointerClickHandler, IUIItemSlot
{
    public abstract int GetCurrentItemId();

    void UnityEngine.EventSystems.IPointerClickHandler.OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        var itemId = GetCurrentItemId();
        // Ids with no entry in the dictionary are ignored, so the click opens no popup.
        if (PelbeLor.Library.TMonoSingleton<LogicDataManager>.Instance.ItemDataStorage.ItemDataDict.ContainsKey(itemId))
        {
            PelbeLor.Library.TMonoSingleton<UIManager>.Instance.PopupController.DisplayMaterialItemDescription(itemId);
        }
    }
}
