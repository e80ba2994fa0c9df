/*
 * Gives read access to Level_Item rows. Each call forwards to a private ModelImpl, by ID key or
 * for all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表Level_Item的数据访问层接口定义
    /// </summary>
    public class Level_ItemModel
    {
        /// <summary>
        /// Each model instance owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.Level_ItemModelImpl modelImpl = new LocalModels.ModelImpl.Level_ItemModelImpl();

        public LocalModels.Bean.Level_Item GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.Level_Item> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
