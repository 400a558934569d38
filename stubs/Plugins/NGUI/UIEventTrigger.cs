// Stand-in for NGUI's (Tasharen) UIEventTrigger: holds the press and release lists the game registers.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();
}
