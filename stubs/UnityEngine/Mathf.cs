// Stand-in for Unity's UnityEngine.Mathf (no Unity on this machine).
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = 3.14159274f;
        public const float Rad2Deg = 180f / PI;

        public static float Abs(float f) { return Math.Abs(f); }

        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
            {
                return min;
            }
            return value > max ? max : value;
        }

        // Equal within a millionth of the larger value, for floats that went through a round trip.
        public static bool Approximately(float a, float b)
        {
            return Math.Abs(a - b) <= Math.Max(Math.Abs(a), Math.Abs(b)) * 1E-06f;
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }
    }
}
