// Stand-in for Unity's UnityEngine.UI.Slider (no Unity on this machine); holds state only.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        private float m_Value;

        // Clamped to Unity's default range [0, 1].
        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp01(value); }
        }
    }
}
