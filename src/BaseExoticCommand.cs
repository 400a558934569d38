/*
 * Plays an exotic effect without a sequence. SpawnFX takes an effect from the VFXExotic pool,
 * attaches it under the GridFX_Camera object and sets every localized label in it to the given
 * key; for a positive amount it swaps the amount in a frame later. ClearFX then waits for the
 * effect's duration, returns it to the pool and completes the command, so the command lasts as
 * long as the effect.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class BaseExoticCommand : BaseCommand
{
    protected Transform _particleFX;
	protected ParticleSystem _particleSystem;
    protected GameObject _gridFXCamera;
	protected UILocalize[] _amountLocalizeLabels;

    public BaseExoticCommand(CharacterComponent character) :
        base(character)
    {
        // The camera object is looked up once by its registered name and becomes the parent of
        // every spawned effect.
        _gridFXCamera = RegisterComponent.GetGameObject("GridFX_Camera");
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
    }

    protected virtual void SpawnFX(string fxPrefab, string locKey, int amount = 0)
    {
        _particleFX = PathologicalGames.PoolManager.Pools[Pools.VFXExotic].Spawn(fxPrefab);
        _particleFX.localPosition = Vector3.zero;
        _particleFX.parent = _gridFXCamera.transform;
        _particleFX.localScale = Vector3.one;
        _particleFX.localEulerAngles = Vector3.zero;

		_particleSystem = _particleFX.GetComponentInChildren<ParticleSystem>();
		_amountLocalizeLabels = _particleFX.GetComponentsInChildren<UILocalize>();
		if (_amountLocalizeLabels != null)
		{
			foreach (UILocalize amountLocalizeLabel in _amountLocalizeLabels)
			{
				amountLocalizeLabel.key = locKey;
				amountLocalizeLabel.Localize();
				// Zero or negative amounts leave the localized text as it is.
				if (amount > 0)
				{
					new Lorrorio.Core.Task(DelayAmountReplace(amountLocalizeLabel, amount), true);
				}
			}
		}

		new Lorrorio.Core.Task(ClearFX(), true);
	}

	protected virtual IEnumerator DelayAmountReplace(UILocalize amountLocalizeLabel, int amount)
	{
		// Runs one frame after Localize, then replaces each "@" with the amount, e.g. an amount of
		// 3 turns "@" into "3".
		yield return null;
		UILabel label = amountLocalizeLabel.GetComponent<UILabel>();
		label.text = label.text.Replace("@", "" + amount);
	}
	    
    protected virtual IEnumerator ClearFX()
    {
	    // Without a particle system the wait falls back to GameplayConfig.COMMAND_TIME.
	    if (_particleSystem != null)
	    {
		    yield return new WaitForSeconds(_particleSystem.duration);
	    }
	    else
	    {
		    yield return new WaitForSeconds(GameplayConfig.COMMAND_TIME);
	    }

        PathologicalGames.PoolManager.Pools[Pools.VFXExotic].Despawn(_particleFX);
        OnCommandCompleted();
    }
}
