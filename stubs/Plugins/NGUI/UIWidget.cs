// Stand-in for NGUI's (Tasharen) UIWidget: holds color, alpha, depth and size; draws nothing.
using UnityEngine;

public class UIWidget : UIRect
{
    private Color _color = Color.white;
    private int _depth;
    private int _width = 100;
    private int _height = 100;

    public Color color
    {
        get { return _color; }
        set { _color = value; }
    }

    public override float alpha
    {
        get { return _color.a; }
        set { _color.a = value; }
    }

    public int depth
    {
        get { return _depth; }
        set { _depth = value; }
    }

    public int width
    {
        get { return _width; }
        set { _width = value; }
    }

    public int height
    {
        get { return _height; }
        set { _height = value; }
    }

    public bool isVisible
    {
        get { return enabled && gameObject.activeInHierarchy && _color.a > 0.001f; }
    }

    public virtual void MakePixelPerfect()
    {
    }

    /// <summary>Fits a BoxCollider on the widget to the widget's size.</summary>
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null)
        {
            box.size = new Vector3(_width, _height, box.size.z);
        }
    }
}
