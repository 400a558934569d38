/*
 * Applies the current player's music and sound-effect settings to the audio system. Music
 * playlists are muted when music is off, and the mixer when effects are off; nothing changes if
 * there is no audio instance or no current player.
 */
using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

public class BattleMusicInitializationBootStep : BaseBootStep
{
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
