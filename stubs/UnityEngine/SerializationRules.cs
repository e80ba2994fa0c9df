// Stand-in helper (not Unity API): which fields Unity serialises (Instantiate copies, JsonUtility, prefab files).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Reflection rules that decide which instance fields a copy or save carries, cached per type
    /// in three dictionaries. SerializedFields keeps public or [SerializeField] fields that
    /// IsSerializableType accepts, ordered base class first. AllFields takes every non-delegate
    /// field, starting at the type itself and walking upward. Unlike Unity, a field is judged only
    /// by its declared type, so a [SerializeReference] field of an interface or abstract type is
    /// left out.
    /// </summary>
    internal static class SerializationRules
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, FieldInfo[]> s_Serialized = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> s_All = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, bool> s_SerializableType = new Dictionary<Type, bool>();

        internal static readonly Assembly GameAssembly = typeof(Engine).Assembly;

        // The engine's own base classes, whose state is handled by the engine and never copied field by field.
        internal static bool IsCoreBase(Type t)
        {
            return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform);
        }

        // Public or [SerializeField], not static / readonly / [NonSerialized], of a serialisable type; base class fields first.
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] fields;
            if (s_Serialized.TryGetValue(type, out fields))
            {
                return fields;
            }
            List<Type> chain = new List<Type>();
            for (Type t = type; !IsCoreBase(t); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && IsSerializableType(f.FieldType))
                    {
                        list.Add(f);
                    }
                }
            }
            fields = list.ToArray();
            s_Serialized[type] = fields;
            return fields;
        }

        // Every instance field below the engine's base classes (engine components copy all their state), delegates excepted.
        internal static FieldInfo[] AllFields(Type type)
        {
            FieldInfo[] fields;
            if (s_All.TryGetValue(type, out fields))
            {
                return fields;
            }
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; !IsCoreBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        list.Add(f);
                    }
                }
            }
            fields = list.ToArray();
            s_All[type] = fields;
            return fields;
        }

        internal static bool IsSerializableType(Type t)
        {
            bool result;
            if (s_SerializableType.TryGetValue(t, out result))
            {
                return result;
            }
            s_SerializableType[t] = false;
            if (t.IsArray)
            {
                result = t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
            }
            else if (IsList(t))
            {
                result = IsElementType(t.GetGenericArguments()[0]);
            }
            else
            {
                result = IsElementType(t);
            }
            s_SerializableType[t] = result;
            return result;
        }

        private static bool IsElementType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsUnityEvent(t))
            {
                return t != typeof(IntPtr) && t != typeof(UIntPtr);
            }
            if (t.IsArray || IsList(t) || IsSystemType(t) || t.IsAbstract || t.IsInterface || t.ContainsGenericParameters)
            {
                return false;
            }
            if (t.IsValueType && t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal))
            {
                return true;
            }
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        // Framework types (Dictionary, ...) are not serialised by Unity even when marked [Serializable].
        internal static bool IsSystemType(Type t)
        {
            return t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal));
        }

        internal static bool IsUnityEvent(Type t)
        {
            return typeof(Events.UnityEventBase).IsAssignableFrom(t);
        }

        internal static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        // New instance with field initialisers run (default constructor), or an empty one if there is none.
        internal static object CreateInstance(Type t)
        {
            if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(t, true);
            }
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }
    }
}
