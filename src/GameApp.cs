/*
 * Startup component: Awake stretches the reference resolution and camera size on screens narrower
 * than 9:16, then registers data modules and UI types. Start logs analytics events and creates the
 * WWW data object one frame later.
 */
using System;
using DG.Tweening;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

public class GameApp : MonoBehaviour
{
	public static float scaleMap_P = 1;
	public static Vector2 referenceResolution = new Vector2(800, 1920);
	public static float orthographicSize = 5;

	void Awake ()
	{
		float standardR = 9f / 16f;
		float R = (float) Screen.width / Screen.height;
		if (R < standardR)
		{
			float minR = 0.4090909f;
			float Max_deltaR = standardR - minR;
			float deltaR = standardR - R;
			// p is 0 at 9:16 and 1 at ratio 0.4090909, and it is not clamped. For example, R 0.48
			// gives p about 0.538, a height of about 2178 and a size of about 5.93.
			float p = deltaR / Max_deltaR;
			referenceResolution = new Vector2(referenceResolution.x, referenceResolution.y + 480 * p);
			orthographicSize = 5f + 1.7199998f * p;
		}
		SingletonClass<DataModuleManager>.Instance.RegisterDataModule();
		SingletonSelf<UIManager>.Instance.RegisterType();
	}

	IEnumerator Start()
	{
		FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Game_Start, true);
		ObdetecSDK.LogMainPageShow();
		SDKManager.LogClickZALBEDOR(ZALBEDORPoints.Gamestart);
		yield return null;
		new GameObject("WWW").AddComponent<WWWJsonData>();
	}
}
