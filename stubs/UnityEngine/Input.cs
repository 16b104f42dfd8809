// Stand-in for the Unity engine's input (UnityEngine.Input), not the engine itself: the host's side
// sets the state that a device would give, and the scripts read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled;
        public static Vector3 mousePosition;
        public static DeviceOrientation deviceOrientation;
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;

        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> changedInFrame = new Dictionary<KeyCode, int>();

        /// <summary>
        /// Presses or releases a key; mouse button n is KeyCode.Mouse0 + n. The next frame sees it
        /// as down or up, and only that frame.
        /// </summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed ? held.Add(key) : held.Remove(key))
                changedInFrame[key] = Engine.frameCount + 1;
        }

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => GetKey(key) && ChangedThisFrame(key);

        public static bool GetKeyUp(KeyCode key) => !GetKey(key) && ChangedThisFrame(key);

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        static bool ChangedThisFrame(KeyCode key) => changedInFrame.TryGetValue(key, out int frame) && frame == Engine.frameCount;
    }

    public struct Touch
    {
        public int fingerId;
    }

    public enum KeyCode
    {
        None,
        Space,
        Escape,
        Mouse0,
        Mouse1,
        Mouse2
    }

    public enum DeviceOrientation
    {
        Unknown,
        Portrait,
        LandscapeLeft
    }
}
