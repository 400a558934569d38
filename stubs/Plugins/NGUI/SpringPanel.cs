// Stand-in for NGUI's (Tasharen) SpringPanel: the spring NGUI adds to a scrolled panel; it does not move here.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}
