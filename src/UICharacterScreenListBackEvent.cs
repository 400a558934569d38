/*
 * An argument-less UnityEvent type used for a list back action.
 */
using UnityEngine;
using UnityEngine.Events;

public class UICharacterScreenListBackEvent : UnityEvent 
{
}
