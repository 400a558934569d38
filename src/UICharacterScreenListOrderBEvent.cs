/*
 * An argument-less UnityEvent type for the list's second ordering action.
 */
using UnityEngine;
using UnityEngine.Events;

public class UICharacterScreenListOrderBEvent : UnityEvent 
{
}
