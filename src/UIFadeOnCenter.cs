/*
 * Each frame, fades the child panels by their horizontal distance from the scroll view's centre,
 * keeping alpha between _minAlpha and 1.
 */
using UnityEngine;

public class UIFadeOnCenter : MonoBehaviour
{
    public UIScrollView scrollView;

    [SerializeField]
    private float _minAlpha = 0.7f;

    [SerializeField]
    private float _fadeDistance = 150f;

    void Update()
    {
        foreach (Transform child in transform)
        {
            UIPanel panel = child.GetComponent<UIPanel>();
            if (panel == null)
            {
                continue;
            }
            // At a distance of 75 with a fade distance of 150, the raw alpha is 0.5, which is
            // clamped up to _minAlpha 0.7.
            float distance = Mathf.Abs(child.localPosition.x + scrollView.transform.localPosition.x);
            if (distance <= _fadeDistance)
            {
                panel.alpha = Mathf.Clamp(1f - distance / _fadeDistance, _minAlpha, 1f);
            }
            else
            {
                panel.alpha = _minAlpha;
            }
        }
    }
}
