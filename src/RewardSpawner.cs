/*
 * Turns reward data into lists of UI reward views, one view per item, limited by a Filter. The
 * Reward overload emits characters (plus an ascend view when the gear set level is above zero),
 * gears, XP packs, random loot and then currency. The RewardItem overload emits shards, gears and
 * XP packs, then wraps its currency in a new Reward and calls the first overload with
 * CurrencyOnly. Views come from the WorldUI pool, else the InGameUI pool, else plain
 * instantiation, and DespawnRewardViews checks in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;
using Random = UnityEngine.Random;

public static class RewardSpawner
{
    /// <summary>
    /// Which categories each value enables differs between the two overloads: CharacterOnly has an
    /// effect only in the Reward overload.
    /// </summary>
    public enum Filter
    {
        All,
        CurrencyOnly,
        AllExceptCurrency,
        CharacterOnly
    }

    public static List<UIRewardComponent> SpawnRewardViews(Reward reward, Transform currencyPrefab , Filter filter = Filter.All, Currency additionnalCurrency = null, bool characterCollected = false)
    {
        List<UIRewardComponent> rewardComponents = new List<UIRewardComponent>();

        // All enables every category. CurrencyOnly enables only currency. AllExceptCurrency
        // enables everything but currency. CharacterOnly enables only character views, including
        // their ascend views.
        bool spawnCharacters = (filter == Filter.All || filter == Filter.AllExceptCurrency || filter == Filter.CharacterOnly);
        bool spawnGears = (filter == Filter.All || filter == Filter.AllExceptCurrency);
        bool spawnRandoms = (filter == Filter.All || filter == Filter.AllExceptCurrency);
        bool spawnXpPacks = (filter == Filter.All || filter == Filter.AllExceptCurrency);
        bool spawnCurrency = (filter == Filter.All || filter == Filter.CurrencyOnly);

        if (spawnCharacters)
        {
            foreach (var rewardCharacter in reward.RewardCharacters)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(rewardCharacter);
                // characterCollected locks every character view. Ascend views are never passed to
                // SetLocked.
                rewardComponent.SetLocked(characterCollected);
                rewardComponents.Add(rewardComponent);

                // Example: a character with GearSetLevel 0 gives one view, and one with
                // GearSetLevel 3 gives two, the character view and an ascend view.
                if (rewardCharacter.GearSetLevel > 0)
                {
                    UIRewardComponent rewardComponent2 = SpawnRewardView(currencyPrefab);
                    rewardComponent2.InitAscend(rewardCharacter);
                    rewardComponents.Add(rewardComponent2);
                }
                
            }
        }

        if (spawnGears)
        {
            foreach (var rewardGear in reward.RewardGears)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(rewardGear);
                rewardComponents.Add(rewardComponent);
            }
        }

        if (spawnXpPacks)
        {
            foreach (var rewardXpPack in reward.RewardXpPacks)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(rewardXpPack);
                rewardComponents.Add(rewardComponent);
            }
        }

        if (spawnRandoms)
        {
            foreach (var rewardRandom in reward.RewardRandoms)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(rewardRandom.LootTable , rewardRandom.Quantity);
                rewardComponents.Add(rewardComponent);
            }
        }

        if (spawnCurrency)
        {
            // Works on a new Currency built from the reward's amounts; additionnalCurrency is
            // merged in through the type's + operator.
            Currency rewardCurrency = new Currency(reward.Currency.Doubloons, reward.Currency.Stones, reward.Currency.Energy , reward.Currency.CustomCurrencies);
            if (additionnalCurrency != null)
            {
                rewardCurrency += additionnalCurrency;
            }

            // Currency views come out in this order: custom currencies, stones, doubloons, energy.
            // Any amount that is zero or negative produces no view.
            foreach (var customCurrency in rewardCurrency.CustomCurrencies)
            {
                if (customCurrency.Value > 0)
                {
                    UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                    rewardComponent.Init(customCurrency);
                    rewardComponents.Add(rewardComponent);
                }
            }

            if (rewardCurrency.Stones > 0)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(CurrencyType.Stones, rewardCurrency.Stones);
                rewardComponents.Add(rewardComponent);
            }

            if (rewardCurrency.Doubloons > 0)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(CurrencyType.Doubloons, rewardCurrency.Doubloons);
                rewardComponents.Add(rewardComponent);
            }

            if (rewardCurrency.Energy > 0)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(CurrencyType.Energy, rewardCurrency.Energy);
                rewardComponents.Add(rewardComponent);
            }
        }

        return rewardComponents;
    }

    public static List<UIRewardComponent> SpawnRewardViews(RewardItem rewardItem, Transform currencyPrefab , Filter filter = Filter.All, Currency additionnalCurrency = null)
    {
        List<UIRewardComponent> rewardComponents = new List<UIRewardComponent>();

        // CharacterOnly is not listed in any flag here, so with this overload it turns everything
        // off and returns an empty list.
        bool spawnCharacters =  (filter == Filter.All || filter == Filter.AllExceptCurrency);
        bool spawnGears =       (filter == Filter.All || filter == Filter.AllExceptCurrency);
        bool spawnXpPacks =     (filter == Filter.All || filter == Filter.AllExceptCurrency);
        bool spawnCurrency =    (filter == Filter.All || filter == Filter.CurrencyOnly);

        if (spawnCharacters)
        {
            foreach (var rewardCharacterShard in rewardItem.CharacterShardItems)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(rewardCharacterShard);
                // Shard views are always shown unlocked.
                rewardComponent.SetLocked(false);
                rewardComponents.Add(rewardComponent);
            }
        }

        if (spawnGears)
        {
            foreach (var rewardGear in rewardItem.GearItems)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(rewardGear);
                rewardComponents.Add(rewardComponent);
            }
        }

        if (spawnXpPacks)
        {
            foreach (var rewardXpPack in rewardItem.XpPacksItems)
            {
                UIRewardComponent rewardComponent = SpawnRewardView(currencyPrefab);
                rewardComponent.Init(rewardXpPack);
                rewardComponents.Add(rewardComponent);
            }
        }

        if (spawnCurrency)
        {
            // Currency goes through the Reward overload with CurrencyOnly, so only that overload's
            // currency section runs. additionnalCurrency is added only when this filter enables
            // currency.
            rewardComponents.AddRange(SpawnRewardViews(new Reward(rewardItem.Currency) , currencyPrefab , Filter.CurrencyOnly , additionnalCurrency));   
        }
        
        return rewardComponents;
    }

    /// <summary>
    /// Uses the same pool priority as AttributeSpawner.SpawnView: WorldUI, then InGameUI, then an
    /// unpooled Instantiate.
    /// </summary>
    private static UIRewardComponent SpawnRewardView(Transform currencyPrefab)
    {
        if (PoolManager.Pools.ContainsKey(Pools.WorldUI))
        {
            return PoolManager.Pools[Pools.WorldUI].Spawn(currencyPrefab).GetComponent<UIRewardComponent>();
        }

        if (PoolManager.Pools.ContainsKey(Pools.InGameUI))
        {
            return PoolManager.Pools[Pools.InGameUI].Spawn(currencyPrefab).GetComponent<UIRewardComponent>();
        }

        return (GameObject.Instantiate(currencyPrefab) as Transform).GetComponent<UIRewardComponent>();
    }

    /// <summary>
    /// Uses the pool registered now for every view in the list. Each view is moved under the pool's
    /// transform, despawned and deactivated. Without a pool, each view is destroyed at the end of
    /// the frame.
    /// </summary>
    public static void DespawnRewardViews(List<UIRewardComponent> rewardComponents)
    {
        if (PoolManager.Pools.ContainsKey(Pools.WorldUI))
        {
            Transform poolParent = PoolManager.Pools[Pools.WorldUI].transform;
            foreach (var rewardComponent in rewardComponents)
            {
                rewardComponent.transform.ReParent(poolParent);
                PoolManager.Pools[Pools.WorldUI].Despawn(rewardComponent.transform);
                rewardComponent.gameObject.SetActive(false);
            }
        }
        else if (PoolManager.Pools.ContainsKey(Pools.InGameUI))
        {
            Transform poolParent = PoolManager.Pools[Pools.InGameUI].transform;
            foreach (var rewardComponent in rewardComponents)
            {
                rewardComponent.transform.ReParent(poolParent);
                PoolManager.Pools[Pools.InGameUI].Despawn(rewardComponent.transform);
                rewardComponent.gameObject.SetActive(false);
            }
        }
        else
        {
            foreach (var rewardComponent in rewardComponents)
            {
                Object.Destroy(rewardComponent.gameObject);
            }
        }
    }
}
