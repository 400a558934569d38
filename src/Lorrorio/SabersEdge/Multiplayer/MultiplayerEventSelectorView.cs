/*
 * Declares an empty MonoBehaviour implementing IMultiplayerEventSelectorView, with no members.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class MultiplayerEventSelectorView : MonoBehaviour, IMultiplayerEventSelectorView
	{
		
	}
}
