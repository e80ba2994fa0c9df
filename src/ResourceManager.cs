using System.Collections;
using UnityEngine;

/// <summary>
/// Loads from Resources. LoadAsync runs on a hidden host object and always calls back, with null
/// when nothing is at the path.
/// </summary>
public class ResourceManager : MonoBehaviour
{
    private static ResourceManager host;

    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public static ResourceRequest GetLoadRequest<T>(string path) where T : Object
    {
        return Resources.LoadAsync<T>(path);
    }

    public static void LoadAsync<T>(string path, ResourcesFinished callback) where T : Object
    {
        if (host == null)
        {
            GameObject go = new GameObject("ResourceManager");
            DontDestroyOnLoad(go);
            host = go.AddComponent<ResourceManager>();
        }
        host.StartCoroutine(LoadRoutine(path, GetLoadRequest<T>(path), callback));
    }

    private static IEnumerator LoadRoutine(string path, ResourceRequest request, ResourcesFinished callback)
    {
        yield return request;
        callback(path, request.asset);
    }
}
