/*
 * Binds Shop_Shop to LocalModel: GetBuilder gives the base class a fresh bean, and GetBeanKey keys
 * rows by ID.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表Shop_Shop的数据访问层的实现
    /// </summary>
    public class Shop_ShopModelImpl : LocalModel<LocalModels.Bean.Shop_Shop, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.Shop_Shop();
        }

        protected override int GetBeanKey(LocalModels.Bean.Shop_Shop bean)
        {
            return bean.ID;
        }
    }
}
