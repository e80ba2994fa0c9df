using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打字机效果
/// </summary>
public class Typewriter : MonoBehaviour
{
    public float speed = 10;
    public string con;
    private Text _textComponent; // 要赋值的text组件

    /// <summary>
    /// 是否Start时打字
    /// </summary>
    public bool isOnStart = false;

    /// <summary>
    /// 打印完后所要执行的回调
    /// </summary>
    public System.Action ac;

    /// <summary>
    /// 是否正在打印
    /// </summary>
    public bool isWriting;

    private Text TextComponent
    {
        get
        {
            // Looked up on first use, so EndWrite and ToPrinter work even before Start.
            if (_textComponent == null)
            {
                _textComponent = GetComponent<Text>();
            }
            return _textComponent;
        }
    }

    private void Start()
    {
        if (isOnStart)
        {
            StartCoroutine(StartWrite());
        }
    }
    /// <summary>
    /// 停止打印
    /// </summary>
    public void StopAll()
    {
        StopAllCoroutines();
        isWriting = false;
    }

    /// <summary>
    /// 直接结束打印
    /// </summary>
    public void EndWrite()
    {
        // Stopping first keeps the coroutine from overwriting the full text or calling ac a second
        // time.
        StopAll();
        TextComponent.text = con;
        if (ac != null)
            ac();
    }

    public void ToPrinter(string conText, System.Action ac = null)
    {
        // A run still typing is stopped first, so only one coroutine writes and calls ac.
        StopAll();
        con = conText;
        this.ac = ac;
        StartCoroutine(StartWrite());
    }

    IEnumerator StartWrite()
    {
        // One character per 1/sp seconds; with speed = 10, a 10-character string takes one second.
        float sp = speed;
        isWriting = true;
        int curPos = 0;
        int length = con.Length;
        // An empty con skips the loop: the text is left unchanged and ac runs at once.
        while (curPos < length)
        {
            curPos++;
            TextComponent.text = con.Substring(0, curPos);
            yield return new WaitForSeconds(1 / sp);
        }
        isWriting = false;
        if (ac != null)
            ac();
    }
}
