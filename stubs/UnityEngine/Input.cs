// Part of the stand-in for the Unity engine (UnityEngine.dll): Input (touches, mouse and keys: none come here) and Screen.

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public struct Touch
    {
        public int fingerId { get; }
        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }

    /// <summary>The device's touch screen, mouse and back button: nothing feeds them here, so no touch or press ever comes.</summary>
    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static Vector3 acceleration
        {
            get { return new Vector3(0f, 0f, -1f); }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch[] touches
        {
            get { return new Touch[0]; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButton(int button)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>The device's screen: size and dpi set by the host (EngineHost.SetScreen); the rest holds what the game sets.</summary>
    public static class Screen
    {
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
        public static float dpi { get; internal set; } = 320f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
    }
}
