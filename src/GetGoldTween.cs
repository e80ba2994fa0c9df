using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gold fly effect; one shared instance is made from its prefab under the UI root on first use,
/// like TipsView. Each play shows the text, replays the prefab's tweens and hides after showTime.
/// </summary>
public class GetGoldTween : MonoBehaviour
{
    public Text lblText;
    public float showTime = 1f;
    private static GetGoldTween instance;

    public static void Play(string text)
    {
        if (instance == null)
        {
            instance = GameObject.Instantiate<GetGoldTween>(ResourceManager.Load<GetGoldTween>("Prefabs/UI/GetGoldTween"));
            instance.transform.parent = UIManager.Instance.root;
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localScale = Vector3.one;
        }
        instance.gameObject.SetActive(true);
        instance.Show(text);
    }

    void Show(string text)
    {
        transform.SetAsLastSibling();
        lblText.text = text;
        UITweener[] tweens = GetComponentsInChildren<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].enabled = true;
            tweens[i].ResetToBeginning();
            tweens[i].PlayForward();
        }
        // A new play restarts the hide timer.
        StopAllCoroutines();
        StartCoroutine(YieldHide());
    }

    IEnumerator YieldHide()
    {
        yield return new WaitForSeconds(showTime);
        gameObject.SetActive(false);
    }
}
