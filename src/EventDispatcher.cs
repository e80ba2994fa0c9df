using System;
using System.Collections.Generic;

/// <summary>
/// Named events with one object payload. Each dispatch runs over a copy of the handler list, so a
/// handler may add or remove listeners while its event runs.
/// </summary>
public class EventDispatcher : SingletonClass<EventDispatcher>
{
    private Dictionary<string, List<Action<object>>> listeners = new Dictionary<string, List<Action<object>>>();

    public void AddListenerTrigger(string eventName, Action<object> handler)
    {
        List<Action<object>> list;
        if (!listeners.TryGetValue(eventName, out list))
        {
            list = new List<Action<object>>();
            listeners[eventName] = list;
        }
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    public void RemoveListenerTrigger(string eventName, Action<object> handler)
    {
        List<Action<object>> list;
        if (listeners.TryGetValue(eventName, out list))
        {
            list.Remove(handler);
        }
    }

    public void InvokeTrigger(string eventName, object value)
    {
        List<Action<object>> list;
        if (!listeners.TryGetValue(eventName, out list) || list.Count == 0)
        {
            return;
        }
        List<Action<object>> copy = new List<Action<object>>(list);
        for (int i = 0; i < copy.Count; i++)
        {
            copy[i](value);
        }
    }
}
