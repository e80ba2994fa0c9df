/*
 * Creates the starting scene objects in code and in a fixed order. First come a camera and a UI
 * canvas whose UIManager gets its root before the canvas wakes, then an EventSystem. Next comes a
 * loading view with a horizontal progress bar and a "0%" label, and last the FlurryTools,
 * SDKManager and GameApp objects. GameApp is added after the other two, and the loading view is
 * built under the canvas, so Build must run once before any frame is stepped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the boot scene in code, as the Unity scene held it: main camera, UI root canvas with
/// UIManager, EventSystem, LoadingView, and the FlurryTools / SDKManager / GameApp objects.
/// </summary>
public static class BootScene
{
    public static void Build()
    {
        GameObject camObj = new GameObject("Main Camera");
        camObj.tag = "MainCamera";
        Camera cam = camObj.AddComponent<Camera>();
        cam.orthographicSize = 5;
        // The camera faces +z by default, so at z = -10 the z = 0 plane lies in front of it.
        camObj.transform.position = new Vector3(0, 0, -10);

        // UIManager.Awake keeps a root that is already set, so the canvas is filled in while inactive.
        GameObject canvasObj = new GameObject("Canvas");
        canvasObj.SetActive(false);
        RectTransform canvasRect = canvasObj.AddComponent<RectTransform>();
        canvasRect.sizeDelta = new Vector2(Screen.width, Screen.height);
        // Centres the canvas on the screen; a 1080 x 1920 screen gives (540, 960, 0).
        canvasRect.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        canvasObj.AddComponent<Canvas>();
        UIManager uiManager = canvasObj.AddComponent<UIManager>();
        uiManager.root = canvasRect;
        // Activation runs UIManager.Awake, which now finds root already set.
        canvasObj.SetActive(true);

        new GameObject("EventSystem").AddComponent<EventSystem>();

        BuildLoadingView(canvasRect);

        // FlurryTools.m_instance is used in GameApp.Start; SDKManager.Instance by the first LoadMask.
        new GameObject("FlurryTools").AddComponent<FlurryTools>();
        new GameObject("SDKManager").AddComponent<SDKManager>();
        new GameObject("GameApp").AddComponent<GameApp>();
    }

    static void BuildLoadingView(Transform canvas)
    {
        GameObject viewObj = new GameObject("LoadingView");
        // Kept inactive so the LoadingView added below does not wake until process and processText
        // are wired; it is turned on at the end.
        viewObj.SetActive(false);
        RectTransform viewRect = viewObj.AddComponent<RectTransform>();
        viewRect.SetParent(canvas);
        viewRect.localPosition = Vector3.zero;
        viewRect.sizeDelta = new Vector2(Screen.width, Screen.height);
        viewObj.AddComponent<Image>().color = Color.white;

        // Process sits 400 units below the view centre and lblProcess 50 below that.
        RectTransform processRect = NewUiChild("Process", viewRect, new Vector3(0, -400, 0), new Vector2(500, 30));
        // The bar starts 0 wide, and maxValue 500 matches the 500-unit width of Process.
        RectTransform barRect = NewUiChild("ProcessBar", processRect, Vector3.zero, new Vector2(0, 30));
        Image bar = barRect.gameObject.AddComponent<Image>();
        ProcessItem process = processRect.gameObject.AddComponent<ProcessItem>();
        process.dir = ProcessItem.Dir.H;
        process.maxValue = 500;
        process.image_process = bar;

        RectTransform textRect = NewUiChild("lblProcess", viewRect, new Vector3(0, -450, 0), new Vector2(200, 40));
        Text processText = textRect.gameObject.AddComponent<Text>();
        processText.text = "0%";

        LoadingView loadingView = viewObj.AddComponent<LoadingView>();
        loadingView.process = process;
        loadingView.processText = processText;
        viewObj.SetActive(true);
    }

    /// <summary>
    /// Adds a named, sized child under parent and returns its RectTransform so the caller can add
    /// components.
    /// </summary>
    static RectTransform NewUiChild(string name, Transform parent, Vector3 localPosition, Vector2 size)
    {
        GameObject obj = new GameObject(name);
        RectTransform rect = obj.AddComponent<RectTransform>();
        rect.SetParent(parent);
        // Set after SetParent so the position is relative to the new parent.
        rect.localPosition = localPosition;
        rect.sizeDelta = size;
        return rect;
    }
}
