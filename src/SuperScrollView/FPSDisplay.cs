/*
 * Draws a smoothed frames-per-second counter in green at the top-left of the screen.
 */
using UnityEngine;

namespace SuperScrollView
{
	//在此代码中实现显示FPS
	//将此脚本添加到场景中的任何GameObject
	public class FPSDisplay : MonoBehaviour
	{
		private float deltaTime = 0.0f;
		GUIStyle mStyle = null;
		void Awake()
		{
			mStyle = new GUIStyle();
			mStyle.alignment = TextAnchor.UpperLeft;
			mStyle.normal.background = null;                    
			mStyle.fontSize = 25; 
			mStyle.normal.textColor = Color.green;   
		}
	
		void Update()
		{
			// Moving average with weight 0.1. From 0.016 s, one 0.026 s frame moves it to 0.017 s,
			// so the display drops from 62.5 to 59.
			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		}
	
		void OnGUI()
		{
			int w = Screen.width, h = Screen.height;
			Rect rect = new Rect(0, 0, w, h * 2 / 100);
			float fps = 1.0f / deltaTime;
			string text = string.Format("   {0:0.} FPS", fps);
			GUI.Label(rect, text, mStyle);
		}
	}
}
