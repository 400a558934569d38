// Part of the stand-in for the Unity engine (UnityEngine.dll): Instantiate's copying of objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Clones a GameObject with its components and children. As Unity does, the serialized fields (public or
    /// [SerializeField], not readonly or [NonSerialized]) are copied; references to the original's own objects
    /// and components point to the clone's, lists/arrays of them are new lists with remapped elements, and an instance of a
    /// [Serializable] class is copied with its serialized fields.
    /// Fields of the stand-ins' own components (this engine, the plug-ins) are all copied. Other fields keep the values the constructor gives.
    /// </summary>
    internal static class ObjectCloner
    {
        internal static Transform TransformOf(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                return go.transform;
            }
            Component c = obj as Component;
            return c == null ? null : c.transform;
        }

        internal static Object Clone(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Transform source = TransformOf(original);
            if (source == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = EngineHost.Building;
            EngineHost.Building = true;
            GameObject clone;
            try
            {
                clone = CloneTree(source.gameObject, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        CopyFields(pair.Key, pair.Value, map);
                    }
                }
                clone.name = source.gameObject.name + "(Clone)";
            }
            finally
            {
                EngineHost.Building = wasBuilding;
            }
            if (!wasBuilding && clone.activeInHierarchy)
            {
                EngineHost.Activate(clone);
            }
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go._activeSelf = source._activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;

            foreach (Component c in source._components)
            {
                if (c is Transform || c._destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy._gameObject = go;
                go._components.Add(copy);
                EngineHost.OnComponentAdded(copy);
                Behaviour behaviour = c as Behaviour;
                if (behaviour != null)
                {
                    ((Behaviour)copy).enabled = behaviour.enabled;
                }
                map[c] = copy;
            }
            foreach (Transform child in source.transform._children)
            {
                if (child.gameObject._destroyed)
                {
                    continue;
                }
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform._parent = go.transform;
                go.transform._children.Add(childCopy.transform);
            }
            return go;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly || t.Assembly.GetName().Name == "Plugins";
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                    {
                        continue;
                    }
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Array array = value as Array;
            if (array != null && array.Rank == 1)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            // An instance of a [Serializable] class of the game's is serialized by value: the clone gets a copy of its own.
            Type type = value == null ? null : value.GetType();
            if (type != null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // Any other value comes back as it is. Null stays null, and a Dictionary, or an object
            // whose class lacks [Serializable] or a parameterless constructor, ends up shared
            // between the original and the clone. Unity serializes neither of these that way: it
            // leaves such a field at the clone's own constructor value and fills a null field of a
            // [Serializable] class type with a new instance.
            return value;
        }
    }
}
