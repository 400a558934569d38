/*
 * A list item that raises events when its material tween starts and lands, and lazily spawns a
 * pooled upgrade effect under an anchor to show or hide it.
 */
using System;
using PathologicalGames;
using UnityEngine;

public class UIUpgradeMaterialComponent : UIInventoryListItemComponent
{
    public Transform UpgradeFXPrefab;
    public Transform FXAnchor;

    /// <summary>
    /// Starting with empty delegates lets StartTween and StartMaterialLanded invoke the events
    /// without a null check.
    /// </summary>
    public event Action MaterialStartTween = delegate
    {
    };

    public event Action MaterialLanded = delegate
    {
    };

    private Transform _upgradeFX;

    private Animator _animator;
    // Use this for initialization

    private void Awake()
    {
        _animator = GetComponent<Animator>();
    }

    protected void OnDestroy()
    {
        // On destruction the subscribers are cleared by setting the events to null.
        MaterialStartTween = null;
        MaterialLanded = null;
        base.OnDestroy();
    }


    public override void OnCardDespawned()
    {
        // Despawn resets to empty delegates rather than null, so a reused pooled item sheds old
        // subscribers but can still raise events.
        MaterialStartTween = delegate { };
        MaterialLanded = delegate { };
        base.OnCardDespawned();
    }

    public void SetAnimatorEnabled(bool enabled)
    {
        _animator.enabled = enabled;
    }

    public void ToggleUpgradeFX(bool enabled)
    {
        // The effect is spawned only on the first call; later calls toggle the same instance.
        if (_upgradeFX == null)
        {
            _upgradeFX =
                PoolManager.Pools[Pools.WorldUI].Spawn(
                    UpgradeFXPrefab);
            _upgradeFX.ReParent(FXAnchor);
        }

        _upgradeFX.gameObject.SetActive(enabled);
    }

    public void StartTween()
    {
        MaterialStartTween();
    }

    public void StartMaterialLanded()
    {
        MaterialLanded();
    }
}
