// Part of the stand-in for the Unity engine (UnityEngine.dll): the frame loop and the host's (and tests') handle on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// What Unity's player does around the scripts: keeps the live objects, calls the script messages
    /// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) and runs coroutines, delayed calls,
    /// deferred destruction and scene loads, one Frame call per frame. The host sets the screen size,
    /// gives each loaded scene its root objects through SceneLoader, and stops when QuitRequested is set.
    /// </summary>
    public static class EngineHost
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<string> _sceneNames = new List<string>();
        private static PendingLoad _pendingLoad;
        private static bool _quitHandled;

        /// <summary>Creates the root objects of the named scene when the game loads it.</summary>
        public static Action<string> SceneLoader;

        /// <summary>
        /// Gives the prefab (made with CreatePrefab) at a path the game loads from Resources or from an asset bundle,
        /// or null for none; then the path is read as a file (under Assets/Resources, or in the bundle's folder).
        /// </summary>
        public static Func<string, Object> ResourceLoader;

        /// <summary>Set once Application.Quit has been called and handled: the host stops running frames.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>True while a clone is being built: its scripts get Awake/OnEnable once it is complete.</summary>
        internal static bool Building;

        // ---- frames ----

        /// <summary>Runs one frame of dt seconds, Input giving the touches the device reports for it, the device held flat.</summary>
        public static void Frame(float dt, params Touch[] touches)
        {
            Frame(dt, Input.Flat, touches);
        }

        /// <summary>Runs one frame of dt seconds, Input giving the device's acceleration (its tilt) and the touches it reports for it.</summary>
        public static void Frame(float dt, Vector3 acceleration, params Touch[] touches)
        {
            if (QuitRequested)
            {
                return;
            }
            Time.Advance(dt);
            Input._touches = touches;
            Input._acceleration = acceleration;

            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (!mb._destroyed && !mb._started && mb.isActiveAndEnabled)
                {
                    mb._started = true;
                    ScriptMessages.CallStart(mb);
                }
            }
            RunCallback("FixedUpdate");
            RunCallback("Update");
            DelayedCalls.Run();
            CoroutineRunner.RunFrame();
            Animate();
            RunCallback("LateUpdate");
            CoroutineRunner.RunEndOfFrame();
            RunDestroyQueue();
            RunPendingLoad();
            Input._touches = new Touch[0];
            Input._acceleration = Input.Flat;
            if (Application._quitCalled && !_quitHandled)
            {
                _quitHandled = true;
                foreach (MonoBehaviour mb in _behaviours.ToArray())
                {
                    if (!mb._destroyed)
                    {
                        ScriptMessages.Call(mb, "OnApplicationQuit");
                    }
                }
                PlayerPrefs.Save();
                QuitRequested = true;
            }
        }

        /// <summary>The frame's animation, between Update and LateUpdate: the live Animation and Animator components play on.</summary>
        private static void Animate()
        {
            foreach (Object animated in new List<Object>(FindLive(typeof(Behaviour))))
            {
                Animation animation = animated as Animation;
                Animator animator = animated as Animator;
                if (animation != null)
                {
                    animation.Advance(Time.deltaTime);
                }
                else if (animator != null)
                {
                    animator.Advance(Time.deltaTime);
                }
            }
        }

        /// <summary>Runs n frames of dt seconds each (stops early if the game quits).</summary>
        public static void Frames(int n, float dt)
        {
            for (int i = 0; i < n && !QuitRequested; i++)
            {
                Frame(dt);
            }
        }

        /// <summary>Destroys every object and resets time, input, coroutines, delayed calls and application state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in _objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            _objects.Clear();
            _behaviours.Clear();
            _destroyQueue.Clear();
            _sceneNames.Clear();
            _pendingLoad = null;
            _quitHandled = false;
            QuitRequested = false;
            Building = false;
            CoroutineRunner.Clear();
            DelayedCalls.Clear();
            Time.Reset();
            Application.Reset();
            PlayerPrefs.Reload();
            Resources.Clear();
            Social.Reset();
        }

        // ---- prefabs and screen, given by the host ----

        /// <summary>
        /// A prefab: a GameObject outside the scene (its scripts get no messages, lookups don't find it, scene
        /// loads keep it) for the game to Instantiate. Children parented under it are part of it.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab._isAsset = true;
            return prefab;
        }

        public static void SetScreen(int width, int height, float dpi)
        {
            Screen.width = width;
            Screen.height = height;
            Screen.dpi = dpi;
        }

        // ---- the object registry ----

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static List<GameObject> LiveObjects()
        {
            List<GameObject> live = new List<GameObject>();
            foreach (GameObject go in _objects)
            {
                if (!go._destroyed && !go.transform.root.gameObject._isAsset)
                {
                    live.Add(go);
                }
            }
            return live;
        }

        /// <summary>Active GameObjects, or components of the given type on active GameObjects.</summary>
        internal static IEnumerable<Object> FindLive(Type type)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                    continue;
                }
                foreach (Component c in go._components.ToArray())
                {
                    if (!c._destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }

        // ---- script lifecycle ----

        internal static void OnComponentAdded(Component component)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if (mb == null)
            {
                return;
            }
            _behaviours.Add(mb);
            if (!Building && mb.gameObject.activeInHierarchy)
            {
                Awake(mb);
                if (mb.enabled && !mb._destroyed && mb.gameObject.activeInHierarchy)
                {
                    Enable(mb);
                }
            }
        }

        internal static void OnEnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour mb = behaviour as MonoBehaviour;
            if (mb == null || Building || mb._destroyed || mb.gameObject == null || !mb.gameObject.activeInHierarchy)
            {
                return;
            }
            if (mb.enabled)
            {
                if (!mb._awoken)
                {
                    Awake(mb);
                }
                Enable(mb);
            }
            else
            {
                Disable(mb);
            }
        }

        internal static void OnActiveChanged(GameObject go, bool wasActive)
        {
            if (Building)
            {
                return;
            }
            bool isActive = go.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Activate(go);
            }
            else if (wasActive && !isActive)
            {
                Deactivate(go);
            }
        }

        /// <summary>Awake and OnEnable for the scripts of an object that has just become active, and its active children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb._destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (!mb._awoken)
                {
                    Awake(mb);
                }
                if (mb.enabled && !mb._destroyed && go.activeInHierarchy)
                {
                    Enable(mb);
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        private static void Deactivate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb._destroyed)
                {
                    Disable(mb);
                    CoroutineRunner.StopAll(mb);
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                if (child.gameObject._activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        private static void Awake(MonoBehaviour mb)
        {
            mb._awoken = true;
            ScriptMessages.Call(mb, "Awake");
        }

        private static void Enable(MonoBehaviour mb)
        {
            if (!mb._enableCalled)
            {
                mb._enableCalled = true;
                ScriptMessages.Call(mb, "OnEnable");
            }
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (mb._enableCalled)
            {
                mb._enableCalled = false;
                ScriptMessages.Call(mb, "OnDisable");
            }
        }

        private static void RunCallback(string methodName)
        {
            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (!mb._destroyed && mb._started && mb.isActiveAndEnabled)
                {
                    ScriptMessages.Call(mb, methodName);
                }
            }
        }

        // ---- destruction ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (!obj._destroyPending)
            {
                obj._destroyPending = true;
                _destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
            }
        }

        private static void RunDestroyQueue()
        {
            foreach (KeyValuePair<Object, float> entry in _destroyQueue.ToArray())
            {
                if (entry.Value <= Time.time)
                {
                    _destroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                DestroyTree(go);
                if (go.transform._parent != null)
                {
                    go.transform._parent._children.Remove(go.transform);
                    go.transform._parent = null;
                }
                return;
            }
            Component component = obj as Component;
            if (component is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            if (component != null)
            {
                DestroyComponent(component);
                component._gameObject._components.Remove(component);
                return;
            }
            obj._destroyed = true;
            obj.OnDestroyed();
        }

        /// <summary>
        /// As in Unity, each script of the tree hears OnDestroy (a parent's before its children's) while the whole tree
        /// still stands, so it may still reach, or hand elsewhere, what lies under it; then the tree goes.
        /// </summary>
        private static void DestroyTree(GameObject go)
        {
            WillDestroy(go);
            Gone(go);
        }

        private static void WillDestroy(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                WillDestroyComponent(c);
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                WillDestroy(child.gameObject);
            }
        }

        private static void Gone(GameObject go)
        {
            foreach (Transform child in go.transform._children.ToArray())
            {
                Gone(child.gameObject);
            }
            foreach (Component c in go._components.ToArray())
            {
                c._destroyed = true;
                c.OnDestroyed();
            }
            go._destroyed = true;
            _objects.Remove(go);
        }

        private static void DestroyComponent(Component component)
        {
            WillDestroyComponent(component);
            component._destroyed = true;
            component.OnDestroyed();
        }

        private static void WillDestroyComponent(Component component)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if (mb != null)
            {
                Disable(mb);
                CoroutineRunner.StopAll(mb);
                DelayedCalls.Cancel(mb);
                if (mb._awoken)
                {
                    ScriptMessages.Call(mb, "OnDestroy");
                }
                _behaviours.Remove(mb);
            }
        }

        // ---- scene loading ----

        private sealed class PendingLoad
        {
            public string Name;
            public bool Additive;
            public AsyncOperation Operation;
        }

        internal static AsyncOperation RequestLoad(string name, bool additive)
        {
            AsyncOperation operation = new AsyncOperation();
            _pendingLoad = new PendingLoad { Name = name, Additive = additive, Operation = operation };
            return operation;
        }

        private static void RunPendingLoad()
        {
            PendingLoad load = _pendingLoad;
            if (load == null)
            {
                return;
            }
            _pendingLoad = null;
            if (!load.Additive)
            {
                foreach (GameObject go in LiveObjects())
                {
                    if (go.transform.parent == null && !go._dontDestroyOnLoad)
                    {
                        DestroyNow(go);
                    }
                }
            }
            if (!_sceneNames.Contains(load.Name))
            {
                _sceneNames.Add(load.Name);
            }
            int level = _sceneNames.IndexOf(load.Name);
            if (!load.Additive)
            {
                Application.loadedLevelName = load.Name;
            }
            // The scene's objects are all made before any of them gets Awake, as when Unity reads a scene.
            int firstNew = _objects.Count;
            if (SceneLoader != null)
            {
                Building = true;
                try
                {
                    SceneLoader(load.Name);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                finally
                {
                    Building = false;
                }
            }
            List<GameObject> created = _objects.GetRange(firstNew, _objects.Count - firstNew);
            HashSet<GameObject> createdSet = new HashSet<GameObject>(created);
            foreach (GameObject go in created)
            {
                Transform parent = go.transform.parent;
                if ((parent == null || !createdSet.Contains(parent.gameObject)) && go.activeInHierarchy)
                {
                    Activate(go);
                }
            }
            load.Operation.Complete();
            if (!load.Additive)
            {
                foreach (MonoBehaviour mb in _behaviours.ToArray())
                {
                    if (!mb._destroyed && mb.gameObject.activeInHierarchy)
                    {
                        ScriptMessages.Call(mb, "OnLevelWasLoaded", level);
                    }
                }
            }
        }
    }
}
