using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Short pop-up tip; a single shared instance is created on first use and then reused.
/// </summary>
public class TipsView : MonoBehaviour
{
    public Text lblText;
    private static TipsView instance;
    public static void ShowTips(string text)
    {
        if (instance == null)
        {
            instance = GameObject.Instantiate<TipsView>(ResourceManager.Load<TipsView>("Prefabs/UI/TipsView"));
            instance.transform.parent = UIManager.Instance.root;
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localScale = Vector3.one;
        }
        instance.gameObject.SetActive(true);
        instance.Show(text);
    }

    void Show(string text)
    {
        // Moved to the last sibling so the tip draws above the other UI under the root.
        this.transform.SetAsLastSibling();
        lblText.text = text;
        // A timer left from an earlier tip is stopped, so each tip gets its full two seconds.
        StopAllCoroutines();
        StartCoroutine(YieldClose());
    }

    /// <summary>
    /// Hides the tip after 2 seconds; showing it again restarts the timer.
    /// </summary>
    IEnumerator YieldClose()
    {
        yield return new WaitForSeconds(2f);
        this.gameObject.SetActive(false);
    }
}
