/*
 * Shows the result of an upgrade. Open takes the upgraded gear card, moves it under the anchor,
 * plays a completion sound, raises UpgradePopupOpened and activates this object a frame later.
 * ShowTooltip and Hide drive the gear tooltip and the closing animation. Close raises
 * UpgradePopupClosed, returns the card to the WorldUI pool and deactivates the popup.
 */
using System;
using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class UIUpgradePopupComponent : MonoBehaviour
{
    public event Action UpgradePopupOpened = () => { };
    public event Action<Gear, Character> UpgradePopupClosed = (a, b) => { };

    [SerializeField] private Transform _targetAnchor;
    [SerializeField] private Animator _animator;
    
    private UIGearCardTooltipComponent _tooltip;
    private UIUpgradeMaterialComponent _upgradedGear;

    public void Open(UIUpgradeMaterialComponent upgradedGear)
    {
        _upgradedGear = upgradedGear;
        _upgradedGear.SetAnimatorEnabled(false);

        _upgradedGear.transform.parent = _targetAnchor;
        _tooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");

        new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_Completed).SendSFXEvent();
        UpgradePopupOpened();
        // Activation waits one frame in ToggleTooltip, so UpgradePopupOpened listeners run while
        // the popup is still inactive.
        new Task(ToggleTooltip(), true);
    }

    public void ShowTooltip()
    {
        _tooltip.Open(_upgradedGear.Gear.WeaponType, _upgradedGear.Gear.RarityLevel);
        _tooltip.SetPosition(new Vector2(0, -130));
    }

    private IEnumerator ToggleTooltip()
    {
        yield return null;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        _tooltip.Close();
        _animator.SetTrigger("Close");
    }

    public void Close()
    {
        // The reference is cleared at the end of this block, so a second Close only deactivates
        // the object and does not raise the event or despawn again.
        if(_upgradedGear != null)
        {
            UpgradePopupClosed(_upgradedGear.Gear, _upgradedGear.OwnerCharacter);
            _upgradedGear.ToggleUpgradeFX(false);
            // The card is despawned only if the WorldUI pool reports it as spawned.
            // UpgradePopupClosed has already received the gear and owner by this point.
            if(PathologicalGames.PoolManager.Pools[Pools.WorldUI].IsSpawned(_upgradedGear.transform))
                PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(_upgradedGear.transform);
            _upgradedGear = null;
        }
        gameObject.SetActive(false);
    }
}
