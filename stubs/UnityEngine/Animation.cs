// Part of the stand-in for the Unity engine (UnityEngine.dll): Animation, Animator, their clips and particles.
// Animation and Animator play their clips over the frame loop (after Update, before LateUpdate): a clip runs for its
// length at its state's speed and sends its AnimationEvents, by SendMessage, to the scripts of its object at their
// times. An Animator plays the states of its controller and takes the transitions whose conditions its parameters meet.
// Nothing moves: the clips are blank placeholders that only have a length and events.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    /// <summary>A call a clip makes at its time: functionName by SendMessage, with the parameter the receiver takes.</summary>
    public class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public int intParameter { get; set; }
        public float floatParameter { get; set; }
        public string stringParameter { get; set; }
    }

    public class AnimationClip : Object
    {
        private readonly List<AnimationEvent> _events = new List<AnimationEvent>();

        public float length { get; set; }
        public WrapMode wrapMode { get; set; }

        public AnimationEvent[] events
        {
            get { return _events.ToArray(); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            _events.Add(evt);
        }

        /// <summary>Sends the events timed in (from, to] (from the start, at 0 too, when from is below 0) to the scripts of go.</summary>
        internal void SendEvents(GameObject go, float from, float to)
        {
            foreach (AnimationEvent evt in _events.ToArray())
            {
                if (evt.time > from && evt.time <= to && go != null && !go._destroyed)
                {
                    Send(go, evt);
                }
            }
        }

        private static void Send(GameObject go, AnimationEvent evt)
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb._destroyed)
                {
                    continue;
                }
                MethodInfo m = ScriptMessages.Find(mb.GetType(), evt.functionName, 1) ?? ScriptMessages.Find(mb.GetType(), evt.functionName, 0);
                if (m == null)
                {
                    continue;
                }
                object[] args = null;
                if (m.GetParameters().Length == 1)
                {
                    Type type = m.GetParameters()[0].ParameterType;
                    args = new[] { type == typeof(int) ? evt.intParameter : type == typeof(float) ? evt.floatParameter : type == typeof(string) ? evt.stringParameter : (object)evt };
                }
                try
                {
                    m.Invoke(mb, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
        }
    }

    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public WrapMode wrapMode { get; set; }

        public float length
        {
            get { return clip.length; }
        }
    }

    /// <summary>The legacy animation component: named clips (added with AddClip or set as clip) that Play starts.</summary>
    public class Animation : Behaviour
    {
        // The clips are what Instantiate copies; each copy makes its own states from them.
        private List<AnimationClip> _clips = new List<AnimationClip>();
        private List<string> _names = new List<string>();
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
        private AnimationClip _clip;
        [NonSerialized]
        private AnimationState _playing;

        public WrapMode wrapMode { get; set; }

        public AnimationClip clip
        {
            get { return _clip; }
            set
            {
                _clip = value;
                if (value != null && this[value.name] == null)
                {
                    AddClip(value, value.name);
                }
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                for (int i = _states.Count; i < _names.Count; i++)
                {
                    _states[_names[i]] = new AnimationState { clip = _clips[i], name = _names[i], wrapMode = _clips[i].wrapMode };
                }
                AnimationState state;
                return _states.TryGetValue(name, out state) ? state : null;
            }
        }

        /// <summary>True while a clip plays: a looping one until stopped, a clip played once until its end.</summary>
        public bool isPlaying
        {
            get { return _playing != null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            _clips.Add(clip);
            _names.Add(newName);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state == null ? null : state.clip;
        }

        public int GetClipCount()
        {
            return _names.Count;
        }

        public bool Play()
        {
            return _clip != null && Play(_clip.name);
        }

        /// <summary>
        /// Plays the named clip from its state's time (a clip already playing goes on without rewinding), stopping and
        /// rewinding the others; false if there is none.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            foreach (AnimationState other in _states.Values)
            {
                if (other != state)
                {
                    other.time = 0f;
                }
            }
            _playing = state;
            return true;
        }

        /// <summary>Stops and rewinds.</summary>
        public void Stop()
        {
            _playing = null;
            Rewind();
        }

        public void Rewind()
        {
            foreach (AnimationState state in _states.Values)
            {
                state.time = 0f;
            }
        }

        /// <summary>One frame: the playing clip moves on, sends the events it passes, and stops once a clip played once ends.</summary>
        internal void Advance(float dt)
        {
            AnimationState state = _playing;
            if (state == null || !isActiveAndEnabled)
            {
                return;
            }
            WrapMode mode = state.wrapMode != WrapMode.Default ? state.wrapMode : wrapMode;
            float from = state.time;
            float to = from + dt * state.speed;
            bool loop = mode == WrapMode.Loop || mode == WrapMode.PingPong;
            if (state.speed >= 0f)
            {
                state.clip.SendEvents(gameObject, from == 0f ? -1f : from, to);
                if (to >= state.length && loop && state.length > 0f)
                {
                    to -= state.length;
                    state.clip.SendEvents(gameObject, -1f, to);
                }
            }
            state.time = to;
            bool ended = state.speed >= 0f ? to >= state.length : to <= 0f;
            if (ended && !loop && _playing == state)
            {
                if (mode == WrapMode.ClampForever)
                {
                    state.time = state.speed >= 0f ? state.length : 0f;
                    return;
                }
                _playing = null;
                state.time = 0f;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash { get; internal set; }
        public float length { get; internal set; }
    }

    public enum AnimatorConditionMode
    {
        If = 1,
        IfNot = 2,
        Greater = 3,
        Less = 4,
        Equals = 6,
        NotEqual = 7
    }

    /// <summary>A transition's test of a parameter: a trigger or bool set (If) or not (IfNot), a number against the threshold.</summary>
    public class AnimatorCondition
    {
        public AnimatorConditionMode mode;
        public string parameter;
        public float threshold;
    }

    /// <summary>A state of a controller: its full name ("Layer.State") and the clip it plays.</summary>
    public class AnimatorState
    {
        public string name;
        public AnimationClip motion;
    }

    /// <summary>
    /// A transition of a controller, from a state (or, with no source, from any other state) to another, taken once
    /// all its conditions hold and, with an exit time, once the source's clip has played to its end.
    /// </summary>
    public class AnimatorStateTransition
    {
        public string source;
        public string destination;
        public bool hasExitTime;
        public AnimatorCondition[] conditions = new AnimatorCondition[0];
    }

    /// <summary>What an animator controller asset holds: its states (the first is the default) and transitions.</summary>
    public class RuntimeAnimatorController : Object
    {
        public List<AnimatorState> states = new List<AnimatorState>();
        public List<AnimatorStateTransition> transitions = new List<AnimatorStateTransition>();
    }

    /// <summary>The animator: plays its controller's states on the first layer, on the parameters the code sets.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();
        private readonly HashSet<int> _triggers = new HashSet<int>();
        [NonSerialized]
        private AnimatorState _state;
        [NonSerialized]
        private float _time;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>A hash of a state or parameter name (FNV-1a: equal names give equal hashes).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return (int)hash;
            }
        }

        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { _triggers.Add(id); _parameters[id] = true; }
        public void ResetTrigger(int id) { _triggers.Add(id); _parameters[id] = false; }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { _parameters[id] = value; }
        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { _parameters[id] = value; }
        public float GetFloat(int id) { return Get<float>(id); }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { _parameters[id] = value; }
        public int GetInteger(int id) { return Get<int>(id); }

        private T Get<T>(int id)
        {
            object value;
            return _parameters.TryGetValue(id, out value) && value is T ? (T)value : default(T);
        }

        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, 0, 0f); }
        public void CrossFade(string stateName, float transitionDuration) { Play(StringToHash(stateName)); }

        /// <summary>Goes to the state named by its full or short name's hash, at the given part of its clip.</summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            AnimatorState state = Find(stateNameHash);
            if (state != null)
            {
                Enter(state);
                _time = state.motion == null ? 0f : normalizedTime % 1f * state.motion.length;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorState state = Current;
            return state == null ? new AnimatorStateInfo() : new AnimatorStateInfo { nameHash = StringToHash(state.name), length = state.motion == null ? 0f : state.motion.length };
        }

        private AnimatorState Current
        {
            get
            {
                if (_state == null && runtimeAnimatorController != null && runtimeAnimatorController.states.Count > 0)
                {
                    Enter(runtimeAnimatorController.states[0]);
                }
                return _state;
            }
        }

        private AnimatorState Find(int hash)
        {
            return runtimeAnimatorController == null ? null : runtimeAnimatorController.states.Find(s =>
                StringToHash(s.name) == hash || StringToHash(s.name.Substring(s.name.LastIndexOf('.') + 1)) == hash);
        }

        private void Enter(AnimatorState state)
        {
            _state = state;
            _time = -1f;
        }

        /// <summary>
        /// One frame: the state's clip moves on (looping clips wrap) and sends the events it passes; then the first
        /// transition whose conditions hold is taken, using up the triggers it tested.
        /// </summary>
        internal void Advance(float dt)
        {
            AnimatorState state = Current;
            if (state == null || !isActiveAndEnabled)
            {
                return;
            }
            AnimationClip clip = state.motion;
            float from = _time;
            _time = Math.Max(_time, 0f) + dt;
            if (clip != null)
            {
                clip.SendEvents(gameObject, from, _time);
                if (clip.wrapMode == WrapMode.Loop && clip.length > 0f && _time >= clip.length)
                {
                    _time -= clip.length;
                    clip.SendEvents(gameObject, -1f, _time);
                }
            }
            if (_state != state)
            {
                return;
            }
            foreach (AnimatorStateTransition transition in runtimeAnimatorController.transitions)
            {
                if ((transition.source == null ? transition.destination != state.name : transition.source == state.name)
                    && (!transition.hasExitTime || clip == null || _time >= clip.length)
                    && Array.TrueForAll(transition.conditions, Holds))
                {
                    foreach (AnimatorCondition condition in transition.conditions)
                    {
                        if (_triggers.Contains(StringToHash(condition.parameter)))
                        {
                            _parameters[StringToHash(condition.parameter)] = false;
                        }
                    }
                    Enter(runtimeAnimatorController.states.Find(s => s.name == transition.destination));
                    return;
                }
            }
        }

        private bool Holds(AnimatorCondition condition)
        {
            object value;
            _parameters.TryGetValue(StringToHash(condition.parameter), out value);
            float number = value is float ? (float)value : value is int ? (int)value : value is bool && (bool)value ? 1f : 0f;
            switch (condition.mode)
            {
                case AnimatorConditionMode.If: return number != 0f;
                case AnimatorConditionMode.IfNot: return number == 0f;
                case AnimatorConditionMode.Greater: return number > condition.threshold;
                case AnimatorConditionMode.Less: return number < condition.threshold;
                case AnimatorConditionMode.Equals: return number == condition.threshold;
                default: return number != condition.threshold;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
        public float duration { get; } = 5f;
        public float startDelay { get; }
        public float time { get; set; }
        public bool enableEmission { get; set; } = true;

        public void Play() { Play(true); }
        public void Play(bool withChildren) { time = 0f; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { time = 0f; }
    }
}
