// Stand-in helper (not Unity API): per-type lookup of Unity message methods by name, cached.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class MessageCache
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, MessageCache> s_ByType = new Dictionary<Type, MessageCache>();
        private static readonly Dictionary<(Type, string, bool), MethodInfo> s_ByName = new Dictionary<(Type, string, bool), MethodInfo>();

        internal MethodInfo awake;
        internal MethodInfo onEnable;
        internal MethodInfo start;
        internal MethodInfo update;
        internal MethodInfo onDisable;
        internal MethodInfo onDestroy;
        internal MethodInfo onGUI;

        internal static MessageCache Get(Type type)
        {
            MessageCache m;
            if (!s_ByType.TryGetValue(type, out m))
            {
                m = new MessageCache();
                m.awake = FindMethod(type, "Awake", false);
                m.onEnable = FindMethod(type, "OnEnable", false);
                m.start = FindMethod(type, "Start", false);
                m.update = FindMethod(type, "Update", false);
                m.onDisable = FindMethod(type, "OnDisable", false);
                m.onDestroy = FindMethod(type, "OnDestroy", false);
                m.onGUI = FindMethod(type, "OnGUI", false);
                s_ByType[type] = m;
            }
            return m;
        }

        // Most-derived declaration wins, any visibility; 0 parameters (or 1 when allowed, preferred then).
        internal static MethodInfo FindMethod(Type type, string name, bool allowOneParameter)
        {
            (Type, string, bool) key = (type, name, allowOneParameter);
            MethodInfo found;
            if (s_ByName.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo none = null;
                MethodInfo one = null;
                foreach (MethodInfo mi in t.GetMethods(Flags))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int count = mi.GetParameters().Length;
                    if (count == 0)
                    {
                        none = mi;
                    }
                    else if (count == 1 && allowOneParameter)
                    {
                        one = mi;
                    }
                }
                found = one ?? none;
                if (found != null)
                {
                    break;
                }
            }
            s_ByName[key] = found;
            return found;
        }
    }
}
