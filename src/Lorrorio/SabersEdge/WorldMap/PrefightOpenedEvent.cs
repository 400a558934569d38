/*
 * Parameterless UnityEvent type that signals the prefight view opened.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class PrefightOpenedEvent : UnityEngine.Events.UnityEvent
	{
	}
}
