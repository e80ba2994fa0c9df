/*
 * Wraps a resource load request in a temporary GameObject that reports progress to a callback
 * every frame. Once progress reaches 1, it passes the loaded asset to the completion callback a
 * frame later and destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;

public class LoadAsyncTask : MonoBehaviour
{
    public ResourceRequest rr;
    public Action<float> ProgressEvent;
    public Action<object> CompleteEvent;
    private bool isEnable = true;
    public static LoadAsyncTask Load<T>(string path, Action<float> progress, Action<object> complete) where T : UnityEngine.Object
    {
        LoadAsyncTask s = new GameObject("LoadAsyncTask").AddComponent<LoadAsyncTask>();
        s.ProgressEvent = progress; s.CompleteEvent = complete;
        s.rr = ResourceManager.GetLoadRequest<T>(path);
        return s;
    }

    void Update()
    {
        if (isEnable && rr != null)
        {
            if (ProgressEvent != null) { ProgressEvent(rr.progress); }
            if (rr.progress == 1)
            {
                // Clearing the flag stops Update from starting OnComplete again on later frames.
                isEnable = false;
                StartCoroutine(OnComplete());
            }
        }
    }

    IEnumerator OnComplete()
    {
        yield return null;
        if (CompleteEvent != null) { CompleteEvent(rr.asset); }
        // Removes the host GameObject created in Load, which ends the task.
        Destroy(this.gameObject);
    }
}
