/*
 * Gives read access to ItemTemp_Type rows. Each call forwards to a private ModelImpl, by ID key or
 * for all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表ItemTemp_Type的数据访问层接口定义
    /// </summary>
    public class ItemTemp_TypeModel
    {
        /// <summary>
        /// Each model instance owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.ItemTemp_TypeModelImpl modelImpl = new LocalModels.ModelImpl.ItemTemp_TypeModelImpl();

        public LocalModels.Bean.ItemTemp_Type GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.ItemTemp_Type> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
