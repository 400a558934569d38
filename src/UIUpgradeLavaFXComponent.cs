/*
 * Turns the lava effects of an upgrade screen on and off: one target lava object plus a list of
 * material lava objects. Start hides all of them. Reset stops the lava audio bus and hides them
 * all again.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class UIUpgradeLavaFXComponent : MonoBehaviour
{
    public GameObject TargetLava;
    public List<GameObject> MaterialLava;

    protected void Start()
    {
        TargetLava.SetActive(false);
        foreach (var lavaPrefab in MaterialLava)
        {
            lavaPrefab.SetActive(false);
        }
    }

    public void ToggleTargetLava(bool enabled)
    {
        TargetLava.SetActive(enabled);
        // The lava sound is sent on each call, whether lava is being shown or hidden.
        var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_Lava);
        sfxEvent.SendSFXEvent();
    }

    public void ToggleMaterialLava(int index, bool enabled)
    {
        // Indexes outside the list are ignored rather than throwing.
        if (index < 0 || index >= MaterialLava.Count)
        {
            return;
        }
        
        MaterialLava[index].SetActive(enabled);
    }

    public void Reset()
    {

        MasterAudio.StopBus(FusionAudio.BusLava);
        TargetLava.SetActive(false);
        for (int i = 0; i < MaterialLava.Count; ++i)
        {
            MaterialLava[i].SetActive(false);
        }
    }
}
