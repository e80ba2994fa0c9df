/// <summary>
/// Base of the data modules that DataModuleManager creates and hands out.
/// </summary>
public class DataModule : IDataModule
{
    public virtual string GetName()
    {
        return GetType().ToString();
    }

    public virtual void OnRegister()
    {
    }

    public virtual void OnUnregister()
    {
    }
}
