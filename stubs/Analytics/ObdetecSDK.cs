// Stand-in for the Obdetec analytics SDK's ObdetecSDK (global namespace, as GameApp.cs calls it): logs instead of sending.
using UnityEngine;

public static class ObdetecSDK
{
    public static void LogMainPageShow()
    {
        Debug.Log("ObdetecSDK.LogMainPageShow");
    }
}
