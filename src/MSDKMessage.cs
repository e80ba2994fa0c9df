/*
 * Keeps one persistent purchase object: Buy checks availability before the native purchase, and
 * ProvideContent and FailedContent log the result string before calling OnSuccess or OnFail.
 */
using UnityEngine;

public class MSDKMessage : MonoBehaviour
{
    public static MSDKMessage instance;

    private int buyIndex;

    /// <summary>
    /// The singleton is set in Start, not Awake, so instance stays null until the first copy's
    /// Start has run.
    /// </summary>
    void Start()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    public void Buy(string productId)
    {
        if (IOSUtil.IsProductAvailable())
        {
            IOSUtil.BuyProduct(productId);
        }
        else
        {
            OnFail();
        }
    }

    public void ToRestoreBuy()
    {
        IOSUtil.RestoreBuy();
    }

    public void RestoreFinished(string v)
    {
    }

    public void RestoreFail(string v)
    {
    }

    public void ProvideContent(string v)
    {
        Debug.Log("success = " + v);
        OnSuccess();
    }

    public void FailedContent(string v)
    {
        Debug.Log("fail = " + v);
        OnFail();
    }

    public void RetoreSucess(string v)
    {
    }

    private void OnSuccess()
    {
    }

    private void OnFail()
    {
    }
}
