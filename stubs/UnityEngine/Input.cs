// Stand-in for UnityEngine.Input: pointer and touch state that the host feeds between frames.
namespace UnityEngine
{
    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3];
        static readonly int[] downFrame = { -1, -1, -1 }, upFrame = { -1, -1, -1 };
        static Touch[] touches = new Touch[0];

        /// <summary>Pointer position in pixels from the bottom left; the host sets it.</summary>
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled;
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return downFrame[button] == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return upFrame[button] == Time.frameCount; }

        /// <summary>Host: presses or releases a mouse button; Down/Up read true during the next frame.</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (held[button] == pressed) return;
            held[button] = pressed;
            if (pressed) downFrame[button] = Time.frameCount + 1; else upFrame[button] = Time.frameCount + 1;
        }
        /// <summary>Host: the fingers on the screen from the next frame on (none to lift them all).</summary>
        public static void SetTouches(params Vector2[] positions)
        {
            // Every touch keeps phase Began, the default, for as long as it is set; Unity reports
            // Began only in a touch's first frame.
            touches = System.Array.ConvertAll(positions, p => new Touch { position = p });
        }
    }
}
