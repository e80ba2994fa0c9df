using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Renders what a player would see as text: the open views with their texts, pictures and
/// numbered buttons, the loaded map's objects at their screen positions, and the new log lines.
/// </summary>
public static class ScreenPrinter
{
    static int logShown;

    /// <summary>
    /// Active children of the UI root that carry a game script (views, tips, mask, reward box...).
    /// </summary>
    public static List<Transform> OpenViews()
    {
        List<Transform> views = new List<Transform>();
        UIManager uiManager = Object.FindObjectOfType<UIManager>();
        if (uiManager == null || uiManager.root == null)
        {
            return views;
        }
        Transform root = uiManager.root;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.gameObject.activeSelf && GameScripts(child.gameObject).Count > 0)
            {
                views.Add(child);
            }
        }
        return views;
    }

    /// <summary>
    /// The view a click reaches: the last open view under the UI root that has an active button.
    /// Views open as the last sibling, so it covers the views before it; overlays without buttons
    /// (tips, gold fly, load mask) cover nothing.
    /// </summary>
    public static Transform TopView()
    {
        List<Transform> views = OpenViews();
        for (int i = views.Count - 1; i >= 0; i--)
        {
            if (ButtonsOf(views[i]).Count > 0)
            {
                return views[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The active buttons of the top view, in the order Render numbers them (1-based there).
    /// </summary>
    public static List<Button> Buttons()
    {
        Transform top = TopView();
        return top != null ? ButtonsOf(top) : new List<Button>();
    }

    /// <summary>
    /// A button scaled to 0 on x or y has no area, so no touch can press it.
    /// </summary>
    public static bool ScaledToZero(Button button)
    {
        Vector3 scale = button.transform.lossyScale;
        return scale.x == 0f || scale.y == 0f;
    }

    /// <summary>
    /// The active buttons of one view.
    /// </summary>
    public static List<Button> ButtonsOf(Transform view)
    {
        List<Button> buttons = new List<Button>();
        CollectButtons(view, buttons);
        return buttons;
    }

    static void CollectButtons(Transform node, List<Button> buttons)
    {
        if (!node.gameObject.activeSelf)
        {
            return;
        }
        Button button = node.GetComponent<Button>();
        if (button != null)
        {
            buttons.Add(button);
        }
        for (int i = 0; i < node.childCount; i++)
        {
            CollectButtons(node.GetChild(i), buttons);
        }
    }

    public static string Render()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("==== screen at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s ====");
        int number = 0;
        List<Transform> views = OpenViews();
        Transform top = TopView();
        foreach (Transform view in views)
        {
            sb.AppendLine("[" + Shown(view.name) + "]");
            for (int i = 0; i < view.childCount; i++)
            {
                RenderNode(view.GetChild(i), 1, view == top, sb, ref number);
            }
        }
        if (views.Count == 0)
        {
            sb.AppendLine("(no open view)");
        }
        RenderMap(sb);
        RenderLog(sb);
        if (GUI.Labels.Count > 0)
        {
            sb.AppendLine("GUI labels: " + string.Join(" | ", GUI.Labels));
        }
        sb.AppendLine();
        return sb.ToString();
    }

    public static string Shown(string name)
    {
        return name.EndsWith("(Clone)") ? name.Substring(0, name.Length - "(Clone)".Length) : name;
    }

    /// <summary>
    /// Prints a node and its children; buttons are numbered only in the top view, elsewhere shown as [-].
    /// </summary>
    static void RenderNode(Transform node, int indent, bool numbered, StringBuilder sb, ref int number)
    {
        GameObject obj = node.gameObject;
        if (!obj.activeSelf)
        {
            return;
        }
        string pad = new string(' ', indent * 2);
        bool printed = true;
        Button button = obj.GetComponent<Button>();
        Text text = obj.GetComponent<Text>();
        Slider slider = obj.GetComponent<Slider>();
        Image image = obj.GetComponent<Image>();
        if (button != null)
        {
            string line = pad + (numbered ? "[" + ++number + "] " : "[-] ") + obj.name;
            if (image != null && image.sprite != null)
            {
                line += " (" + image.sprite.name + ")";
            }
            if (!button.enabled || !button.interactable)
            {
                line += " (not interactable)";
            }
            if (ScaledToZero(button))
            {
                line += " (scaled to 0)";
            }
            sb.AppendLine(line);
        }
        else if (text != null)
        {
            sb.AppendLine(pad + obj.name + ": " + text.text);
        }
        else if (slider != null)
        {
            sb.AppendLine(pad + obj.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
        }
        else if (image != null && obj.name.StartsWith("pic"))
        {
            sb.AppendLine(pad + obj.name + (image.sprite != null ? " (" + image.sprite.name + ")" : ""));
        }
        else
        {
            printed = false;
        }
        for (int i = 0; i < node.childCount; i++)
        {
            RenderNode(node.GetChild(i), printed ? indent + 1 : indent, numbered, sb, ref number);
        }
    }

    static void RenderMap(StringBuilder sb)
    {
        GameControl gameControl = Object.FindObjectOfType<GameControl>();
        if (gameControl != null && gameControl.curMap != null)
        {
            Transform map = gameControl.curMap.transform;
            sb.AppendLine("[Map " + Shown(map.name) + "]");
            RenderMapNode(map, sb);
        }
        FlowObject[] flow = Object.FindObjectsOfType<FlowObject>();
        if (flow.Length > 0)
        {
            sb.AppendLine("Flow particles: " + flow.Length);
        }
        if (DrawLineManager.Instance != null)
        {
            sb.AppendLine("Lines drawn: " + DrawLineManager.Instance.listLine.Count);
        }
        int dashed = 0, traced = 0;
        foreach (GameLine line in Object.FindObjectsOfType<GameLine>())
        {
            if (line.virtualPromptLine != null)
            {
                dashed++;
            }
            else if (line.IsPromptLineMove)
            {
                traced++;
            }
        }
        if (dashed + traced > 0)
        {
            sb.AppendLine("Guide lines: " + dashed + " dashed, " + traced + " traced");
        }
    }

    static void RenderMapNode(Transform node, StringBuilder sb)
    {
        if (!node.gameObject.activeSelf)
        {
            return;
        }
        List<string> scripts = GameScripts(node.gameObject);
        if (scripts.Count > 0 && Camera.main != null)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(node.position);
            sb.AppendLine("  " + Shown(node.name) + " (" + string.Join(", ", scripts) + ") at ("
                + p.x.ToString("0", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0", CultureInfo.InvariantCulture) + ")");
        }
        for (int i = 0; i < node.childCount; i++)
        {
            RenderMapNode(node.GetChild(i), sb);
        }
    }

    static List<string> GameScripts(GameObject obj)
    {
        List<string> names = new List<string>();
        foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
        {
            string ns = behaviour.GetType().Namespace;
            if (ns == null || !ns.StartsWith("UnityEngine"))
            {
                names.Add(behaviour.GetType().Name);
            }
        }
        return names;
    }

    static void RenderLog(StringBuilder sb)
    {
        List<string> log = Engine.Log;
        if (logShown > log.Count)
        {
            logShown = 0;
        }
        if (logShown < log.Count)
        {
            sb.AppendLine("Log:");
            for (int i = logShown; i < log.Count; i++)
            {
                sb.AppendLine("  " + log[i]);
            }
        }
        logShown = log.Count;
    }
}
