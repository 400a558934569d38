// Part of the stand-in for the Unity engine (UnityEngine.dll): Input (touches and mouse, fed by the host) and Screen.
using System.Collections.Generic;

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
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// One finger and the back button, fed by the host one step per frame (press, move, release, back: see EngineHost).
    /// The mouse follows the finger, as on a touch device.
    /// </summary>
    public static class Input
    {
        private enum StepKind
        {
            Press,
            Move,
            Release,
            Back
        }

        private static readonly Queue<KeyValuePair<StepKind, Vector2>> _steps = new Queue<KeyValuePair<StepKind, Vector2>>();
        private static readonly List<Touch> _touches = new List<Touch>();
        private static bool _mouseHeld;
        private static bool _mouseDown;
        private static bool _mouseUp;
        private static bool _backDown;

        public static Vector3 mousePosition { get; private set; }

        public static Vector3 acceleration
        {
            get { return new Vector3(0f, 0f, -1f); }
        }

        public static int touchCount
        {
            get { return _touches.Count; }
        }

        public static Touch[] touches
        {
            get { return _touches.ToArray(); }
        }

        public static Touch GetTouch(int index)
        {
            return _touches[index];
        }

        /// <summary>Only the Android back button (KeyCode.Escape) exists on the device.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && _backDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && _mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && _mouseUp;
        }

        internal static void QueuePress(Vector2 position)
        {
            _steps.Enqueue(new KeyValuePair<StepKind, Vector2>(StepKind.Press, position));
        }

        internal static void QueueMove(Vector2 position)
        {
            _steps.Enqueue(new KeyValuePair<StepKind, Vector2>(StepKind.Move, position));
        }

        internal static void QueueRelease(Vector2 position)
        {
            _steps.Enqueue(new KeyValuePair<StepKind, Vector2>(StepKind.Release, position));
        }

        internal static void QueueBack()
        {
            _steps.Enqueue(new KeyValuePair<StepKind, Vector2>(StepKind.Back, Vector2.zero));
        }

        /// <summary>Ages last frame's touch and applies the next queued step.</summary>
        internal static void BeginFrame()
        {
            _mouseDown = false;
            _mouseUp = false;
            _backDown = false;
            if (_touches.Count > 0)
            {
                Touch touch = _touches[0];
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    _touches.Clear();
                }
                else
                {
                    touch.phase = TouchPhase.Stationary;
                    _touches[0] = touch;
                }
            }
            if (_steps.Count == 0)
            {
                return;
            }
            KeyValuePair<StepKind, Vector2> step = _steps.Dequeue();
            if (step.Key == StepKind.Back)
            {
                _backDown = true;
                return;
            }
            Vector2 position = step.Value;
            Touch next = new Touch { fingerId = 0, position = position };
            switch (step.Key)
            {
                case StepKind.Press:
                    next.phase = TouchPhase.Began;
                    _mouseDown = true;
                    _mouseHeld = true;
                    break;
                case StepKind.Move:
                    next.phase = TouchPhase.Moved;
                    break;
                default:
                    next.phase = TouchPhase.Ended;
                    _mouseUp = true;
                    _mouseHeld = false;
                    break;
            }
            _touches.Clear();
            _touches.Add(next);
            mousePosition = position;
        }

        internal static void Reset()
        {
            _steps.Clear();
            _touches.Clear();
            _mouseHeld = false;
            _mouseDown = false;
            _mouseUp = false;
            _backDown = false;
            mousePosition = Vector3.zero;
        }
    }

    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5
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
