/*
 * Scales each child by its horizontal distance from the scroll view's center, so the centered item
 * is drawn largest.
 */
using UnityEngine;

public class UIScaleOnCenter : MonoBehaviour {

    public UIScrollView scrollView;

    Vector3 _scale;
    Vector3 _minScale;

    public float MinScaleFactor = .9f;
    public float MaxScaleFactor = 1f;

    public float ScaleDistance = 150;

    void Start()
    {
        _minScale = new Vector3(MinScaleFactor, MinScaleFactor, 1);
        _scale = _minScale;
    }

	void Update () 
    {
        foreach (Transform child in transform)
        {
            float distance = Mathf.Abs(child.localPosition.x + scrollView.transform.localPosition.x);

            // With the defaults, a distance of 75 gives 1 - 0.1 × 75 / 150 = 0.95; beyond 150 a
            // child is set back to the minimum scale.
            if(distance <= ScaleDistance)
            {
                // The scale is interpolated from MaxScaleFactor at the center to MinScaleFactor at
                // ScaleDistance.
                _scale.x = Mathf.Clamp(MaxScaleFactor - (MaxScaleFactor - MinScaleFactor) * (distance / ScaleDistance), MinScaleFactor, MaxScaleFactor);
                _scale.y = _scale.x;

                child.localScale = _scale;
            }
            else if(child.localScale != _minScale)
            {
                child.localScale = _minScale;
            }
        }
	}

}
