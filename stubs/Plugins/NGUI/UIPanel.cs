// Stand-in for NGUI's (Tasharen) UIPanel: holds its alpha and clip region; draws nothing.
using UnityEngine;

public class UIPanel : UIRect
{
    private float _alpha = 1f;
    private Vector4 _clipRange = new Vector4(0f, 0f, 300f, 200f);

    public override float alpha
    {
        get { return _alpha; }
        set { _alpha = Mathf.Clamp01(value); }
    }

    /// <summary>Clip region: x, y its centre, z, w its width and height.</summary>
    public Vector4 baseClipRegion
    {
        get { return _clipRange; }
        set { _clipRange = value; }
    }

    public Vector2 clipOffset;

    public float width
    {
        get { return _clipRange.z; }
    }

    public float height
    {
        get { return _clipRange.w; }
    }

    /// <summary>The clip region's corners in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            float x0 = clipOffset.x + _clipRange.x - 0.5f * _clipRange.z;
            float y0 = clipOffset.y + _clipRange.y - 0.5f * _clipRange.w;
            float x1 = x0 + _clipRange.z;
            float y1 = y0 + _clipRange.w;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f))
            };
        }
    }

    /// <summary>Sets the clip region from its bottom-left corner and size.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        _clipRange = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
    }

    public void Invalidate(bool includeChildren)
    {
    }

    public void SetDirty()
    {
    }
}
