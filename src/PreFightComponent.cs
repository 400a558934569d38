/*
 * Sends a normal SFX event with the fixed id Pre_Fight whenever PlaySFX is called.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

public class PreFightComponent : MonoBehaviour
{
    public void PlaySFX(string clipId)
    {
        SFXEvent SFX = new SFXEvent(SFXEventType.SFXNormalSound, "Pre_Fight");
        SFX.SendSFXEvent();
    }
}
