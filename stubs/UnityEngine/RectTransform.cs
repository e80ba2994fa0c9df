// Stand-in for Unity's UnityEngine.RectTransform (no Unity on this machine); anchors are taken as centred,
// so anchoredPosition is the local x, y.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal Vector2 m_SizeDelta = new Vector2(100f, 100f);

        internal override void CopyFrom(Transform source)
        {
            base.CopyFrom(source);
            RectTransform rt = source as RectTransform;
            if (!ReferenceEquals(rt, null))
            {
                m_SizeDelta = rt.m_SizeDelta;
            }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
            set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
        }
    }
}
