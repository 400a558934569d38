/*
 * A pre-fight crew slot that holds at most one character. It spawns that character's menu model
 * under itself and broadcasts a PrefightSlotChangedEvent whenever it is filled or emptied. Through
 * ITooltipable, a press opens the shared character tooltip for the slot's character, a release
 * closes it, and updates rescale it through TooltipHelper. Start sets the layers and looks up the
 * tooltip by its registered name; OnClose returns the whole slot to the default layer.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.DeprecatedData;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;
using LorrorioPoint = Lorrorio.SabersEdge.Data.Point;
using Lorrorio.SabersEdge.Events;
using ServiceLocator = Lorrorio.SabersEdge.Services.ServiceLocator;

public class UIPreFightCrewSlot : MonoBehaviour, ITooltipable
{

    #region ITooltipable implementation
    /// <summary>
    /// Not sticky, so the tooltip is driven by press and release.
    /// </summary>
    bool ITooltipable.IsSticky
    {
        get { return false; }
    }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        if (tooltipInfo.Pressed)
        {
            if (_characterTooltip != null)
            {
                if (_characterInSlot != null)
                {
                    // Uses the data overload, so the tooltip shows full health and no locked
                    // traits.
                    _characterTooltip.Open(_characterInSlot, tooltipInfo.Position, false);
                }
            }
        }
        else
        {
            if (_characterTooltip != null)
            {
                // Closes on release even when the slot is empty.
                _characterTooltip.Close();
            }
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if (_characterTooltip != null)
        {
            TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
        }
    }
    #endregion


    public Lorrorio.SabersEdge.Data.Point SlotPosition
    {
        // Each call builds a new Point from the serialized coordinates.
        get { return new Lorrorio.SabersEdge.Data.Point(_slotPosition.X, _slotPosition.Y); }
    }

    public Lorrorio.SabersEdge.Data.Character CharacterInSlot
    {
        get
        {
            return _characterInSlot;
        }
    }

    [SerializeField]
    LorrorioPoint _slotPosition;
    [SerializeField]
    GameObject _slotAvailableGO;
    [SerializeField]
    GameObject _slotSelectedGO;
    GameObject _slot;
    Lorrorio.SabersEdge.Data.Character _characterInSlot;
    GameObject _characterModel;
    CharacterMenuComponent _characterMenuComponent;
    UICharacterTooltipComponent _characterTooltip;

    void Start()
    {
        _slot = gameObject;
        _slot.SetLayerRecursively(LayerMask.NameToLayer("PreFight3D"));
        // Layer is a single index, so the root takes the tooltip layer while its children keep the
        // pre-fight layer.
        _slot.layer = LayerMask.NameToLayer("Tooltipable");
        // If no tooltip is registered under this name, the tooltip gestures do nothing because of
        // the null checks.
        _characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
    }

    public void ToggleSlotAvailable(bool available)
    {
        // Both markers are optional; a missing one makes the toggle a no-op.
        if (_slotAvailableGO == null)
            return;

        _slotAvailableGO.SetActive(available);
    }

    public void ToggleSlotSelected(bool selected)
    {
        if (_slotSelectedGO == null)
            return;

        _slotSelectedGO.SetActive(selected);
    }

    public void AddCharacterInSlot(Lorrorio.SabersEdge.Data.Character character)
    {
        // Replacing a character destroys the old model first, so only one model lives under the
        // slot.
        if (_characterModel != null)
        {
            Destroy(_characterModel);
        }

        _characterInSlot = character;
        _characterModel = Instantiate(character.Skin.LoadCharacterModelMenu()) as GameObject;


        _characterMenuComponent = _characterModel.GetComponent<CharacterMenuComponent>();
        _characterMenuComponent.Init(character);
        _characterMenuComponent.EquipCurrentWeapon();

        _characterModel.ReParent(_slot);

        // Characters whose name contains this text are shown at 80% scale.
        if (character.Name.Contains("Empire_Boss"))
        {
            _characterModel.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        // The layer is set after reparenting, and LayerChanged lets the menu component react to
        // the new layer.
        _characterModel.SetLayerRecursively(LayerMask.NameToLayer("PreFight3D"));
        _characterMenuComponent.LayerChanged();

        Messenger.Default.Send<PrefightSlotChangedEvent>(new PrefightSlotChangedEvent() { Occupied = true, Character = character, Position = SlotPosition });
    }

    public void EmptySlot()
    {
        if (_characterModel != null)
        {
            Destroy(_characterModel);
            _characterModel = null;
        }

        _characterMenuComponent = null;
        _characterInSlot = null;

        // The emptied event carries only the position, with no character.
        Messenger.Default.Send<PrefightSlotChangedEvent>(new PrefightSlotChangedEvent() { Occupied = false, Position = SlotPosition });
    }

    public void OnClose()
    {
        // Resets the root, which Start moved to the tooltip layer, together with every child,
        // including any model.
        _slot.SetLayerRecursively(LayerMask.NameToLayer("Default"));
    }
}
