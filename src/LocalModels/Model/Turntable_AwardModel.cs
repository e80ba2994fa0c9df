/*
 * Gives read access to Turntable_Award rows. Each call forwards to a private ModelImpl, by ID key
 * or for all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表Turntable_Award的数据访问层接口定义
    /// </summary>
    public class Turntable_AwardModel
    {
        /// <summary>
        /// Created with the model, so each model owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.Turntable_AwardModelImpl modelImpl = new LocalModels.ModelImpl.Turntable_AwardModelImpl();

        public LocalModels.Bean.Turntable_Award GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.Turntable_Award> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
