/*
 * Sizes RectTransforms to match something else. UIAdaptive caches its own RectTransform in Awake.
 * UIAdaptiveObject copies sizeDelta from an assigned target at Start, and UIAdaptiveParent falls
 * back to the parent's RectTransform. UIAdaptiveScreen sizes itself to the camera's visible world
 * area.
 */
using UnityEngine;

public class UIAdaptive : MonoBehaviour
{

    protected RectTransform mRectTran;

    protected virtual void Awake()
    {

        if (mRectTran == null)
        {

            mRectTran = GetComponent<RectTransform>();

        }
    }

    protected virtual void AdaptiveToObject(RectTransform obj)
    {
        mRectTran.sizeDelta = obj.sizeDelta;
    }

}
public class UIAdaptiveObject : UIAdaptive
{

    public RectTransform adaptiveObjRectTran;

    protected virtual void Start()
    {
        if (adaptiveObjRectTran != null)
        {
            AdaptiveToObject(adaptiveObjRectTran);
        }
    }

}
public class UIAdaptiveParent : UIAdaptiveObject
{
    protected override void Start()
    {
        if (adaptiveObjRectTran == null)
        {
            adaptiveObjRectTran = transform.parent.GetComponent<RectTransform>();
        }

        AdaptiveToObject(adaptiveObjRectTran);
    }

}

public class UIAdaptivePoivt : MonoBehaviour
{

    protected RectTransform mRectTran;

    /// <summary>
    /// Looks up the RectTransform on every call instead of caching it in Awake.
    /// </summary>
    public virtual void AdaptiveToObject(RectTransform obj)
    {
        mRectTran = GetComponent<RectTransform>();
        mRectTran.sizeDelta = obj.sizeDelta;

    }
}

public class UIAdaptiveScreen : UIAdaptive
{

    public Camera cam;

    protected override void Awake()
    {
        base.Awake();

        if (cam == null)
        {
            cam = Camera.main;
        }

        Vector3 leftBottom = cam.ScreenToWorldPoint(new Vector3(0, 0, 0));
        Vector3 rightTop = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

        // World distance between the screen's corners, times 100: a view 10 by 5.6 units becomes a
        // sizeDelta of 1000 by 560.
        mRectTran.sizeDelta = new Vector2(rightTop.x - leftBottom.x, rightTop.y - leftBottom.y) * 100;
    }
}
