/*
 * Shows an integer stat and can tint it through a colour tween to show whether it went up or down.
 */
using UnityEngine;

public class UIStatHighlightLabel : MonoBehaviour
{
    [SerializeField]
    private UILabel _stat;

    [SerializeField]
    private TweenColor _colorTween;

    [SerializeField]
    private Color _increaseColor;
    [SerializeField]
    private Color _decreaseColor;
    
    public void SetStatValue(int stat)
    { 
        // Plain setting turns the tween off and sets the colour back to white, which clears any
        // earlier highlight.
        _stat.text = stat.ToString();
        _colorTween.enabled = false;
        _stat.color = Color.white;
    }
    
    public void SetStatValue(int stat, int oldStat, int newStat)
    {
        SetStatValue(stat);
        HighlightStat(oldStat, newStat);
    }

    private void HighlightStat(int oldStat, int newStat)
    {
        // Equal values leave the tween off. Otherwise, 10 to 8 tweens toward the decrease colour
        // and 8 to 10 toward the increase colour.
        _colorTween.enabled = oldStat != newStat;
        _colorTween.from = Color.white;
        _colorTween.to = oldStat > newStat ? _decreaseColor : ( oldStat < newStat ? _increaseColor : Color.white );
    }
}
