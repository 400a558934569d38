/*
 * Packs sound playback parameters into SFXEventStruct and routes them to one of two static events
 * by event type: normal sounds go to OnPlaySFXEvent and 3D sounds to OnPlay3DSFXEvent. Each static
 * event starts with an empty handler, so raising it with no subscribers does not throw.
 */
using System;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Events
{
    public struct SFXEventStruct
    {
        public SFXEventType EventType;
        public string TypeString;
        public Transform Transform;
        public float VolumePercentage;
        /// <summary>
        /// Nullable, so that a missing pitch can be told apart from any actual pitch value.
        /// </summary>
        public float? Pitch;
        public float DelaySoundTime;
        public string VariationName;

        public SFXEventStruct(SFXEventType type, string sType, Transform transform = null, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            EventType = type;
            TypeString = sType;
            Transform = transform;
            VolumePercentage = volumePercentage;
            Pitch = pitch;
            DelaySoundTime = delaySoundTime;
            VariationName = variationName;
        }
    }

    public class SFXEvent 
    {
        /// <summary>
        /// Built in the constructor and read by SendSFXEvent on each call, so changing this public
        /// field before sending changes what listeners receive; each listener gets its own copy of
        /// the struct.
        /// </summary>
        public SFXEventStruct _sfxEventStruct;

        public static event System.Action<SFXEventStruct> OnPlaySFXEvent = (a) => { };
        public static event System.Action<SFXEventStruct> OnPlay3DSFXEvent = (a) => { };

        public SFXEvent( SFXEventType type, string sType, Transform sourceTrans = null , float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            _sfxEventStruct = new SFXEventStruct(type, sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName);
        }

        public void SendSFXEvent()
        {
            // Any other event type matches no case and raises nothing.
            switch (_sfxEventStruct.EventType)
            {
                case SFXEventType.SFXNormalSound:
                    OnPlaySFXEvent(_sfxEventStruct);
                    break;

                case SFXEventType.SFX3DSound:
                    OnPlay3DSFXEvent(_sfxEventStruct);
                    break;
            }
        }
    }
}
