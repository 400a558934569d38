// Part of the stand-in for the Unity engine (UnityEngine.dll): Animation, Animator, audio and particles. They hold the values set on them; nothing plays.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class AnimationClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
    }
}
