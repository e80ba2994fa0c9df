using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Console start of the game: builds the boot scene, steps frames and plays commands read from
/// standard input (show, click, draw, wait, quit), printing the screen after each.
/// </summary>
public static class Program
{
    const float ClickSeconds = 1f;
    const float StrokeStepPixels = 20f;

    public static int Main(string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length)
            {
                Application.persistentDataPath = args[++i];
            }
            else
            {
                Console.Error.WriteLine("usage: Start [--data <folder>]");
                return 2;
            }
        }

        Console.Write(Boot());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output;
            try
            {
                output = Execute(line);
            }
            catch (Exception e)
            {
                // As in Unity, a failing script call is reported and the game goes on.
                output = "[Exception] " + e + "\n";
            }
            if (output == null)
            {
                break;
            }
            Console.Write(output);
        }
        return 0;
    }

    /// <summary>
    /// Builds the boot scene and runs until the loading is over; returns the first screen.
    /// </summary>
    public static string Boot()
    {
        BootScene.Build();
        Engine.Run(3f);
        return ScreenPrinter.Render();
    }

    /// <summary>
    /// Runs one command line and returns what to print, or null for quit.
    /// </summary>
    public static string Execute(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return string.Empty;
        }
        string arg = line.Trim().Substring(parts[0].Length).Trim();
        switch (parts[0].ToLowerInvariant())
        {
            case "show":
                return ScreenPrinter.Render();
            case "click":
                return Click(arg);
            case "draw":
                return Draw(parts);
            case "wait":
                float seconds;
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
                {
                    return "wait needs a number of seconds, e.g. wait 2\n";
                }
                Engine.Run(seconds);
                return ScreenPrinter.Render();
            case "quit":
            case "exit":
                return null;
            default:
                return "commands: show | click <name|number> | draw x1,y1 x2,y2 ... | wait <seconds> | quit\n";
        }
    }

    static string Click(string target)
    {
        List<Button> buttons = ScreenPrinter.Buttons();
        Button button = null;
        int number;
        if (int.TryParse(target, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
        {
            if (number >= 1 && number <= buttons.Count)
            {
                button = buttons[number - 1];
            }
        }
        else
        {
            button = buttons.Find(b => b.name == target);
            // A button of a view under the top view is covered by it, as on the phone.
            if (button == null && ScreenPrinter.OpenViews().Exists(v => ScreenPrinter.ButtonsOf(v).Exists(b => b.name == target)))
            {
                return "button " + target + " is under " + ScreenPrinter.Shown(ScreenPrinter.TopView().name) + ", not clickable now\n";
            }
        }
        if (button == null)
        {
            return "no button \"" + target + "\" on the screen\n";
        }
        // As in Unity, a button whose component is disabled, or that is scaled to nothing, takes no click.
        if (!button.gameObject.activeInHierarchy || !button.enabled || !button.interactable || ScreenPrinter.ScaledToZero(button))
        {
            return "button " + button.name + " is not clickable now\n";
        }
        button.onClick.Invoke();
        Engine.Run(ClickSeconds);
        return ScreenPrinter.Render();
    }

    static string Draw(string[] parts)
    {
        List<Vector2> points = new List<Vector2>();
        for (int i = 1; i < parts.Length; i++)
        {
            string[] xy = parts[i].Split(',');
            float x, y;
            if (xy.Length != 2
                || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                return "draw needs screen points x,y (origin bottom left), e.g. draw 200,700 520,700\n";
            }
            points.Add(new Vector2(x, y));
        }
        if (points.Count == 0)
        {
            return "draw needs at least one point\n";
        }

        Input.SetTouch(TouchPhase.Began, points[0]);
        Engine.Step();
        for (int i = 1; i < points.Count; i++)
        {
            Vector2 from = points[i - 1];
            Vector2 to = points[i];
            int steps = Math.Max(1, (int)Math.Ceiling(Vector2.Distance(from, to) / StrokeStepPixels));
            for (int s = 1; s <= steps; s++)
            {
                Input.SetTouch(TouchPhase.Moved, Vector2.Lerp(from, to, (float)s / steps));
                Engine.Step();
            }
        }
        Input.SetTouch(TouchPhase.Ended, points[points.Count - 1]);
        Engine.Step();
        Input.Clear();
        Engine.Step();
        return ScreenPrinter.Render();
    }
}
