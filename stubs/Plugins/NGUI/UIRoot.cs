// Stand-in for NGUI's (Tasharen) UIRoot: the top of the UI hierarchy with its virtual screen height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}
