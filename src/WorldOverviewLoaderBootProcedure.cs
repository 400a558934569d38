/*
 * Shorter boot for the world overview loader. It keeps scene data, region bundles and setup,
 * localization, saving and music, and drops the menu, notification, retrieval and promotion steps.
 */
using System.Collections.Generic;
using Lorrorio.Boot;

public class WorldOverviewLoaderBootProcedure : BootProcedureBase
{
    public override List<BaseBootStep> Steps
    {
        get
        {
            var steps = BaseSteps;
            steps.Add(new SceneDataInitializationBootStep());
            steps.Add(new LoadRegionBundles());
            steps.Add(new InitializeRegion());
            steps.Add(new LocalizeBootStep());
            steps.Add(new SaveGameBootStep());
            steps.Add(new WorldMusicInitializationBootStep());
            return steps;
        }
    }
}
