// Part of the stand-in for the Unity engine (UnityEngine.dll): Animation, Animator and particles.
// They hold the values set on them; nothing moves. A played clip counts as playing for its length in game time.
using System;
using System.Collections.Generic;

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

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; }
    }

    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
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
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
        private AnimationClip _clip;
        private AnimationState _playing;
        private float _endTime;

        public WrapMode wrapMode { get; set; }

        public AnimationClip clip
        {
            get { return _clip; }
            set
            {
                _clip = value;
                if (value != null && !_states.ContainsKey(value.name))
                {
                    AddClip(value, value.name);
                }
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                return _states.TryGetValue(name, out state) ? state : null;
            }
        }

        /// <summary>True while the last played clip runs (for its length at its speed; a looping one until stopped).</summary>
        public bool isPlaying
        {
            get
            {
                if (_playing == null)
                {
                    return false;
                }
                WrapMode mode = _playing.wrapMode != WrapMode.Default ? _playing.wrapMode : wrapMode;
                return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || Time.time < _endTime;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            _states[newName] = new AnimationState { clip = clip, wrapMode = clip.wrapMode };
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state == null ? null : state.clip;
        }

        public int GetClipCount()
        {
            return _states.Count;
        }

        public bool Play()
        {
            return _clip != null && Play(_clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            _playing = state;
            state.time = 0f;
            _endTime = Time.time + (state.speed == 0f ? 0f : state.length / Math.Abs(state.speed));
            return true;
        }

        public void Stop()
        {
            _playing = null;
        }

        public void Rewind()
        {
            foreach (AnimationState state in _states.Values)
            {
                state.time = 0f;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash { get; internal set; }
        public float length { get; internal set; }
    }

    /// <summary>The animator: holds its parameters and the state last played; no state machine runs.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();
        private int _stateHash;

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
        public void SetTrigger(int id) { _parameters[id] = true; }
        public void ResetTrigger(int id) { _parameters[id] = false; }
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

        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName)); }
        public void Play(int stateNameHash) { _stateHash = stateNameHash; }
        public void Play(int stateNameHash, int layer, float normalizedTime) { _stateHash = stateNameHash; }
        public void CrossFade(string stateName, float transitionDuration) { Play(StringToHash(stateName)); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { nameHash = _stateHash, length = 0f };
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
