// Stand-in for NGUI's (Tasharen) UIGrid: lays its active children out in cells on Reposition.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow;
    public OnReposition onReposition;
    public BetterList<Transform>.CompareFunc onCustomSort;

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

    /// <summary>The active children, in custom order when onCustomSort is set, else in child order.</summary>
    public BetterList<Transform> GetChildList()
    {
        BetterList<Transform> list = new BetterList<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        if (onCustomSort != null)
        {
            list.Sort(onCustomSort);
        }
        return list;
    }

    public Transform GetChild(int index)
    {
        BetterList<Transform> list = GetChildList();
        return index < list.size ? list[index] : null;
    }

    /// <summary>Puts each child in its cell: rows to the right and down, maxPerLine to a line.</summary>
    public void Reposition()
    {
        repositionNow = false;
        BetterList<Transform> list = GetChildList();
        int x = 0;
        int y = 0;
        for (int i = 0; i < list.size; i++)
        {
            Transform child = list[i];
            float z = child.localPosition.z;
            child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
