/*
 * Keeps one mediator per name in a map owned by the shared instance. Registering a name that is
 * already taken replaces the old entry without calling its OnUnRegister, and still calls
 * OnRegister on the new one.
 */
using System.Collections.Generic;

/// <summary>
/// Registered mediators by name; registering calls OnRegister and removing calls OnUnRegister.
/// </summary>
public class MediatorMgr : SingletonClass<MediatorMgr>
{
    private Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();

    public void RegisterMediator(IMediator mediator)
    {
        mediators[mediator.MediatorName] = mediator;
        mediator.OnRegister();
    }

    public void RemoveMediator(string name)
    {
        IMediator mediator;
        if (mediators.TryGetValue(name, out mediator))
        {
            // The entry is removed before OnUnRegister runs, so a lookup from inside that callback
            // no longer finds it. An unknown name does nothing.
            mediators.Remove(name);
            mediator.OnUnRegister();
        }
    }

    public IMediator GetMediator(string name)
    {
        IMediator mediator;
        mediators.TryGetValue(name, out mediator);
        return mediator;
    }
}
