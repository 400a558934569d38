// Stand-in for NGUI's (Tasharen) SpringPosition: a spring towards a position; callers only switch it on and off.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
}
