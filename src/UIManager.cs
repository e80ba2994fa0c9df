/*
 * Keeps one cached instance per registered view name and shows or hides it. OpenUI loads a view's
 * prefab on first use, parents it under root and caches it; each open then activates it, draws it
 * above its siblings, registers it with MediatorMgr and calls OnOpen. CloseUI calls OnClose,
 * unregisters and hides it, but keeps the instance for the next open.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lives on the UI root canvas. Views are made from their prefab under root on first open and kept
/// (hidden) after they close.
/// </summary>
public class UIManager : SingletonSelf<UIManager>
{
    public Transform root;

    /// <summary>
    /// Only these names open, and the set is empty until RegisterType runs, so OpenUI returns null
    /// before that.
    /// </summary>
    private HashSet<string> viewNames = new HashSet<string>();
    private Dictionary<string, UIMediator> views = new Dictionary<string, UIMediator>();
    private HashSet<string> openViews = new HashSet<string>();

    public void RegisterType()
    {
        viewNames.Add(typeof(StartView).ToString());
        viewNames.Add(typeof(LevelView).ToString());
        viewNames.Add(typeof(PlayView).ToString());
        viewNames.Add(typeof(ScoreView).ToString());
        viewNames.Add(typeof(ShopView).ToString());
        viewNames.Add(typeof(TurntableView).ToString());
        viewNames.Add(typeof(StarUpView).ToString());
        viewNames.Add(typeof(GetGoldView).ToString());
        viewNames.Add(typeof(GameMenuMediator).ToString());
    }

    /// <summary>
    /// Opening a view that is already open closes it first, so it goes through a whole
    /// close/open cycle.
    /// </summary>
    public UIMediator OpenUI(string name, string path = "Prefabs/UI/", object param1 = null, object param2 = null)
    {
        if (!viewNames.Contains(name))
        {
            return null;
        }
        if (openViews.Contains(name))
        {
            CloseUI(name);
        }

        UIMediator mediator;
        views.TryGetValue(name, out mediator);
        if (mediator == null)
        {
            // Loads path + name, e.g. "Prefabs/UI/" + "ShopView".
            mediator = Instantiate(ResourceManager.Load<UIMediator>(path + name));
            mediator.transform.SetParent(root);
            mediator.transform.localPosition = Vector3.zero;
            mediator.transform.localScale = Vector3.one;
            views[name] = mediator;
            // Runs once per instance, before its first OnOpen.
            mediator.BindElement();
        }

        mediator.gameObject.SetActive(true);
        mediator.transform.SetAsLastSibling();
        openViews.Add(name);
        SingletonClass<MediatorMgr>.Instance.RegisterMediator(mediator);
        mediator.OnOpen();
        return mediator;
    }

    public void CloseUI(string name)
    {
        // False for a name that is not open, so a second close does nothing, and views[name] below
        // always exists.
        if (!openViews.Remove(name))
        {
            return;
        }
        UIMediator mediator = views[name];
        mediator.OnClose();
        // Removed by MediatorName, which need not equal name.
        SingletonClass<MediatorMgr>.Instance.RemoveMediator(mediator.MediatorName);
        mediator.gameObject.SetActive(false);
    }
}
