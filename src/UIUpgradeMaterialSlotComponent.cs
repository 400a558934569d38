/*
 * Holds at most one pooled material card in an upgrade slot. AddMaterial spawns the card from the
 * WorldUI pool and subscribes to its tween and landing callbacks. When animated, the card moves
 * into the slot, and landing fires OnMaterialSlotUpdated. When not animated, the event fires at
 * once. ClearMaterial plays the clear effect, returns the card to the pool and fires the same
 * event. Target slots also own lazily spawned glow effects. Clicks and tooltip gestures act on the
 * held card's gear.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class UIUpgradeMaterialSlotComponent : MonoBehaviour, ITooltipable
{
    [SerializeField]
    private GameObject MaterialItemPrefab;

    [SerializeField]
    private float MoveTime = 1.25f;

    [SerializeField]
    private LeanTweenType _moveTweenType = LeanTweenType.easeOutQuad;

    [SerializeField]
    private Transform _materialUpdateFXPrefab;

    [SerializeField]
    private Transform _targetGlowPendingPrefab;

    [SerializeField]
    private Transform _targetGlowFusionPrefab;

    [SerializeField]
    private bool _isTarget;

    [SerializeField]
    private GameObject _fullGO;

    private UIUpgradeMaterialComponent _materialItem;

    private UIGearCardTooltipComponent _gearTooltip;

    private GameObject _materialUpdatedFX;

    private GameObject _targetGlowPendingFX;

    private GameObject _targetGlowFusionFX;

    private bool _inputEnabled;

    /// <summary>
    /// Running coroutine that hides the update effect later; replaced each time the effect plays.
    /// </summary>
    private Task _toggleAddedFXTask;

    /// <summary>
    /// Longest start delay plus duration among the effect's particle systems, measured when the
    /// effect is first spawned.
    /// </summary>
    private float _materialUpdatedFXTime;

    private List<ParticleSystem> _materialAddedPS;

    private Lorrorio.SabersEdge.WorldMap.MaterialSlotUpdatedEvent _materialSlotUpdated = new Lorrorio.SabersEdge.WorldMap.MaterialSlotUpdatedEvent();
    public Lorrorio.SabersEdge.WorldMap.MaterialSlotUpdatedEvent OnMaterialSlotUpdated
    {
        get
        {
            return _materialSlotUpdated;
        }
    }

    private Lorrorio.SabersEdge.WorldMap.MaterialSlotClickedEvent _materialSlotClicked = new Lorrorio.SabersEdge.WorldMap.MaterialSlotClickedEvent();
    public Lorrorio.SabersEdge.WorldMap.MaterialSlotClickedEvent OnMaterialSlotClicked
    {
        get
        {
            return _materialSlotClicked;
        }
    }

    public bool HasMaterial
    {
        get
        {
            return _materialItem != null;
        }
    }

    public UIUpgradeMaterialComponent MaterialItem
    {
        get
        {
            return _materialItem;
        }
    }

    bool ITooltipable.IsSticky
    {
        get
        {
            return false;
        }
    }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        // Without the tooltip, a held card or its gear there is nothing to show.
        if (_gearTooltip == null || _materialItem == null || _materialItem.Gear == null)
        {
            return;        
        }

        if (tooltipInfo.Pressed)
        {
            _gearTooltip.Open(_materialItem.Gear.WeaponType, _materialItem.Gear.RarityLevel, tooltipInfo.Position);
        }
        else
        {
            _gearTooltip.Close();
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if (_gearTooltip != null)
        {
            TooltipHelper.SetScale(_gearTooltip.transform, tooltipInfo);
        }
    }

    private void Start()
    {
        // This places the slot on the tooltip layer.
        gameObject.layer = LayerMask.NameToLayer("Tooltipable");
        // The tooltip is looked up by its registered name.
        _gearTooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
    }

    private void OnDestroy()
    {
        _materialSlotUpdated.RemoveAllListeners();
        _materialSlotClicked.RemoveAllListeners();

        // The cached particle list is emptied when the slot is destroyed.
        if (_materialAddedPS != null)
        {
            _materialAddedPS.Clear();
        }

        if (_materialItem != null)
        {
            _materialItem.OnCardDespawned();
            // The card is despawned only while the WorldUI pool is still registered.
            if (PathologicalGames.PoolManager.Pools.ContainsKey(Pools.WorldUI))
            {
                PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(_materialItem.transform);
                _materialItem.transform.ReParent(PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform);
            }
        }
    }

    public void ClearMaterial()
    {
        if (_materialItem != null)
        {
            // The effect plays before the card is removed. The slot-updated event fires last,
            // after _materialItem is null, so listeners see an empty slot.
            PlayMaterialUpdatedFX();
            if (_isTarget)
            {
                ToggleTargetGlowPendingFX(false);
                ToggleTargetGlowFusionFX(false);
            }
            _materialItem.OnCardDespawned();
            PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(_materialItem.transform);
            _materialItem.transform.ReParent(PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform);
            _materialItem = null;
            _materialSlotUpdated.Invoke(this);
        }
    }

    public bool ItemsMatch(UIInventoryListItemComponent matchingItem)
    {
        // Any missing card or gear makes the items count as different; otherwise weapon type and
        // rarity must both match.
        if (matchingItem == null || matchingItem.Gear == null || _materialItem == null || _materialItem.Gear == null)
        {
            return false;
        }

        return matchingItem.Gear.WeaponType == _materialItem.Gear.WeaponType && matchingItem.Gear.RarityLevel == _materialItem.Gear.RarityLevel;
    }

    public void AddMaterial(Gear gear, UIAtlas atlas, Transform origin, bool animated = true)
    {
        // Adding a material turns on click input for the slot.
        _inputEnabled = true;
        Transform newItemXform = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(MaterialItemPrefab.transform);
        if (origin != null)
        {
            newItemXform.ReParent(origin);
        }
        else
        {
            newItemXform.ReParent(transform);
        }
        // Assigning parent directly keeps the card's current world position, so the later local
        // move to zero carries it from there into the slot.
        newItemXform.parent = transform;
        _materialItem = newItemXform.GetComponent<UIUpgradeMaterialComponent>();
        _materialItem.MaterialStartTween += OnMaterialStartTween;
        _materialItem.MaterialLanded += OnMaterialLanded;
        _materialItem.Init(gear, atlas);
        _materialItem.ToggleUpgradeFX(false);
        _materialItem.SetAnimatorEnabled(animated);
        _materialItem.gameObject.SetActive(true);
        _materialItem.ShowQuantity(false);
        SetFull(false);

        // Without animation no landing callback comes, so the update event is raised here instead.
        if (!animated)
        {
            _materialSlotUpdated.Invoke(this);
        }

        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_MaterialAdded);
        sfxEvent.SendSFXEvent();
    }

    public void ToggleTargetGlowPendingFX(bool enabled)
    {
        if (!_isTarget)
        {
            return;
        }

        // The glow is spawned once and reused afterwards; with no prefab set, the call does
        // nothing.
        if (_targetGlowPendingFX == null)
        {
            if (_targetGlowPendingPrefab == null)
            {
                return;
            }
            Transform newFX = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_targetGlowPendingPrefab);
            newFX.ReParent(transform);
            _targetGlowPendingFX = newFX.gameObject;
        }
        _targetGlowPendingFX.SetActive(enabled);
    }

    public void ToggleTargetGlowFusionFX(bool enabled)
    {
        if (!_isTarget)
        {
            return;
        }

        if (_targetGlowFusionFX == null)
        {
            if (_targetGlowFusionPrefab == null)
            {
                return;
            }
            Transform newFX = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_targetGlowFusionPrefab);
            newFX.ReParent(transform);
            _targetGlowFusionFX = newFX.gameObject;
        }
        _targetGlowFusionFX.SetActive(enabled);
    }

    private void OnMaterialStartTween()
    {
        // Moves the card to the slot's local origin over MoveTime using the set easing.
        LeanTween.moveLocal(_materialItem.gameObject, Vector3.zero, MoveTime).setEase(_moveTweenType);
    }

    private void OnMaterialLanded()
    {
        _materialItem.transform.ReParent(transform);
        PlayMaterialUpdatedFX();
        _materialSlotUpdated.Invoke(this);
    }

    private void PlayMaterialUpdatedFX()
    {
        if (_materialUpdateFXPrefab == null)
        {
            return;
        }

        // On first use the effect is spawned and its particle systems are collected. The hide
        // delay becomes the largest delay plus duration: systems of 0.2+1.0 and 0+1.5 give 1.5
        // seconds.
        if (_materialUpdatedFX == null)
        {
            Transform newFX = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_materialUpdateFXPrefab);
            newFX.ReParent(transform);
            _materialUpdatedFX = newFX.gameObject;
            _materialAddedPS = new List<ParticleSystem>(_materialUpdatedFX.gameObject.GetComponentsInChildren<ParticleSystem>());
            _materialAddedPS.Add(_materialUpdatedFX.GetComponent<ParticleSystem>());
            foreach (ParticleSystem ps in _materialAddedPS)
            {
                float time = ps.startDelay + ps.duration;
                _materialUpdatedFXTime = time > _materialUpdatedFXTime ? time : _materialUpdatedFXTime;
            }
        }

        // Any earlier hide coroutine is stopped so it cannot hide the effect partway through this
        // new play.
        if (_toggleAddedFXTask != null)
        {
            _toggleAddedFXTask.Stop();
            _toggleAddedFXTask = null;
        }
        _toggleAddedFXTask = new Task(DelayToggleAddedFX(), true);
    }

    private IEnumerator DelayToggleAddedFX()
    {
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_FX_Clear_Smoke);
        sfxEvent.SendSFXEvent();

        // Particles are cleared before playing so a replay starts from empty.
        foreach (ParticleSystem particle in _materialAddedPS)
        {
            particle.Clear();
        }

        _materialUpdatedFX.SetActive(true);
        foreach (ParticleSystem particle in _materialAddedPS)
        {
            particle.Play();
        }
        yield return new WaitForSeconds(_materialUpdatedFXTime);
        _materialUpdatedFX.SetActive(false);
    }

    public void SetFull(bool full)
    {
        if (_fullGO != null)
        {
            _fullGO.SetActive(full);
        }
    }

    public void OnClick()
    {
        if (_inputEnabled)
        {
            // Clicks are ignored while the gear tooltip is open.
            if(_gearTooltip == null || !_gearTooltip.IsOpen)
            _materialSlotClicked.Invoke(this);
        }
    }

    public void SetMaterialInputEnabled(bool enabled)
    {
        _inputEnabled = enabled;
    }
}
