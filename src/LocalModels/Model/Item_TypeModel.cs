/*
 * Gives read access to Item_Type rows. Each call forwards to a private ModelImpl, by ID key or for
 * all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表Item_Type的数据访问层接口定义
    /// </summary>
    public class Item_TypeModel
    {
        /// <summary>
        /// Each model instance owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.Item_TypeModelImpl modelImpl = new LocalModels.ModelImpl.Item_TypeModelImpl();

        public LocalModels.Bean.Item_Type GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.Item_Type> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
