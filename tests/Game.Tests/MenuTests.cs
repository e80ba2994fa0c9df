/*
 * Drives the booted game through its buttons and frame steps, then checks screens, PlayerPrefs
 * keys and log lines. It covers the sound switch and its saved state; the level picker's rows,
 * locks and crowns; restart and home during play; and progress restored after a reboot. Standalone
 * UI helpers are also run on bare GameObjects: the typewriter, letter spacing, sizing, sorting,
 * loading and popups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 2, 3, 8, 16 and 20: sound switch, level picker, restart/home in play, saved progress, UI helpers.</summary>
public class MenuTests : GameTest
{
    static Image SoundIcon()
    {
        return View<StartView>().GetComponentsInChildren<Image>(true).First(i => i.name == "btnSound");
    }

    static AudioSource Music()
    {
        return PlaySoundManager.Instance.GetComponent<AudioSource>();
    }

    /// <summary>Clicks the picker entry showing this level number, by its number on the screen.</summary>
    static void ClickLevel(int level)
    {
        // The click command takes a button's 1-based place in ScreenPrinter.Buttons(), so the
        // entry whose LevelItem label shows the number is looked up there; a match at index 2 is
        // clicked as "3".
        int index = ScreenPrinter.Buttons().FindIndex(b => b.GetComponent<LevelItem>() != null && b.GetComponent<LevelItem>().lblLevel.text == level.ToString());
        Assert.True(index >= 0, "no level " + level + " on the screen");
        Click((index + 1).ToString());
    }

    [Fact]
    public void SoundButtonMutesSwitchesIconAndIsRestoredAtNextStart()
    {
        Boot();
        // UI_Icon_SY_01 goes with unmuted music and UI_Icon_SY_02 with muted music, as the first
        // toggle shows.
        Assert.Equal("UI_Icon_SY_01", SoundIcon().sprite.name);
        Assert.False(Music().mute);

        Click("btnSound");
        Assert.Equal("UI_Icon_SY_02", SoundIcon().sprite.name);
        Assert.True(Music().mute);
        // While the sound is muted, PlayAudio returns null; once it is unmuted, it returns a
        // value.
        Assert.Null(PlaySoundManager.Instance.PlayAudio("eat"));
        // Reading with -1 as the default tells a stored 0 apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("Option_Sound_", -1));

        Quit();
        Boot();
        Assert.Equal("UI_Icon_SY_02", SoundIcon().sprite.name);
        // After the reboot the saved switch is applied, so the music is started but kept muted.
        Assert.True(Music().isPlaying && Music().mute);
        Assert.Null(PlaySoundManager.Instance.PlayAudio("eat"));

        Click("btnSound");
        Assert.Equal("UI_Icon_SY_01", SoundIcon().sprite.name);
        Assert.False(Music().mute);
        Assert.NotNull(PlaySoundManager.Instance.PlayAudio("eat"));
        Assert.Equal(1, PlayerPrefs.GetInt("Option_Sound_", -1));
    }

    [Fact]
    public void LevelPickerListsLevelsInRowsOfThreeAndStartsOnlyUnlockedOnes()
    {
        // These are saved before Boot so the picker reads them: level 1 is passed with 2 crowns,
        // which leaves levels 1 and 2 open.
        PlayerPrefs.SetInt("MaxUnLockLevel_", 1);
        PlayerPrefs.SetInt("LevelCrownCount_1_", 2);
        Boot();
        Click("btnLevel");
        Assert.True(IsOpen<LevelView>());
        Assert.False(IsOpen<StartView>());

        // Only rows parented directly to Content are list entries; four levels in rows of three
        // give "1,2,3" and "4".
        LoopListViewItem2[] rows = View<LevelView>().GetComponentsInChildren<LoopListViewItem2>().Where(r => r.transform.parent.name == "Content").ToArray();
        Assert.Equal(new[] { "1,2,3", "4" }, rows.Select(r => string.Join(",", r.GetComponentsInChildren<LevelItem>().Select(i => i.lblLevel.text))));
        LevelItem[] items = rows.SelectMany(r => r.GetComponentsInChildren<LevelItem>()).ToArray();
        Assert.Equal(new[] { false, false, true, true }, items.Select(i => i.picLock.gameObject.activeSelf));
        Assert.Equal(new[] { 2, 0, 0, 0 }, items.Select(i => i.crownArray.Count(c => c.objCronwIcon.activeSelf)));

        // Level 3 is locked, so after the click and two seconds the picker stays open and no map
        // is loaded.
        ClickLevel(3);
        Run("wait 2");
        Assert.True(IsOpen<LevelView>());
        Assert.False(IsOpen<PlayView>());
        Assert.Null(GameControl.Instance.curMap);

        Click("btnHome");
        Assert.True(IsOpen<StartView>());
        Assert.False(IsOpen<LevelView>());
        // Each visit's btnHome runs once, however often the picker was opened.
        Click("btnLevel");
        // The count is taken after the picker is reopened, so a home listener added on every
        // opening would raise it by 2 instead of 1.
        int loads = Engine.Log.Count(l => l.Contains("LoadRewardAd"));
        Click("btnHome");
        Assert.Equal(loads + 1, Engine.Log.Count(l => l.Contains("LoadRewardAd")));

        Click("btnLevel");
        ClickLevel(2);
        Run("wait 2");
        Assert.True(IsOpen<PlayView>());
        Assert.False(IsOpen<LevelView>());
        Assert.Equal("Level 2", TextOf(View<PlayView>(), "lblLevel"));
        // The loaded map is a copy of the map2 prefab, hence the "(Clone)" suffix that Instantiate
        // adds.
        Assert.Equal("map2(Clone)", GameControl.Instance.curMap.name);
        Assert.Equal(2, PlayerPrefs.GetInt("NowSelectLevel_", 0));
    }

    [Fact]
    public void RestartReloadsWithFullInkAndHomeClearsTheMap()
    {
        PlayFirstLevel();
        // A one-unit horizontal stroke at y = 1 spends some ink.
        Draw(-2.2f, 1, -1.2f, 1);
        string inkAfterStroke = TextOf(View<PlayView>(), "lblSliderValue");
        Assert.NotEqual("100%", inkAfterStroke);
        MapElement firstMap = GameControl.Instance.curMap;

        Click("BtnRestart");
        Run("wait 1");
        Assert.True(IsOpen<PlayView>());
        Assert.Equal("100%", TextOf(View<PlayView>(), "lblSliderValue"));
        Assert.Equal("Level 1", TextOf(View<PlayView>(), "lblLevel"));
        Assert.Empty(DrawLineManager.Instance.listLine);
        // Uses UnityEngine.Object's == so that a destroyed map compares equal to null; Assert.Null
        // would only check the reference.
        Assert.True(firstMap == null);
        // The candy is back at its starting height of about 3, checked to one decimal place.
        Assert.Equal(3f, GameControl.Instance.curMap.GetComponentInChildren<ObsCandy>().transform.position.y, 1);
        Draw(-2.2f, 1, -1.2f, 1);
        // The same stroke on the reloaded level costs the same ink, so the percentage matches the
        // first attempt.
        Assert.Equal(inkAfterStroke, TextOf(View<PlayView>(), "lblSliderValue"));

        Click("BtnHome");
        Run("wait 1");
        Assert.True(IsOpen<StartView>());
        Assert.False(IsOpen<PlayView>());
        Assert.Null(GameControl.Instance.curMap);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MapElement>());
    }

    [Fact]
    public void ProgressComesBackAfterQuitAndStart()
    {
        PlayFirstLevel();
        Draw(-2.2f, 1, -1.2f, 1);
        // Eight seconds of frames let level 1 finish with this stroke; it earns 3 crowns, as
        // checked after the reboot.
        Run("wait 8");
        Assert.True(IsOpen<ScoreView>());
        Click("btnNextLevel");
        Run("wait 1");
        Assert.Equal("Level 2", TextOf(View<PlayView>(), "lblLevel"));
        Click("BtnHome");
        Click("btnSound");
        Click("btnShop");
        // The first click and btnOk get the water item, and the second click selects it; it is
        // item 5 in the item module.
        Click("WaterItem2");
        Click("btnOk");
        Click("WaterItem2");
        Assert.True(Items.GetDataByID(5).IsSelect);

        Quit();
        Boot();
        // Gold reads 0 both on the start screen and in GameManager after the reboot.
        Assert.Equal("0", TextOf(View<StartView>(), "lblGoldValue"));
        Assert.Equal(0, GameManager.Instance.Gold);
        Assert.Equal(3, Levels.GetDataByID(1).CrownCount);
        Assert.Equal(3, GameControl.Instance.StarNum);
        Assert.Equal(1, LevelDataModule.MaxUnLockLevel);
        Assert.True(Levels.GetDataByID(2).IsUnLock);
        Assert.False(Levels.GetDataByID(3).IsUnLock);
        Assert.True(Items.GetDataByID(5).IsHave && Items.GetDataByID(5).IsSelect);
        // Selecting item 5 cleared the selection of item 4.
        Assert.False(Items.GetDataByID(4).IsSelect);
        Assert.Equal("UI_Icon_SY_02", SoundIcon().sprite.name);
        // Going on to level 2 saved it as the level to start next.
        Assert.Equal(2, Levels.NowSelectLevel);

        Click("btnStartGame");
        Run("wait 2");
        Assert.Equal("Level 2", TextOf(View<PlayView>(), "lblLevel"));
    }

    [Fact]
    public void TextHelpersTypeOutAndSpaceCharacters()
    {
        GameObject label = new GameObject("lbl");
        Text text = label.AddComponent<Text>();
        Typewriter writer = label.AddComponent<Typewriter>();
        writer.speed = 2;
        bool done = false;
        // With speed 2, the first character shows at once and each further one comes 0.5 s after
        // the last. The trace is "ab" by 0.525 s (just over one interval, in 1/60 s frames), "abc"
        // by about 1.0 s, and the callback one interval later, near 1.5 s.
        writer.ToPrinter("abc", () => done = true);
        Assert.Equal("a", text.text);
        Assert.True(writer.isWriting);
        Engine.Run(0.525f);
        Assert.Equal("ab", text.text);
        Engine.Run(0.5f);
        Assert.Equal("abc", text.text);
        Assert.False(done);
        Engine.Run(0.5f);
        Assert.True(done);
        Assert.False(writer.isWriting);
        done = false;
        writer.ToPrinter("xyz", () => done = true);
        // EndWrite cuts the run short: the full text is shown, the callback runs and writing
        // stops.
        writer.EndWrite();
        Assert.True(done && text.text == "xyz" && !writer.isWriting);
        // Typing again while a run is still going replaces it: one callback, no mixed text.
        int calls = 0;
        writer.ToPrinter("abc", () => calls++);
        writer.ToPrinter("xy", () => calls++);
        Engine.Run(2f);
        Assert.Equal(1, calls);
        Assert.Equal("xy", text.text);

        TextSpacing spacing = label.AddComponent<TextSpacing>();
        // Each character quad is shifted right by 5 times its index, so the quads at x 0, 10 and
        // 20 land at 0, 15 and 30.
        spacing._textSpacing = 5;
        VertexHelper vh = new VertexHelper();
        // Three quads 10 units apart, with corners in the order (0,0), (0,1), (1,1), (1,0), each
        // split into two triangles.
        for (int q = 0; q < 3; q++)
        {
            foreach (Vector2 corner in new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) })
            {
                vh.AddVert(new UIVertex { position = new Vector3(q * 10 + corner.x, corner.y, 0) });
            }
            vh.AddTriangle(q * 4, q * 4 + 1, q * 4 + 2);
            vh.AddTriangle(q * 4 + 2, q * 4 + 3, q * 4);
        }
        spacing.ModifyMesh(vh);
        List<UIVertex> stream = new List<UIVertex>();
        vh.GetUIVertexStream(stream);
        // The stream lists each triangle's vertices, giving per quad x, x, x+1, then x+1, x+1, x.
        float[] expected = { 0, 0, 1, 1, 1, 0, 15, 15, 16, 16, 16, 15, 30, 30, 31, 31, 31, 30 };
        Assert.Equal(expected, stream.Select(v => v.position.x));
    }

    [Fact]
    public void LayoutHelpersSizeSortAndReport()
    {
        GameObject cam = new GameObject("Main Camera");
        // Camera.main finds the camera by the MainCamera tag.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();

        GameObject parent = new GameObject("parent");
        parent.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 200);
        GameObject child = new GameObject("child");
        child.transform.SetParent(parent.transform);
        RectTransform childRect = child.AddComponent<RectTransform>();
        // The child's size is copied from the 300×200 parent only after frames run, as checked
        // further down.
        child.AddComponent<UIAdaptiveParent>();
        GameObject screen = new GameObject("screen");
        RectTransform screenRect = screen.AddComponent<RectTransform>();
        screen.AddComponent<UIAdaptiveScreen>();
        // The screen helper sets the size at once: a height of 1000 and a width of 1000 × 720/1280
        // = 562.5, the stub screen's aspect.
        Assert.Equal(new Vector2(562.5f, 1000f), screenRect.sizeDelta);

        GameObject bar = new GameObject("bar");
        RectTransform barRect = bar.AddComponent<RectTransform>();
        barRect.sizeDelta = new Vector2(0, 30);
        ProcessItem process = new GameObject("process").AddComponent<ProcessItem>();
        process.maxValue = 500;
        process.image_process = bar.AddComponent<Image>();
        // The width becomes 0.3 × maxValue 500 = 150 while the height stays 30. A value of 2 is
        // clamped to 1, giving 500. In the vertical direction, 0.5 sets the height to 250 while
        // the width stays 500.
        process.SetValue(0.3f);
        Assert.Equal(new Vector2(150, 30), barRect.sizeDelta);
        process.SetValue(2);
        Assert.Equal(new Vector2(500, 30), barRect.sizeDelta);
        Assert.Equal(1, process.Process);
        process.dir = ProcessItem.Dir.V;
        process.SetValue(0.5f);
        Assert.Equal(new Vector2(500, 250), barRect.sizeDelta);

        UIDepth uiDepth = new GameObject("ui").AddComponent<UIDepth>();
        uiDepth.order = 7;
        GameObject world = new GameObject("world");
        SpriteRenderer sprite = new GameObject("sprite").AddComponent<SpriteRenderer>();
        sprite.transform.SetParent(world.transform);
        UIDepth worldDepth = world.AddComponent<UIDepth>();
        // With isUI false, the order goes to the child SpriteRenderer rather than to a Canvas, as
        // asserted after the frames run.
        worldDepth.isUI = false;
        worldDepth.order = 4;

        // Time.deltaTime is fixed at 1/60 s here, so the display reports 60 FPS.
        world.AddComponent<FPSDisplay>();
        float progress = 0;
        object loaded = null;
        LoadAsyncTask.Load<TextAsset>("Data/Level_Item", p => progress = p, a => loaded = a);
        object loadedWithoutProgress = null;
        // A null progress callback is accepted; both loads complete, and the helper object named
        // LoadAsyncTask is gone afterwards.
        LoadAsyncTask.Load<TextAsset>("Data/Level_Item", null, a => loadedWithoutProgress = a);

        // Two seconds of fixed frames, 120 steps, run all the helpers' deferred work.
        Engine.Run(2f);
        Assert.Equal(new Vector2(300, 200), childRect.sizeDelta);
        Canvas canvas = uiDepth.GetComponent<Canvas>();
        Assert.True(canvas.overrideSorting);
        Assert.Equal(7, canvas.sortingOrder);
        Assert.Equal(4, sprite.sortingOrder);
        Assert.Equal(new[] { "   60 FPS" }, GUI.Labels);
        Assert.Equal(1f, progress);
        Assert.Contains("\"Level\": 4", ((TextAsset)loaded).text);
        Assert.IsType<TextAsset>(loadedWithoutProgress);
        Assert.Null(GameObject.Find("LoadAsyncTask"));
    }

    [Fact]
    public void PopupHelpersShowRunCallbacksAndHide()
    {
        Boot();
        TipsView.ShowTips("hello");
        TipsView tips = UnityEngine.Object.FindObjectOfType<TipsView>();
        Assert.True(tips.gameObject.activeInHierarchy);
        Assert.Equal("hello", tips.lblText.text);

        bool masked = false;
        // The callback arrives after 0.4 s but by 0.6 s.
        LoadMask.Load(() => masked = true);
        Assert.True(LoadMask.instance.gameObject.activeSelf);
        Engine.Run(0.4f);
        Assert.False(masked);
        Engine.Run(0.2f);
        Assert.True(masked);

        bool closed = false;
        // The reward popup shows the Pen_02 sprite with its flower scaled to zero; after the
        // frames, its pen has grown from zero.
        RewardBoxView.Show("Pen_02", 2, 0, () => closed = true);
        RewardBoxView box = UnityEngine.Object.FindObjectOfType<RewardBoxView>();
        Assert.True(box.gameObject.activeSelf);
        Assert.Equal("Pen_02", box.picRewardPen.sprite.name);
        Assert.Equal(Vector3.zero, box.objRewardFlower.transform.localScale);

        GetGoldTween.Play("+50");
        GetGoldTween gold = UnityEngine.Object.FindObjectOfType<GetGoldTween>();
        Assert.Equal("+50", gold.lblText.text);

        Transform wheel = new GameObject("wheel").transform;
        bool turned = false;
        // A 90° turn that is still short at 2 s (about 86 to 87.5°) but lands exactly on 90 with
        // its callback 0.1 s later; its helper object is then removed.
        RotationMode.AddRotationMode(wheel, 90, () => turned = true);

        Engine.Run(2f);
        Assert.False(tips.gameObject.activeSelf);
        Assert.False(LoadMask.instance.gameObject.activeSelf);
        Assert.False(gold.gameObject.activeSelf);
        Assert.NotEqual(Vector3.zero, box.objRewardPen.transform.localScale);
        Assert.False(turned);
        Assert.InRange(wheel.localEulerAngles.z, 86f, 87.5f);
        // btnOk on the reward box runs its close callback and hides the box.
        Click("btnOk");
        Assert.True(closed);
        Assert.False(box.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.True(turned);
        Assert.Equal(90f, wheel.localEulerAngles.z, 3);
        Assert.Null(GameObject.Find("RotationMode"));
    }
}
