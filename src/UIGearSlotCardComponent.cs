using Lorrorio.Core;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGearSlotCardComponent : UIBaseGearCardComponent
{
	#region Events

	public event Action OnGearSlotSelected = ()=>{};

	#endregion

	#region Members
	
	[SerializeField]
	private Animator _animator;

    [SerializeField]
    private Transform _gearUpdateFXPrefab;
	
	[SerializeField]
	private int _animatedDepth;
	
	[SerializeField]
	private int _idleDepth;
	
	[SerializeField]
	private GameObject _notifier;
	
    /// <summary>
    /// FX played whenever a new gear is added to the slot
    /// </summary>
    private GameObject _gearUpdatedFX;

    /// <summary>
    /// Particles systems for FX played whenever a new gear is added
    /// </summary>
    private List<ParticleSystem> _gearUpdatedPS;

    /// <summary>
    /// Max time for particles system played whenever a new gear is added
    /// </summary>
    private float _gearUpdatedFXTime;

    /// <summary>
    /// Routine for playing FX to indicate the gear has been updated
    /// </summary>
    private Task _toggleUpdatedFXTask;

	/// <summary>
	/// The original scale is saved once in Awake and restored when an update is not animated.
	/// </summary>
	private Vector3 _startScale; //used to avoid scaling a GUITexture twice depending on the depth management

	#endregion
	
	#region Methods

	private void Awake()
	{
		_startScale = transform.localScale;
	}

    public override void OnCardClicked()
    {
		if (OnGearSlotSelected != null)
		{
        	OnGearSlotSelected();
		}
    }
	
	public void SetNotifier(bool state)
	{
		if (_notifier != null)
		{
			_notifier.SetActive(state);
		}
	}

	/// <summary>
	/// Sets the info of the gear and play an anim if the card was used
	/// </summary>
	/// <param name="gear">The given gear</param>
	/// <param name="atlas">The given atlas</param>
	/// <param name="animated">If set to <c>true</c> the gear was used</param>
	/// <returns><see langword="true" /> if no gear was used, <see langword="false" /> otherwise</returns>
	public bool SetGearAnimated(Gear gear, UIAtlas atlas, bool animated = false)
	{
		SetNotifier(false);

		// gearUsed is always true, so the animated flag alone decides which branch runs.
		bool gearUsed = true;
		
		SetGear(gear, atlas);
		if (animated && gearUsed) // the gear was used
		{
			_animator.SetTrigger("Updated");
			// The animated card is raised to its own depth so it draws above its neighbours during
			// the "Updated" animation.
			Background.depth = _animatedDepth;
		}
		else
		{
			transform.localScale = _startScale;
			Background.depth = _idleDepth;
		}
		
		return gearUsed;
	}

    /// <summary>
    /// Cleans the gear card
    /// </summary>
    public override void OnCardDespawned()
    {
        // Clears subscribers when despawned, so a pooled card does not call handlers left from its
        // previous use.
        OnGearSlotSelected = () => { };
		
		base.OnCardDespawned();
    }

    private void PlayGearUpdatedFX()
    {
        if (_gearUpdateFXPrefab == null) { return; }

        // The FX instance is spawned once per card and reused. Its duration is measured only at
        // that first spawn.
        if (_gearUpdatedFX == null) 
        {
            Transform gearUpdatedFXTransform = PoolManager.Pools[Pools.WorldUI].Spawn(_gearUpdateFXPrefab);
            gearUpdatedFXTransform.ReParent(transform);
            _gearUpdatedFX = gearUpdatedFXTransform.gameObject;
            _gearUpdatedPS = new List<ParticleSystem>(_gearUpdatedFX.gameObject.GetComponentsInChildren<ParticleSystem>());
            // GetComponentsInChildren includes the root, so the root system can appear twice in
            // this list.
            _gearUpdatedPS.Add(_gearUpdatedFX.GetComponent<ParticleSystem>());
            foreach (ParticleSystem particleSystem in _gearUpdatedPS)
            {
                // Lifetime is the longest delay plus duration among the systems. Example: delays 0
                // and 0.5 with duration 1 give 1.5 s.
                float fxTime = particleSystem.startDelay + particleSystem.duration;
                _gearUpdatedFXTime = fxTime > _gearUpdatedFXTime ? fxTime : _gearUpdatedFXTime;
            }
        }

        // Stops the previous run, so a rapid re-trigger restarts the FX instead of being hidden
        // early by the old timer.
        if (_toggleUpdatedFXTask != null)
        {
            _toggleUpdatedFXTask.Stop();
            _toggleUpdatedFXTask = null;
        }

        _toggleUpdatedFXTask = new Task(DelayToggleAddedFX(), true);
    }

    /// <summary>
    /// Routine for playing FX to indicate the gear has been updated
    /// </summary>
    private IEnumerator DelayToggleAddedFX()
    {
        foreach (ParticleSystem particle in _gearUpdatedPS)
        {
            // Clears old particles first, so a replay starts from nothing.
            particle.Clear();
        }

        _gearUpdatedFX.SetActive(true);

        foreach (ParticleSystem particle in _gearUpdatedPS)
        {
            particle.Play();
        }
        
        yield return new WaitForSeconds(_gearUpdatedFXTime);
        _gearUpdatedFX.SetActive(false);
    }
	
	#endregion
}
