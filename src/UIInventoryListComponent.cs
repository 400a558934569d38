/*
 * Builds a grid of gear cards for one weapon type, one card per configured rarity level, from
 * pooled prefabs, and keeps their quantities and selectable state in step with the upgrade panel's
 * material slots. PopulateGrid clears old cards, collects the gear list, spawns a card per entry,
 * applies the selection rules, then repositions the grid a frame later. Card selections are
 * re-raised through InventoryItemSelectedEvent. _gearData and _listItems are filled in the same
 * order and cleared together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.Unity.BuildTools;

public class UIInventoryListComponent : MonoBehaviour
{
    private const int MAX_FORGE_LEVEL = 4;

    public GameObject InventoryItemPrefab;

    [Header("Card Refresh Tweens")]
    public LeanTweenType CardScaleType = LeanTweenType.easeOutBack;
    public LeanTweenType CardScaleTypeInverse = LeanTweenType.easeInBack;

    [Header("UI References")]
    [SerializeField]
    private UIGrid _gridToPopulate;
    [SerializeField]
    private UIUpgradePanelComponent _upgradePanel;

    private List<Gear> _gearData = new List<Gear>();
    /// <summary>
    /// Holds the spawned cards in spawn order; ClearPanel returns them all to the pool.
    /// </summary>
    private List<UIInventoryListItemComponent> _listItems = new List<UIInventoryListItemComponent>();

    private InventoryItemSelectedEvent _inventoryItemSelected = new InventoryItemSelectedEvent();

    public InventoryItemSelectedEvent InventoryItemSelectedEvent
    {
        get { return _inventoryItemSelected; }
    }

    void OnDestroy()
    {
        // Cards go back to the pool, and outside listeners are dropped, when this list is
        // destroyed.
        ClearPanel();
        _inventoryItemSelected.RemoveAllListeners();
    }

    public void ClearPanel()
    {
        foreach (UIInventoryListItemComponent listItem in _listItems)
        {
            listItem.OnCardDespawned();

            // Despawn is skipped when the WorldUI pool is no longer registered; OnCardDespawned
            // and the list clearing still run.
            if(PathologicalGames.PoolManager.Pools.ContainsKey(Pools.WorldUI))
                PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(listItem.transform);
        }
        _gearData.Clear();
        _listItems.Clear();
    }

    public void PopulateGrid(WeaponType filter, RarityLevel targetLevel, int requiredCount)
    {
        // Clearing first stops cards and gear entries from an earlier population from piling up,
        // so each index into _gearData matches the card spawned for it.
        ClearPanel();

        AddGearCardsData(filter);
        for (int i = 0; i < _gearData.Count; i++)
        {
            SpawnListItem(i);
        }
        UpdateSelectionEnabled(targetLevel, requiredCount);

        // The coroutine runs through Task, so Reposition happens one frame after the cards were
        // spawned.
        new Task(DelayReposition());
    }

    private IEnumerator DelayReposition()
    {
        yield return null;
        _gridToPopulate.Reposition();

        //Hack attempt to fix the instant narrow cell heights issue
        _gridToPopulate.gameObject.SetActive(false);
        yield return null;
        _gridToPopulate.gameObject.SetActive(true);
    }

    private void AddGearCardsData(WeaponType filter)
    {
        var items = DataManager.Instance.CurrentPlayer.Inventory.GetGearOrderByAscending(filter);
        // With three configured rarity levels where the player owns items only of the second, the
        // list becomes a new Gear for the first, the first owned item of that level for the
        // second, and a new Gear for the third, in configuration order.
        foreach (RarityLevel level in DataManager.Instance.GameConfiguration.GearConfiguration.RarityLevels.Select(r => r.RarityLevel))
        {
            var existingItem = items.FirstOrDefault(g => g.RarityLevel == level);
            if (existingItem != null)
            {
                _gearData.Add(existingItem);
            }
            else
            {
                _gearData.Add(new Gear(filter, level, 0));
            }
        }
    }

    private void SpawnListItem(int gearIndex)
    {
        Gear data = _gearData[gearIndex];
        UIAtlas atlas = _upgradePanel.GetAtlas();

        // Each card comes from the WorldUI pool and is re-parented under the grid before Init; its
        // scale is then set to one, and DelayRefreshItem turns it off for one frame.
        Transform anItem = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(InventoryItemPrefab.transform);
        anItem.gameObject.SetActive(true);
        anItem.ReParent(_gridToPopulate.transform);

        UIInventoryListItemComponent itemComponent = anItem.GetComponent<UIInventoryListItemComponent>();
        _listItems.Add(itemComponent);
        itemComponent.Init(data, atlas);
        itemComponent.InventoryItemSelected.AddListener(OnInventoryItemSelected);


        itemComponent.transform.localScale = Vector3.one;

        new Task(DelayRefreshItem(itemComponent));
        
      
    }

    private void DespawnListItem(int index)
    {
        UIInventoryListItemComponent itemComponent = _listItems[index];

        itemComponent.transform.parent = PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform;
        itemComponent.gameObject.SetActive(false);
        itemComponent.OnCardDespawned();

        PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(itemComponent.transform);
        _listItems.Remove(itemComponent);
    }

    private void OnInventoryItemSelected(UIInventoryListItemComponent item)
    {
        _inventoryItemSelected.Invoke(item);
    }

    public void UpdateSelectionEnabled(RarityLevel targetRarity, int requiredCount)
    {
        // While the panel is forging, cards keep their current state.
        if (_upgradePanel.IsForging)
        {
            return;
        }

        bool full = IsFull();

        foreach (UIInventoryListItemComponent listItem in _listItems)
        {
            listItem.ResetItem();
            listItem.SetFull(full, targetRarity);
            // Each material slot holding the same item as this card lowers the card's quantity by
            // one, so two matching slots lower it by two. This runs after ResetItem and before
            // UpdateSelection, so the selection rules see the reduced quantity.
            foreach (UIUpgradeMaterialSlotComponent slot in _upgradePanel.MaterialSlots)
            {
                if (slot.ItemsMatch(listItem))
                {
                    listItem.DecrementQuantity();
                }
            }
            listItem.UpdateSelection(targetRarity, requiredCount);
        }
    }

    public void RefreshQuantities()
    {
        IEnumerable<GearItem> items = DataManager.Instance.CurrentPlayer.Inventory.GearItems;
        foreach (UIInventoryListItemComponent listItem in _listItems)
        {
            // Cards match inventory entries by weapon type id and rarity; a card with no matching
            // entry keeps its current quantity.
            GearItem item = items.FirstOrDefault(i =>
               {
                   return i.WeaponTypeId == listItem.Gear.WeaponType.Id &&
                       i.Rarity == listItem.Gear.RarityLevel;
               });
            if (item != null)
            {
                listItem.UpdateQuantity(item.Quantity);
            }
        }
    }

    private bool CanSelectItem(UIInventoryListItemComponent listItem)
    {
        if (listItem.Gear == null)
        {
            return false;
        }
        if (_upgradePanel.TargetSlot.HasMaterial || !IsFull())
        {
            return true;
        }
        return false;
    }

    private IEnumerator DelayRefreshItem(UIInventoryListItemComponent item)
    {
        item.gameObject.SetActive(false);
        yield return null;
        item.gameObject.SetActive(true);
    }

    private bool IsFull()
    {
        return _upgradePanel.IsFull();
    }
}
