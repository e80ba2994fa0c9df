/*
 * Binds VideoReward_Item to LocalModel: GetBuilder gives the base class a fresh bean, and
 * GetBeanKey keys each row by its ID value.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表VideoReward_Item的数据访问层的实现
    /// </summary>
    public class VideoReward_ItemModelImpl : LocalModel<LocalModels.Bean.VideoReward_Item, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.VideoReward_Item();
        }

        protected override int GetBeanKey(LocalModels.Bean.VideoReward_Item bean)
        {
            return bean.ID;
        }
    }
}
