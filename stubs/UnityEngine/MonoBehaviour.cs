// Stand-in for Unity's UnityEngine.MonoBehaviour (no Unity on this machine); messages and coroutines run from Engine.Step.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_OnEnableCalled;
        internal bool m_Started;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        internal override void OnEnabledChanged()
        {
            Lifecycle.EnabledChanged(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        // Runs the IEnumerator method of that name (any visibility) as a coroutine.
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = MessageCache.FindMethod(GetType(), methodName, false);
            if (!Engine.CanStartCoroutine(this))
            {
                return null;
            }
            IEnumerator routine = (IEnumerator)Lifecycle.Invoke(this, method, null);
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in m_Coroutines.ToArray())
            {
                if (c.methodName == methodName)
                {
                    Engine.FinishCoroutine(c);
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
            {
                Engine.FinishCoroutine(routine);
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in m_Coroutines.ToArray())
            {
                Engine.FinishCoroutine(c);
            }
        }
    }
}
