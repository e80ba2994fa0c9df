/*
 * Loads line-prompt JSON, either for one map from its resource path or every asset under
 * "Json/LinePrompt", and saves each prompt through JsonTools.
 */
using UnityEngine;
using System.Collections.Generic;

public class JsonControl : SingletonClass<JsonControl>
{
    public static string mapJsonPath = "Json/Map";

    public JsonLinesPrompt GetLinePrompt(int mapID)
    {
        // The temporary object exists only to build the resource path from the map ID; the parsed
        // result replaces it.
        JsonLinesPrompt json = new JsonLinesPrompt();

        json.name = mapID.ToString();
        string path = json.GetJsonResourcePath();

        TextAsset t = ResourceManager.Load<TextAsset>(path);
        // Returns null when no asset is at the path.
        if (t == null)
            return null;
        json = JsonUtility.FromJson<JsonLinesPrompt>(t.text);

        return json;
    }

    public List<JsonLinesPrompt> GetAllLinePrompt()
    {
        List<JsonLinesPrompt> l = new List<JsonLinesPrompt>();

        TextAsset[] ts = Resources.LoadAll<TextAsset>("Json/LinePrompt");
        foreach(var v in ts)
        {
            l.Add(JsonUtility.FromJson<JsonLinesPrompt>(v.text));
        }

        return l;
    }

    public void SaveAllLinePrompt(List<JsonLinesPrompt> all)
    {
        foreach (var v in all)
        {
            // Each prompt is saved on its own through JsonTools.SaveJsonData.
            JsonTools.SaveJsonData(v);
        }
    }
}
