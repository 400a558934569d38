/*
 * Drives the grid's intro animation. Initialize caches the grid and Animator, spawns a hidden
 * smoke effect and a cube top under this object, and subscribes to game over. The other public
 * methods play sounds, effects and cube-panel triggers as the intro proceeds, unlocking panels
 * from the last face back toward the first. After a won game the panels are shown again and
 * locked.
 */
using Lorrorio.AssetBundles;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
[RequireComponent(typeof(Animator))]
public class GridAnimatorComponent : MonoBehaviour
{
	#region Constructors & Initialization
	/// <summary>
	/// Must run before the other methods, which read the fields set here; the Animator stays
	/// disabled until EnableAnim(true).
	/// </summary>
	public void Initialize (GridComponent gridComponent)
	{
		_gridComponent = gridComponent;
		_animator = GetComponent<Animator>();
		_animator.enabled = false;
		_smokeEffect = Instantiate (ContentProvider.Instance.LoadBundledAsset(BundleDependencies.VFX, "Characters/VFX/Prefab_FX_IntroSmoke_01", null)) as GameObject;
		_smokeEffect.transform.parent = gameObject.transform;
		_smokeEffect.SetActive (false);
		_top = Instantiate (ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Gameplay/Prefabs/GridAnimatedElements/Prefab_Intro3DCubeTop", null)) as GameObject;
		_top.transform.parent = gameObject.transform;
		//first face has no cubepanel
		_indexCurrentFace = _gridComponent.Faces.Length-1;
		EStageEvents.GameOverEvent += OnGameOver;
	}
	
	/// <summary>
	/// Removes the static event handler so a destroyed object is not called on game over.
	/// </summary>
	private void OnDestroy()
	{
		EStageEvents.GameOverEvent -= OnGameOver;
	}
	#endregion Constructors & Initialization
	
	#region Methods
	
	/// <summary>
	/// The start sound plays only when enabling, but the face count reaches the Animator either
	/// way.
	/// </summary>
	public void EnableAnim(bool enable)
	{
		if(enable)
		{
			SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_Start");
			sfxEvent.SendSFXEvent();
		}
		_animator.enabled = enable;		
		//enable only the number of panels corresponding to the numbers of characters
		_animator.SetInteger ("characterNumber", _gridComponent.Faces.Length);
	}
	
	public void UnlockEffect()
	{
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_Gem");
		sfxEvent.SendSFXEvent();
		_gridComponent.GridFaceFrames [_indexCurrentFace].ExplosionFX.SetActive (true);
	}
	
	public void RotateEffect()
	{
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Rotate");
		sfxEvent.SendSFXEvent();
	}
	
	/// <summary>
	/// Each call steps back one face: with 3 faces the index goes 2, 1, 0. UnlockEffect acts on
	/// whichever index is current.
	/// </summary>
	public void UnlockCurrentPanel()
	{
		_gridComponent.GridFaceFrames [_indexCurrentFace].CubePanelAnimator.SetTrigger ("Unlock");
		_indexCurrentFace--;
	}
	
	/// <summary>
	/// Always opens face 0's panel, whatever the unlock index.
	/// </summary>
	public void OpenCurrentPanel()
	{
		_gridComponent.GridFaceFrames [0].CubePanelAnimator.SetTrigger ("Open");
	}
	
	public void OpenEffect()
	{
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_End");
		sfxEvent.SendSFXEvent();
		_smokeEffect.SetActive (true);
	}
	//called in Grid_S_Unlock
	public void EndOfIntroAnim()
	{
		_animator.enabled = false;
		foreach (var panel in _gridComponent.GridFaceFrames) {
			panel.CubePanelAnimator.gameObject.SetActive(false);
		}
		_top.SetActive (false);
	}

	/// <summary>
	/// Only a victory re-shows and locks the panels that EndOfIntroAnim hid.
	/// </summary>
	private void OnGameOver(EncounterCompletedResult result)
	{
		if (result.Victory == GameResult.Victory) {
			foreach (var panel in _gridComponent.GridFaceFrames) {
				panel.CubePanelAnimator.gameObject.SetActive(true);
				panel.CubePanelAnimator.SetTrigger ("Lock");
			}
			SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_Start");
			sfxEvent.SendSFXEvent();
		}
	}
	#endregion Methods
	
	#region Data members
	private Animator _animator;
	private GridComponent _gridComponent;
	private int _indexCurrentFace;
	private GameObject _smokeEffect;
	private GameObject _top;
	#endregion Data members
}
