// Stand-in for NGUI's (Tasharen) UIRect: the base of widgets and panels (alpha, anchors, root).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
        /// <summary>Pixel offset from the target's side.</summary>
        public int absolute;
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public abstract float alpha { get; set; }

    /// <summary>The UIRoot above this rect, if any.</summary>
    public UIRoot root
    {
        get { return GetComponentInParent<UIRoot>(); }
    }

    public void ResetAnchors()
    {
    }

    /// <summary>NGUI looks its panel up again here; nothing is drawn, so there is nothing to do.</summary>
    public void ParentHasChanged()
    {
    }
}
