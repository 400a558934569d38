/*
 * Mutes music and sound effects to match the current player's settings, skips this when the audio
 * component or player is missing, and ends after one frame.
 */
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Services;
using System.Collections;
using UnityEngine;

public class SetAudioPreferences : BaseBootStep 
{

	public SetAudioPreferences()
	{
	}

	public override IEnumerator Run()
	{
		if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
		{
			MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
			MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
		}

		yield return null;
	}
}
