using System.IO;
using UnityEngine;

public static class JsonTools
{
    /// <summary>
    /// JsonUtility's form, {"x":..,"y":..,"z":..}, which JsonUtility.FromJson&lt;Vector3&gt; reads back.
    /// </summary>
    public static string GetJsonStringForVector3(Vector3 value)
    {
        return JsonUtility.ToJson(value);
    }

    public static string GetJsonStringForVector2(Vector2 value)
    {
        return JsonUtility.ToJson(value);
    }

    public static Vector2 GetVector2ForJsonString(string json)
    {
        return JsonUtility.FromJson<Vector2>(json);
    }

    /// <summary>
    /// Writes GetJsonData() to GetJsonFilePath().
    /// </summary>
    public static void SaveJsonData(JsonBase data)
    {
        File.WriteAllText(data.GetJsonFilePath(), data.GetJsonData());
    }
}
