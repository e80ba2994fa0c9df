/*
 * Binds VideoReward_Gold to LocalModel: GetBuilder gives the base class a fresh bean, and
 * GetBeanKey keys each row by its ID value.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表VideoReward_Gold的数据访问层的实现
    /// </summary>
    public class VideoReward_GoldModelImpl : LocalModel<LocalModels.Bean.VideoReward_Gold, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.VideoReward_Gold();
        }

        protected override int GetBeanKey(LocalModels.Bean.VideoReward_Gold bean)
        {
            return bean.ID;
        }
    }
}
