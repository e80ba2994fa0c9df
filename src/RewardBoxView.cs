/*
 * Shows one reward popup at a time, made from a prefab on first use and reused afterwards. Each
 * show brings it to the front, sets every reward group to zero scale, fills in the chosen one and
 * replays that group's tween from the start. The OK button hides the popup and runs the callback
 * from the latest show.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardBoxView : MonoBehaviour
{
    private static RewardBoxView instance;

    public Button btnOk;

    public GameObject objRewardFlower;
    public GameObject objRewardPen;
    public GameObject objRewardGold;
    public GameObject objRewardWater;

    public Image picRewardFlower;
    public Image picRewardWater;
    public Image picRewardPen;
    public Text lblGoldValue;

    System.Action callBack;

    public static void Show(string iconName, int rewardType, int goldValue = 0, System.Action callBack = null)
    {
        // The static instance is created once, parented under the UIManager root with unit scale
        // and zero position, then reused even while hidden. A destroyed instance compares equal to
        // null in Unity, so a new one is made in that case.
        if (instance == null)
        {
            RewardBoxView tem = Instantiate(ResourceManager.Load<RewardBoxView>("Prefabs/UI/RewardBoxView"));
            tem.transform.parent = SingletonSelf<UIManager>.Instance.root;
            tem.transform.localScale = Vector3.one;
            tem.transform.localPosition = Vector3.zero;
            instance = tem;
        }
        instance.ShowView(iconName, rewardType, goldValue, callBack);
    }

    void Start()
    {
        // Added once in Start rather than on each show, so repeated shows don't stack listeners.
        btnOk.onClick.AddListener(OnBtnOkClick);
    }

    void ShowView(string iconName, int rewardType, int goldValue = 0, System.Action callBack = null)
    {
        // Each show replaces the callback, so only the latest one runs on OK.
        this.callBack = callBack;
        gameObject.SetActive(true);
        transform.SetAsLastSibling();

        objRewardGold.transform.localScale = Vector3.zero;
        objRewardFlower.transform.localScale = Vector3.zero;
        objRewardWater.transform.localScale = Vector3.zero;
        objRewardPen.transform.localScale = Vector3.zero;

        UITweener tweener = null;

        // rewardType 0 flower icon, 1 water color from a hex string in iconName, 2 pen icon, 3
        // gold amount. Any other value leaves tweener null and the tween calls throw.
        switch (rewardType)
        {
            case 0:
                tweener = objRewardFlower.GetComponent<UITweener>();
                picRewardFlower.sprite = ResourceManager.Load<Sprite>("Texture/"+iconName);
                break;
            case 1:
                tweener = objRewardWater.GetComponent<UITweener>();
                picRewardWater.color = CommonTools.HexToColor(iconName);
                break;
            case 2:
                tweener = objRewardPen.GetComponent<UITweener>();
                picRewardPen.sprite = ResourceManager.Load<Sprite>("Texture/"+iconName);
                break;
            case 3:
                tweener = objRewardGold.GetComponent<UITweener>();
                lblGoldValue.text = goldValue.ToString();
                break;
        }

        tweener.ResetToBeginning();
        tweener.PlayForward();
    }

    void OnBtnOkClick()
    {
        gameObject.SetActive(false);

        // The popup is hidden first, so the callback may open it again.
        if (callBack != null) callBack();
    }
}
