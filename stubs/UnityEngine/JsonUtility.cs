// Stand-in for Unity's UnityEngine.JsonUtility (no Unity on this machine): Unity's field rules
// (public and [SerializeField] fields, [Serializable] nested classes, lists and arrays; no properties) over System.Text.Json.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms))
                {
                    WriteObject(w, obj, obj.GetType());
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            using (JsonDocument doc = JsonDocument.Parse(json, PrefabLoader.Options))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                // Any T is built and filled here, with no check for a MonoBehaviour or
                // ScriptableObject type. Unity throws for those types and asks for
                // FromJsonOverwrite instead.
                object instance = SerializationRules.CreateInstance(typeof(T));
                ReadInto(instance, doc.RootElement);
                return (T)instance;
            }
        }

        private static void WriteObject(Utf8JsonWriter w, object obj, Type type)
        {
            w.WriteStartObject();
            foreach (FieldInfo f in SerializationRules.SerializedFields(type))
            {
                if (SerializationRules.IsUnityEvent(f.FieldType))
                {
                    continue;
                }
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType);
            }
            w.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter w, object value, Type type)
        {
            if (type == typeof(string))
            {
                w.WriteStringValue((string)value ?? "");
            }
            else if (type == typeof(bool))
            {
                w.WriteBooleanValue((bool)value);
            }
            else if (type == typeof(float))
            {
                w.WriteNumberValue((float)value);
            }
            else if (type.IsEnum || type.IsPrimitive)
            {
                // A double field also takes this branch, and Convert.ToInt64 rounds it to a whole
                // number (2.7 is written as 3). Unity writes the fraction.
                w.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (type.IsArray || SerializationRules.IsList(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                w.WriteStartArray();
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        WriteValue(w, item, element);
                    }
                }
                w.WriteEndArray();
            }
            else
            {
                // A field of a UnityEngine.Object type also lands here and is written inline as
                // that object's own serialised fields. Unity writes only an instanceID reference
                // to it.
                WriteObject(w, value ?? SerializationRules.CreateInstance(type), type);
            }
        }

        private static void ReadInto(object instance, JsonElement obj)
        {
            foreach (FieldInfo f in SerializationRules.SerializedFields(instance.GetType()))
            {
                JsonElement v;
                if (!obj.TryGetProperty(f.Name, out v))
                {
                    continue;
                }
                object value;
                if (TryRead(v, f.FieldType, out value))
                {
                    f.SetValue(instance, value);
                }
            }
        }

        // False when the JSON value does not fit the field (the field keeps its value).
        private static bool TryRead(JsonElement v, Type type, out object value)
        {
            value = null;
            JsonValueKind kind = v.ValueKind;
            if (type == typeof(string))
            {
                if (kind == JsonValueKind.String || kind == JsonValueKind.Null)
                {
                    value = kind == JsonValueKind.Null ? null : v.GetString();
                    return true;
                }
                return false;
            }
            if (type == typeof(bool))
            {
                if (kind == JsonValueKind.True || kind == JsonValueKind.False)
                {
                    value = kind == JsonValueKind.True;
                    return true;
                }
                return false;
            }
            if (type.IsEnum || type.IsPrimitive)
            {
                if (kind == JsonValueKind.Number)
                {
                    if (type.IsEnum)
                    {
                        value = Enum.ToObject(type, v.GetInt64());
                    }
                    else
                    {
                        value = Convert.ChangeType(v.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    return true;
                }
                if (kind == JsonValueKind.String && type.IsEnum)
                {
                    value = Enum.Parse(type, v.GetString(), true);
                    return true;
                }
                return false;
            }
            if (typeof(Object).IsAssignableFrom(type) || SerializationRules.IsUnityEvent(type))
            {
                return false;
            }
            if (type.IsArray || SerializationRules.IsList(type))
            {
                if (kind != JsonValueKind.Array)
                {
                    return false;
                }
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList items = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(element));
                foreach (JsonElement e in v.EnumerateArray())
                {
                    object item;
                    items.Add(TryRead(e, element, out item) ? item : DefaultOf(element));
                }
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    items.CopyTo(array, 0);
                    value = array;
                }
                else
                {
                    value = items;
                }
                return true;
            }
            if (kind != JsonValueKind.Object)
            {
                return false;
            }
            object nested = SerializationRules.CreateInstance(type);
            ReadInto(nested, v);
            value = nested;
            return true;
        }

        private static object DefaultOf(Type t)
        {
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }
    }
}
