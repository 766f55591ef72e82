/*
 * Holds the player's stacked items and equipment pieces. It also sends the equipment requests
 * (sell, enhance, buy slots) and, on each successful reply, mirrors the result locally in Gold,
 * Cash, the slot count and the two lists. Items are stacked per data id and typed by their
 * ItemData. Equipment is keyed by EquipmentId and ordered by a local sequence number. Both lists
 * take sequence numbers from one shared counter.
 */
using System;
using System.Collections.Generic;
using DCClient;
using DCClient.Data;
using WelriMex.Logic;
using WelriMex.Network;

public class UserItemBag
{
    private int m_sequence;

    public UserItemBag()
    {
        m_sequence = 0;

        Items = new List<ClientItem>();
        Equipments = new List<EquipmentItem>();
    }

    /// <summary>
    /// Pre-increments, so the first value handed out is 1. After 2147483645 the next result is 0,
    /// and counting then goes on from 1.
    /// </summary>
    private int GetNextSequence()
    {
        m_sequence = (m_sequence + 1) % 2147483646;
        return m_sequence;
    }

    #region 아이템
    #region properties

    public List<ClientItem> Items { private set; get; }

    public List<ClientItem> InventoryItems
    {
        // Lists only items whose data has show_inven equal to 1, building a new list on every
        // read.
        get { return Items.FindAll(item => item.Data.show_inven == 1); }
    }

    #endregion

    /// <summary>
    /// Appends as given with no stacking check; the ItemInfo overload is the one that merges by
    /// data id.
    /// </summary>
    public void AddItem(ClientItem clientItem)
    {
        Items.Add(clientItem);
    }

    /// <summary>
    /// If a stack with the same dataId exists, it takes the count and is returned. Otherwise
    /// ItemData.use picks the class: 2 gives a ConsumableItem, 3 a MaterialItem, and any other
    /// value a plain ClientItem built without the count. Returns null when the ItemData is missing.
    /// TutorialItem is overwritten on every call, even on an existing stack.
    /// </summary>
    public ClientItem AddItem(ItemInfo itemInfo, bool sendEvent = true, bool isTutorialItem = false)
    {
        ClientItem sameTypeItem = Items.Find(item => item.DataId == itemInfo.dataId);
        if (sameTypeItem != null)
        {
            sameTypeItem.AddCount((int) itemInfo.count);

            if (sendEvent)
            {
                sameTypeItem.IsNew = true;
                DCEvent.FireUpReceivedItemEvent(sameTypeItem);
            }

            sameTypeItem.TutorialItem = isTutorialItem;
            return sameTypeItem;
        }

        ItemData itemData = GetItemData((int) itemInfo.dataId);
        if (itemData == null)
        {
            return null;
        }

        ClientItem addingItem = null;

        if (itemData.use == 2)
        {
            addingItem = new ConsumableItem(GetNextSequence(), itemInfo.dataId, itemData, (int) itemInfo.count);
        }
        else if (itemData.use == 3)
        {
            addingItem = new MaterialItem(GetNextSequence(), itemInfo.dataId, itemData, (int) itemInfo.count);
        }
        else
        {
            addingItem = new ClientItem(GetNextSequence(), itemInfo.dataId, itemData);
        }

        AddItem(addingItem);

        if (sendEvent)
        {
            addingItem.IsNew = true;
            DCEvent.FireUpReceivedItemEvent(addingItem);
        }

        addingItem.TutorialItem = isTutorialItem;
        return addingItem;
    }

    public void RemoveItem(uint dataId, int count = -1)
    {
        RemoveItem((int) dataId, count);
    }

    /// <summary>
    /// A count above zero removes that many units; the default of -1, or 0, removes the whole
    /// entry.
    /// </summary>
    public void RemoveItem(int dataId, int count = -1)
    {
        ClientItem item = Items.Find(c => (int) c.DataId == dataId);
        if (count > 0)
        {
            RemoveItem(item, count);
        }
        else
        {
            RemoveItem(item);
        }
    }

    public void RemoveItem(ClientItem item)
    {
        Items.Remove(item);
    }

    /// <summary>
    /// A consumable calls Use once per unit and is removed when nothing remains. A material
    /// subtracts directly: 5 minus 3 leaves 2, while 5 minus 7 gives -2 and removes the entry. Any
    /// other item type is removed whole, whatever the count.
    /// </summary>
    public void RemoveItem(ClientItem item, int count)
    {
        if (item is ConsumableItem)
        {
            ConsumableItem csumItem = item as ConsumableItem;
            for (int i = 0; i < count; i++)
            {
                csumItem.Use();
            }

            if (!csumItem.IsRemaining())
            {
                Items.Remove(item);
            }
        }
        else if (item is MaterialItem)
        {
            MaterialItem materialItem = item as MaterialItem;
            materialItem.SetCount(item.Count - count);

            if (materialItem.Count <= 0)
            {
                Items.Remove(item);
            }
        }
        else
        {
            Items.Remove(item);
        }
    }

    public void RemoveAllItem()
    {
        Items.Clear();
    }

    /// <summary>
    /// An absent item is never enough, even for a count of 0.
    /// </summary>
    public bool EnoughItems(int dataId, int count)
    {
        bool isEnough = false;
        ClientItem clientItem = Items.Find(c => (int) c.DataId == dataId);

        if (clientItem != null)
        {
            isEnough = (clientItem.Count >= count);
        }

        return isEnough;
    }

    public int GetItemCount(int dataId)
    {
        ClientItem clientItem = Items.Find(item => (int) item.DataId == dataId);
        if (clientItem != null)
        {
            return clientItem.Count;
        }

        return 0;
    }

    /// <summary>
    /// For a missing id it shows a message through UIDescriptionText and returns null, so callers
    /// must check the result.
    /// </summary>
    public static ItemData GetItemData(int dataID)
    {
        if (LogicDataManager.Instance.ItemDataStorage.ItemDataDict.ContainsKey(dataID))
        {
            return LogicDataManager.Instance.ItemDataStorage.ItemDataDict[dataID];
        }
        else
        {
            UIDescriptionText.Instance.AddMessage(string.Format("Not find ItemData. [ID : {0}]", dataID));
            return null;
        }
    }

    /// <summary>
    /// Each tuple is a data id and a per-unit amount, multiplied by count: (1001, 3) with count 2
    /// needs 6 of id 1001. Tuples with id 0 are skipped, and an empty list counts as enough.
    /// </summary>
    public bool IsEnoughMaterials(List<Tuple<int, int>> materials, int count = 1)
    {
        bool isEnough = true;
        for (int n = 0; n < materials.Count; n++)
        {
            if ((materials[n].Item1 != 0) && (GetItemCount(materials[n].Item1) < materials[n].Item2 * count))
            {
                isEnough = false;
                break;
            }
        }

        return isEnough;
    }

    #endregion

    #region 장비

    #region properties

    public List<EquipmentItem> Equipments { private set; get; }

    public List<EquipmentItem> InventoryEquipments
    {
        // Leaves out equipped pieces and builds a new list on every read.
        get { return Equipments.FindAll(equipment => !equipment.Equipped); }
    }

    #endregion

    public EquipmentItem FindEquipment(ulong equipmentId)
    {
        return Equipments.Find(equipment => equipment.EquipmentId == equipmentId);
    }

    /// <summary>
    /// Appends without checking for existing ids and without sorting; each piece gets a fresh
    /// sequence.
    /// </summary>
    public void AddUserEquipments(List<EquipmentInfo> equipmentInfos)
    {
        for (int i = 0; i < equipmentInfos.Count; i++)
        {
            Equipments.Add(new EquipmentItem(GetNextSequence(), equipmentInfos[i]));
        }
    }

    public void AddAndUpdateEquipment(EquipmentInfo equipmentInfo)
    {
        // 교체
        EquipmentItem equipment = Equipments.Find(find => find.EquipmentId == equipmentInfo.equipId);
        int sequence = -1;
        if (equipment != null)
        {
            // Keeping the old sequence lets the sort below put the updated piece back where it
            // was. A new id gets the next sequence and normally sorts last.
            sequence = equipment.Sequence;
            RemoveEquipment(equipment);
        }

        Equipments.Add(new EquipmentItem(sequence == -1 ? GetNextSequence() : sequence, equipmentInfo));
        sortEquipments();
    }

    private void sortEquipments()
    {
        Equipments.Sort((equipment1, equipment2) => equipment1.Sequence.CompareTo(equipment2.Sequence));
    }

    public void RemoveEquipment(ulong equipmentId)
    {
        RemoveEquipment(FindEquipment(equipmentId));
    }

    public void RemoveEquipment(EquipmentItem equipment)
    {
        Equipments.Remove(equipment);
    }

    public void RemoveAllEquipments()
    {
        Equipments.Clear();
    }

    public void RequestSellEquipment(List<EquipmentItem> equipments, Action<string> taskDone)
    {
        UIIndicator.Display(true);

        EquipmentSellRequest sellRequest = new EquipmentSellRequest();
        sellRequest.equipIds = new List<ulong>();
        for (int i = 0; i < equipments.Count; i++)
        {
            sellRequest.equipIds.Add(equipments[i].EquipmentId);
        }

        // Gold and removal are applied locally only after the server accepts, adding each piece's
        // sell_price from its data.
        NetworkManager.Instance.RequestMessage(sellRequest,
            () =>
            {
                for (int i = 0; i < equipments.Count; i++)
                {
                    UserManager.Instance.Gold += equipments[i].EquipmentData.sell_price;
                    RemoveEquipment(equipments[i]);
                }

                taskDone.Invoke(string.Empty);
                UIIndicator.Display(false);
            },
            error =>
            {
                taskDone.Invoke(error.ToString());
                UIIndicator.Display(false);
            });
    }

    public void RequestLevelUpEquipment(EquipmentItem equipment, Action<EquipmentInfo> taskDone)
    {
        UIIndicator.Display(true);

        List<Tuple<int, int>> materials;
        int cost;
        // Materials and cost are read before the request, from the piece as it stands, and charged
        // only once the server accepts.
        equipment.GetEnhanceMaterials(out materials, out cost);

        EquipmentEnhanceRequest request = new EquipmentEnhanceRequest();
        request.equipId = equipment.EquipmentId;

        NetworkManager.Instance.RequestMessage
            <EquipmentEnhanceRequest, EquipmentEnhanceResult>(request,
                result =>
                {
                    GoogleAnalyticsLS.LogEvent("Action", "Monster", "ActionMonsterEquipEnhance");

                    UserManager.Instance.Gold -= cost;
                    for (int i = 0; i < materials.Count; i++)
                    {
                        if (materials[i].Item1 != 0)
                        {
                            // Uses the int overload with a positive count, so only that many units
                            // come off the stack.
                            RemoveItem((uint) materials[i].Item1, materials[i].Item2);
                        }
                    }

                    AddAndUpdateEquipment(result.enhancedEquip);

                    taskDone.Invoke(result.enhancedEquip);
                    UIIndicator.Display(false);
                },
                error =>
                {
                    // On failure this callback passes null instead of an error string.
                    taskDone.Invoke(null);
                    UIIndicator.Display(false);
                });
    }

    public void RequestPurchaseEquipmentSlots(int price, Action<string> taskDone)
    {
        UIIndicator.Display(true);

        EquipmentSlotAddRequest equipmentSlotAddRequest = new EquipmentSlotAddRequest();

        NetworkManager.Instance.RequestMessage(equipmentSlotAddRequest,
            () =>
            {
                // The caller supplies the price; the slot count grows by the configured
                // equipment_inventory_slot_increment.
                UserManager.Instance.Cash -= price;
                UserManager.Instance.UserProperty.equipmentSlot +=
                    LogicDataManager.Instance.GlobalValueDataStorage.GlobalValueData
                        .equipment_inventory_slot_increment;

                taskDone.Invoke(string.Empty);
                UIIndicator.Display(false);
            },
            error =>
            {
                taskDone.Invoke(error.ToString());
                UIIndicator.Display(false);
            });
    }
    #endregion
}
