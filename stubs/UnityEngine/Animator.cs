// Stand-in for Unity's UnityEngine.Animator (no Unity on this machine): records the played state and keeps parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string m_State;
        private List<string> m_ParamNames = new List<string>();
        private List<int> m_ParamValues = new List<int>();

        // Host hook: the state name last passed to Play (null before any).
        public string currentStateName
        {
            get { return m_State; }
        }

        public void Play(string stateName)
        {
            m_State = stateName;
        }

        public void SetBool(string name, bool value)
        {
            Set(name, value ? 1 : 0);
        }

        public bool GetBool(string name)
        {
            return Get(name) != 0;
        }

        public void SetInteger(string name, int value)
        {
            Set(name, value);
        }

        public int GetInteger(string name)
        {
            return Get(name);
        }

        private void Set(string name, int value)
        {
            int i = m_ParamNames.IndexOf(name);
            if (i < 0)
            {
                m_ParamNames.Add(name);
                m_ParamValues.Add(value);
            }
            else
            {
                m_ParamValues[i] = value;
            }
        }

        private int Get(string name)
        {
            int i = m_ParamNames.IndexOf(name);
            return i < 0 ? 0 : m_ParamValues[i];
        }
    }
}
