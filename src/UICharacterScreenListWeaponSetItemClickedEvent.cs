/*
 * A UnityEvent that carries the clicked weapon set item.
 */
using UnityEngine;
using UnityEngine.Events;

public class UICharacterScreenListWeaponSetItemClickedEvent : UnityEvent<UICharacterScreenWeaponSetItemComponent> 
{
}
