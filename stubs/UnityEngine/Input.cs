// Stand-in for Unity's UnityEngine.Input (no Unity on this machine): one touch fed by the host, the mouse following it.
using System;

namespace UnityEngine
{
    public static class Input
    {
        private static bool s_Touching;
        private static TouchPhase s_Phase;
        private static Vector2 s_Position;

        public static int touchCount
        {
            get { return s_Touching ? 1 : 0; }
        }

        public static Vector3 mousePosition
        {
            get { return new Vector3(s_Position.x, s_Position.y, 0f); }
        }

        public static Touch GetTouch(int index)
        {
            if (!s_Touching || index != 0)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            Touch t = new Touch();
            t.fingerId = 0;
            t.phase = s_Phase;
            return t;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_Touching
                && (s_Phase == TouchPhase.Began || s_Phase == TouchPhase.Moved || s_Phase == TouchPhase.Stationary);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_Touching && s_Phase == TouchPhase.Began;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_Touching && s_Phase == TouchPhase.Ended;
        }

        // Host hook: the touch seen from now on (one finger, id 0), until the next SetTouch or Clear.
        public static void SetTouch(TouchPhase phase, Vector2 screenPosition)
        {
            s_Touching = true;
            s_Phase = phase;
            s_Position = screenPosition;
        }

        // Host hook: no touch.
        public static void Clear()
        {
            s_Touching = false;
        }
    }
}
