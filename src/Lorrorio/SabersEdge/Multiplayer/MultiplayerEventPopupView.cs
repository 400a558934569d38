/*
 * Deactivates its own GameObject in Start, so the popup begins hidden.
 */
using Lorrorio.SabersEdge.Data;

using UnityEngine;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class MultiplayerEventPopupView : MonoBehaviour, IMultiplayerEventPopupView
	{
		private void Start()
		{
			gameObject.SetActive(false);
		}
	}
	}
