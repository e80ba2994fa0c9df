/*
 * Drives whole play sessions: each test seeds PlayerPrefs, boots the game, clicks into a level and
 * then feeds touches, frames and clicks. It asserts on the views, PlayerPrefs, the engine log,
 * physics bodies and the guide-line JSON files. The helpers at the end do the low-level work: they
 * turn world points into single-frame touches, step frames until a condition holds, collect the
 * on-screen guide lines in display order and snapshot the guide files. Tests that overwrite those
 * files or replace the ad bridge undo that in finally blocks, so the next test starts from the
 * shipped state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stark.Library;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void PlayOpensTheSelectedLevelBehindTheMaskAndShowsAnInterstitialAtTheInterval()
    {
        PlayerPrefs.SetInt("NowSelectLevel_", 2);
        // The interstitial counter starts at 3, so this play lands exactly on the interval and the
        // restart below is the one that shows the ad and resets the counter.
        PlayerPrefs.SetInt("GameTimes_Intersti", 3);
        Boot();
        Click("btnStartGame");

        Assert.True(LoadMask.instance != null);
        Assert.Equal("map2(Clone)", GameControl.Instance.curMap.name);
        PlayView view = View<PlayView>();
        Assert.Equal("Level 2", TextOf(view, "lblLevel"));
        // Before any stroke the ink is full, and the gold label shows the starting balance of 100.
        Assert.Equal("100%", TextOf(view, "lblSliderValue"));
        Assert.Equal("100", TextOf(view, "lblGoldValue"));
        // With full ink all three crown icons are lit.
        Assert.All(new[] { "picCrownIcon1", "picCrownIcon2", "picCrownIcon3" }, n => Assert.True(Child(view, n).gameObject.activeSelf));
        Assert.True(DrawLineManager.Instance.IsDrawLineEnable);
        Assert.Contains(Engine.Log, l => l.Contains("Level_2_EnterNum"));
        Assert.Contains(Engine.Log, l => l.Contains("LogQuest 2 START"));
        // The first play of a session never shows an interstitial; the next one at the interval (4) does.
        Assert.DoesNotContain(Engine.Log, l => l.Contains("interstitial ad shown"));
        Assert.Equal(4, PlayerPrefs.GetInt("GameTimes_Intersti", 0));

        Click("BtnRestart");
        Assert.Contains(Engine.Log, l => l.Contains("interstitial ad shown"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameTimes_Intersti", -1));
    }

    [Fact]
    public void StrokesBecomeLinesThatUseInkAndStartTheFlow()
    {
        PlayFirstLevel();
        PlayView view = View<PlayView>();
        // Level 1 is a guide level: its dashed guide line is shown by itself.
        Assert.NotEmpty(Assert.Single(PromptLines()).virtualPromptLine.GetComponentsInChildren<LineRenderer>());

        // A stroke of a single point produces no line, so the flow has not started and the candy
        // is still kinematic.
        Draw(-2.5f, 2f);
        Assert.Empty(DrawLineManager.Instance.listLine);
        Assert.Equal(RigidbodyType2D.Kinematic, Candy.GetComponent<Rigidbody2D>().bodyType);

        Touch(TouchPhase.Began, -2.5f, 2f);
        Touch(TouchPhase.Moved, -2.5f, 1f);
        Touch(TouchPhase.Moved, -2.5f, 0f);
        // The brush icon follows the finger only while a stroke is in progress; releasing the
        // touch hides it again.
        RectTransform pen = Child(view, "GroupPaintBrush").transform as RectTransform;
        Assert.True(pen.gameObject.activeSelf);
        Vector2 screen = Camera.main.WorldToScreenPoint(new Vector3(-2.5f, 0f, 0));
        // The brush's anchored position is the touch's screen point shifted by -360 and -640; a
        // touch at screen point (400, 700) puts the brush at (40, 60).
        Assert.Equal(screen.x - 360, pen.anchoredPosition.x, 1);
        Assert.Equal(screen.y - 640, pen.anchoredPosition.y, 1);
        Touch(TouchPhase.Moved, -2.5f, -1f);
        Touch(TouchPhase.Moved, -2.5f, -2f);
        Touch(TouchPhase.Ended, -2.5f, -2f);
        Assert.False(pen.gameObject.activeSelf);

        GameLine line = Assert.Single(DrawLineManager.Instance.listLine);
        // The five touch points at y = 2, 1, 0, -1, -2 end up as one line with three colliders,
        // all of them enabled.
        Assert.Equal(3, line.GetColliderCount());
        Assert.All(line.lineRenderer.GetComponentsInChildren<BoxCollider2D>(), c => Assert.True(c.enabled));
        Assert.NotNull(line.lineRenderer.GetComponent<Rigidbody2D>());
        // A total line length of 30 leaves 62% ink, which keeps the second crown lit and turns off
        // the third.
        Assert.Equal(30f, DrawLineManager.Instance.GetAllLineLength(), 2);
        Assert.Equal("62%", TextOf(view, "lblSliderValue"));
        Assert.True(Child(view, "picCrownIcon2").gameObject.activeSelf);
        Assert.False(Child(view, "picCrownIcon3").gameObject.activeSelf);
        // The first finished line switches the game to flowing, so the candy's body becomes
        // dynamic.
        Assert.Equal(RigidbodyType2D.Dynamic, Candy.GetComponent<Rigidbody2D>().bodyType);

        // A stroke into the floor under the monster: the red preview instead of the line past it.
        Transform preview = DrawLineManager.Instance.transform.Find("Line");
        Touch(TouchPhase.Began, -0.6f, -2.2f);
        Touch(TouchPhase.Moved, -0.6f, -2.5f);
        Touch(TouchPhase.Moved, -0.6f, -2.8f);
        Touch(TouchPhase.Moved, -0.6f, -3.4f);
        Assert.True(preview.gameObject.activeSelf);
        // The preview's second point follows the finger even past the floor, down to y = -3.4.
        Assert.Equal(-3.4f, preview.GetComponent<LineRenderer>().GetPosition(1).y, 3);
        Touch(TouchPhase.Ended, -0.6f, -3.4f);
        Assert.False(preview.gameObject.activeSelf);
        // Releasing the touch still adds a second line, cut short to a single collider.
        Assert.Equal(2, DrawLineManager.Instance.listLine.Count);
        Assert.Equal(1, DrawLineManager.Instance.listLine[1].GetColliderCount());

        // Drawing turned off twice mid-stroke (a win, then ClearGame) and on again: each part is listed once.
        Touch(TouchPhase.Began, 2f, 2f);
        Touch(TouchPhase.Moved, 2f, 1.5f);
        Touch(TouchPhase.Moved, 2f, 1f);
        // Disabling twice in a row checks that a repeated off does not store the stroke's current
        // part a second time.
        DrawLineManager.Instance.IsDrawLineEnable = false;
        DrawLineManager.Instance.IsDrawLineEnable = false;
        DrawLineManager.Instance.IsDrawLineEnable = true;
        Touch(TouchPhase.Moved, 2f, 0.5f);
        Touch(TouchPhase.Moved, 2f, 0f);
        Touch(TouchPhase.Ended, 2f, 0f);
        // This interrupted stroke takes the list from 2 to 4 entries, and equal Distinct and Count
        // values show that no entry appears twice.
        Assert.Equal(4, DrawLineManager.Instance.listLine.Distinct().Count());
        Assert.Equal(4, DrawLineManager.Instance.listLine.Count);
    }

    [Fact]
    public void WinEatsTheCandyScoresCrownsAndUnlocksTheNextLevel()
    {
        PlayFirstLevel();
        GameObject candy = Candy;
        Transform monster = GameControl.Instance.curMap.transform.Find("Monster");
        // A short horizontal line at y = 1 is enough for this level to end in a win.
        Draw(-2.2f, 1f, -1.2f, 1f);

        // Drawing being switched off is the first sign of the win.
        RunUntil(() => !DrawLineManager.Instance.IsDrawLineEnable);
        Assert.False(View<PlayView>().transform.Find("BtnRestart").GetComponent<Button>().interactable);
        // While it is eaten, the candy is frozen and its collider is off, so it no longer collides
        // with anything.
        Assert.Equal(RigidbodyType2D.Kinematic, candy.GetComponent<Rigidbody2D>().bodyType);
        Assert.False(candy.GetComponent<CircleCollider2D>().enabled);
        Run("wait 0.6");
        // After 0.6 s the candy has shrunk to nothing at the monster's position, and the monster
        // is in its eating state.
        Assert.Equal(Vector3.zero, candy.transform.localScale);
        Assert.Equal(monster.position, candy.transform.position);
        Assert.Equal(ObsMonster.MosterAnimState.Eat, monster.GetComponent<ObsMonster>().animState);
        // The eat sound appears as a child of the sound manager named Sound_eat.
        RunUntil(() => PlaySoundManager.Instance.transform.Find("Sound_eat") != null);

        RunUntil(() => IsOpen<ScoreView>());
        ScoreView score = View<ScoreView>();
        Assert.Equal("Level 1", TextOf(score, "lblLevel"));
        Transform[] crowns = { Child(score, "picCrown1").transform, Child(score, "picCrown2").transform, Child(score, "picCrown3").transform };
        Assert.All(crowns, c => Assert.False(c.gameObject.activeSelf));
        // The crowns come in one at a time: the first within 0.3 s, the second still hidden 0.1 s
        // later, and the third within another 0.5 s.
        RunUntil(() => crowns[0].gameObject.activeSelf, 0.3f);
        Engine.Run(0.1f);
        Assert.False(crowns[1].gameObject.activeSelf);
        RunUntil(() => crowns[2].gameObject.activeSelf, 0.5f);

        // The win stores the level's crowns, the total star count and the highest cleared level,
        // and it unlocks level 2.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelCrownCount_1_", 0));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevelStarNum", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("MaxUnLockLevel_", 0));
        Assert.True(Levels.GetDataByID(2).IsUnLock);
    }

    [Fact]
    public void LosingOnLevelThreeLocksInputFailsAndRestartsTheLevel()
    {
        PlayerPrefs.SetInt("NowSelectLevel_", 3);
        Boot();
        Click("btnStartGame");
        MapElement map = GameControl.Instance.curMap;
        ObsMonster monster = map.GetComponentInChildren<ObsMonster>();
        // A line beside the candy's fall, dropped onto the monster.
        Draw(1.5f, 0f, 2.5f, 0f);
        // The monster rising into its Up state within a second shows that the dropped line reached
        // it.
        RunUntil(() => monster.animState == ObsMonster.MosterAnimState.Up, 1f);

        // Drawing switched off again marks the end of the level, this time a loss.
        RunUntil(() => !DrawLineManager.Instance.IsDrawLineEnable);
        // The candy has fallen past y = -5, and the prompt button is locked along with drawing.
        Assert.True(Candy.transform.position.y < -5f);
        Assert.Equal(ObsMonster.MosterAnimState.Fail, monster.animState);
        Assert.False(View<PlayView>().transform.Find("BtnPrompt").GetComponent<Button>().interactable);

        // After 1.6 s the level has been rebuilt as a new map instance: the candy is back at its
        // start point, no lines are left and drawing is on again.
        Run("wait 1.6");
        Assert.NotSame(map, GameControl.Instance.curMap);
        Assert.Equal(new Vector3(-1.5f, 3f, 0), Candy.transform.position);
        Assert.Empty(DrawLineManager.Instance.listLine);
        Assert.True(DrawLineManager.Instance.IsDrawLineEnable);
        Assert.Equal("Level 3", TextOf(View<PlayView>(), "lblLevel"));
    }

    [Fact]
    public void TracingTheGuideLineOnLevelThreeSlidesTheCandyToTheMonster()
    {
        // With level 2 already cleared, the guide press on level 3 is free.
        PlayerPrefs.SetInt("MaxUnLockLevel_", 2);
        PlayerPrefs.SetInt("NowSelectLevel_", 3);
        Boot();
        Click("btnStartGame");
        Click("BtnPrompt");
        // This draw is given in screen pixels and traces over the guide line, which sets the guide
        // line's IsPromptLineMove flag.
        Run("draw 100,900 600,420");
        Assert.True(Assert.Single(PromptLines()).IsPromptLineMove);

        // The candy can take a while to reach the monster, so the wait is raised to 8 s.
        RunUntil(() => IsOpen<ScoreView>(), 8f);
        Assert.Equal("Level 3", TextOf(View<ScoreView>(), "lblLevel"));
        Click("btnNextLevel");
        Assert.Equal("Level 4", TextOf(View<PlayView>(), "lblLevel"));
    }

    [Fact]
    public void HintShowsGuideLinesFirstFreeThenThroughAnAdAndTracingMakesThemSolid()
    {
        // Builds guide data for map "2" from three horizontal lines at y = 1, -0.5 and -2. Each
        // line has six points from x = -2 to x = -1 in steps of 0.2; for example, i = 5 gives -2 +
        // 1.0 = -1.
        JsonLinesPrompt data = new JsonLinesPrompt { name = "2" };
        foreach (float y in new[] { 1f, -0.5f, -2f })
        {
            JsonLinesPrompt.LinePoint line = new JsonLinesPrompt.LinePoint();
            for (int i = 0; i <= 5; i++)
            {
                line.points.Add(JsonTools.GetJsonStringForVector2(new Vector2(-2f + i * 0.2f, y)));
            }
            data.lines.Add(line);
        }
        // The snapshot is taken before SaveJsonData overwrites the shipped file for map 2.
        Action restore = KeepGuideFiles();
        JsonTools.SaveJsonData(data);
        try
        {
            PlayerPrefs.SetInt("NowSelectLevel_", 2);
            Boot();
            Click("btnStartGame");
            PlayView view = View<PlayView>();
            // Before any hint is used, the finger hint is visible.
            Assert.True(Child(view, "picFinger").gameObject.activeSelf);

            // The first press is free: it shows only the first guide line (y = 1), swaps the
            // finger for the brush, plays no ad and records the hint as used for level 2.
            Click("BtnPrompt");
            GameLine first = Assert.Single(PromptLines());
            Assert.Equal(1f, first.lineRenderer.GetPosition(0).y);
            Assert.NotEmpty(first.virtualPromptLine.GetComponentsInChildren<LineRenderer>());
            Assert.True(Child(view, "GroupPaintBrush").gameObject.activeSelf);
            Assert.False(Child(view, "picFinger").gameObject.activeSelf);
            Assert.DoesNotContain(Engine.Log, l => l.Contains("reward ad shown"));
            Assert.Equal(1, PlayerPrefs.GetInt("LevelPromptUsed_2_", 0));

            // With the ad bridge destroyed, the next press cannot play a rewarded ad, so it only
            // shows the no-video tip and adds no guide line.
            StarkADManager.Bridge.Destroy();
            Click("BtnPrompt");
            Assert.Single(PromptLines());
            Assert.Equal(GameConfigSelf.Tips_NoneVideo, UnityEngine.Object.FindObjectOfType<TipsView>().lblText.text);

            // Tracing the guide turns it into a physical line and removes its dashed copy, yet it
            // is not added to the list of drawn lines.
            Draw(-2f, 1f, -1f, 1f);
            Assert.True(first.IsPromptLineMove);
            Assert.NotNull(first.lineRenderer.GetComponent<Rigidbody2D>());
            Assert.True(first.virtualPromptLine == null);
            Assert.Empty(DrawLineManager.Instance.listLine);
            // By now a second guide line, at y = -0.5, is on screen.
            Assert.Equal(-0.5f, PromptLines()[1].lineRenderer.GetPosition(0).y);

            // Once a rewarded ad is loaded again, the press plays it and adds the third line at y
            // = -2.
            SDKManager.Instance.LoadRewardAd();
            Click("BtnPrompt");
            Assert.Contains(Engine.Log, l => l.Contains("reward ad shown"));
            Assert.Equal(-2f, PromptLines()[2].lineRenderer.GetPosition(0).y);
        }
        finally
        {
            restore();
            // The bridge was destroyed above, so it is cleared here before the next test.
            StarkADManager.Bridge = null;
        }
    }

    [Fact]
    public void RecordedLinesAreSavedAsTheMapsGuideLinesAndAllGuideFilesReadAndWrite()
    {
        string folder = Path.Combine(Application.dataPath, "Resources", "Json", "LinePrompt");
        string file = Path.Combine(folder, "Line2.json");
        Action restore = KeepGuideFiles();
        try
        {
            PlayerPrefs.SetInt("NowSelectLevel_", 2);
            Boot();
            // Recording must be switched on before the level starts; the save button is only
            // asserted visible after that.
            DrawLineManager.Instance.isRecordLinePoint = true;
            Click("btnStartGame");
            Draw(-2.2f, 1f, -1.2f, 1f);
            Draw(-2.2f, -1f, -1.6f, -1.6f);
            // The drawn points are copied now so they can be compared with the guide lines that
            // are loaded back after the restart.
            List<Vector3[]> drawn = DrawLineManager.Instance.listLine.Select(Points).ToList();

            // Pressed as the start presses it, without the second it then runs (the candy is falling).
            Transform save = Child(View<PlayView>(), "BtnSavePromptLine").transform;
            Assert.True(save.gameObject.activeInHierarchy);
            save.GetComponent<Button>().onClick.Invoke();
            // Saving writes the recorded lines to Line2.json, the guide file for the current map.
            Assert.True(File.Exists(file));
            Click("BtnRestart");
            // Two presses show both saved lines, whose points must equal the drawn ones in the
            // same order.
            Click("BtnPrompt");
            Click("BtnPrompt");
            Assert.Equal(drawn, PromptLines().Select(Points));

            List<JsonLinesPrompt> all = JsonControl.Instance.GetAllLinePrompt();
            // GetAllLinePrompt returns the guide files in the order 1 to 4.
            Assert.Equal(new[] { "1", "2", "3", "4" }, all.Select(p => p.name));
            // Line2.json is deleted, so SaveAllLinePrompt has to write it again from the loaded
            // data for the checks below to pass.
            File.Delete(file);
            JsonControl.Instance.SaveAllLinePrompt(all);
            Assert.Equal(all[1].Data, JsonControl.Instance.GetLinePrompt(2).Data);
            Assert.Equal(all[0].Data, JsonControl.Instance.GetLinePrompt(1).Data);
        }
        finally
        {
            restore();
        }
    }

    [Fact]
    public void MapElementExportsItsTransformAsJson()
    {
        GameObject group = new GameObject("group");
        // The parent ObsBase's index becomes the point's parentIndex in its JSON.
        group.AddComponent<ObsBase>().index = 3;
        ObsPoint point = new GameObject("point").AddComponent<ObsPoint>();
        point.index = 5;
        point.transform.SetParent(group.transform);
        point.transform.localPosition = new Vector3(1.5f, -2f, 0);
        point.transform.localEulerAngles = new Vector3(0, 0, 90);
        point.transform.localScale = new Vector3(2f, 0.5f, 1f);

        // GetJsonData records the point's local position, rotation and scale together with its
        // type name "Point".
        JsonMapElement json = JsonUtility.FromJson<JsonMapElement>(point.GetJsonData());
        Assert.Equal("Point", json.name);
        Assert.Equal(5, json.index);
        Assert.Equal(3, json.parentIndex);
        Assert.Equal(new Vector3(1.5f, -2f, 0), json.Pos);
        Assert.Equal(90f, json.Euler.z, 3);
        Assert.Equal(new Vector3(2f, 0.5f, 1f), json.Scale);

        // An element whose parent is not a map element reports the name "base" and a parentIndex
        // of 0.
        ObsBase plain = new GameObject("plain").AddComponent<ObsBase>();
        plain.transform.SetParent(new GameObject("notAnElement").transform);
        Assert.Equal("base", plain.GetJson().name);
        Assert.Equal(0, plain.GetJson().parentIndex);
        ObsDrop drop = new GameObject("drop").AddComponent<ObsDrop>();
        drop.transform.SetParent(group.transform);
        // An ObsDrop reports an empty name.
        Assert.Equal("", drop.GetJson().name);
    }

    [Fact]
    public void LevelElementsTurnPhysicalOnTheFlowAndReactToParticles()
    {
        Boot();
        GameObject candy = new GameObject("Obs_Candy");
        candy.AddComponent<CircleCollider2D>();
        candy.AddComponent<Rigidbody2D>();
        candy.AddComponent<ObsCandy>();
        // The candy and a floor are placed at x = 10, away from the other objects built in this
        // test.
        candy.transform.position = new Vector3(10, 1, 0);
        new GameObject("floor").AddComponent<BoxCollider2D>().transform.position = new Vector3(10, 0, 0);
        ObsDrop drop = new GameObject("drop").AddComponent<ObsDrop>();
        Assert.Equal(RigidbodyType2D.Kinematic, candy.GetComponent<Rigidbody2D>().bodyType);
        // Switching to the Flowing state turns both the candy and the drop into dynamic bodies.
        GameControl.Instance.SwitchGameState(GameState.Flowing);
        Assert.Equal(RigidbodyType2D.Dynamic, candy.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(RigidbodyType2D.Dynamic, drop.GetComponent<Rigidbody2D>().bodyType);
        // Within a second the candy's sound appears under the sound manager.
        RunUntil(() => PlaySoundManager.Instance.transform.Find("Sound_candy") != null, 1f);

        ObsCup cup = new GameObject("cup").AddComponent<ObsCup>();
        cup.expression = cup.gameObject.AddComponent<SpriteRenderer>();
        TweenScale grow = new GameObject("flower").AddComponent<TweenScale>();
        grow.from = Vector3.zero;
        Engine.Run(1.1f);
        // The flower tween is registered under key 0 of the cup's flower info.
        cup.SetFlower(new FlowerInfo { tws = { { 0, new List<UITweener> { grow } } } });
        // The cup's face depends on EnterNum: 0 shows expression 2, 1 shows expression 1 and 20
        // shows expression 3. Only the last value starts the flower tween, which grows from scale
        // zero.
        cup.EnterNum = 0;
        Assert.Equal("UI_expression_2", cup.expression.sprite.name);
        cup.EnterNum = 1;
        Assert.Equal("UI_expression_1", cup.expression.sprite.name);
        Assert.False(grow.enabled);
        cup.EnterNum = 20;
        Assert.Equal("UI_expression_3", cup.expression.sprite.name);
        Assert.True(grow.enabled && grow.transform.localScale == Vector3.zero);

        // The sponge soaks every particle but tints to the water colour on the first one only.
        GameObject sponge = new GameObject("sponge");
        // The sponge is built inactive so that its collider size and tint list are set before
        // ObsSponge becomes active.
        sponge.SetActive(false);
        sponge.transform.position = new Vector3(-10, 0, 0);
        sponge.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.5f);
        TweenColor tint = new GameObject("tint").AddComponent<TweenColor>();
        tint.enabled = false;
        SpriteRenderer tinted = tint.gameObject.AddComponent<SpriteRenderer>();
        sponge.AddComponent<ObsSponge>().listChange.Add(tint);
        sponge.SetActive(true);
        // The expected tint is the selected water item's Icon, read as a hex colour.
        Color water = CommonTools.HexToColor(Items.GetSelectData(ItemTempType.Water).Data.Icon);
        for (int i = 0; i < 2; i++)
        {
            FlowObject soaked = Particle(new Vector3(-10, 1, 0));
            // Each particle dropped onto the sponge disappears within a second.
            RunUntil(() => soaked == null, 1f);
            Engine.Run(1.1f);
            Color expected = i == 0 ? water : Color.white;
            // The colour check sums the absolute differences of the three channels and allows at
            // most 0.001 in total.
            Assert.True(Mathf.Abs(expected.r - tinted.color.r) + Mathf.Abs(expected.g - tinted.color.g) + Mathf.Abs(expected.b - tinted.color.b) < 0.001f);
            // Resetting the colour to white shows whether the second particle tints it again.
            tinted.color = Color.white;
        }

        // The drip is placed at x = 20, clear of the sponge, the cup and the floor.
        FlowObject drip = Particle(new Vector3(20, 0, 0));
        Rigidbody2D body = drip.GetComponent<Rigidbody2D>();
        Assert.Equal(1f, body.gravityScale);
        // The gas state removes gravity, moves the drip to the Gas layer, shows only its gas child
        // and makes it rise.
        drip.SetState(FlowObject.STATES.GAS);
        Assert.Equal(0f, body.gravityScale);
        Assert.Equal(LayerMask.NameToLayer("Gas"), drip.gameObject.layer);
        Assert.True(drip.transform.Find("gas").gameObject.activeSelf && !drip.transform.Find("water").gameObject.activeSelf);
        Engine.Run(0.5f);
        Assert.True(body.velocity.y > 0);
        // Lava gives the drip a gravity scale of 0.3 and shows its lava child.
        drip.SetState(FlowObject.STATES.LAVA);
        Assert.Equal(0.3f, body.gravityScale);
        Assert.True(drip.transform.Find("lava").gameObject.activeSelf);
        drip.SetState(FlowObject.STATES.NONE);
        // After the state is set to NONE, one frame later the object has been destroyed, so
        // Unity's null comparison is true.
        Engine.Step();
        Assert.True(drip == null);
    }

    static FlowObject Particle(Vector3 position)
    {
        // Each call makes a new particle from the FlowObj prefab at the given world point.
        GameObject particle = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Flow/FlowObj"));
        particle.transform.position = position;
        return particle.GetComponent<FlowObject>();
    }

    /// <summary>Keeps the shipped guide-line files; the returned action writes them back as they were.</summary>
    static Action KeepGuideFiles()
    {
        // Only files present now are written back, with both their bytes and their write times; a
        // file deleted in between is recreated.
        string[] files = Directory.GetFiles(Path.Combine(Application.dataPath, "Resources", "Json", "LinePrompt"));
        byte[][] bytes = files.Select(File.ReadAllBytes).ToArray();
        DateTime[] times = files.Select(File.GetLastWriteTimeUtc).ToArray();
        return () =>
        {
            for (int i = 0; i < files.Length; i++)
            {
                File.WriteAllBytes(files[i], bytes[i]);
                File.SetLastWriteTimeUtc(files[i], times[i]);
            }
        };
    }

    /// <summary>The guide lines on screen, in the order they were shown.</summary>
    static List<GameLine> PromptLines()
    {
        // A guide line is any GameLine with a PromptLine-tagged collider, inactive colliders
        // included. The lines are ordered by their numeric names.
        return UnityEngine.Object.FindObjectsOfType<GameLine>().Where(l => l.GetComponentsInChildren<BoxCollider2D>(true).Any(c => c.tag == "PromptLine")).OrderBy(l => int.Parse(l.name)).ToList();
    }

    static Vector3[] Points(GameLine line)
    {
        // Copies every position of the line's renderer in order.
        return Enumerable.Range(0, line.lineRenderer.positionCount).Select(line.lineRenderer.GetPosition).ToArray();
    }

    static GameObject Candy
    {
        // Looked up from the current map on each use, so after a rebuild it returns the new candy.
        get { return GameControl.Instance.curMap.transform.Find("Obs_Candy").gameObject; }
    }

    /// <summary>One touch event at a world point, then one frame (as the start's draw command delivers it).</summary>
    static void Touch(TouchPhase phase, float x, float y)
    {
        Input.SetTouch(phase, Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
        Engine.Step();
        // After the release, input is cleared and one more frame runs, so the next Began starts a
        // new stroke.
        if (phase == TouchPhase.Ended)
        {
            Input.Clear();
            Engine.Step();
        }
    }

    static void RunUntil(Func<bool> done, float seconds = 5f)
    {
        // Steps frames of 1/60 s until the condition holds or the time runs out; the default of 5
        // s allows up to 300 frames. The final assert fails the test on a timeout.
        for (float t = 0; t < seconds && !done(); t += 1f / 60f)
        {
            Engine.Step();
        }
        Assert.True(done());
    }
}
