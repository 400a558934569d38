// Stand-in for NGUI's (Tasharen) BetterList<T>: a list with a public size and its own compare delegate.
using System.Collections.Generic;

public class BetterList<T>
{
    public delegate int CompareFunc(T left, T right);

    private readonly List<T> _items = new List<T>();

    public int size
    {
        get { return _items.Count; }
    }

    public T this[int i]
    {
        get { return _items[i]; }
    }

    public void Add(T item)
    {
        _items.Add(item);
    }

    public void Sort(CompareFunc comparer)
    {
        _items.Sort((a, b) => comparer(a, b));
    }
}
