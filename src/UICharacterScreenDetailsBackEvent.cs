/*
 * A parameterless UnityEvent raised when the character details view's back control is pressed.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;

public class UICharacterScreenDetailsBackEvent : UnityEngine.Events.UnityEvent
{
}
