/*
 * Lists the start-scene boot steps in run order: splash, the shared base steps, services and
 * content setup, the version check, login, bundle loading, audio, managers and game data. The list
 * is rebuilt on each access.
 */
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Analytics;
using System.Collections.Generic;

public class DefaultBootProcedure : BootProcedureBase
{
	public override List<BaseBootStep> Steps
	{
		get
		{
			List<BaseBootStep> listSteps = new List<BaseBootStep>();

			listSteps.Add(new QualitySettingsBootStep());
			listSteps.Add(new ResetStaticContent());
			listSteps.Add(new ShowLorrorioSplash(this));
			// BaseSteps adds the loading-screen setup and asset cleanup after the splash.
			listSteps.AddRange(BaseSteps);

			listSteps.Add(new ActivateDebugUI());
			listSteps.Add(new CreateSceneDispatcher());
			listSteps.Add(new SetJsonSerializer());
			listSteps.Add(new RegisterServices());
			listSteps.Add(new InitializeContentProvider());
			listSteps.Add(new InitializeLocalization());
			// The version check runs before login, and a mandatory update stops the sequence at
			// this step.
			listSteps.Add(new CheckUpdateVersion());

			listSteps.Add(new LoginBootStep());
			listSteps.Add(new MobileAppTracking());

			listSteps.Add(new TrackFirstTimeLoading(DownloadStatus.DownloadStart));
			listSteps.Add(new LoadAssetBundles());

			listSteps.Add(new SetAudioPreferences());
			listSteps.Add(new InitAudioAndSFXManager());

			listSteps.Add(new AddTimeTracker());

			listSteps.Add(new CreateAmazonIAPManager());

			listSteps.Add(new LoadTemplateBootStep());
			listSteps.Add(new SetSocialPlatform());
			listSteps.Add(new InitDailyBountiesManagerStep());
			
			return listSteps;
		}
	}
}
