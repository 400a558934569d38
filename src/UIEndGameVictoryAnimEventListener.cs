using System;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

/// <summary>
/// Listener used to get reputation animation events
/// </summary>
public class UIEndGameVictoryAnimEventListener : MonoBehaviour
{
	#region Events

	/// <summary>
	/// Starts with an empty handler, so Invoke never meets a null delegate even with no
	/// subscribers.
	/// </summary>
	public event Action<int> RatingAnimEventEnded = (a)=>{};

	#endregion

	#region Methods

	/// <summary>
	/// Called when the rating animation has been played ; Used to display the final rating star
	/// </summary>
	/// <param name="rating">Rating to display</param>
	public void OnRatingAnimEnded(int rating)
	{
		// Called from an animation event; the int comes from the clip's event parameter.
		RatingAnimEventEnded.Invoke(rating);
	}

    /// <summary>
    /// Generic SFX hook for animation events; name is a sound name for the audio system.
    /// </summary>
    public void PlaySFX(string name)
    {
        var sfx = new SFXEvent(SFXEventType.SFXNormalSound, name);
        sfx.SendSFXEvent();
    }

	#endregion
}
