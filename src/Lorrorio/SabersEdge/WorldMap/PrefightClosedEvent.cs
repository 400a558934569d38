/*
 * Parameterless UnityEvent type that signals the prefight view closed.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class PrefightClosedEvent : UnityEngine.Events.UnityEvent
	{
	}
}
