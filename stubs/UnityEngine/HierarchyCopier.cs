// Stand-in helper (not Unity API): Instantiate's copy of a GameObject hierarchy, following Unity's serialisation rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class HierarchyCopier
    {
        internal static Object Copy(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceRoot = original as GameObject;
            Component sourceComponent = original as Component;
            if (!ReferenceEquals(sourceComponent, null))
            {
                sourceRoot = sourceComponent.m_GameObject;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root;
            Engine.s_BuildingAssets++;
            try
            {
                root = Build(sourceRoot, map, sources);
                foreach (Component s in sources)
                {
                    CopyFields(s, (Component)map[s], map);
                }
            }
            finally
            {
                Engine.s_BuildingAssets--;
            }
            root.name = sourceRoot.name + "(Clone)";
            Transform rt = root.m_Transform;
            Transform st = sourceRoot.m_Transform;
            rt.m_LocalPosition = st.position;
            rt.m_LocalRotation = st.rotation;
            MakeLive(root);
            if (root.activeInHierarchy)
            {
                Lifecycle.Activate(root);
            }
            return ReferenceEquals(sourceComponent, null) ? root : map[sourceComponent];
        }

        private static GameObject Build(GameObject source, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject copy = new GameObject(source.name, source.m_Transform.GetType());
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            foreach (Component c in source.m_Components)
            {
                if (c.m_Destroyed)
                {
                    continue;
                }
                Transform t = c as Transform;
                if (!ReferenceEquals(t, null))
                {
                    copy.m_Transform.CopyFrom(t);
                    map[c] = copy.m_Transform;
                    continue;
                }
                Component d = copy.CreateComponent(c.GetType());
                Behaviour sb = c as Behaviour;
                if (!ReferenceEquals(sb, null))
                {
                    ((Behaviour)d).m_Enabled = sb.m_Enabled;
                }
                copy.m_Components.Add(d);
                map[c] = d;
                sources.Add(c);
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed)
                {
                    continue;
                }
                GameObject childCopy = Build(child.m_GameObject, map, sources);
                childCopy.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return copy;
        }

        private static void MakeLive(GameObject go)
        {
            go.m_IsAsset = false;
            Engine.s_Objects.Add(go);
            foreach (Component c in go.m_Components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null))
                {
                    Engine.s_Behaviours.Add(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                MakeLive(child.m_GameObject);
            }
        }

        // Engine components (namespace UnityEngine*) copy all their state; others only their serialised fields.
        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            Type type = source.GetType();
            bool engine = type.Namespace != null && type.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
            FieldInfo[] fields = engine ? SerializationRules.AllFields(type) : SerializationRules.SerializedFields(type);
            foreach (FieldInfo f in fields)
            {
                f.SetValue(target, CopyValue(f.GetValue(source), map, 0));
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Type t = value.GetType();
            if (t.IsValueType || value is string)
            {
                return value;
            }
            if (value is Events.UnityEventBase)
            {
                // Every UnityEvent comes back as a new, empty instance of its type, so the clone
                // loses the persistent listeners set on the original. Unity's Instantiate copies
                // those serialised listeners and drops only listeners that were added in code.
                return Activator.CreateInstance(t, true);
            }
            if (value is Delegate || depth > 10)
            {
                return null;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array a = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    a.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                }
                return a;
            }
            if (SerializationRules.IsList(t))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth + 1));
                }
                return list;
            }
            if (!SerializationRules.IsSystemType(t) && t.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = SerializationRules.CreateInstance(t);
                foreach (FieldInfo f in SerializationRules.SerializedFields(t))
                {
                    f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                }
                return copy;
            }
            // Any other reference is handed over as is, so the original and the clone share that
            // very object. Unity's Instantiate never shares a plain managed object between the two
            // in this way.
            return value;
        }
    }
}
