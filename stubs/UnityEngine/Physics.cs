// Part of the stand-in for the Unity engine (UnityEngine.dll): colliders, rigidbodies, rays, planes, rects, layers and ray casts.
// There is no physics: Raycast finds nothing.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Collider2D : Behaviour
    {
        /// <summary>No shapes are kept: no point is inside.</summary>
        public bool OverlapPoint(Vector2 point)
        {
            return false;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }

    public struct Ray
    {
        private Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            _direction = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction
        {
            get { return _direction; }
        }

        public Vector3 GetPoint(float distance)
        {
            return origin + _direction * distance;
        }
    }

    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Vector3 normal { get; set; }
        public float distance { get; set; }

        /// <summary>Distance along the ray to the plane; false (and enter 0) if parallel, negative enter if behind.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            float toPlane = -Vector3.Dot(ray.origin, normal) - distance;
            if (Mathf.Approximately(along, 0f))
            {
                enter = 0f;
                return false;
            }
            enter = toPlane / along;
            return enter > 0f;
        }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
    }

    /// <summary>A set of layers as a bit mask. Layer names get numbers as they are first asked for (after Unity's built-in ones).</summary>
    public struct LayerMask
    {
        private static readonly System.Collections.Generic.List<string> _names = new System.Collections.Generic.List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", ""
        };

        public int value { get; set; }

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            int index = _names.IndexOf(layerName);
            if (index < 0 && _names.Count < 32)
            {
                _names.Add(layerName);
                index = _names.Count - 1;
            }
            return index;
        }
    }
}
