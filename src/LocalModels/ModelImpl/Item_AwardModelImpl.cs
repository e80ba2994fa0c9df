/*
 * Binds Item_Award to LocalModel: GetBuilder gives the base class a fresh bean, and GetBeanKey
 * keys rows by ID.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表Item_Award的数据访问层的实现
    /// </summary>
    public class Item_AwardModelImpl : LocalModel<LocalModels.Bean.Item_Award, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.Item_Award();
        }

        protected override int GetBeanKey(LocalModels.Bean.Item_Award bean)
        {
            return bean.ID;
        }
    }
}
