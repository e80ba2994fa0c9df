/*
 * Runs the main scene's level lifecycle as a state machine. Payloads of "Event_RefreshGameState"
 * go to SwitchGameState: Load shows a loading mask and then LoadGame, which clears the previous
 * level, builds the selected level's map through MapControl and raises Start. Start opens the play
 * UI and turns on line drawing. WinLVL turns the total drawn line length into a crown count and,
 * after a delay, shows the score view and records the pass in LevelDataModule. RestartGame and
 * NextGame both clear the level and raise Load again. Start() registers the listeners and restores
 * the star count and water colour from player prefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

//挂载在主游戏场景中，该脚本游戏系统入口
public class GameControl : SingletonSelf<GameControl>
{
    //存储解锁关卡数量
    private int starNum;
    //当前游戏状态
    public GameState gameState;
    //当前地图实例
    public MapElement curMap;
    //主摄像机
    public Camera gameCamera;
    /// <summary>
    /// Its material's "_Color" receives the selected water colour in SetWaterColor.
    /// </summary>
    public MeshRenderer metaballPlane;
    //展示动画
    public MainCoffeeAni mainCoffeeAni;
    /// <summary>
    /// Switched on and off together with mainCoffeeAni in ShowMainCoffeeAni.
    /// </summary>
    public Camera coffeeAniCamera;

    /// <summary>
    /// When true, the Start state begins the prompt line. LevelDataModule.NowSelectLevel sets it
    /// back to false whenever the selected level changes.
    /// </summary>
    public bool isShowPromptLine;
    private bool isFirstPromptComplete;

    /// <summary>
    /// Each assignment is written to prefs, so the crown gains that SetLevelCrown adds with += are
    /// saved at once.
    /// </summary>
    public int StarNum
    {
        set
        {
            starNum = value;
            PlayerPrefsTools.SetData("UnlockLevelStarNum", value);
        }
        get { return starNum; }
    }

    public bool IsFirstPromptComplete
    {
        set { isFirstPromptComplete = value; }
        get { return isFirstPromptComplete; }
    }

    public override void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {
        //添加事件侦听
        EventDispatcher.Instance.AddListenerTrigger("Event_RefreshGameState", OnRefreshGameState);
        // The Flowing state raises this event, so it arrives at StartPlayFlow.
        EventDispatcher.Instance.AddListenerTrigger("Event_StartGeneratorFlowObj", StartPlayFlow);
        // SetWaterColor casts the payload to string, so this event must carry a hex colour string.
        EventDispatcher.Instance.AddListenerTrigger("Event_SelectWaterColorChange", SetWaterColor);
        
        // The stored "Player_Gold_" value, or GameConfigSelf.Gold_Normal if none is stored, is
        // passed to GameManager.DoConsume.
        SingletonClass<GameManager>.Instance.DoConsume(ItemType.Gold, PlayerPrefsTools.GetInt("Player_Gold_", GameConfigSelf.Gold_Normal), true);

        // Goes through the setter, which writes the same value back to prefs.
        StarNum = PlayerPrefsTools.GetInt("UnlockLevelStarNum", 0);

        // Replaces any inspector value with the object named "GameCamera". If no such object
        // exists, the GetComponent call throws.
        gameCamera = GameObject.Find("GameCamera").GetComponent<Camera>();
        
        // GetSelectData falls back to the default water item, and failing that to the first item
        // of any type.
        ItemTempData selectWater = SingletonClass<DataModuleManager>.Instance.GetDataModule<ItemTempDataModule>().GetSelectData(ItemTempType.Water);
        SetWaterColor(selectWater.Data.Icon);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnRefreshGameState(object obj)
    {
        // The payload must be a boxed GameState; any other type makes this cast throw.
        GameState gs = (GameState)obj;
        SwitchGameState(gs);
    }

    public void SwitchGameState(GameState gs)
    {
        // Set before the switch so that LoadGame's guard, run later by the mask callback, sees
        // Load.
        gameState = gs;
        switch (gs)
        {
            case GameState.Load:
                LoadMask.Load(() =>
                {
                    LoadGame();
                });
                break;
            case GameState.Start:
                //地图数据初始化
                PlayView playView = SingletonSelf<UIManager>.Instance.OpenUI(typeof(PlayView).ToString()) as PlayView;
                playView.SetMap(curMap);
                SingletonSelf<UIManager>.Instance.CloseUI(typeof(LevelView).ToString());
                DrawLineManager.Instance.IsDrawLineEnable = true;

                // ShowGuide is always called. The hint finger appears only when neither the guide
                // nor the prompt line is shown.
                bool isShowGuide = DrawLineManager.Instance.ShowGuide();
                if (isShowPromptLine)
                    DrawLineManager.Instance.StartPrompt();

                if (!isShowGuide && !isShowPromptLine)
                    EventDispatcher.Instance.InvokeTrigger("Event_OnShowPromptFinger", true);

                int levelId = SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel;
                // "Level_<n>_EnterNum" is logged once per level, with the prefs key as the marker.
                // "Level_<n>_EnterCount" is logged on every entry. The flag is true for levels 5,
                // 10, 15 and 20.
                string key = string.Format("Level_{0}_EnterNum", SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel);
                if (!PlayerPrefsTools.HasKey(key))
                {
                    PlayerPrefsTools.SetData(key, 1);
                    FlurryTools.m_instance.FlurryLogEvent(key, levelId % 5 == 0 && levelId <= 20);
                }
                key = string.Format("Level_{0}_EnterCount", SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel);
                FlurryTools.m_instance.FlurryLogEvent(key, levelId % 5 == 0 && levelId <= 20);

                SDKManager.LogClickZALBEDOR(ZALBEDORPoints.All_playgames);
                SDKManager.LogQuest(levelId,QuestStatus.START, ZALBEDORPoints.Level);
                break;
            case GameState.Flowing:
                EventDispatcher.Instance.InvokeTrigger("Event_StartGeneratorFlowObj", true);
                break;
            case GameState.WinLVL:
                DrawLineManager.Instance.IsDrawLineEnable = false;
                DrawLineManager.Instance.ClearTimer();
                // The crown count is taken now, while curMap and the drawn lines still exist, and
                // is handed to the delayed coroutine.
                int crownCount = CheckCrown();

                StartCoroutine(YieldOpenScore(crownCount));
                int curLevel = SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel;
                SDKManager.LogQuest(curLevel, QuestStatus.FINISH, ZALBEDORPoints.Level);
                break;
            case GameState.End:
                // RestartGame clears the level and raises Load, so End restarts the same level.
                RestartGame();
                break;
            case GameState.LockOperate:
                DrawLineManager.Instance.ClearTimer();
                DrawLineManager.Instance.IsDrawLineEnable = false;
                break;
            default:
                break;
        }
    }

    private void LoadGame()
    {
        // If the state changed while the mask was loading, the load is skipped.
        if (gameState != GameState.Load)//确保游戏除开load状态，不会再次进入load
            return;
        //加载地图
        ClearGame();

        LevelDataItem selectLevelData = SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().GetSelectLevelData();
        curMap = SingletonSelf<MapControl>.Instance.LoadMap(SingletonSelf<MapControl>.Instance.MapID);
        curMap.SetData(selectLevelData);

        // The first-entry event is logged only while IsEnterLevel is still false.
        if (!selectLevelData.IsEnterLevel)
        {
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_EnterNum, selectLevelData.Data.Level.ToString(), true);
            selectLevelData.IsEnterLevel = true;
        }

        // Going through the event lets any other listener of "Event_RefreshGameState" see the
        // switch to Start.
        EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState", GameState.Start);
    }

    private IEnumerator YieldOpenScore(int crownCount)
    {
        // The one-second wait comes before the mask, so the win state is visible first.
        yield return new WaitForSeconds(1f);
        LoadMask.Load(() => {
            SingletonSelf<UIManager>.Instance.CloseUI(typeof(PlayView).ToString());
            ScoreView scoreView = SingletonSelf<UIManager>.Instance.OpenUI(typeof(ScoreView).ToString()) as ScoreView;
            scoreView.SetCrownCount(crownCount);

            int levelId = SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel;
            // Uses NowSelectLevel as it is when the mask callback runs.
            SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().OnLevelPassed(levelId, crownCount);
        });
    }

    private void StartPlayFlow(object obj)
    {
    }

    //清除游戏状态
    public void ClearGameState()
    {
        gameState = GameState.Unload;
        curMap = null;
    }

    private int CheckCrown()
    {
        // Shorter total lines earn more crowns. If dicCrown[3] is 10 and dicCrown[2] is 20, a
        // length of 8 gives 3, 15 gives 2 and 25 gives 1. A length equal to a threshold drops to
        // the lower count. Keys 3 and 2 must exist, or the indexer throws.
        float len = DrawLineManager.Instance.GetAllLineLength();

        if (len < curMap.LevelData.dicCrown[3])
        {
            return 3;
        }
        else if (len < curMap.LevelData.dicCrown[2])
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    //清除游戏
    public void ClearGame()
    {
        // Resets the state first, then destroys the maps and drawn lines, then stops looping
        // sounds.
        ClearGameState();
        SingletonSelf<MapControl>.Instance.ClearAll();
        DrawLineManager.Instance.IsDrawLineEnable = false;
        DrawLineManager.Instance.ClearAll();
        //切换关卡，就把之前的声音停了
        PlaySoundManager.Instance.ClearAllLoopSource();
    }

    //重新开始当前场景
    public void RestartGame()
    {
        ClearGame();
        // LoadGame's guard still passes, because SwitchGameState sets Load before the mask
        // callback runs.
        EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState", GameState.Load);

        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_All_RestartCout, true);
    }

    //进入下一关
    public bool NextGame()
    {
        int levelCount = SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().listData.Count;
        // The list must be non-empty and end with the highest level. If the last level is 60 and
        // 60 is selected, 61 > 60, so the tip is shown and false is returned.
        if (SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel + 1> SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().listData[levelCount - 1].Data.Level)
        {
            TipsView.ShowTips(GameConfigSelf.Tips_MaxLevel);
            return false;
        }
        else
        {
            ClearGame();
            // The setter also clears isShowPromptLine and saves the new level. The event logged
            // below therefore carries the new level number.
            SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel++;

            EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState", GameState.Load);
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Level_EnterCount, SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().NowSelectLevel.ToString(), true);
            return true;
        }
    }

    public void ShowMainCoffeeAni(bool isShow)
    {
        mainCoffeeAni.gameObject.SetActive(isShow);
        coffeeAniCamera.gameObject.SetActive(isShow);
    }

    private void SetWaterColor(object value)
    {
        // The colour comes from the hex string through CommonTools.HexToColor.
        metaballPlane.material.SetColor("_Color", CommonTools.HexToColor((string)value));
    }
}
