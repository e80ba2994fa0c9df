/*
 * Plays a full-screen black fade. On first use, Load creates the singleton from its prefab under
 * the UI root. Load then activates it and starts the fade-in. Update raises alpha to 1 over about
 * addTime seconds and runs the callback once. It then lowers alpha to 0 over reduceTime and
 * deactivates the object. Each Load also asks SDKManager to preload interstitial and reward ads.
 * Calling Load during a fade replaces the pending callback and restarts the fade from transparent.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadMask : MonoBehaviour
{
    public static LoadMask instance;

    private Image picMask;
    private System.Action callBack;

    private bool isPlay;
    private bool isAdd;
    private float alpha = 1;

    public float addTime = 0.5f;
    public float reduceTime = 0.3f;

    public static void Load(System.Action callBack)
    {
        //为单例只允许创建一次
        if (instance == null)
        {
            // The instance is only created on the first call, and later calls reuse it.
            instance = GameObject.Instantiate<LoadMask>(ResourceManager.Load<LoadMask>("Prefabs/UI/" + "LoadMask"));

            instance.transform.SetParent(UIManager.Instance.root);
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localScale = Vector3.one;

        }
        instance.gameObject.SetActive(true);
        instance.Play(callBack);

        SDKManager.Instance.LoadInterstitialAd();
        SDKManager.Instance.LoadRewardAd();
    }
    void Awake()
    {
    }
    void Play(System.Action callBack)
    {
        if (picMask == null)
            picMask = this.transform.GetComponentInChildren<Image>();
        //层级置于最顶层
        this.transform.SetAsLastSibling();
        //注入补间结束的回调
        this.callBack = callBack;
        // Every Play starts from fully transparent, whatever alpha the mask had before.
        picMask.color = new Color(0, 0, 0, 0);
        alpha = 0;
        isPlay = true;
        isAdd = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isPlay) return;
        float times = 0;
        float perVal = 0;
        if (isAdd)//正在加黑
        {
            // The step size per frame is deltaTime / addTime. With addTime 0.5 at 60 fps, times is
            // 0.5 / 0.0167 = 30 and perVal is 1/30, so the fade-in takes about 30 frames.
            times = addTime / Time.deltaTime;
            perVal = 1 / times;
            alpha += perVal;
            if (alpha >= 1)
            {
                alpha = 1;
                isAdd = false;
                // The callback runs on the frame alpha reaches 1, before the fade-out starts.
                OnTweenFinish();
            }

        }
        else//正在减黑
        {
            times = reduceTime / Time.deltaTime;
            perVal = 1 / times;
            alpha -= perVal;
            if (alpha <= 0)
            {
                alpha = 0;
                isPlay = false;
                this.gameObject.SetActive(false);
            }
        }
        picMask.color = new Color(0, 0, 0, alpha);

    }


    void OnTweenFinish()
    {
        if (callBack != null)
        {
            callBack();
            // Clearing the callback makes sure it runs only once per Load.
            callBack = null;
        }
    }
}
