using UnityEngine;


/// <summary>
/// Build targets the web view plugin can tell apart.
/// </summary>
public enum BuildPlatform
{
	WebPlayer,
	Standalones,
	IOS,
	Android,
	WP8
};

/// <summary>
/// Unknown and IncompatibleOS are separate from Unavailable, so callers can tell an unsupported OS
/// apart from missing hardware.
/// </summary>
public enum ForceTouchState
{
	Available,
	Unavailable,
	Unknown,
	IncompatibleOS
};


/// <summary>
/// The interface for custom event receiver. Implement this to receive the custom events.
/// </summary>
public interface ICustomEventReceiver
{
	/// <summary>
	/// Checks for illegal custom event.
	/// </summary>
	void CheckForIllegalCustomEvents();
	
	/// <summary>
	/// Receives and handles the custom event with specified name.
	/// </summary>
	/// <param name="customEventName">Custom event name.</param>
	void ReceiveEvent(string customEventName);
	
	/// <summary>
	/// Check if the recevier subscribes to an event.
	/// </summary>
	/// <returns><c>true</c>, if the recevier subscribes to the event, <c>false</c> otherwise.</returns>
	/// <param name="customEventName">Custom event name.</param>
	bool SubscribesToEvent(string customEventName);
	
	/// <summary>
	/// Registers itself for receiving custom event.
	/// </summary>
	void RegisterReceiver();
	
	/// <summary>
	/// Unregisters the receiver.
	/// </summary>
	void UnregisterReceiver();
}
