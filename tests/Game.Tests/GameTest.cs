using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a cleared scene, an empty save folder and fresh game singletons; then the
/// boot scene as the start program builds it, with clicks and strokes delivered as it delivers them.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly Type[] singletons = { typeof(GameManager), typeof(DataModuleManager), typeof(EventDispatcher), typeof(JsonControl), typeof(MediatorMgr) };
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Application.persistentDataPath = saveFolder;
        PlayerPrefs.DeleteAll();
        Quit();
    }

    public void Dispose()
    {
        Assert.DoesNotContain(Engine.Log, line => line.StartsWith("[Error]"));
        Quit();
        if (Directory.Exists(saveFolder))
        {
            Directory.Delete(saveFolder, true);
        }
    }

    /// <summary>Ends the running game: the scene is cleared and the singletons dropped; saved prefs stay.</summary>
    protected static void Quit()
    {
        Engine.ClearScene();
        foreach (Type type in singletons)
        {
            typeof(SingletonClass<>).MakeGenericType(type).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }
    }

    /// <summary>Starts the game as the start command does; returns the first screen.</summary>
    protected static string Boot()
    {
        return Program.Boot();
    }

    protected static string Run(string command)
    {
        return Program.Execute(command);
    }

    protected static string Click(string button)
    {
        string screen = Program.Execute("click " + button);
        Assert.DoesNotContain("no button", screen);
        Assert.DoesNotContain("not clickable", screen);
        return screen;
    }

    /// <summary>A stroke through world points, delivered as screen points like the start's draw command.</summary>
    protected static string Draw(params float[] worldXY)
    {
        List<string> points = new List<string>();
        for (int i = 0; i < worldXY.Length; i += 2)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(worldXY[i], worldXY[i + 1], 0));
            points.Add(FormattableString.Invariant($"{p.x},{p.y}"));
        }
        return Program.Execute("draw " + string.Join(" ", points));
    }

    protected static T View<T>() where T : UIMediator
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static bool IsOpen<T>() where T : UIMediator
    {
        T view = View<T>();
        return view != null && view.gameObject.activeInHierarchy;
    }

    protected static GameObject Child(Component view, string name)
    {
        return view.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
    }

    protected static string TextOf(Component view, string name)
    {
        return view.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
    }

    protected static LevelDataModule Levels
    {
        get { return DataModuleManager.Instance.GetDataModule<LevelDataModule>(); }
    }

    protected static ItemTempDataModule Items
    {
        get { return DataModuleManager.Instance.GetDataModule<ItemTempDataModule>(); }
    }

    /// <summary>Boots and opens level 1 from the start screen.</summary>
    protected static void PlayFirstLevel()
    {
        Boot();
        Click("btnStartGame");
        Run("wait 2");
        Assert.True(IsOpen<PlayView>());
    }
}
