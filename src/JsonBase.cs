/*
 * Base for JSON-backed data. It serializes itself with JsonUtility and builds a file path and a
 * Resources path from name, and subclasses override the paths.
 */
using UnityEngine;

[SerializeField]
public class JsonBase
{
    public string name;

    public string GetJsonData()
    {
        return JsonUtility.ToJson(this);
    }

    public virtual string GetJsonPath()
    {
        return Application.dataPath + "/Resources/Json";
    }

    public virtual string GetJsonFilePath()
    {
        return GetJsonPath() + "/" + name + ".json";
    }

    public virtual string GetJsonResourcePath()
    {
        return "Json";
    }
}
