/*
 * On enable, sends an OnShowTutorialEvent through the default MVVM Light messenger.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class StartTutorial : MonoBehaviour
    {
       void OnEnable()
        {
            Messenger.Default.Send<OnShowTutorialEvent>(new OnShowTutorialEvent());
        }
    }
}
