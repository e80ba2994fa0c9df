/*
 * Binds Item_Type to LocalModel: GetBuilder gives the base class a fresh bean, and GetBeanKey keys
 * rows by ID.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表Item_Type的数据访问层的实现
    /// </summary>
    public class Item_TypeModelImpl : LocalModel<LocalModels.Bean.Item_Type, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.Item_Type();
        }

        protected override int GetBeanKey(LocalModels.Bean.Item_Type bean)
        {
            return bean.ID;
        }
    }
}
