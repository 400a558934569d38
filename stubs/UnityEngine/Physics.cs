// Part of the stand-in for the Unity engine (UnityEngine.dll): colliders, rigidbodies and ray casts. There is no physics: Raycast finds nothing.
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class Rigidbody : Component
    {
    }
}
