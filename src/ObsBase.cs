/*
 * Base for level objects. OnEnable and OnDisable call the virtual Register and Unregister hooks,
 * and GetJson records the model name, index, parent index and local transform as a JsonMapElement.
 */
using DG.Tweening;
using UnityEngine;

public class ObsBase : ObjModel,IRegister
{
    public int index;//obj表格索引

    /// <summary>
    /// Compares the exact runtime type, so a type not listed here, such as ObsCandy, gets an empty
    /// name unless it overrides this method.
    /// </summary>
    public virtual string GetModelName()
    {
        string objName = string.Empty;
        var type = GetType();
        if(type == typeof(ObsPoint))
        {
            objName = "Point";
        }else if(type == typeof(ObsCup))
        {
            objName = "Cup";
        }else if(type == typeof(ObsYellow))
        {
            objName = "Obs_yellow";
        }else if(type == typeof(ObsBule))
        {
            objName = "Obs_bule";
        }else if(type == typeof(ObsBase))
        {
            objName = "base";
        }
        return objName;
    }

    public string GetJsonData()
    {
        return GetJson().GetJsonData();
    }

    public JsonMapElement GetJson()
    {
        JsonMapElement item = new JsonMapElement();
        item.name = GetModelName();
        item.index = index;
        // Needs a parent transform. A parent without ObsBase records 0.
        var parent = transform.parent.GetComponent<ObsBase>();
        item.parentIndex = parent == null ? 0 : parent.index;
        item.pos = JsonTools.GetJsonStringForVector3(transform.localPosition);
        item.euler = JsonTools.GetJsonStringForVector3(transform.localEulerAngles);
        item.scale = JsonTools.GetJsonStringForVector3(transform.localScale);
        return item;
    }

    public bool IsDiedObj;

    public virtual void Register()
    {

    }

    public virtual void Unregister()
    {
    }

    void OnEnable()
    {
        Register();
    }

    void OnDisable()
    {
        Unregister();
    }

    public virtual void Init(object objs)
    {
    }

    public virtual void EndLife()
    {
        //初始化为死亡障碍物
        IsDiedObj = true;
        // Disabling the component stops its Update calls and raises OnDisable, which runs
        // Unregister.
        enabled = false;
    }
}
