/*
 * Declares an empty MonoBehaviour component with no fields, methods or behaviour of its own.
 */
using UnityEngine;
using UnityEngine.Events;

using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.DeprecatedData;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;


namespace Lorrorio.SabersEdge.Multiplayer
{
	public class MultiplayerContext : MonoBehaviour
	{
	}
}
