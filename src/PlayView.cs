/*
 * Drives the in-level HUD. BindElement looks up child widgets by name once. OnRegister and
 * OnUnRegister add and remove the gameplay event listeners. The handlers turn drawing and touch
 * events into an ink slider, crown icons and a swinging brush sprite. SetMap must run for each
 * level before any Event_OnDrawingLine arrives, because RefreshSlider reads the nowMap and
 * maxLineLength that SetMap sets. isCanClickBtn, set by SetBtnState, gates the home, restart and
 * prompt actions: OnOpen turns it on, and a win, end or lock game state turns it off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayView : UIMediator
{
    Slider sldLine;

    private MapElement nowMap;

    private RectTransform crown2Node;
    private RectTransform crown3Node;
    private RectTransform rtfBg;

    /// <summary>
    /// Three crown slots, filled in BindElement in CrownItem1 to CrownItem3 order. RefreshSlider
    /// hides the icons of slots 1 and 2 as ink runs out, and SetMap shows all three again.
    /// </summary>
    CrownItem[] crownItem = new CrownItem[3];

    RectTransform groupPaintBrush;
    Image picPen;
    Button btnSavePromptLine;
    Button btnPrompt;
    Button btnHome;
    Button btnRestart;
    Text lblSliderValue;
    Text lblLevel;
    Transform groupOutTime;
    Text lblOutTime;
    public Transform finger;
    Text lblGoldValue;

    /// <summary>
    /// Swing direction of the brush. True turns it toward minAngle (z decreasing) and false toward
    /// maxAngle; OnPaintBrushRotation flips it at each end.
    /// </summary>
    bool isRight = true;
    bool isCanClickBtn;

    /// <summary>
    /// Ink drawn so far in the current level, summed from Event_OnDrawingLine and reset to 0 in
    /// SetMap. maxLineLength is the level's budget, taken from dicCrown[1].
    /// </summary>
    float lineLength;
    float maxLineLength;

    /// <summary>
    /// Swing limits as Unity euler z values in the 0 to 360 range, so 315 and 340 are tilts of -45
    /// and -20 degrees.
    /// </summary>
    private float minAngle = 315;
    private float maxAngle = 340;

    private Coroutine outTimeCoroutine;

    /// <summary>
    /// Seconds left on the OnOutTime countdown; OnOutTime resets it to 3 each time it is called.
    /// </summary>
    private int outTime = 3;

    /// <summary>
    /// Stored by OnOutTime and run by YieldOutTime once the countdown reaches zero.
    /// </summary>
    System.Action callBack;

    public override void BindElement()
    {
        base.BindElement();

        crown2Node = FindComponent<RectTransform>("picCrown2Node");
        crown3Node = FindComponent<RectTransform>("picCrown3Node");

        sldLine = FindComponent<Slider>("LineSlider");
        // Same LineSlider object as sldLine; SetMap uses its width to place the crown markers
        // along the bar.
        rtfBg   = FindComponent<RectTransform>("LineSlider");

        btnPrompt = FindComponent<Button>("BtnPrompt");
        SetBtnFunc(btnPrompt, OnClickPromptBtn,true);

        btnHome = FindComponent<Button>("BtnHome");
        SetBtnFunc(btnHome, OnClickHomeBtn, true);

        btnRestart = FindComponent<Button>("BtnRestart");
        btnSavePromptLine = FindComponent<Button>("BtnSavePromptLine");
        SetBtnFunc(btnSavePromptLine, OnBtnSavePromptLineClick, true);
        // The save-prompt-line button is shown only while DrawLineManager is recording line
        // points.
        btnSavePromptLine.gameObject.SetActive(DrawLineManager.Instance.isRecordLinePoint);

        groupPaintBrush = FindComponent<RectTransform>("GroupPaintBrush");
        picPen  = FindComponent<Image>("picPen");

        
        crownItem[0] = new CrownItem();
        crownItem[0].objItem = FindComponent<Transform>("CrownItem1").gameObject;
        crownItem[0].objCronwIcon = FindComponent<Transform>("picCrownIcon1").gameObject;
        crownItem[1] = new CrownItem();
        crownItem[1].objItem = FindComponent<Transform>("CrownItem2").gameObject;
        crownItem[1].objCronwIcon = FindComponent<Transform>("picCrownIcon2").gameObject;
        crownItem[2] = new CrownItem();
        crownItem[2].objItem = FindComponent<Transform>("CrownItem3").gameObject;
        crownItem[2].objCronwIcon = FindComponent<Transform>("picCrownIcon3").gameObject;

        SetBtnFunc(btnRestart, OnClickRestartBtn, true);

        lblSliderValue = FindComponent<Text>("lblSliderValue");
        lblLevel       = FindComponent<Text>("lblLevel");

        groupOutTime   = FindComponent<Transform>("GroupOutTime");
        lblGoldValue   = FindComponent<Text>("lblGoldValue");
        lblOutTime     = FindComponent<Text>("lblOutTime");

        finger = FindComponent<Transform>("picFinger");

        // Registered at bind time rather than in OnRegister, and removed only at destroy, so coin
        // updates keep arriving while the view is unregistered.
        EventDispatcher.Instance.AddListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    public override void OnRegister()
    {
        // Adds the gameplay listeners. OnUnRegister removes these same nine, so they fire only
        // while the view is registered.
        base.OnRegister();
        EventDispatcher.Instance.AddListenerTrigger("Event_OnDrawingLine", OnDrawingLine);
        EventDispatcher.Instance.AddListenerTrigger("Event_TouchPosition", OnTouchPosition);
        EventDispatcher.Instance.AddListenerTrigger("Event_StartTouch", StartTouch);
        EventDispatcher.Instance.AddListenerTrigger("Event_EndTouch", EndTouch);
        EventDispatcher.Instance.AddListenerTrigger("Event_RotatePaint", OnPaintBrushRotation);
        EventDispatcher.Instance.AddListenerTrigger("Event_OnShowPromptFinger", SetFingerActive);

        EventDispatcher.Instance.AddListenerTrigger("OnViewVideo", OnViewVideoCallBack);
        EventDispatcher.Instance.AddListenerTrigger("Event_RefreshGameState", OnRefreshGameState);
        EventDispatcher.Instance.AddListenerTrigger("Event_TimerOut", OnTimerEvent);
    }

    public override void OnOpen()
    {
        base.OnOpen();
        SetBtnState(true);
        // Stops anything left running from an earlier session, such as the out-time countdown,
        // before the view is reused.
        StopAllCoroutines();
        SingletonClass<GameManager>.Instance.SetGameTimes();
        OnGoldChange(null);
        SingletonClass<GameManager>.Instance.CheckInterstitial();
        
        ItemTempData data = SingletonClass<DataModuleManager>.Instance.GetDataModule<ItemTempDataModule>().GetSelectData(ItemTempType.Pen);
        
        // Shows the pen the player has selected by loading its icon from the Texture folder.
        picPen.sprite = ResourceManager.Load<Sprite>("Texture/"+data.Data.Icon);
    }
    
    void OnClickPromptBtn()
    {
        // The click is logged before any check. The first prompt of a level is free: StartPrompt
        // runs and PromptLvl is called on the same level data. After that, a prompt needs a reward
        // ad, whose result comes back as an OnViewVideo event to OnViewVideoCallBack. With no ad
        // ready, a tip is shown instead.
        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_PromptClickCount,nowMap.LevelData.Data.Level.ToString(),true);
        SDKManager.LogClickZALBEDOR(ZALBEDORPoints.AD_prompt_click);
        if (SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().GetSelectLevelData().IsPromptFirst())
        {
            StartPrompt();
            SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().GetSelectLevelData().PromptLvl();
        }
        else if (SDKManager.Instance.IsRewardAdReady(true))
        {
            SDKManager.Instance.ShowRewardAd();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tips_NoneVideo);
        }
    }

    void OnGoldChange(object value)
    {
        lblGoldValue.text = SingletonClass<GameManager>.Instance.Gold.ToString();
    }

    void StartPrompt()
    {
        // Every prompt path ends here, so isCanClickBtn is checked even for prompts granted by an
        // ad. The finger hint is hidden before DrawLineManager starts drawing the prompt.
        if (!isCanClickBtn)
        {
            return;
        }
        SetFingerActive(false);
        SingletonSelf<GameControl>.Instance.isShowPromptLine = true;
        DrawLineManager.Instance.StartPrompt();
        CommonTools.PlayButtonSound();
    }

    void OnViewVideoCallBack(object call)
    {
        VideoCallBack c = (VideoCallBack)call;
        // Only a Reward result grants the prompt and logs success; any other result is ignored.
        if (c == VideoCallBack.Reward)
        {
            StartPrompt();
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_PrompSucceedCount,nowMap.LevelData.Data.Level.ToString(),true);
            SDKManager.LogClickZALBEDOR(ZALBEDORPoints.AD_prompt_succeed);
        }
    }

    /// <summary>
    /// 回到主界面
    /// </summary>
    void OnClickHomeBtn()
    {
        if (!isCanClickBtn)
        {
            return;
        }
        // The prompt flag is cleared at once. Closing this view, clearing the game and opening
        // StartView all wait inside the LoadMask callback.
        SingletonSelf<GameControl>.Instance.isShowPromptLine = false;
        CommonTools.PlayButtonSound();
        LoadMask.Load(() =>
                {
                    ToCloseMenu();
                    SingletonSelf<GameControl>.Instance.ClearGame();
                    SingletonSelf<UIManager>.Instance.OpenUI("StartView");
                    SingletonSelf<GameControl>.Instance.ShowMainCoffeeAni(true);
                }
            );
    }
    
    void OnClickRestartBtn()
    {
        if (!isCanClickBtn)
        {
            return;
        }
        CommonTools.PlayButtonSound();
        ToCloseMenu();
        SingletonSelf<GameControl>.Instance.RestartGame();
        
        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Game_ClickRestartCount,nowMap.LevelData.Data.Level.ToString(),true);
        SDKManager.LogClickZALBEDOR(ZALBEDORPoints.Game_restart_click);
    }
    
    /// <summary>
    /// 保存提示线
    /// </summary>
    void OnBtnSavePromptLineClick()
    {
        DrawLineManager.Instance.SavePromptLineData();
    }

    //更新笔刷长度
    void OnDrawingLine(object value)
    {
        // value is the length of the newly drawn segment as a boxed float. The same amount both
        // uses up ink and swings the brush.
        lineLength += (float)value;

        RefreshSlider();

        OnPaintBrushRotation(value);

    }

    /// <summary>
    /// 笔刷进度
    /// </summary>
    void RefreshSlider()
    {
        // v is the share of the ink budget still left: with maxLineLength 1000 and lineLength 250,
        // v is 0.75 and the label reads 75%. The int cast truncates, so 0.999 shows 99%, and
        // overspending clamps to 0.
        float v = (maxLineLength - lineLength) / maxLineLength;

        if (v < 0)
        {
            v = 0;
        }
        sldLine.value    = v;
        lblSliderValue.text = ((int)(v * 100)).ToString() +"%";

        //判断皇冠数
        if (lineLength > nowMap.LevelData.dicCrown[2])
        {
            // Thresholds are checked from the larger to the smaller. With dicCrown[2] at 700 and
            // dicCrown[3] at 400, a length of 500 hides crownItem[2]'s icon, and 800 hides the
            // icons of crownItem[1] and crownItem[2]. The else branch can fire only when
            // dicCrown[3] is below dicCrown[2]. crownItem[0]'s icon is never hidden here.
            crownItem[1].objCronwIcon.SetActive(false);
            crownItem[2].objCronwIcon.SetActive(false);
        }
        else if (lineLength > nowMap.LevelData.dicCrown[3])
        {
            crownItem[2].objCronwIcon.SetActive(false);
        }
    }

    //旋转笔刷
    void OnPaintBrushRotation(object value_)
    {
        // value_ must be a boxed float. It is doubled, so a segment of 5 turns the brush 10
        // degrees.
        float value = (float)value_;

        float angle = 0;

        value *= 2;

        if (isRight)
        {
            // Turning toward minAngle, the step is cut so z stops at 315: from z 330, a step of 20
            // would reach 310, so angle becomes -15 and z lands on 315. If z starts at 0, any
            // negative step falls below 315, so the first call sets z to 315.
            angle = -value;

            if (groupPaintBrush.localRotation.eulerAngles.z+ angle < minAngle)
            {
                angle = minAngle - groupPaintBrush.localRotation.eulerAngles.z ;
            }
        }
        else
        {
            // Turning back, the step is cut so z stops at 340: from z 335, a step of 10 becomes 5.
            angle = value;

            if (groupPaintBrush.localRotation.eulerAngles.z + angle > maxAngle)
            {
                angle = maxAngle- groupPaintBrush.localRotation.eulerAngles.z;
            }
        }

        groupPaintBrush.localRotation = Quaternion.Euler(0, 0, groupPaintBrush.localRotation.eulerAngles.z + angle);

        // Direction flips once a limit is reached. The upper check allows one degree of slack, so
        // any z of 339 or more counts as arriving at maxAngle.
        if (isRight)
        {
            if (groupPaintBrush.localRotation.eulerAngles.z <= minAngle)
            {
                isRight = false;
            }
        }
        else
        {
            if (groupPaintBrush.localRotation.eulerAngles.z >= maxAngle-1)
            {
                isRight = true;
            }
        }
        
    }

    void OnTouchPosition(object value_)
    {
        Vector2 pos = (Vector2)value_;
        // The touch position is used directly as anchoredPosition, with no conversion here.
        groupPaintBrush.anchoredPosition = pos;
    }

    void StartTouch(object pos_)
    {
        Vector2 pos = (Vector2)pos_;
        // The brush is moved to the touch point before it is shown; EndTouch only hides it.
        groupPaintBrush.anchoredPosition = pos;
        SetPaintBrushActive(true);
    }

    void EndTouch(object value_)
    {
        SetPaintBrushActive(false);
    }

    //设置地图
    public void SetMap(MapElement map)
    {
        // Stops an OnOutTime countdown still running from the last level, so its callback does not
        // fire on the new one.
        if (outTimeCoroutine != null)
        {
            StopCoroutine(outTimeCoroutine);
        }

        lblSliderValue.text = "100%";

        SetFingerActive(false);

        groupOutTime.gameObject.SetActive(false);

        // Resets ink to full: slider at 1, label 100% and no length used.
        sldLine.value = 1;
        lineLength = 0;

        lblLevel.text = string.Format("Level {0}", map.LevelData.Data.Level);


        SetPaintBrushActive(false);

        this.nowMap = map;

        // The first crown threshold is the whole ink budget.
        maxLineLength = map.LevelData.dicCrown[1];

        float D = map.LevelData.dicCrown[1];
        float D2 = map.LevelData.dicCrown[2];
        float D3 = map.LevelData.dicCrown[3];

        //设置皇冠
        float w = rtfBg.sizeDelta.x;

        // A marker sits where the slider value will be when that crown is lost, since v equals 1 -
        // D2/D when lineLength reaches D2. With w 600, D 1000 and D2 700, q is 0.3 and the marker
        // goes to x 180; D3 400 gives q2 0.6 and x 360.
        float q = 1 - D2 / D;

        crown2Node.anchoredPosition = new Vector2(q * w, crown2Node.localPosition.y);

        float q2 = 1 - D3 / D;
        crown3Node.anchoredPosition = new Vector2(q2 * w , crown3Node.localPosition.y);

        // All three crown icons are shown again for the new level.
        for(var i = 0; i < crownItem.Length; i++)
        {
            crownItem[i].objCronwIcon.SetActive(true);
        }
    }
        
    public override void OnClose()
    {

        base.OnClose();
    }

    public override void OnUnRegister()
    {
        base.OnUnRegister();

        // Removes the same listeners OnRegister added; the gold listener stays until OnDestroy.
        EventDispatcher.Instance.RemoveListenerTrigger("Event_OnDrawingLine", OnDrawingLine);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_TouchPosition", OnTouchPosition);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_StartTouch", StartTouch);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_EndTouch", EndTouch);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_OnShowPromptFinger", SetFingerActive);

        EventDispatcher.Instance.RemoveListenerTrigger("Event_RotatePaint", OnPaintBrushRotation);

        EventDispatcher.Instance.RemoveListenerTrigger("OnViewVideo", OnViewVideoCallBack);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_RefreshGameState", OnRefreshGameState);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_TimerOut", OnTimerEvent);
    }

    private void OnDestroy()
    {
        // Pairs with the Event_GoldChange listener added in BindElement.
        EventDispatcher.Instance.RemoveListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    void OnRefreshGameState(object obj)
    {
        GameState state = (GameState)obj;
        // Win, end and lock states stop all coroutines, which also ends an OnOutTime countdown
        // without running its callback. They also hide the finger and lock the buttons; other
        // states change nothing. Only OnOpen unlocks the buttons again.
        if (state == GameState.WinLVL || state == GameState.End || state == GameState.LockOperate)
        {
            StopAllCoroutines();
            SetFingerActive(false);
            SetBtnState(false);
        }
    }

    void SetBtnState(bool state)
    {
        // Keeps the flag and the three buttons' interactable state together. The flag also guards
        // StartPrompt when it is reached from a video reward rather than a click.
        isCanClickBtn = state;
        btnHome.interactable = state;
        btnRestart.interactable = state;
        btnPrompt.interactable = state;
    }

    public void SetPaintBrushActive(bool isActive)
    {
        groupPaintBrush.gameObject.SetActive(isActive);
    }

    public void OnOutTime(System.Action callBack)
    {
        // Shows the countdown at 3 and stores the callback. The coroutine starts only when this
        // object itself is active; otherwise the label stays at 3 and the callback is not run.
        groupOutTime.gameObject.SetActive(true);

        this.callBack = callBack;

        outTime = 3;
        lblOutTime.text = outTime.ToString();

        if (gameObject.activeSelf) {
            outTimeCoroutine = StartCoroutine(YieldOutTime());
        }
    }

    IEnumerator YieldOutTime()
    {
        // Counts 2, 1, 0 with a one-second wait before each step, so the callback runs about three
        // seconds after OnOutTime.
        while (outTime > 0)
        {
            yield return new WaitForSeconds(1);
            outTime--;

            lblOutTime.text = outTime.ToString();
        }

        // Cleared before the callback, so SetMap's null check skips a countdown that has already
        // finished.
        outTimeCoroutine = null;

        groupOutTime.gameObject.SetActive(false);

        if (callBack != null) callBack();
    }

    void OnTimerEvent(object obj)
    {
        // Mirrors an external timer. obj must be a boxed int; values 1 to 3 show that number, and
        // anything else, such as 0 or 5, hides the countdown.
        int value = (int)obj;

        if (value <= 3 && value >= 1)
        {
            groupOutTime.gameObject.SetActive(true);
            lblOutTime.text = value.ToString();
        }
        else
        {
            groupOutTime.gameObject.SetActive(false);
        }
    }
    
    public void SetFingerActive(object isActive)
    {
        // Takes object because it also serves as the Event_OnShowPromptFinger handler, so the
        // value must be a boxed bool. Showing the finger restarts its TweenScale from the
        // beginning each time.
        finger.gameObject.SetActive((bool)isActive);

        if ((bool)isActive) {
            finger.GetComponent<TweenScale>().enabled = true;
            finger.GetComponent<TweenScale>().ResetToBeginning();
        }
    }
}
