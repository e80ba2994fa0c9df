/*
 * Turns single-finger touch input into physical lines. A touch start stores a world-space anchor
 * in lastPoint. Each move raycasts from that anchor to the finger and either extends the current
 * GameLine or, when something blocks the segment, shows a straight red preview. A touch end keeps
 * the line in listLine or destroys it. Guide mode loads recorded paths for the current map and
 * shows each one as a wide trigger line with a dashed copy, while a looping coroutine replays the
 * path as touch events. A stroke that crosses the newest guide turns that guide into a real line
 * and shows the next one.
 */
using LocalModels.Bean;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DrawLineManager : MonoBehaviour
{
    /// <summary>
    /// Finished player lines, plus any line kept when drawing is switched off. GetAllLineLength
    /// sums them, ClearAll destroys them and SavePromptLineData serializes them.
    /// </summary>
    public List<GameLine> listLine = new List<GameLine>();
    /// <summary>
    /// Guide lines in the order they were shown; the newest is at promptLineIndex - 1.
    /// </summary>
    List<GameLine> listPromptLine = new List<GameLine>();
    /// <summary>
    /// Starts true, so move and end phases are ignored until the first OnTouchStart sets it false.
    /// </summary>
    bool stopHolding = true;
    /// <summary>
    /// True from touch start until the first segment is accepted. While it is true, a blocked move
    /// still moves the anchor, so a stroke that begins inside a collider follows the finger.
    /// </summary>
    bool isFirstPoint = true;
    /// <summary>
    /// Makes Check raise the game-state event only once until ClearAll resets it.
    /// </summary>
    bool isFirstDrawLine = true;
    /// <summary>
    /// The value 10000 marks "no anchor". OnTouch skips raycasting and drawing unless both
    /// coordinates differ from it, and OnTouchEnd puts it back.
    /// </summary>
    Vector2 lastPoint = new Vector2(10000f, 10000f);
    /// <summary>
    /// True while no player stroke is in progress. ShowLineProcess sends its replay events only
    /// while this is set; OnTouchStart clears it, and StopPrompt and ClearAll set it again.
    /// </summary>
    bool isOperaPaint = true;
    public static DrawLineManager Instance;
    /// <summary>
    /// Resampled points from the latest SetLine call; ShowLineProcess animates along these.
    /// </summary>
    List<Vector2> newPoints;
    public Camera cam;
    public PhysicsMaterial2D linePhy;
    public Material lineMaterial, virturMaterual;
    public GameObject lineFX;
    [Header("Gameplay Config")]
    [Tooltip("The color of the drawn lines")]
    public Color lineColor;
    GameLine currentLineRenderer;
    public bool isLineTrigger;
    int promptLineIndex = 0;
    /// <summary>
    /// Added on every screen-to-world conversion and subtracted before every world-to-screen
    /// conversion, so both directions stay consistent.
    /// </summary>
    private float offset_Camera_x;
    bool isDrawLineEnable;
    // 是否开启记录线点击事件
    public bool isRecordLinePoint;
    public Timer mTimer;
    /// <summary>
    /// Builds the shared red two-point preview used for blocked segments. The material is copied
    /// from lineMaterial at this moment, so later changes to that field do not reach the preview.
    /// </summary>
    void Awake()
    {
        Instance = this;
        lineRenderer = new GameObject("Line").AddComponent<LineRenderer>();
        lineRenderer.transform.parent = this.transform;
        lineRenderer.material = lineMaterial;
        lineRenderer.startWidth = 0.04f;
        lineRenderer.endWidth = 0.04f;
        lineRenderer.startColor = Color.red;
        lineRenderer.endColor = Color.red;
        lineRenderer.positionCount = 2;
        lineRenderer.useWorldSpace = false;

        isRecordLinePoint = false;
    }

    public bool IsDrawLineEnable
    {
        get { return isDrawLineEnable; }
        // Turning drawing off keeps an in-progress line by adding it to listLine, so it counts in
        // GetAllLineLength and ClearAll; the stroke then lets go of it, so it is added only once.
        set { isDrawLineEnable = value; if (!isDrawLineEnable && currentLineRenderer != null && currentLineRenderer.lineRenderer != null) { listLine.Add(currentLineRenderer); currentLineRenderer = null; } }
    }
    // Update is called once per frame
    void Update()
    {

        // Touch input is polled only while drawing is enabled.
        if (IsDrawLineEnable)
        {
            OnPhoneUpdate();
        }

    }

    /// <summary>
    /// Mouse counterpart of OnPhoneUpdate: a press starts the stroke, holding extends it, and
    /// releasing ends it once a line exists.
    /// </summary>
    void OnWindowUpdate()
    {
        //左键按下划线
        if (Input.GetMouseButtonDown(0))
        {
            if (Instance.IsDrawLineEnable)
            {
                if (EventSystem.current.IsPointerOverGameObject())
                {
                    isTouchUI = true; return;
                }
            }
            OnTouchStart(Input.mousePosition);
        }
        //左键按住移动以画线
        if (Input.GetMouseButton(0) && !stopHolding)
        {
            OnTouch(Input.mousePosition);
        }
        //左键释放完成画线
        if (currentLineRenderer != null)
            if (Input.GetMouseButtonUp(0) && !stopHolding)
            {
                OnTouchEnd();
            }
    }

    void OnPhoneUpdate()
    {
        // Only touch 0 is read, and positions are taken from Input.mousePosition rather than from
        // the touch itself.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (Instance.IsDrawLineEnable)
                {
                    // A touch that begins over UI sets isTouchUI and returns before OnTouchStart.
                    // OnTouch and OnTouchEnd then bail out for the whole stroke, so no line is
                    // made.
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        isTouchUI = true;
                        return;
                    }
                }
                OnTouchStart(Input.mousePosition);
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (!stopHolding)
                {
                    OnTouch(Input.mousePosition);
                }
            }
            // An end is processed only if a move created a GameLine; a tap with no movement leaves
            // nothing to finish.
            if (currentLineRenderer != null)
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (!stopHolding)
                    {
                        OnTouchEnd();
                    }
                }

        }
    }
    //Begin drawing a line
    void OnTouchStart(Vector3 touchPos)
    {
        isTouchUI = false;
        isFirstPoint = true;
        isOperaPaint = false;
        // Stops the guide replay started by name in StartPrompt, so the demo does not run over a
        // real stroke.
        StopCoroutine("ShowLineProcess");
        isTriggerPromptLine = false;
        // Guide colliders are enabled for the stroke so the raycasts in OnTouch can detect a
        // crossing.
        SetPromptLineColliderEnable(true);
        isCollider = false;
        stopHolding = false;
        Vector2 localPoint;
        // Broadcast positions are converted into local coordinates of the UI root canvas, not
        // screen pixels.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(SingletonSelf<UIManager>.Instance.root as RectTransform, touchPos, SingletonSelf<UIManager>.Instance.root.GetComponent<Canvas>().worldCamera, out localPoint);
        EventDispatcher.Instance.InvokeTrigger("Event_StartTouch", localPoint);
        lastPoint = Camera.main.ScreenToWorldPoint(touchPos) + new Vector3(offset_Camera_x, 0);
    }
    //Continueing drawing a line
    void OnTouch(Vector3 touchPos)
    {
        if (isTouchUI)
        {
            return;
        }
        // The GameLine object is created lazily on the first handled move.
        if (currentLineRenderer == null)
            currentLineRenderer = GetLine(lineMaterial, lineColor);
        Vector2 tempPos = Camera.main.ScreenToWorldPoint(touchPos) + new Vector3(offset_Camera_x, 0);
        lineFX.transform.position = tempPos;
        lineFX.SetActive(true);
        bool isSuccess = false;
        if (lastPoint.x != 10000f && lastPoint.y != 10000f)
        {
            if (!lastPoint.Equals(tempPos))
            {
                // Casts along the segment from the last accepted point to the finger, collecting
                // every collider on that path.
                RaycastHit2D[] hits = Physics2D.RaycastAll(lastPoint, (tempPos - lastPoint).normalized, Vector2.Distance(tempPos, lastPoint));
                isCollider = false;
                //判断是否触发到引导线
                for (int i = 0; i < hits.Length; i++)
                {
                    RaycastHit2D hit = hits[i];
                    // Crossing a guide is remembered for the whole stroke; OnTouchEnd then
                    // converts the guide instead of keeping the drawn line.
                    if (hit.collider.tag == "PromptLine")
                    {
                        isTriggerPromptLine = true;
                    }
                    // The first hit not named AlertRange decides whether the segment is blocked,
                    // and the loop stops there.
                    if (!isCollider && hit.collider != null && !hit.collider.gameObject.name.Equals("AlertRange"))
                    {
                        isCollider = true;
                        if (hit.collider.tag == "PromptLine")
                        {
                            //判断如果是引导线
                            if (listPromptLine.Count == 0 || !listPromptLine[promptLineIndex - 1].IsPromptLineMove)
                            {
                                isCollider = false;
                            }
                        }
                        break;
                    }
                }
                // When blocked, the segment is only previewed and not added to the line; after the
                // first point the anchor stays put, so the next move is tested from the same
                // place.
                if (isCollider)
                {
                    lineRenderer.gameObject.SetActive(true);
                    //两点先用LINE。
                    lineRenderer.SetPosition(0, lastPoint);
                    lineRenderer.SetPosition(1, tempPos);
                }
                else
                {
                    lineRenderer.gameObject.SetActive(false);
                    // Unblocked: the point is appended. OnDrawing ignores a point the line already
                    // contains.
                    isSuccess = currentLineRenderer.OnDrawing(tempPos);
                    isFirstPoint = false;
                }
            }
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(SingletonSelf<UIManager>.Instance.root as RectTransform, touchPos, SingletonSelf<UIManager>.Instance.root.GetComponent<Canvas>().worldCamera, out localPoint);
            EventDispatcher.Instance.InvokeTrigger("Event_TouchPosition", localPoint);
        }
        // Example: with the anchor at (0,0), a move to (1,0) blocked by a wall at x=0.5 keeps the
        // anchor and shows the preview. A later unblocked move to (0.3,0) adds that point and
        // moves the anchor there.
        if (!isCollider)
        {
            lastPoint = tempPos;
        }
        else if (isFirstPoint)
        {
            lastPoint = tempPos;
        }
    }
    //End drawing a line
    void OnTouchEnd()
    {
        if (isTouchUI)
        {
            return;
        }
        // Resets the sentinel so the next stroke waits for OnTouchStart to set a new anchor.
        lastPoint = new Vector2(10000f, 10000f);
        lineRenderer.gameObject.SetActive(false);
        EventDispatcher.Instance.InvokeTrigger("Event_EndTouch", null);
        lineFX.SetActive(false);
        // The game-state check runs when the stroke has at least one segment, meaning two or more
        // points.
        if (currentLineRenderer.GetColliderCount() > 0)
        {
            Check();
        }
        // When a guide was crossed, the drawn stroke is discarded and the newest guide becomes the
        // real line. PromptLineAddRigidbody also shows the next guide.
        if (isTriggerPromptLine)
        {
            Check();
            DestroyImmediate(currentLineRenderer.gameObject);
            PromptLineAddRigidbody();
        }
        else
        {
            // Otherwise guide colliders are switched off again, except those of converted guides.
            // The stroke is kept only if it has a segment; a single-point stroke is destroyed.
            SetPromptLineColliderEnable(false);
            if (currentLineRenderer.GetColliderCount() > 0)
            {
                currentLineRenderer.OnDrawEnd();
                listLine.Add(currentLineRenderer);
            }
            else
            {
                DestroyImmediate(currentLineRenderer.gameObject);
            }
        }
        currentLineRenderer = null;
    }

    /// <summary>
    /// The first line drawn after a reset raises Event_RefreshGameState with GameState.Flowing.
    /// </summary>
    void Check()
    {
        if (isFirstDrawLine)
        {
            //通知关卡已经开始
            EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState", GameState.Flowing);
        }
        isFirstDrawLine = false;
    }
    int lineIndex = 0;
    /// <summary>
    /// Names each new line object with a running counter; ClearAll does not reset the counter.
    /// </summary>
    GameLine GetLine(Material lineMaterial, Color color)
    {
        GameLine line = GameLine.Create(lineMaterial, color);
        line.gameObject.name = lineIndex + string.Empty;
        lineIndex++;
        return line;
    }
    /// <summary>
    /// Sums GameLine.LineLength, which is stored as ten times the world distance.
    /// </summary>
    public float GetAllLineLength()
    {
        float length = 0;
        for (int i = 0; i < listLine.Count; i++)
        {
            length += listLine[i].LineLength;
        }
        return length;
    }
    public void ClearTimer()
    {
        if (mTimer != null)
        {
            mTimer.Destroy();
        }
    }
    /// <summary>
    /// Destroys drawn lines and guides and stops every coroutine, including the replay and the
    /// sound timer. It resets state so the next line raises the game state again and guides restart
    /// from the first path with freshly loaded data.
    /// </summary>
    public void ClearAll()
    {
        StopAllCoroutines();
        for (int i = 0; i < listLine.Count; i++)
        {
            if (listLine[i] != null && listLine[i].gameObject != null)
            {
                Destroy(listLine[i].gameObject);
            }
        }
        ClearTimer();
        listLine.Clear();
        StopPrompt();
        isFirstDrawLine = true;
        isOperaPaint = true;
        promptLineIndex = 0;
        linePromptJsonData = null;
        lineRenderer.gameObject.SetActive(false);
    }
    /// <summary>
    /// 保存当前关卡序列点数据
    /// </summary>
    public void SavePromptLineData()
    {
        // Records only when isRecordLinePoint is set, which Awake turns off. Each kept line's
        // renderer positions become one entry, and the record is named by map ID.
        if (isRecordLinePoint)
        {
            JsonLinesPrompt data = new JsonLinesPrompt();
            data.name = SingletonSelf<MapControl>.Instance.MapID.ToString();
            for (int i = 0; i < listLine.Count; i++)
            {
                JsonLinesPrompt.LinePoint linePoint = new JsonLinesPrompt.LinePoint();
                for (int j = 0; j < listLine[i].lineRenderer.positionCount; j++)
                {
                    Vector2 point = new Vector2(listLine[i].lineRenderer.GetPosition(j).x, listLine[i].lineRenderer.GetPosition(j).y);
                    linePoint.points.Add(JsonTools.GetJsonStringForVector2(point));
                }
                data.lines.Add(linePoint);
            }
            JsonTools.SaveJsonData(data);
        }
    }
    /// <summary>
    /// Loads the current map's guide data on first use and caches it. Returns false when there is
    /// no data or every guide has been shown; otherwise it shows the next guide and starts the
    /// replay.
    /// </summary>
    public bool StartPrompt()
    {
        if (linePromptJsonData == null)
        {
            linePromptJsonData = SingletonClass<JsonControl>.Instance.GetLinePrompt(SingletonSelf<MapControl>.Instance.MapID);
        }
        if (linePromptJsonData == null)
        {
            return false;
        }
        if (promptLineIndex >= linePromptJsonData.Data.Count)
        {
            return false;
        }
        ShowPromptLine();
        StartCoroutine("ShowLineProcess");
        return true;
    }

    /// <summary>
    /// Resamples to about 0.1 spacing, never adding the last input point. A point 0.1 to 0.16 from
    /// the last kept point is kept. A farther point causes a point 0.1 toward it to be inserted,
    /// and the same point is retried (i--). A nearer point that turns by at most 15 degrees toward
    /// the next point also gets a point 0.1 toward it. Example: kept (0,0), input (0.35,0) inserts
    /// (0.1,0) and (0.2,0), then keeps (0.35,0) at distance 0.15. An empty list throws at
    /// points[0].
    /// </summary>
    public GameObject SetLine(List<Vector2> points_)
    {
        List<Vector2> points = new List<Vector2>();
        points.AddRange(points_);
        GameObject obj = new GameObject();
        newPoints = new List<Vector2>();
        newPoints.Add(points[0]);
        for (int i = 1; i < points.Count; i++)
        {
            if (i != points.Count - 1)
            {
                if (Vector2.Distance(newPoints[newPoints.Count - 1], points[i]) >= 0.1f && Vector2.Distance(newPoints[newPoints.Count - 1], points[i]) <= 0.16f)
                {
                    newPoints.Add(points[i]);
                }
                else if (Vector2.Distance(newPoints[newPoints.Count - 1], points[i]) > 0.16f)
                {
                    Vector2 _dir = (points[i] - newPoints[newPoints.Count - 1]).normalized * 0.1f;
                    newPoints.Add(newPoints[newPoints.Count - 1] + _dir);
                    i--;
                }
                else if (Vector2.Distance(newPoints[newPoints.Count - 1], points[i]) < 0.1f && Vector2.Angle(points[i] - newPoints[newPoints.Count - 1], points[i + 1] - points[i]) <= 15f)
                {
                    Vector2 _dir = (points[i] - newPoints[newPoints.Count - 1]).normalized * 0.1f;
                    newPoints.Add(newPoints[newPoints.Count - 1] + _dir);
                }
            }
        }
        // Pairs (0,1), (2,3) and so on become separate black segments under obj, leaving gaps
        // between pairs for a dashed look. A trailing odd point is not drawn.
        for (int i = 0; i < newPoints.Count - 1; i += 2)
        {
            LineRenderer lineRenderer = new GameObject("re").AddComponent<LineRenderer>();
            lineRenderer.positionCount = 2;
            lineRenderer.SetPosition(0, newPoints[i]);
            lineRenderer.SetPosition(1, newPoints[i + 1]);
            lineRenderer.material = lineMaterial;
            lineRenderer.startColor = Color.black;
            lineRenderer.endColor = Color.black;
            lineRenderer.startWidth = 0.04f;
            lineRenderer.endWidth = 0.04f;
            lineRenderer.transform.SetParent(obj.transform);
        }
        return obj;
    }

    void ShowPromptLine()
    {
        // Builds the guide at promptLineIndex from the raw points. Using the guide flag of
        // OnDrawing makes its colliders enabled PromptLine colliders and skips sound and events.
        List<Vector2> points = linePromptJsonData.Data[promptLineIndex];
        GameObject obj = SetLine(points);
        GameLine line = GetLine(virturMaterual, CommonTools.StringToColor("7E7E7E"));
        for (int i = 0; i < points.Count; i++)
        {
            line.OnDrawing(points[i], true);
        }
        listPromptLine.Add(line);

        // Collider thickness times 30, from 0.04 to 1.2, is made a trigger. The renderer is hidden
        // so only the dashed copy shows.
        line.ChangeLineColliderSize(30f);
        line.ChangeLineColliderTrigger(true);
        line.lineRenderer.enabled = false;
        obj.transform.SetParent(line.transform);
        line.virtualPromptLine = obj;
        // After this increment, promptLineIndex - 1 refers to the guide just shown.
        promptLineIndex++;
    }
    /// <summary>
    /// True when the selected level exists and its guide field equals 1.
    /// </summary>
    private bool IsGuideLine()
    {
        LevelDataItem levelDataItem = SingletonClass<DataModuleManager>.Instance.GetDataModule<LevelDataModule>().GetSelectLevelData();
        return levelDataItem != null && levelDataItem.Data.guide == 1;
    }
    public bool ShowGuide()
    {
        if (!IsGuideLine())
        {
            return false;
        }
        bool result = StartPrompt();
        if (!result)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Sums the distances between consecutive points; fewer than two points gives 0.
    /// </summary>
    float GetPathLength(List<Vector2> data)
    {
        float length = 0;
        for (int i = 0; i < data.Count - 1; i++)
        {
            length += Vector2.Distance(data[i], data[i + 1]);
        }
        return length;
    }
    /// <summary>
    /// Each inner pass walks every consecutive pair of newPoints, and the outer loop repeats the
    /// pass newPoints.Count times. Per segment it sends a start event at newPoints[0], then lerps
    /// at 0.3, 0.6, 0.9 and 1.2 (clamped to 1), one frame each. It sends canvas-local positions and
    /// a random paint rotation.
    /// </summary>
    IEnumerator ShowLineProcess()
    {
        PlayView view = SingletonClass<MediatorMgr>.Instance.GetMediator(typeof(PlayView).ToString()) as PlayView;
        for (int i = 0; i < newPoints.Count; i++)
        {
            for (int j = 0; j < newPoints.Count - 1; j++)
            {
                if (isOperaPaint)
                {
                    // Sent in canvas-local coordinates, as OnTouchStart sends it.
                    Vector2 startPos;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(SingletonSelf<UIManager>.Instance.root as RectTransform, Camera.main.WorldToScreenPoint(new Vector2(newPoints[0].x - offset_Camera_x, newPoints[0].y)), SingletonSelf<UIManager>.Instance.root.GetComponent<Canvas>().worldCamera, out startPos);
                    EventDispatcher.Instance.InvokeTrigger("Event_StartTouch", startPos);
                    float distance = 0f;
                    float time = 1f;
                    while (distance <= time)
                    {
                        distance += 0.3f;
                        Vector2 worldPoint = Vector2.Lerp(newPoints[j], newPoints[j + 1], distance);
                        Vector2 screenPoint = Camera.main.WorldToScreenPoint(new Vector2(worldPoint.x - offset_Camera_x, worldPoint.y));
                        Vector2 localPoint = Vector2.zero;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(SingletonSelf<UIManager>.Instance.root as RectTransform, screenPoint, SingletonSelf<UIManager>.Instance.root.GetComponent<Canvas>().worldCamera, out localPoint);
                        EventDispatcher.Instance.InvokeTrigger("Event_TouchPosition", localPoint);
                        EventDispatcher.Instance.InvokeTrigger("Event_RotatePaint", Random.Range(0f, 1f));
                        yield return null;
                    }
                }
            }
        }
        // After a full run with no player stroke, the replay ends the fake touch, waits 0.5 s and
        // restarts itself by name so StopCoroutine("ShowLineProcess") can still stop it.
        if (isOperaPaint)
        {
            EventDispatcher.Instance.InvokeTrigger("Event_EndTouch", true);
            yield return new WaitForSeconds(0.5f);
            StartCoroutine("ShowLineProcess");
        }
    }

    /// <summary>
    /// Enabling turns on every guide's colliders. Disabling skips converted guides, because those
    /// are now real lines.
    /// </summary>
    public void SetPromptLineColliderEnable(bool isEnable)
    {
        for (int i = 0; i < listPromptLine.Count; i++)
        {
            if (isEnable)
            {
                listPromptLine[i].SetBoxColliderEnable(true);
            }
            else
            {
                if (!listPromptLine[i].IsPromptLineMove)
                {
                    listPromptLine[i].SetBoxColliderEnable(false);
                }
            }
        }
    }
    /// <summary>
    /// Converts only the newest guide, and only once. It restores the 0.04 thickness, makes the
    /// colliders solid, recolors the line, adds a rigidbody, shows the renderer and destroys the
    /// dashed copy. StartPrompt then shows the next guide if one remains.
    /// </summary>
    public void PromptLineAddRigidbody()
    {
        for (int i = 0; i < listPromptLine.Count; i++)
        {
            if (i == promptLineIndex - 1)
            {
                if (!listPromptLine[i].IsPromptLineMove)
                {
                    listPromptLine[i].ChangeLineColliderSize(1f);
                    listPromptLine[i].ChangeLineColliderTrigger(false);
                    listPromptLine[i].SetColor(lineColor);
                    listPromptLine[i].IsPromptLineMove = true;
                    listPromptLine[i].AddRigidbody();
                    listPromptLine[i].lineRenderer.enabled = true;
                    Destroy(listPromptLine[i].virtualPromptLine);
                }
            }
        }
        StartPrompt();
    }

    /// <summary>
    /// Re-enables replay events and destroys every guide, converted ones included. promptLineIndex
    /// is left unchanged here; ClearAll resets it.
    /// </summary>
    public void StopPrompt()
    {
        isOperaPaint = true;
        if (listPromptLine.Count == 0)
        {
            return;
        }
        for (int i = 0; i < listPromptLine.Count; i++)
        {
            Destroy(listPromptLine[i].gameObject);
        }
        listPromptLine.Clear();
    }

    bool isTouchUI;

    private bool isCollider;
    public bool isTriggerPromptLine;

    private LineRenderer lineRenderer;

    private JsonLinesPrompt linePromptJsonData;
    #region 音效
    private AudioClip clip;
    private bool isSoundPlaying;
    private AudioSource audioSource;
    /// <summary>
    /// Loads the clip on first use. Play requests are ignored while isSoundPlaying is set;
    /// YieldCloseSound clears it after the clip's length, so continued drawing replays the sound.
    /// Stopping destroys the current source.
    /// </summary>
    public void PlayPaintBrushSound(bool isPlay)
    {
        if (clip == null)
        {
            clip = PlaySoundManager.Instance.GetClip("PaintBrush");
        }
        if (isPlay)
        {
            if (!isSoundPlaying)
            {
                isSoundPlaying = true;
                audioSource = PlaySoundManager.Instance.PlayAudio(clip, 1f, false);
                StartCoroutine(YieldCloseSound(clip.length));
            }
        }
        else
        {
            PlaySoundManager.Instance.DestroyAudio(audioSource);
            isSoundPlaying = false;
        }
    }

    IEnumerator YieldCloseSound(float time)
    {
        yield return new WaitForSeconds(time);
        isSoundPlaying = false;
    }
    #endregion
}
