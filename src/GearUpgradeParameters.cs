/*
 * Static helpers for gear upgrades: points gained from sacrificed source gears, the cost to
 * upgrade a target by rarity, and the points it needs. The cost is read through
 * DataManager.Instance, while the required points go through the IDataService from ServiceLocator;
 * both end in the same UpgradeConfiguration.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

public static class GearUpgradeParameters
{
  public static int GetUpgradePointsBoost(IEnumerable<Gear> sourceGears, Gear targetGear)
  {
    // The boost is simply how many source gears are passed, and targetGear plays no part, so three
    // sources give 3 whatever their rarity; the sequence is enumerated to count it.
    return sourceGears.Count();
  }

  public static int GetUpgradeCost(Gear targetGear)
  {
    UpgradeConfiguration upgradeConfiguration = DataManager.Instance.GameConfiguration.UpgradeConfiguration;

    switch (targetGear.RarityLevel)
    {
      case RarityLevel.Common:
        return upgradeConfiguration.CommonUpgradeCost;

      case RarityLevel.Uncommon:
        return upgradeConfiguration.UncommonUpgradeCost;

      case RarityLevel.Rare:
        return upgradeConfiguration.RareUpgradeCost;

      case RarityLevel.Epic:
        return upgradeConfiguration.EpicUpgradeCost;

      case RarityLevel.Legendary:
        return upgradeConfiguration.LegendaryUpgradeCost;
    }

    // Any rarity value outside the five listed cases gets a cost of 0 instead of an error.
    return 0;
  }

  public static int GetUpgradePointsRequired(Gear targetGear)
  {
    UpgradeConfiguration upgradeConfiguration = ServiceLocator.Get<IDataService>().GameConfiguration.UpgradeConfiguration;
    return upgradeConfiguration.GetXpRequiredForUpgradingGear(targetGear.RarityLevel);
  }
  /// <summary>
  /// Same lookup as the Gear overload, for callers that have a rarity but no gear instance.
  /// </summary>
  public static int GetUpgradePointsRequired(RarityLevel rarity)
  {
    UpgradeConfiguration upgradeConfiguration = ServiceLocator.Get<IDataService>().GameConfiguration.UpgradeConfiguration;
    return upgradeConfiguration.GetXpRequiredForUpgradingGear(rarity);
  }
}
