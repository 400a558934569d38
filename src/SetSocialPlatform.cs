/*
 * Signs the player in to the platform's social service, on the first run only and after the
 * loading screen's story has been shown. Each platform branch starts an authentication whose
 * callback sets _completed. Run then waits frame by frame until that flag, or the timeout's
 * _forceSkip, is set. The static _ranOnce makes any later run return at once.
 */
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using Lorrorio.Boot;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Core;

public class SetSocialPlatform : BaseBootStep 
{
	private static bool _ranOnce = false;
	private bool _completed = false;
	private bool _forceSkip = false;

	public  SetSocialPlatform()
	{
	}

	public override IEnumerator Run ()
	{
		if (!_ranOnce)
		{
			LoadingScreenComponent loadingScreen = LoadingScreenManager.Instance.GetLoadingScreenComponent();
			while (!loadingScreen.StoryPresented)
			{
				yield return null;
			}

			if (Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.Amazon)
			{
				GameCircleManager gcObject = Object.FindObjectOfType<GameCircleManager>();
				if (gcObject == null)
				{
					GameObject amazonGameCircle = new GameObject ("_AmazonGameCircleManager");
					amazonGameCircle.AddComponent<GameCircleManager>();
				}
				Social.Active = GameCircleSocial.Instance;

				Social.localUser.Authenticate((bool succeeded) => 
				{
					if (succeeded)
					{
						Social.LoadAchievements((IAchievement[] achievements) => {});
					}
					_completed = true;
				});

			}
			else if (Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
			{
				// The status defaults to 1, so sign-in is tried on first launch. A failed or
				// cancelled sign-in stores 0, and later launches skip sign-in while it stays 0.
				if (PlayerPrefs.GetInt(PlayerPrefKeys.GooglePlayLoggedStatus, 1) == 1)
				{
					Social.Active = PlayGamesPlatform.Instance;
					Social.localUser.Authenticate((bool succeeded) => 
					{
						if (succeeded)
						{
							// logged in
							PlayerPrefs.SetInt(PlayerPrefKeys.GooglePlayLoggedStatus, 1);
							Social.LoadAchievements((IAchievement[] achievements) => {});
						}
						else
						{
							// cancel login
							PlayerPrefs.SetInt(PlayerPrefKeys.GooglePlayLoggedStatus, 0);
						}

						_completed = true;
					});
				}
				else
				{
					_completed = true;
				}
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// Starts a timer that sets _forceSkip, so a Game Center sign-in whose callback
				// never arrives does not hold the boot indefinitely.
				new Task(GameCenterBugTimeout(), true);

				GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);

				Social.localUser.Authenticate((bool succeeded) =>
				{
					if (succeeded)
					{
						Social.LoadAchievements((IAchievement[] achievements) => { });
					}
					_completed = true;
				});
			}
			else
			{
				_completed = true;
			}
		}

		while (!_ranOnce && (!_completed && !_forceSkip))
		{
			yield return null;
		}

		_ranOnce = true;
	}

	private IEnumerator GameCenterBugTimeout()
	{
		// A configured value of 0 disables the timeout, leaving the wait to depend only on the
		// callback.
		if (BuildInfo.ClientUnityAppGameCenterBugTimeoutInSeconds == 0)
		{
			// no timeout
			yield break;
		}

		yield return new WaitForSeconds(BuildInfo.ClientUnityAppGameCenterBugTimeoutInSeconds);

		_forceSkip = true;
	}
}
