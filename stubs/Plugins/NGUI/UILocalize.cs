// Stand-in for NGUI's (Tasharen) UILocalize: writes the localized text of its key into the UILabel beside it.
// The text comes from the game's own Lorrorio.Localization.Localization.GetString(key), found at run time
// because this assembly cannot reference the game's.
using System;
using System.Reflection;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
    public string key;

    private static MethodInfo _getString;
    private static bool _searched;

    protected virtual void OnEnable()
    {
        if (!string.IsNullOrEmpty(key))
        {
            Localize();
        }
    }

    public void Localize()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null || string.IsNullOrEmpty(key))
        {
            return;
        }
        MethodInfo getString = FindGetString();
        label.text = getString != null ? (string)getString.Invoke(null, new object[] { key }) : key;
    }

    private static MethodInfo FindGetString()
    {
        if (!_searched)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType("Lorrorio.Localization.Localization");
                if (type != null)
                {
                    _getString = type.GetMethod("GetString", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(string) }, null);
                    _searched = true;
                    break;
                }
            }
        }
        return _getString;
    }
}
