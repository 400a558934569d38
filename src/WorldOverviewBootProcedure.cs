/*
 * Builds the full boot sequence for the world overview: the base steps, then scene data, bundles,
 * the menu and region setup, saving, server data retrieval, music and tracking.
 */
using System.Collections.Generic;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Analytics;

public class WorldOverviewBootProcedure : BootProcedureBase
{
    public override List<BaseBootStep> Steps
    {
        get
        {
            var steps = BaseSteps;
            steps.Add(new SceneDataInitializationBootStep());
            steps.Add(new LoadRegionBundles());
            steps.Add(new LoadGachaMenuScene());
            steps.Add(new PostLocalNotifications());
            steps.Add(new InitializeRegion());
            steps.Add(new InitializeWorldEntities());
            // The menu is initialized before the message and IAP steps, and those two hold the
            // boot until they finish.
            steps.Add(new WorldOverviewMenuBootStep());
            steps.Add(new LocalizeBootStep());
            steps.Add(new SaveGameBootStep());
            steps.Add(new RetreiveEventsBootStep());
            steps.Add(new RetreiveDailyRewardsBootStep());
            steps.Add(new RetreiveMessagesBootStep());
            steps.Add(new RetreiveIapBootStep());
            steps.Add(new WorldMusicInitializationBootStep());
            steps.Add(new InitPromotionManagerStep());
            // Last step, tracking the first load with a finished download status.
            steps.Add(new TrackFirstTimeLoading(DownloadStatus.DownloadDone));
            return steps;
        }
    }
}
