// Part of the stand-in for the Unity engine (UnityEngine.dll): Resources, TextAsset and AssetBundle, read from files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>A text or binary file shipped with the game.</summary>
    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            _bytes = bytes;
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_bytes); }
        }

        /// <summary>The file at path (extension given or not: the first file whose name without extension matches), or null.</summary>
        internal static TextAsset FromFile(string folder, string path)
        {
            string full = Path.Combine(folder, path);
            if (File.Exists(full))
            {
                return new TextAsset(Path.GetFileNameWithoutExtension(full), File.ReadAllBytes(full));
            }
            string directory = Path.GetDirectoryName(full);
            if (!Directory.Exists(directory))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(directory, Path.GetFileName(full) + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(full))
                {
                    return new TextAsset(Path.GetFileName(full), File.ReadAllBytes(file));
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Resources.Load: a prefab (GameObject) comes from the host's EngineHost.ResourceLoader; any other path is a
    /// file under Assets/Resources, loaded as a TextAsset. The same path gives the same object again.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (!_loaded.TryGetValue(path, out asset) || asset == null)
            {
                asset = EngineHost.ResourceLoader == null ? null : EngineHost.ResourceLoader(path);
                if (asset == null)
                {
                    asset = TextAsset.FromFile(Path.Combine(Application.dataPath, "Resources"), path);
                }
                _loaded[path] = asset;
            }
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }

        internal static void Clear()
        {
            _loaded.Clear();
        }
    }

    /// <summary>An asset bundle: here a folder of files, each asset a file named after it.</summary>
    public class AssetBundle : Object
    {
        private readonly string _folder;

        private AssetBundle(string folder)
        {
            _folder = folder;
            name = Path.GetFileName(folder);
        }

        /// <summary>The bundle at a folder, or null if there is no such folder.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            return Directory.Exists(path) ? new AssetBundle(path) : null;
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        /// <summary>
        /// The file as a TextAsset (or a Texture2D named after it when a texture is asked for or the file is a PNG image); with no such file,
        /// the prefab the host gives for that path (EngineHost.ResourceLoader).
        /// </summary>
        public Object LoadAsset(string name, Type type)
        {
            TextAsset asset = TextAsset.FromFile(_folder, name);
            if (asset == null)
            {
                Object prefab = EngineHost.ResourceLoader == null ? null : EngineHost.ResourceLoader(name);
                return prefab != null && type.IsInstanceOfType(prefab) ? prefab : null;
            }
            bool isImage = asset.bytes.Length > 3 && asset.bytes[1] == 'P' && asset.bytes[2] == 'N' && asset.bytes[3] == 'G';
            if (!isImage && type.IsAssignableFrom(typeof(TextAsset)))
            {
                return asset;
            }
            if (type.IsAssignableFrom(typeof(Texture2D)))
            {
                return new Texture2D { name = asset.name };
            }
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }
}
