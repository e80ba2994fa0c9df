// Stand-in for Unity's UnityEngine.ResourceRequest (no Unity on this machine); completes on the next frame.
using System;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        private readonly string m_Path;
        private readonly Type m_Type;
        private readonly int m_Frame;
        private bool m_Loaded;
        private Object m_Asset;

        internal ResourceRequest(string path, Type type)
        {
            m_Path = path;
            m_Type = type;
            m_Frame = Time.frameCount;
        }

        public override bool isDone
        {
            get { return m_Loaded || Time.frameCount != m_Frame; }
        }

        public Object asset
        {
            get
            {
                if (!m_Loaded && isDone)
                {
                    m_Asset = Resources.Load(m_Path, m_Type);
                    m_Loaded = true;
                }
                return m_Asset;
            }
        }
    }
}
