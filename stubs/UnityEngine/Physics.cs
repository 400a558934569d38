// Part of the stand-in for the Unity engine (UnityEngine.dll): colliders, rigidbodies, rays, planes, rects, layers and ray casts.
// No bodies move: Raycast finds the nearest enabled sphere collider that a ray enters.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>How far along the ray it enters this collider's shape, or -1 if it never does (no shape is kept here).</summary>
        internal virtual float Entry(Ray ray)
        {
            return -1f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        /// <summary>The sphere about the object's position, its radius scaled by the largest of the object's scales.</summary>
        internal override float Entry(Ray ray)
        {
            Vector3 scale = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z));
            Vector3 toCentre = transform.position - ray.origin;
            float along = Vector3.Dot(toCentre, ray.direction);
            float missed = toCentre.sqrMagnitude - along * along;
            return missed > r * r ? -1f : along - Mathf.Sqrt(r * r - missed);
        }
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
        internal RaycastHit(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        /// <summary>On every layer but "Ignore Raycast", as Unity's default.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, Mathf.Infinity, ~(1 << 2));
        }

        /// <summary>The nearest enabled collider of an active object on the mask's layers that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float nearest = maxDistance;
            foreach (Object o in EngineHost.FindLive(typeof(Collider)))
            {
                Collider collider = (Collider)o;
                float entry = collider.Entry(ray);
                if (collider.enabled && (layerMask & 1 << collider.gameObject.layer) != 0 && entry >= 0f && entry <= nearest)
                {
                    nearest = entry;
                    hitInfo = new RaycastHit(collider);
                }
            }
            return hitInfo.collider != null;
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
