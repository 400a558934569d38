// Stand-in for NGUI's (Tasharen) UITable: stacks its active children by their widget sizes on Reposition.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;
    public OnReposition onReposition;

    protected virtual void Start()
    {
        Reposition();
    }

    protected virtual void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    /// <summary>Lays the active children out in rows of `columns` (one column when 0), each cell sized by the child's widget.</summary>
    public void Reposition()
    {
        repositionNow = false;
        Transform t = transform;
        float x = 0f;
        float y = 0f;
        float rowHeight = 0f;
        int column = 0;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            UIWidget widget = child.GetComponent<UIWidget>();
            float w = widget != null ? widget.width : 0f;
            float h = widget != null ? widget.height : 0f;
            child.localPosition = new Vector3(x + padding.x, y - padding.y, child.localPosition.z);
            x += w + padding.x * 2f;
            rowHeight = Mathf.Max(rowHeight, h + padding.y * 2f);
            if (++column >= columns)
            {
                column = 0;
                x = 0f;
                y -= rowHeight;
                rowHeight = 0f;
            }
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
