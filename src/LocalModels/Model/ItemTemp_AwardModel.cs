/*
 * Gives read access to ItemTemp_Award rows. Each call forwards to a private ModelImpl, by ID key
 * or for all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表ItemTemp_Award的数据访问层接口定义
    /// </summary>
    public class ItemTemp_AwardModel
    {
        /// <summary>
        /// Created with the model, so each model owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.ItemTemp_AwardModelImpl modelImpl = new LocalModels.ModelImpl.ItemTemp_AwardModelImpl();

        public LocalModels.Bean.ItemTemp_Award GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.ItemTemp_Award> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
