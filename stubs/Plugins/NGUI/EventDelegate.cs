// Stand-in for NGUI's (Tasharen) EventDelegate: a callback held in a list and run by the widget that owns the list.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public void Execute()
    {
        if (_callback != null)
        {
            _callback();
        }
    }

    /// <summary>Two delegates are the same when they call the same method on the same target (List.Remove relies on it).</summary>
    public override bool Equals(object obj)
    {
        EventDelegate other = obj as EventDelegate;
        if (other == null)
        {
            return false;
        }
        return Equals(_callback, other._callback);
    }

    public override int GetHashCode()
    {
        return _callback != null ? _callback.GetHashCode() : 0;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        // A callback may change the list, so a copy is run.
        foreach (EventDelegate del in list.ToArray())
        {
            if (del != null)
            {
                del.Execute();
            }
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        if (list != null && !list.Contains(del))
        {
            list.Add(del);
        }
        return del;
    }
}
