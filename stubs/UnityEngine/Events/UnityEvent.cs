// Stand-in for Unity's UnityEngine.Events types (no Unity on this machine): runtime listeners only.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            if (call != null)
            {
                m_Calls.Add(call);
            }
        }

        // Over a snapshot, so listeners may add listeners while being invoked.
        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
    }

    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
    }
}
