// Stand-in for NGUI's (Tasharen) UIInput: a text field holding its value; the host types by setting value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    private string _value = "";

    public string value
    {
        get { return _value; }
        set { _value = value ?? ""; }
    }
}
