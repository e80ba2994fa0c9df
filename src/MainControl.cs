/*
 * Moves and scales a child named "Monster01" between two preset poses and shows it. Instance
 * points to whichever component ran Awake last.
 */
using UnityEngine;

//主场景挂载，效果展示部分，之前某个版本效果，现已停用
public class MainControl : MonoBehaviour {

    public static MainControl Instance;

    Transform monster;//怪物

    public enum Pos
    {
        Start,
        End,
    }

    // Use this for initialization
    void Awake() {
        Instance = this;
    }

    public void ChangeMonsterPos(Pos p)
    {
        // The child is looked up once and cached. If it is absent, the call does nothing.
        if (monster == null) monster = transform.Find("Monster01");
        if (monster == null) return;
        switch (p)
        {
            case Pos.Start://开始
                monster.localPosition = new Vector3(1, -0.7f, 0);
                monster.localScale = new Vector3(0.5f, 0.5f, 1);
                break;
            case Pos.End://迷宫终点
                monster.localPosition = new Vector3(0, 0, 0);
                monster.localScale = new Vector3(0.7f, 0.7f, 1);
                break;
        }
        SetMonsterState(true);
    }



    /// <summary>
    /// Uses the cached child directly, so ChangeMonsterPos must have found it first, or this
    /// throws.
    /// </summary>
    public void SetMonsterState(bool state)
    {
        monster.gameObject.SetActive(state);
    }

    //改变物体的尺寸
    public void ChangeScale()
    {
        // Also relies on the child cached by ChangeMonsterPos.
        monster.localPosition = new Vector3(0, -0.3f, 0);
        monster.localScale = new Vector3(0.5f, 0.5f, 1);
    }
}
