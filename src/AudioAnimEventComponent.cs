/*
 * Wraps a clip id in a normal-sound SFXEvent and sends it on.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

public class AudioAnimEventComponent : MonoBehaviour
{
    public void PlaySFX(string clipId)
    {
        SFXEvent e = new SFXEvent(SFXEventType.SFXNormalSound, clipId);
        e.SendSFXEvent();
    }
}
