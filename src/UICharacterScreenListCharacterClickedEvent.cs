/*
 * A UnityEvent that carries the clicked character list item.
 */
using UnityEngine;
using UnityEngine.Events;

public class UICharacterScreenListCharacterClickedEvent : UnityEvent<UICharacterScreenListItemComponent> 
{
}
