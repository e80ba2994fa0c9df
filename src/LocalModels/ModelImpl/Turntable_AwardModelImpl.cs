/*
 * Binds Turntable_Award to LocalModel: GetBuilder gives the base class a fresh bean, and
 * GetBeanKey keys each row by its ID.
 */
namespace LocalModels.ModelImpl
{
    /// <summary>
    /// 表Turntable_Award的数据访问层的实现
    /// </summary>
    public class Turntable_AwardModelImpl : LocalModel<LocalModels.Bean.Turntable_Award, int>
    {
        protected override BeanBuilder GetBuilder()
        {
            return new LocalModels.Bean.Turntable_Award();
        }

        protected override int GetBeanKey(LocalModels.Bean.Turntable_Award bean)
        {
            return bean.ID;
        }
    }
}
