// Part of the stand-in for the Unity engine (UnityEngine.dll): renderers, materials, textures, sprites, camera and render settings. They hold the values set on them; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class Material : Object
    {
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

    public class Camera : Behaviour
    {
    }
}
