/*
 * Fetches a JSON config once at Start and copies its level points and time-interval arrays into
 * GameConfigSelf's static fields. Network, HTTP and parse errors are only logged, and in those
 * cases GameConfigSelf is not written.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

[SerializeField]
public class JsonData
{
    public int[] GameLevelPoints;
    public int[] GameTimesInteral;
}

public class WWWJsonData : MonoBehaviour
{
    IEnumerator Start()
    {
        using (UnityWebRequest www = UnityWebRequest.Get("https://config.example/JsonData"))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                try
                {
                    // JsonUtility fills fields by name, so the JSON keys must match
                    // GameLevelPoints and GameTimesInteral exactly as spelled.
                    JsonData data = JsonUtility.FromJson<JsonData>(www.downloadHandler.text);
                    GameConfigSelf.GameLevelPoints = data.GameLevelPoints;
                    GameConfigSelf.GameTimesInteral = data.GameTimesInteral;
                }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                }
            }
        }
    }

    void Update()
    {
    }
}
