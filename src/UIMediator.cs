using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Base of the UI views. UIManager calls BindElement once after the view is made, then
/// OnRegister and OnOpen on each open, and OnClose and OnUnRegister on each close.
/// </summary>
public class UIMediator : MonoBehaviour, IMediator
{
    private Object viewComponent;

    public virtual string MediatorName
    {
        get { return GetType().ToString(); }
    }

    public Object ViewComponent
    {
        get { return viewComponent != null ? viewComponent : gameObject; }
        set { viewComponent = value; }
    }

    public virtual void BindElement()
    {
    }

    public virtual void OnRegister()
    {
    }

    public virtual void OnUnRegister()
    {
    }

    public virtual void OnOpen()
    {
    }

    public virtual void OnClose()
    {
    }

    public virtual void ToCloseMenu()
    {
        UIManager.Instance.CloseUI(GetType().ToString());
    }

    /// <summary>
    /// The first descendant, inactive ones included, with exactly this name and a T on it.
    /// </summary>
    public T FindComponent<T>(string name) where T : Component
    {
        T result = FindInChildren<T>(transform, name);
        if (result == null)
        {
            Debug.LogError(GetType() + ": no child \"" + name + "\" with " + typeof(T).Name);
        }
        return result;
    }

    private static T FindInChildren<T>(Transform parent, string name) where T : Component
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                T component = child.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            T found = FindInChildren<T>(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Only PlayView passes the flag (always true); its handlers guard themselves, so it changes
    /// nothing here.
    /// </summary>
    public void SetBtnFunc(Button btn, UnityAction func, bool flag = false)
    {
        btn.onClick.AddListener(func);
    }
}
