/*
 * Runs the boot loading screen. Start queues three resources. Load requests them one at a time
 * through ResourceManager.LoadAsync, and each completion advances curIndex and requests the next
 * one. Update moves the progress bar forward with time, but caps it by how many loads have
 * finished. Once all loads are done, StartGame instantiates the Main prefab and finishes the bar
 * at 100%. It then sets the camera size, plays BGM, opens StartView and hides this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class LoadingView : MonoBehaviour
{
    public class ResInfo //待加载资源
    {
        public string path;
        public System.Type ty;

        public ResInfo(string p, System.Type t)
        {
            this.path = p; this.ty = t;
        }
    }

    public ProcessItem process;
    public Text processText;
    private float nowTime;
    private bool isEnd;
    private List<ResInfo> res = new List<ResInfo>();
    private int curIndex;
    private int totalIndex;

    private float totalTime = 1f;

    void Start()
    {

        res.Add(new ResInfo("Prefabs/Game/Main", typeof(GameObject)));
        res.Add(new ResInfo("Music/" + "BGM", typeof(AudioClip)));
        res.Add(new ResInfo("Prefabs/UI/" + "StartView", typeof(GameObject)));
        curIndex = 0;
        totalIndex = res.Count;

        //开始加载
        Load();
    }

    void Load()
    {
        if (curIndex >= totalIndex)//所有资源加载完成
        {
            StartCoroutine(StartGame());
        }
        else
        {
            ResInfo info = res[curIndex];
            // Only GameObject and AudioClip entries make a request. The queue moves on only
            // through OnComplete.
            if (info.ty == typeof(GameObject))
            {
                ResourceManager.LoadAsync<GameObject>(info.path, OnComplete);
            }
            else if (info.ty == typeof(AudioClip))
            {
                ResourceManager.LoadAsync<AudioClip>(info.path, OnComplete);
            }
        }
    }

    private void OnComplete(string path, Object obj)
    {
        this.curIndex++;
        Load();
    }

    // Update is called once per frame
    void Update()
    {
        if (isEnd) return;
        nowTime += Time.deltaTime;
        // The cap is totalTime * (curIndex + 1) / totalIndex. With 3 resources, it is 1/3 s while
        // the first loads, 2/3 s after one finishes, and 1 s after two finish.
        nowTime = Mathf.Clamp(nowTime, 0, totalTime * ((this.curIndex + 1.0f) / totalIndex));
        RefreshLabel();
    }

    void RefreshLabel()
    {
        float pro = nowTime / totalTime;
        pro = Mathf.Clamp01(pro);
        process.SetValue(pro);

        processText.text =
            string.Format("{0}%", (int)(pro * 100));

    }

    IEnumerator StartGame()
    {
        yield return null;
        GameObject.Instantiate(ResourceManager.Load<GameObject>("Prefabs/Game/Main"));
        // Setting isEnd stops Update, so from here on only this coroutine moves the bar.
        isEnd = true;

        while (nowTime < totalTime)
        {
            nowTime += Time.deltaTime;
            RefreshLabel();
            yield return null;
        }
        processText.text = "100%";
        yield return null;
        //竖屏显示区域放大
        Camera.main.orthographicSize = GameApp.orthographicSize;
        PlaySoundManager.Instance.PlayMusic("BGM");
        UIManager.Instance.OpenUI(typeof(StartView).ToString(), "Prefabs/UI/");
        this.gameObject.SetActive(false);
    }

    public float GetProcess()
    {
        return process.Process;
    }
}
