/*
 * Binds ItemTemp_Type to LocalModel: GetBuilder gives the base class a fresh bean, and GetBeanKey
 * keys each row by its ID.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表ItemTemp_Type的数据访问层的实现
    /// </summary>
    public class ItemTemp_TypeModelImpl : LocalModel<LocalModels.Bean.ItemTemp_Type, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.ItemTemp_Type();
        }

        protected override int GetBeanKey(LocalModels.Bean.ItemTemp_Type bean)
        {
            return bean.ID;
        }
    }
}
