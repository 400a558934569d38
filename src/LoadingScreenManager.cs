/*
 * Lazily creates one shared manager that instantiates the loading screen prefab from Resources
 * when first needed and drives it. Every public method first ensures the component exists, so they
 * can be called in any order. Showing the screen picks a random portrait and tip only if it was
 * hidden, then always resets progression; the splash sequence also records that it ran and
 * requests the story intro only when its PlayerPrefs key is absent.
 */
using System;
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio;
using Lorrorio.Boot;

public class LoadingScreenManager
{
	private static LoadingScreenManager _instance;
	private LoadingScreenComponent _loadingScreenComponent;
	private bool _splashSequenceShowed = false;

	public static LoadingScreenManager Instance
	{
		get { return _instance ?? (_instance = new LoadingScreenManager()); }
	}

	public LoadingScreenComponent LoadingScreenComponentProperty
	{
		get { return _loadingScreenComponent; }
	}

	public bool SplashSequenceShowed
	{
		get { return _splashSequenceShowed; }
	}

	private void CheckForLoadingScreenComponent()
	{
		// Unity's overloaded null check also treats a destroyed component as null, so the prefab
		// is instantiated again after the old one is destroyed.
		if (_loadingScreenComponent == null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Tech/Prefabs/Boot/Prefab_LoadingScreen")) as GameObject;
			_loadingScreenComponent = gameObject.GetComponent<LoadingScreenComponent>();
		}
	}

	public LoadingScreenComponent GetLoadingScreenComponent()
	{
		this.CheckForLoadingScreenComponent();
		return _loadingScreenComponent;
	}

	public void StartSplashSequence(bool instant)
	{
		CheckForLoadingScreenComponent();
		ShowLoadingScreen();

		bool storyPresented = PlayerPrefs.HasKey(PlayerPrefKeys.StoryPresented);

		_loadingScreenComponent.ShowStartupSequence(!storyPresented, instant);
		_splashSequenceShowed = true;
	}

	public void ShowLoadingScreen()
	{
		CheckForLoadingScreenComponent();

		if (!_loadingScreenComponent.IsVisible())
		{
			InitLoadingImageAndTip();
			_loadingScreenComponent.Show();
		}

		_loadingScreenComponent.ResetProgression();
	}

	public void InitLoadingImageAndTip()
	{
		CheckForLoadingScreenComponent();

		// Without a current player no portrait or tip is chosen, so the component keeps whatever
		// it already shows.
		if (DataManager.Instance.CurrentPlayer != null)
		{
			string loadPath = DataManager.Instance.LoadingTips.GetRandomCameoPortraitPath();
			string tipKey = DataManager.Instance.LoadingTips.GetRandomTipLocalizationKey();

			if (loadPath != null)
			{
				_loadingScreenComponent.SetDefaultTexture(Lorrorio.AssetBundles.ContentProvider.Instance.LoadBundledAsset(Lorrorio.AssetBundles.BundleDependencies.Textures, loadPath, null) as Texture2D);
			}

			if (tipKey != null)
			{
				_loadingScreenComponent.SetTip(Lorrorio.Localization.Localization.GetString(tipKey));
			}
		}
	}
}
