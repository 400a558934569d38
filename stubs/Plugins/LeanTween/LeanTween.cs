// Stand-in for LeanTween (Dented Pixel): tweens values and transforms over time. The tweens advance in the
// Update of a hidden runner object on the engine's frame loop, call onUpdate each frame and onComplete at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
    private static readonly List<LTDescr> _tweens = new List<LTDescr>();
    private static LeanTween _runner;
    private static int _nextId;

    /// <summary>
    /// The count is not used, so this stub keeps any number of tweens, while LeanTween sizes its
    /// tween pool from it and reports an error when more run at once.
    /// </summary>
    public static void init(int maxSimultaneousTweens)
    {
        Runner();
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        LTDescr tween = Add(LTDescr.Kind.Value, gameObject, time);
        tween.from = new Vector3(from, 0f, 0f);
        tween.to = new Vector3(to, 0f, 0f);
        tween.fromSet = true;
        tween.onUpdateFloat = callOnUpdate;
        return tween;
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        return value(gameObject, (Action<float>)null, from, to, time);
    }

    public static LTDescr value(GameObject gameObject, Action<Vector3> callOnUpdate, Vector3 from, Vector3 to, float time)
    {
        LTDescr tween = Add(LTDescr.Kind.Vector, gameObject, time);
        tween.from = from;
        tween.to = to;
        tween.fromSet = true;
        tween.onUpdateVector3 = callOnUpdate;
        return tween;
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Add(LTDescr.Kind.Move, gameObject, to, time);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(LTDescr.Kind.MoveLocal, gameObject, to, time);
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        return Add(LTDescr.Kind.MoveX, gameObject, new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr moveZ(GameObject gameObject, float to, float time)
    {
        return Add(LTDescr.Kind.MoveZ, gameObject, new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        return Add(LTDescr.Kind.MoveLocalX, gameObject, new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        return Add(LTDescr.Kind.MoveLocalY, gameObject, new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        return Add(LTDescr.Kind.Rotate, gameObject, to, time);
    }

    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(LTDescr.Kind.RotateLocal, gameObject, to, time);
    }

    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        return Add(LTDescr.Kind.RotateZ, gameObject, new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(LTDescr.Kind.Scale, gameObject, to, time);
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        LTDescr tween = Add(LTDescr.Kind.DelayedCall, null, delayTime);
        tween.onComplete = callback;
        return tween;
    }

    public static LTDescr delayedCall(float delayTime, Action<object> callback)
    {
        LTDescr tween = Add(LTDescr.Kind.DelayedCall, null, delayTime);
        tween.onCompleteObject = callback;
        return tween;
    }

    /// <summary>Stops every tween on the object; their onComplete is not called.</summary>
    public static void cancel(GameObject gameObject)
    {
        _tweens.RemoveAll(t => t.hasTarget && t.target == gameObject);
    }

    public static void cancel(GameObject gameObject, int uniqueId)
    {
        _tweens.RemoveAll(t => t.id == uniqueId);
    }

    public static bool isTweening(GameObject gameObject)
    {
        return _tweens.Exists(t => t.hasTarget && t.target == gameObject);
    }

    private static LTDescr Add(LTDescr.Kind kind, GameObject gameObject, Vector3 to, float time)
    {
        LTDescr tween = Add(kind, gameObject, time);
        tween.to = to;
        return tween;
    }

    private static LTDescr Add(LTDescr.Kind kind, GameObject gameObject, float time)
    {
        Runner();
        LTDescr tween = new LTDescr();
        tween.id = ++_nextId;
        tween.kind = kind;
        tween.target = gameObject;
        tween.hasTarget = gameObject != null;
        tween.time = time;
        _tweens.Add(tween);
        return tween;
    }

    /// <summary>The hidden object whose Update drives the tweens; made again after the scene is torn down.</summary>
    private static void Runner()
    {
        if (_runner == null)
        {
            _tweens.Clear();
            GameObject go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            _runner = go.AddComponent<LeanTween>();
        }
    }

    private void Update()
    {
        float dt = Time.deltaTime;
        foreach (LTDescr tween in _tweens.ToArray())
        {
            if (!_tweens.Contains(tween))
            {
                continue;
            }
            if (tween.hasTarget && tween.target == null)
            {
                _tweens.Remove(tween);
                continue;
            }
            try
            {
                Step(tween, dt);
            }
            catch (Exception e)
            {
                _tweens.Remove(tween);
                Debug.LogException(e);
            }
        }
    }

    private static void Step(LTDescr tween, float dt)
    {
        if (tween.delay > 0f)
        {
            tween.delay -= dt;
            if (tween.delay > 0f)
            {
                return;
            }
            dt = -tween.delay;
            tween.delay = 0f;
        }
        if (!tween.fromSet && tween.kind != LTDescr.Kind.DelayedCall)
        {
            tween.from = Read(tween);
            tween.fromSet = true;
        }
        tween.passed += dt;
        bool legDone = tween.passed >= tween.time;
        float ratio = tween.time > 0f ? Mathf.Clamp01(tween.passed / tween.time) : 1f;
        if (tween.direction < 0)
        {
            ratio = 1f - ratio;
        }
        if (tween.kind != LTDescr.Kind.DelayedCall)
        {
            Apply(tween, Ease(tween.ease, ratio));
        }
        if (!legDone)
        {
            return;
        }
        if (tween.pingPong)
        {
            tween.passed = 0f;
            tween.direction = -tween.direction;
            // A round trip ends when the tween is back at its start.
            if (tween.direction > 0 && tween.loopCount > 0 && --tween.loopCount == 0)
            {
                Finish(tween);
            }
            return;
        }
        Finish(tween);
    }

    private static void Finish(LTDescr tween)
    {
        _tweens.Remove(tween);
        if (tween.onComplete != null)
        {
            tween.onComplete();
        }
        if (tween.onCompleteObject != null)
        {
            tween.onCompleteObject(tween.onCompleteParam);
        }
    }

    private static Vector3 Read(LTDescr tween)
    {
        Transform t = tween.target.transform;
        switch (tween.kind)
        {
            case LTDescr.Kind.Move: return t.position;
            case LTDescr.Kind.MoveLocal: return t.localPosition;
            case LTDescr.Kind.MoveX: return new Vector3(t.position.x, 0f, 0f);
            case LTDescr.Kind.MoveZ: return new Vector3(t.position.z, 0f, 0f);
            case LTDescr.Kind.MoveLocalX: return new Vector3(t.localPosition.x, 0f, 0f);
            case LTDescr.Kind.MoveLocalY: return new Vector3(t.localPosition.y, 0f, 0f);
            case LTDescr.Kind.Rotate: return t.eulerAngles;
            case LTDescr.Kind.RotateLocal: return t.localEulerAngles;
            case LTDescr.Kind.RotateZ: return new Vector3(t.localEulerAngles.z, 0f, 0f);
            case LTDescr.Kind.Scale: return t.localScale;
            default: return Vector3.zero;
        }
    }

    private static void Apply(LTDescr tween, float eased)
    {
        Vector3 v = tween.from + (tween.to - tween.from) * eased;
        if (tween.kind == LTDescr.Kind.Value)
        {
            if (tween.onUpdateFloat != null)
            {
                tween.onUpdateFloat(v.x);
            }
            return;
        }
        if (tween.kind == LTDescr.Kind.Vector)
        {
            if (tween.onUpdateVector3 != null)
            {
                tween.onUpdateVector3(v);
            }
            return;
        }
        Transform t = tween.target.transform;
        switch (tween.kind)
        {
            case LTDescr.Kind.Move: t.position = v; break;
            case LTDescr.Kind.MoveLocal: t.localPosition = v; break;
            case LTDescr.Kind.MoveX: t.position = new Vector3(v.x, t.position.y, t.position.z); break;
            case LTDescr.Kind.MoveZ: t.position = new Vector3(t.position.x, t.position.y, v.x); break;
            case LTDescr.Kind.MoveLocalX: t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z); break;
            case LTDescr.Kind.MoveLocalY: t.localPosition = new Vector3(t.localPosition.x, v.x, t.localPosition.z); break;
            case LTDescr.Kind.Rotate: t.eulerAngles = v; break;
            case LTDescr.Kind.RotateLocal: t.localEulerAngles = v; break;
            case LTDescr.Kind.RotateZ: t.localEulerAngles = new Vector3(t.localEulerAngles.x, t.localEulerAngles.y, v.x); break;
            case LTDescr.Kind.Scale: t.localScale = v; break;
        }
    }

    /// <summary>Eased ratio: each family's "in" curve, mirrored for "out" and joined for "in-out".</summary>
    private static float Ease(LeanTweenType type, float t)
    {
        switch (type)
        {
            case LeanTweenType.easeOutQuad: return Out(EaseInQuad, t);
            case LeanTweenType.easeInOutQuad: return InOut(EaseInQuad, t);
            case LeanTweenType.easeInCubic: return EaseInCubic(t);
            case LeanTweenType.easeOutCubic: return Out(EaseInCubic, t);
            case LeanTweenType.easeInOutCubic: return InOut(EaseInCubic, t);
            case LeanTweenType.easeInExpo: return EaseInExpo(t);
            case LeanTweenType.easeOutExpo: return Out(EaseInExpo, t);
            case LeanTweenType.easeOutCirc: return Out(EaseInCirc, t);
            case LeanTweenType.easeOutBounce: return Out(EaseInBounce, t);
            case LeanTweenType.easeInBack: return EaseInBack(t);
            case LeanTweenType.easeOutBack: return Out(EaseInBack, t);
            // Any other ease type runs linearly in this stub, while LeanTween gives each of its
            // ease types its own curve.
            default: return t;
        }
    }

    private static float Out(Func<float, float> easeIn, float t)
    {
        return 1f - easeIn(1f - t);
    }

    private static float InOut(Func<float, float> easeIn, float t)
    {
        return t < 0.5f ? easeIn(t * 2f) * 0.5f : 1f - easeIn(2f - t * 2f) * 0.5f;
    }

    private static float EaseInQuad(float t)
    {
        return t * t;
    }

    private static float EaseInCubic(float t)
    {
        return t * t * t;
    }

    private static float EaseInExpo(float t)
    {
        return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
    }

    private static float EaseInCirc(float t)
    {
        return 1f - Mathf.Sqrt(1f - t * t);
    }

    private static float EaseInBack(float t)
    {
        const float s = 1.70158f;
        return t * t * ((s + 1f) * t - s);
    }

    /// <summary>A ball dropped onto the floor, played backwards: bounces that grow into the final fall.</summary>
    private static float EaseInBounce(float t)
    {
        float u = 1f - t;
        float d;
        if (u < 1f / 2.75f)
        {
            d = 7.5625f * u * u;
        }
        else if (u < 2f / 2.75f)
        {
            u -= 1.5f / 2.75f;
            d = 7.5625f * u * u + 0.75f;
        }
        else if (u < 2.5f / 2.75f)
        {
            u -= 2.25f / 2.75f;
            d = 7.5625f * u * u + 0.9375f;
        }
        else
        {
            u -= 2.625f / 2.75f;
            d = 7.5625f * u * u + 0.984375f;
        }
        return 1f - d;
    }
}
