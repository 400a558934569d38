/*
 * Shows a reinforcement count as "x" plus the given text, so "3" becomes "x3".
 */
using UnityEngine;

public class ReinforcementPanelComponent : MonoBehaviour 
{
    public UILabel label;
    
    public void UpdateLabel(string value)
    {
        label.text = "x" + value;
    }
}
