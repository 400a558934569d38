/*
 * Sends the "Victory_Intro" sound as a normal SFX event each time PlayIntroSFX is called.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
public class VictoryAudioTriggers : MonoBehaviour {


	#region Methods
	public void PlayIntroSFX()
	{
		SFXEvent sfxEvent = new SFXEvent( SFXEventType.SFXNormalSound, "Victory_Intro" );
		sfxEvent.SendSFXEvent();
	}
	#endregion
}
