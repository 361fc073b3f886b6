/*
 * Holds the player's equipment as one list, ordered by quality and then by level, both descending.
 * A full sync replaces and re-sorts the list. Single adds, removals and updates edit it in place.
 * The queries filter it by slot, uid, equip id or equipped state.
 */
using System.Collections.Generic;

/// <summary>
/// equipAllList is null until SetEquipmentData runs, so every member that reads it needs that call
/// first.
/// </summary>
public class UIEquipDataMgr : PureSingleton<UIEquipDataMgr> {
    public int MaxCount {
        get {
            // The bag capacity comes from the current VIP configuration, not from the list.
            return PlayerData.playerVo.CurVipCfg.add_equbag_num;
        }
    }
    public List<Equipment> equipAllList {
        get;
        private set;
    }

    public List<Equipment> equipLibliryList { 
        get; 
        private set; 
    }

    public List<Equipment> NotEquipList {
        // Builds a new list on every access, so callers get a snapshot that later changes to
        // equipAllList do not update.
        get {  return equipAllList.FindAll(a => !a.isEquip); }
    }

    public void SetEquipmentData(List<Equipment> equipList) {
        equipAllList = equipList;
        // A null sync payload becomes an empty list, so later Find and Add calls still have a list
        // to work on.
        if (equipAllList == null)
        {
            equipAllList = new List<Equipment>();
        }
        // Sorts the passed list in place and keeps it. For example, entries (quality 3, lv 9),
        // (quality 5, lv 2) and (quality 5, lv 7) end up in the order 5/7, 5/2, 3/9.
        equipAllList.Sort((a, b) =>
        {
            if (a.EquipCfg.quality != b.EquipCfg.quality)
            {
                return (int)b.EquipCfg.quality - (int)a.EquipCfg.quality;
            }

            return b.lv - a.lv;
        });
    }

    public void AddItem(Equipment EquipmentVo)
    {
        // Appends without re-sorting, so an added item sits at the end until the next full sync or
        // ChangeEquip.
        equipAllList.Add(EquipmentVo);
    }

    public void RemoveItem(string equipmentUid)
    {
        // An unknown uid makes Find return null, so Remove is asked to drop null.
        equipAllList.Remove((equipAllList.Find(vo => vo.uid == equipmentUid)));
    }

    internal List<Equipment> GetByTypeList(EEquipSlot eUIEquipSlot)
    {
        // Also stores the filtered result in equipLibliryList, so that property reflects the most
        // recent slot query.
        return equipLibliryList = equipAllList.FindAll(a => a.slot == eUIEquipSlot);
    }

    internal Equipment GetEquipment(string equipmentUid)
    {
        return equipAllList.Find( a=> a.uid == equipmentUid);
    }

    internal int GetItemCount(int equipId)
    {
        return equipAllList.FindAll(a => a.equipId == equipId).Count;
    }

    internal void ChangeEquip(Equipment equip)
    {
        // Drops the old copy first so the updated equipment is not listed twice.
        equipAllList.RemoveAll(a => a.uid == equip.uid);

        // Finds the first entry that the sort order would place after equip. With list 5/10, 5/3,
        // 3/7 and equip 5/5, index 1 matches, so equip goes before 5/3. On a level tie it goes
        // before the existing entry.
        int index = equipAllList.FindIndex(a => (int)a.EquipCfg.quality < (int)equip.EquipCfg.quality || (a.EquipCfg.quality == equip.EquipCfg.quality) && a.lv <= equip.lv);
        if (index == -1)
        {
            equipAllList.Add(equip);
        }
        else
        {
            equipAllList.Insert(index, equip);
        }
    }
}
