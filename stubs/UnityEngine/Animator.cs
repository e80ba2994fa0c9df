// Stand-in for Unity's UnityEngine.Animator (no Unity on this machine): keeps parameters; Play does nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private List<string> m_ParamNames = new List<string>();
        private List<int> m_ParamValues = new List<int>();

        /// <summary>
        /// In this stub Play ignores the state name and changes nothing, unlike Unity, which plays
        /// that state.
        /// </summary>
        public void Play(string stateName)
        {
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

        private void Set(string name, int value)
        {
            int i = m_ParamNames.IndexOf(name);
            // An unknown name is added here, unlike Unity, which only warns that the parameter
            // does not exist.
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
