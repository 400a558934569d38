/*
 * Turns five tile notifications into C# events for subscribers. Each event starts with an empty
 * delegate, so raising it works even when nobody has subscribed.
 */
using System;
using UnityEngine;

public class TileStateDispatcherComponent : MonoBehaviour
{
	public event Action TileConnectedEvent = delegate{};
	public event Action TileDisconnectedEvent = delegate{};
	public event Action TileConsumedEvent = delegate{};
	public event Action TileIdleEvent = delegate{};
	public event Action TileDisableEvent = delegate{};
	
	public void Connected()
	{
		TileConnectedEvent();
	}
	
	public void Disconnected()
	{
		TileDisconnectedEvent();
	}

	public void Consumed()
	{
		TileConsumedEvent();
	}

	public void IdleTransitionCompleted()
	{
		TileIdleEvent();
	}

	public void DisableTransitionCompleted()
	{
		TileDisableEvent();
	}

}
