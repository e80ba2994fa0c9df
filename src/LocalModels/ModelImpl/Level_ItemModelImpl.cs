/*
 * Binds Level_Item to LocalModel: GetBuilder gives the base class a fresh bean, and GetBeanKey
 * keys rows by ID.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表Level_Item的数据访问层的实现
    /// </summary>
    public class Level_ItemModelImpl : LocalModel<LocalModels.Bean.Level_Item, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.Level_Item();
        }

        protected override int GetBeanKey(LocalModels.Bean.Level_Item bean)
        {
            return bean.ID;
        }
    }
}
