using System;
using System.Collections.Generic;

/// <summary>
/// Creates the data modules over the local tables and hands them out by type.
/// </summary>
public class DataModuleManager : SingletonClass<DataModuleManager>
{
    public LocalModels.LocalModelManager localModelManager = new LocalModels.LocalModelManager();

    private Dictionary<Type, DataModule> modules = new Dictionary<Type, DataModule>();

    /// <summary>
    /// Module constructors read localModelManager through Instance; calling this again rebuilds
    /// the modules from the saved prefs.
    /// </summary>
    public void RegisterDataModule()
    {
        modules.Clear();

        AddModule(new LevelDataModule());
        AddModule(new ItemTempDataModule());
        AddModule(new ShopDataModule());
        AddModule(new TurntableDataModule());
    }

    private void AddModule(DataModule module)
    {
        modules[module.GetType()] = module;
        module.OnRegister();
    }

    public T GetDataModule<T>() where T : DataModule
    {
        DataModule module;
        modules.TryGetValue(typeof(T), out module);
        return module as T;
    }
}
