using UnityEngine;


/// <summary>
/// Location enum for iOS Game Circle popup balloon
/// </summary>

public enum GameCirclePopupLocation {
	/// <summary>
	/// Screen corner or edge where the popup balloon appears.
	/// </summary>
	BOTTOM_LEFT,
	BOTTOM_CENTER,
	BOTTOM_RIGHT, 
	TOP_LEFT, 
	TOP_CENTER, 
	TOP_RIGHT,
}
