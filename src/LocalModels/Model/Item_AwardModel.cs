/*
 * Gives read access to Item_Award rows. Each call forwards to a private ModelImpl, by ID key or
 * for all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表Item_Award的数据访问层接口定义
    /// </summary>
    public class Item_AwardModel
    {
        /// <summary>
        /// Each model instance owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.Item_AwardModelImpl modelImpl = new LocalModels.ModelImpl.Item_AwardModelImpl();

        public LocalModels.Bean.Item_Award GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.Item_Award> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
