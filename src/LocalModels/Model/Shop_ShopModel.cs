/*
 * Gives read access to Shop_Shop rows. Each call forwards to a private ModelImpl, by ID key or for
 * all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表Shop_Shop的数据访问层接口定义
    /// </summary>
    public class Shop_ShopModel
    {
        /// <summary>
        /// Each model instance owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.Shop_ShopModelImpl modelImpl = new LocalModels.ModelImpl.Shop_ShopModelImpl();

        public LocalModels.Bean.Shop_Shop GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.Shop_Shop> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
