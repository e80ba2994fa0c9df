/*
 * Serialized placement of one map element: index, parent index and a local transform stored as
 * JSON strings. JsonUtility parses them into Vector3 on every property read.
 */
using UnityEngine;

[System.Serializable]
public class JsonMapElement:JsonBase
{
    public int index;
    public int parentIndex;
    public string pos;
    public string euler;
    public string scale;

    public Vector3 Pos
    {
        get { return JsonUtility.FromJson<Vector3>(pos); }
    }

    public Vector3 Euler
    {
        get { return JsonUtility.FromJson<Vector3>(euler); }
    }

    public Vector3 Scale
    {
        get { return JsonUtility.FromJson<Vector3>(scale); }
    }
}
