// Part of the stand-in for the Unity engine (UnityEngine.dll): Component, the base of everything attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    /// <summary>Base of everything attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject == null ? null : _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject == null ? base.name : _gameObject.name; }
            set
            {
                if (_gameObject != null)
                {
                    _gameObject.name = value;
                }
            }
        }

        /// <summary>
        /// Unity's Component.tag can also be set, which writes the GameObject's tag; this stub has
        /// only the getter. Unity's Component also has CompareTag, SendMessage and
        /// BroadcastMessage, which this stub does not.
        /// </summary>
        public string tag
        {
            get { return _gameObject.tag; }
        }

        // Unity 4 shortcut properties to the usual components.
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return _gameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                EngineHost.OnEnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && _gameObject != null && _gameObject.activeInHierarchy; }
        }
    }
}
