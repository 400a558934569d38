// Part of the stand-in for the Unity engine (UnityEngine.dll): renderers, materials, textures, sprites, camera,
// render and quality settings. They hold the values set on them; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material _material;
        private Material[] _materials;

        public bool enabled { get; set; } = true;

        /// <summary>Visible while enabled on an active object (there is no culling here).</summary>
        public bool isVisible
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }

        public Material material
        {
            get { return _material ?? (_material = new Material()); }
            set { _material = value; }
        }

        public Material[] materials
        {
            // The array is built once from the material of the moment, so a later set of material
            // does not show up in it, unlike Unity, where materials reflects the renderer's
            // current material slots.
            get { return _materials ?? (_materials = new[] { material }); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Color color { get; set; } = Color.white;
        /// <summary>
        /// Nothing ever sets shader, so it is always null here, unlike Unity, where it gives the
        /// material's shader.
        /// </summary>
        public Shader shader { get; }
        public int renderQueue { get; set; } = -1;

        public void SetTexture(string propertyName, Texture value) { _properties[propertyName] = value; }
        public void SetFloat(string propertyName, float value) { _properties[propertyName] = value; }
        public void SetTextureOffset(string propertyName, Vector2 value) { _properties[propertyName + "_ST.offset"] = value; }
        public void SetTextureScale(string propertyName, Vector2 value) { _properties[propertyName + "_ST.scale"] = value; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public enum FogMode
    {
        ExponentialSquared = 3
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; }
    }

    public static class QualitySettings
    {
        private static int _level;

        public static int GetQualityLevel()
        {
            return _level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // The index is stored exactly as given and applyExpensiveChanges is ignored. No other
            // setting changes with the level, as it would in Unity.
            _level = index;
        }
    }

    /// <summary>The device's hardware, from this machine where it can be read.</summary>
    public static class SystemInfo
    {
        public static int systemMemorySize
        {
            // This is the memory the .NET garbage collector sees as available, in MB, which can be
            // lower than the physical RAM that Unity reports.
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        /// <summary>
        /// A stable id for this machine, user and persistent data folder (a hash of their names, as hex): each folder
        /// plays one device, as a phone keeps its own storage.
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName + "/" + Application.persistentDataPath));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static int graphicsMemorySize
        {
            // Always 0 here, where Unity reports the graphics card's memory in MB.
            get { return 0; }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// Draws nothing, where Unity draws a gizmo cube in the editor's scene view.
        /// </summary>
        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }
    }

    /// <summary>
    /// A camera: holds its settings and maps between world, screen and viewport points with a plain perspective
    /// (or orthographic) projection over its share of the screen. Camera.main is the first active enabled camera tagged "MainCamera".
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Object o in EngineHost.FindLive(typeof(Camera)))
                {
                    Camera camera = (Camera)o;
                    if (camera.enabled && camera.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        /// <summary>
        /// Fixed at Unity's default of 0.3 with no setter, whereas in Unity the near clip plane can
        /// be set.
        /// </summary>
        public float nearClipPlane { get; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public int pixelWidth
        {
            get { return (int)(Screen.width * rect.width); }
        }

        public int pixelHeight
        {
            get { return (int)(Screen.height * rect.height); }
        }

        public float aspect
        {
            get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
        }

        /// <summary>Half the height and half the width of the view at distance 1 (perspective) or of the view (orthographic).</summary>
        private Vector2 HalfExtents(float distance)
        {
            float halfHeight = orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfHeight * aspect, halfHeight);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfExtents(local.z);
            float nx = half.x == 0f ? 0f : local.x / half.x;
            float ny = half.y == 0f ? 0f : local.y / half.y;
            return new Vector3(
                rect.x * Screen.width + (nx + 1f) * 0.5f * pixelWidth,
                rect.y * Screen.height + (ny + 1f) * 0.5f * pixelHeight,
                local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents(position.z);
            float nx = pixelWidth == 0 ? 0f : (position.x - rect.x * Screen.width) / pixelWidth * 2f - 1f;
            float ny = pixelHeight == 0 ? 0f : (position.y - rect.y * Screen.height) / pixelHeight * 2f - 1f;
            return transform.position + transform.rotation * new Vector3(nx * half.x, ny * half.y, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(
                pixelWidth == 0 ? 0f : (position.x - rect.x * Screen.width) / pixelWidth,
                pixelHeight == 0 ? 0f : (position.y - rect.y * Screen.height) / pixelHeight,
                position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            return ScreenPointToRay(new Vector3(
                rect.x * Screen.width + position.x * pixelWidth,
                rect.y * Screen.height + position.y * pixelHeight,
                position.z));
        }
    }
}
