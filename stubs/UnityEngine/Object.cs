// Part of the stand-in for the Unity engine (UnityEngine.dll): the base of every engine object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of every engine object. A destroyed object compares equal to null and converts to false.</summary>
#pragma warning disable CS0660, CS0661 // == is Unity's null check; Equals stays reference equality
    public class Object
    {
        private string _name = "";
        internal bool _destroyed;
        internal bool _destroyPending;

        public virtual string name
        {
            get { return _name; }
            set { _name = value ?? ""; }
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj._destroyed;
        }

        // ---- creation and destruction ----

        public static Object Instantiate(Object original)
        {
            return ObjectCloner.Clone(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = ObjectCloner.Clone(original);
            Transform t = ObjectCloner.TransformOf(clone);
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
            return clone;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)ObjectCloner.Clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            EngineHost.QueueDestroy(obj, 0f);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            EngineHost.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = ObjectCloner.TransformOf(target);
            if (t != null)
            {
                t.root.gameObject._dontDestroyOnLoad = true;
            }
        }

        // ---- lookup ----

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineHost.FindLive(type))
            {
                return o;
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        /// <summary>As in Unity, the array is of the type asked for, so callers may cast it (as UILocalize[]).</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>(EngineHost.FindLive(type));
            Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(typed);
            return typed;
        }

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy._destroyed = false;
            copy._destroyPending = false;
            return copy;
        }

        /// <summary>Called when the object is really destroyed (end of frame or DestroyImmediate).</summary>
        internal virtual void OnDestroyed()
        {
        }
    }
}
