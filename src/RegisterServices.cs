/*
 * Registers the game's service implementations with the service locator and chooses the store and
 * purchase validation services by platform and store build. A static flag limits registration to
 * the first run in the process, and later runs just yield once.
 */
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.Services;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;

public class RegisterServices : BaseBootStep 
{
	private static bool _ranOnce = false;

	public RegisterServices()
	{
	}

	public override IEnumerator Run()
	{
		if (!_ranOnce)
		{
			// The flag is set before registering, so a failure partway through is not retried on
			// the next run.
			_ranOnce = true;

			ServiceLocator.Register<IDataService>(new RemoteDataService());
			ServiceLocator.Register<IKillSwitchService>(new KillSwitchService());
			ServiceLocator.Register<IVersionService>(new VersionService());
			ServiceLocator.Register<IAuthenticationService>(new AuthenticationService());
			ServiceLocator.Register<ISaveGameService>(new SaveGameService());
			ServiceLocator.Register<IEncounterService>(new EncounterService());
			ServiceLocator.Register<ITuningService>(new MockTuningService());
			ServiceLocator.Register<IGameCurrencyPurchaseService>(new GameCurrencyPurchaseService());
			ServiceLocator.Register<IGameLogicService>(new GameLogicService());
			ServiceLocator.Register<IMultiplayerService>(new MultiplayerService());

			// The Windows editor and player get the mock store and validator, Android picks a
			// validator by store ID, and iOS gets its own validator. Android builds with any other
			// store ID fall through to the last branch, so every remaining case registers only
			// StoreService and no purchase validation service.
			if (Application.platform ==  RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
			{
				// PC
				ServiceLocator.Register<IStoreService>(new MockStoreService());
				ServiceLocator.Register<IPurchaseValidationService>(new MockPurchaseValidationService());
			}
			else if(Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.Amazon)
			{
				 // Amazon
				ServiceLocator.Register<IPurchaseValidationService>(new AmazonPurchaseValidationService());
				ServiceLocator.Register<IStoreService>(new StoreService());
			}
			else if (Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
			{
				ServiceLocator.Register<IPurchaseValidationService>(new GooglePurchaseValidationService());
				ServiceLocator.Register<IStoreService>(new StoreService());
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
					//Apple
				ServiceLocator.Register<IPurchaseValidationService>(new ApplePurchaseValidationService());
				ServiceLocator.Register<IStoreService>(new StoreService());
			}
			else
			{
				ServiceLocator.Register<IStoreService>(new StoreService());
			}
		}

		yield return null;
	}
}
