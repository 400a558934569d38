/*
 * Parameterless UnityEvent type for character recruitment that carries no data.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class RecruitCharacterEvent : UnityEngine.Events.UnityEvent
	{
	}
}
