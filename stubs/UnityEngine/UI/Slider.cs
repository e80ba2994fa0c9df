// Stand-in for Unity's UnityEngine.UI.Slider (no Unity on this machine); holds state only.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        private float m_Value;

        public float minValue { get; set; } = 0f;

        public float maxValue { get; set; } = 1f;

        // Clamped to [minValue, maxValue] as in Unity.
        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}
