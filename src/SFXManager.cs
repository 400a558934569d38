/*
 * Plays sound effects sent as SFXEvent notifications through MasterAudio. On singleton wake it
 * subscribes two handlers, one for plain sounds and one placed at a transform. Each passes the
 * event's name, volume, pitch, delay and variation to a fire-and-forget call. After each scene
 * load it sets music and mixer muting from the current player's settings.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class SFXManager : IndestructibleSingletonBehaviour<SFXManager>
{
	protected override void OnSingletonAwake ()
	{
		base.OnSingletonAwake();

		SFXEvent.OnPlaySFXEvent += PlaySFXEvent;
		SFXEvent.OnPlay3DSFXEvent += Play3DSFXEvent;
	}

	void OnLevelWasLoaded (int level)
	{
		// Skipped when MasterAudio or the current player is missing, which leaves the mute states
		// as they were.
		if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
		{
			MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
			MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
		}
	}

    public void PlaySFXEvent(SFXEventStruct sfxEventStruct)
	{

        MasterAudio.PlaySoundAndForget(sfxEventStruct.TypeString, sfxEventStruct.VolumePercentage, sfxEventStruct.Pitch, sfxEventStruct.DelaySoundTime, sfxEventStruct.VariationName);
        
    }

    public void Play3DSFXEvent(SFXEventStruct sfxEventStruct)
	{
		MasterAudio.PlaySound3DAtTransformAndForget(sfxEventStruct.TypeString , sfxEventStruct.Transform, sfxEventStruct.VolumePercentage, sfxEventStruct.Pitch, sfxEventStruct.DelaySoundTime, sfxEventStruct.VariationName);
    }


}
