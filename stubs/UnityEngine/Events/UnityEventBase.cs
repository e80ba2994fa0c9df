// Stand-in for Unity's UnityEngine.Events.UnityEventBase (no Unity on this machine): runtime listeners only.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        protected void AddCall(Delegate call)
        {
            if (call != null)
            {
                m_Calls.Add(call);
            }
        }

        protected void RemoveCall(Delegate call)
        {
            m_Calls.Remove(call);
        }

        // A snapshot, so listeners may add or remove listeners while being invoked.
        protected Delegate[] Calls()
        {
            return m_Calls.ToArray();
        }
    }
}
