/*
 * Binds ItemTemp_Award to LocalModel: GetBuilder gives the base class a fresh bean, and GetBeanKey
 * keys each row by its ID.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表ItemTemp_Award的数据访问层的实现
    /// </summary>
    public class ItemTemp_AwardModelImpl : LocalModel<LocalModels.Bean.ItemTemp_Award, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.ItemTemp_Award();
        }

        protected override int GetBeanKey(LocalModels.Bean.ItemTemp_Award bean)
        {
            return bean.ID;
        }
    }
}
