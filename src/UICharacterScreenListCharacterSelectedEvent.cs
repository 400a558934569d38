/*
 * A UnityEvent that carries the selected Character.
 */
using Lorrorio.SabersEdge.Data;

using UnityEngine;
using UnityEngine.Events;

public class UICharacterScreenListCharacterSelectedEvent : UnityEvent<Character> 
{
}
