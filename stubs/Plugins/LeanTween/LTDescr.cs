// Stand-in for LeanTween's (Dented Pixel) LTDescr: one running tween, set up by chained calls.
using System;
using UnityEngine;

public class LTDescr
{
    internal enum Kind
    {
        Value,
        Vector,
        Move,
        MoveLocal,
        MoveX,
        MoveZ,
        MoveLocalX,
        MoveLocalY,
        Rotate,
        RotateLocal,
        RotateZ,
        Scale,
        DelayedCall,
    }

    public int id;
    public Action onComplete;

    internal Kind kind;
    internal GameObject target;
    internal bool hasTarget;
    internal Vector3 from;
    internal Vector3 to;
    internal bool fromSet;
    internal float time;
    internal float passed;
    internal float delay;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal bool pingPong;
    internal int loopCount;
    internal int direction = 1;
    internal Action<float> onUpdateFloat;
    internal Action<Vector3> onUpdateVector3;
    internal Action<object> onCompleteObject;
    internal object onCompleteParam;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnCompleteParam(object onCompleteParam)
    {
        this.onCompleteParam = onCompleteParam;
        return this;
    }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        onUpdateFloat = onUpdate;
        return this;
    }

    /// <summary>There and back, forever unless setRepeat gives the number of round trips.</summary>
    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        loopCount = -1;
        return this;
    }

    /// <summary>
    /// Without setLoopPingPong this count is never read, so the tween plays once in this stub,
    /// while LeanTween restarts it from its start for each repeat.
    /// </summary>
    public LTDescr setRepeat(int repeat)
    {
        loopCount = repeat;
        return this;
    }
}
