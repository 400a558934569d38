// Part of the stand-in for the Unity engine (UnityEngine.dll): Input (the touches and tilt the host feeds; no mouse or key comes here) and Screen.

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
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// The device's touch screen, accelerometer, mouse and back button: the touches and the acceleration (the device's
    /// tilt; held flat, face up, unless fed) are those the host feeds for the frame (EngineHost.Frame), as the device
    /// reports them; no mouse button or key is ever pressed.
    /// </summary>
    public static class Input
    {
        internal static readonly Vector3 Flat = new Vector3(0f, 0f, -1f);
        internal static Touch[] _touches = new Touch[0];
        internal static Vector3 _acceleration = Flat;

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static Vector3 acceleration
        {
            get { return _acceleration; }
        }

        public static int touchCount
        {
            get { return _touches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])_touches.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            return _touches[index];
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
