/*
 * Declares an empty MonoBehaviour component with no members of its own.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class MultiplayerEventSelectorViewItem : MonoBehaviour
	{
	}
}
