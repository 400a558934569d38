/*
 * Builds lists of UI attribute views for a character: its traits, up to four offensive skill
 * types, active buffs, nonzero combat stats and single skin or buff views. Every view comes from
 * SpawnView, which uses the WorldUI pool if it is registered, otherwise the InGameUI pool,
 * otherwise a plain instantiation. DespawnAttributeViews checks for pools in the same order, so a
 * list goes back the same way only while the same pools are registered as when it was spawned. The
 * combined methods return views in spawn order, and the caller keeps the list until it hands it
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

public static class AttributeSpawner
{
    /// <summary>
    /// Views come out in this order: current traits as unlocked, then future traits as locked (only
    /// when showLockedTraits is set), then the offensive skill views.
    /// </summary>
    public static List<UICharacterAttributeComponent> SpawnAttributeViews(Character character , UICharacterAttributeComponent prefab , bool showLockedTraits)
    {
        List<UICharacterAttributeComponent> attributeComponents = SpawnTraitsAttributes(character, character.CurrentTraits, prefab, true , false);
        if (showLockedTraits)
        {
            // Future traits are passed unlocked = false and showIfLocked = true, so they appear in
            // their locked state instead of being hidden.
            attributeComponents.AddRange(SpawnTraitsAttributes(character, character.FutureTraits, prefab, false , true));
        }

        attributeComponents.AddRange(SpawnOffensiveSkillsAttributes(character, prefab));
        
        return attributeComponents;
    }

    /// <summary>
    /// Overload for a character in play: it never shows future traits, but it appends the
    /// component's active buffs after the skill views.
    /// </summary>
    public static List<UICharacterAttributeComponent> SpawnAttributeViews(CharacterComponent characterComponent, UICharacterAttributeComponent prefab)
    {
        List<UICharacterAttributeComponent> attributeComponents = SpawnTraitsAttributes(characterComponent.Character, characterComponent.Character.CurrentTraits, prefab , true , false);
        attributeComponents.AddRange(SpawnOffensiveSkillsAttributes(characterComponent.Character, prefab));
        attributeComponents.AddRange(SpawnBuffAttributes(characterComponent, prefab));

        return attributeComponents;
    }

    /// <summary>
    /// Checks four ability types in a fixed order (melee, ranged, special, faction) and takes only
    /// the first tile of each type. A type with no tile adds no view, so the list holds zero to
    /// four entries. Each view is initialised with the character's level for that type.
    /// </summary>
    public static List<UICharacterAttributeComponent> SpawnOffensiveSkillsAttributes(Character character , UICharacterAttributeComponent prefab)
    {
        List<UICharacterAttributeComponent> attributeComponents = new List<UICharacterAttributeComponent>();
        TileWeight tileWeight = character.OffensiveSkills.TileDistribution.FirstOrDefault(t => t.Type.AbilityType == AbilityType.AttackMelee);
        if (tileWeight != null)
        {
            UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
            attributeComponent.Init(tileWeight.Type , character, character.MeleeSkillLevel);
            attributeComponents.Add(attributeComponent);
        }

        tileWeight = character.OffensiveSkills.TileDistribution.FirstOrDefault(t => t.Type.AbilityType == AbilityType.AttackRanged);
        if (tileWeight != null)
        {
            UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
            attributeComponent.Init(tileWeight.Type, character, character.RangedSkillLevel);
            attributeComponents.Add(attributeComponent);
        }

        tileWeight = character.OffensiveSkills.TileDistribution.FirstOrDefault(t => t.Type.AbilityType == AbilityType.Special);
        if (tileWeight != null)
        {
            UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
            attributeComponent.Init(tileWeight.Type, character, character.SpecialSkillLevel);
            attributeComponents.Add(attributeComponent);
        }

        tileWeight = character.OffensiveSkills.TileDistribution.FirstOrDefault(t => t.Type.AbilityType == AbilityType.Faction);
        if (tileWeight != null)
        {
            UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
            attributeComponent.Init(tileWeight.Type, character, character.FactionSkillLevel);
            attributeComponents.Add(attributeComponent);
        }

        return attributeComponents;
    }

    public static List<UICharacterAttributeComponent> SpawnTraitsAttributes(Character character  , List<Skill> traits, UICharacterAttributeComponent prefab , bool unlocked , bool showIfLocked)
    {
        List<UICharacterAttributeComponent> attributeComponents = new List<UICharacterAttributeComponent>();
        foreach (var trait in traits)
        {
            UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
            // Every trait view gets a fixed level of 1, whatever the character's actual level.
            attributeComponent.InitTrait(character , trait , 1 , unlocked , showIfLocked);
            attributeComponents.Add(attributeComponent);
        }

        return attributeComponents;
    }

    public static List<UICharacterAttributeComponent> SpawnBuffAttributes(CharacterComponent characterComponent, UICharacterAttributeComponent prefab)
    {
        List<UICharacterAttributeComponent> attributeComponents = new List<UICharacterAttributeComponent>();
        foreach (var buff in characterComponent.BuffHandler.ActiveBuffs)
        {
            UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
            attributeComponent.Init(buff);
            attributeComponents.Add(attributeComponent);
        }

        return attributeComponents;
    }

    public static List<UICharacterAttributeComponent> SpawnCombatStatsAttributes(Character character, CombatStats combatStats, UICharacterAttributeComponent prefab)
    {
        List<UICharacterAttributeComponent> attributeComponents = new List<UICharacterAttributeComponent>();
        foreach (var statValue in combatStats.GetDisplayStatValues())
        {
            // Stats equal to zero are skipped; any nonzero value, negative ones included, gets a
            // view.
            if (statValue.Value != 0)
            {
                UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
                attributeComponent.Init(character, statValue.StatsType, statValue.Value);
                attributeComponents.Add(attributeComponent);
            }
        }

        return attributeComponents;
    }

    /// <summary>
    /// Returns one view that is not added to any list, so the caller has to track it for
    /// despawning.
    /// </summary>
    public static UICharacterAttributeComponent SpawnCharacterSkinAttribute(Character character , Lorrorio.SabersEdge.Data.CharacterSkin characterSkin , bool showIfLocked, UICharacterAttributeComponent prefab)
    {
        UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
        attributeComponent.Init(character, characterSkin , showIfLocked);
        return attributeComponent;
    }

    public static UICharacterAttributeComponent SpawnBuffAttribute(Buff buff, UICharacterAttributeComponent prefab)
    {
        UICharacterAttributeComponent attributeComponent = SpawnView(prefab.transform);
        attributeComponent.Init(buff);
        return attributeComponent;
    }

    /// <summary>
    /// Pool priority is WorldUI first, then InGameUI. If neither pool is registered, the prefab is
    /// instantiated without pooling and must later be destroyed rather than despawned.
    /// </summary>
    private static UICharacterAttributeComponent SpawnView(Transform currencyPrefab)
    {
        if (PoolManager.Pools.ContainsKey(Pools.WorldUI))
        {
            return PoolManager.Pools[Pools.WorldUI].Spawn(currencyPrefab).GetComponent<UICharacterAttributeComponent>();
        }

        if (PoolManager.Pools.ContainsKey(Pools.InGameUI))
        {
            return PoolManager.Pools[Pools.InGameUI].Spawn(currencyPrefab).GetComponent<UICharacterAttributeComponent>();
        }

        return (GameObject.Instantiate(currencyPrefab) as Transform).GetComponent<UICharacterAttributeComponent>();
    }

    /// <summary>
    /// The pool is chosen by which pools are registered now, not by where each view came from.
    /// </summary>
    public static void DespawnAttributeViews(List<UICharacterAttributeComponent> attributeComponents)
    {
        if (PoolManager.Pools.ContainsKey(Pools.WorldUI))
        {
            Transform poolParent = PoolManager.Pools[Pools.WorldUI].transform;
            foreach (var attributeComponent in attributeComponents)
            {
                // Each view is moved under the pool's own transform before Despawn, so it leaves
                // whatever layout it was placed in. It is then deactivated explicitly.
                attributeComponent.transform.ReParent(poolParent);
                PoolManager.Pools[Pools.WorldUI].Despawn(attributeComponent.transform);
                attributeComponent.gameObject.SetActive(false);
            }
        }
        else if (PoolManager.Pools.ContainsKey(Pools.InGameUI))
        {
            Transform poolParent = PoolManager.Pools[Pools.InGameUI].transform;
            foreach (var attributeComponent in attributeComponents)
            {
                attributeComponent.transform.ReParent(poolParent);
                PoolManager.Pools[Pools.InGameUI].Despawn(attributeComponent.transform);
                attributeComponent.gameObject.SetActive(false);
            }
        }
        else
        {
            foreach (var attributeComponent in attributeComponents)
            {
                // With no pool, views are destroyed. Unity defers Object.Destroy to the end of the
                // frame, so the objects still exist until then.
                Object.Destroy(attributeComponent.gameObject);
            }
        }
    }
}
