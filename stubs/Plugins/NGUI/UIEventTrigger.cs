// Stand-in for NGUI's (Tasharen) UIEventTrigger: runs its lists on the press and release messages.
// The host presses with gameObject.SendMessage("OnPress", true) and releases with false, as NGUI's UICamera does.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();

    public void OnPress(bool pressed)
    {
        if (enabled)
        {
            EventDelegate.Execute(pressed ? onPress : onRelease);
        }
    }
}
