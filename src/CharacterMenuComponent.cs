using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// On a character model shown in the menus (tavern, prefight): puts the character's current
/// melee weapon in its hands, keeps the model's lighting set up and plays its level-up animation.
/// </summary>
public class CharacterMenuComponent : MonoBehaviour
{
    /// <summary>
    /// Right hand (WeaponBone1) and left hand (WeaponBone2), as on the fight models.
    /// </summary>
    [SerializeField] private GameObject _weaponBone1;
    [SerializeField] private GameObject _weaponBone2;
    [SerializeField] private Animator _animator;

    /// <summary>
    /// Animator trigger of the level-up animation; the "cut" variant interrupts the current one.
    /// </summary>
    public const string LevelUpTrigger = "LevelUp";
    public const string LevelUpCutTrigger = "LevelUpCut";

    private Character _character;
    private CharacterRendererComponent _renderer;
    private List<Transform> _weapons = new List<Transform>();

    public void Init(Character character)
    {
        _character = character;

        _renderer = GetComponent<CharacterRendererComponent>();
        if (_renderer == null)
            _renderer = gameObject.AddComponent<CharacterRendererComponent>();

        _renderer.Initialize(_character);
    }

    /// <summary>
    /// Replaces the weapon in the model's hands with the melee weapon of the character's current
    /// gear set (one piece per hand it is wielded in).
    /// </summary>
    public void EquipCurrentWeapon()
    {
        foreach (Transform weapon in _weapons)
        {
            if (weapon != null)
                Destroy(weapon.gameObject);
        }
        _weapons.Clear();

        if (_character == null)
            return;

        WeaponType weaponType = _character.GearSetController.MeleeWeaponType;
        GearVisual gearVisual = _character.GearSetController.MeleeGearVisual;
        if (weaponType == null || gearVisual == null)
            return;

        WieldingType wielding = weaponType.WieldingType;
        bool twoHanded = wielding == WieldingType.TwoHanded;

        // The left hand uses WeaponBone2 and the right hand WeaponBone1, as in the fight.
        if ((wielding == WieldingType.LeftHanded || twoHanded) && _weaponBone2 != null)
            AddWeapon(_renderer.LoadWeapon(_weaponBone2.transform, WieldingType.LeftHanded, gearVisual, twoHanded));

        if ((wielding == WieldingType.RightHanded || twoHanded) && _weaponBone1 != null)
            AddWeapon(_renderer.LoadWeapon(_weaponBone1.transform, WieldingType.RightHanded, gearVisual, twoHanded));
    }

    /// <summary>
    /// The model was moved to another layer (with its weapons): its renderers and lighting are set
    /// up again for the camera of that layer.
    /// </summary>
    public void LayerChanged()
    {
        if (_character != null)
            _renderer.Initialize(_character);
    }

    /// <summary>
    /// Plays the level-up animation; with cut it interrupts the animation playing.
    /// </summary>
    public void LevelUp(bool cut)
    {
        if (_animator != null)
            _animator.SetTrigger(cut ? LevelUpCutTrigger : LevelUpTrigger);
    }

    private void AddWeapon(Transform weapon)
    {
        _renderer.AddWeaponMaterial(weapon);
        _weapons.Add(weapon);
    }
}
