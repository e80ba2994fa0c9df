/*
 * Line prompt data stored as lists of point strings. Data parses them into Vector2 lists through
 * JsonTools, and the paths place files under Json/LinePrompt with a "Line" prefix.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class JsonLinesPrompt : JsonBase
{
    public List<LinePoint> lines = new List<LinePoint>();
    
    
    private List<List<Vector2>> _data;
    public List<List<Vector2>> Data
    {
        get{
            // Built on first access and then cached, so later edits to lines are not reflected in
            // Data.
            if (_data == null)
            {
                _data = new List<List<Vector2>>();
                for (int i = 0, lenI = lines.Count; i < lenI; i++)
                {
                    List<Vector2> item = new List<Vector2>();
                    for (int j = 0; j < lines[i].points.Count; j++)
                    {
                        item.Add(JsonTools.GetVector2ForJsonString(lines[i].points[j]));
                    }
                    _data.Add(item);
                }
            }

            return _data;
        }
    }

    public override string GetJsonPath()
    {
        return Application.dataPath + "/Resources/Json/LinePrompt";
    }

    public override string GetJsonFilePath()
    {
        return GetJsonPath() + "/Line" + name + ".json";
    }

    public override string GetJsonResourcePath()
    {
        // For example, name "3" gives "Json/LinePrompt/Line3", with no file extension.
        return base.GetJsonResourcePath() + "/" + "LinePrompt" + "/" + "Line" + name;
    }

    [System.Serializable]
    public class LinePoint
    {
        public List<string> points = new List<string>();
    }
}
