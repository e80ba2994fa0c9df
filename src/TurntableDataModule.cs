/*
 * Returns the turntable award rows from local configuration, fetching them from the model manager
 * on every GetAllItems call.
 */
using System.Collections.Generic;

public class TurntableDataModule : DataModule 
{
    public TurntableDataModule()
    { 

    }

    public IList<LocalModels.Bean.Turntable_Award> GetAllItems()
    {
        return DataModuleManager.Instance.localModelManager.GetTurntable_AwardModelInstance().GetAllElements();
    }

}
