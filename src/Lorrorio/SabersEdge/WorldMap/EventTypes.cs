/*
 * Declares concrete UnityEvent subclasses, one per payload type, that UI components expose for
 * weapon type and rarity filtering, upgrade material slot updates and clicks, weapon and inventory
 * item clicks, and character card selection.
 */
namespace Lorrorio.SabersEdge.WorldMap
{
    using Lorrorio.SabersEdge.Data;
    using UnityEngine.Events;

    public class WeaponTypeFilteredEvent : UnityEvent<WeaponType> {}

    public class RarityFilteredEvent : UnityEvent<RarityLevel> {}

    public class MaterialSlotUpdatedEvent : UnityEvent<UIUpgradeMaterialSlotComponent> {}

    public class MaterialSlotClickedEvent : UnityEvent<UIUpgradeMaterialSlotComponent> { }

    public class WeaponItemClickedEvent : UnityEvent<UIWeaponTypeListItemComponent> {}

    public class InventoryItemSelectedEvent : UnityEvent<UIInventoryListItemComponent> { }

    public class InspectionCharacterCardSelectedEvent : UnityEvent<Character, bool> { }

    public class PrefightCharacterCardClickedEvent : UnityEvent<Character> { }
}
