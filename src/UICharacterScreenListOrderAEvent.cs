/*
 * An argument-less UnityEvent type for the list's first ordering action.
 */
using UnityEngine;
using UnityEngine.Events;

public class UICharacterScreenListOrderAEvent : UnityEvent 
{
}
