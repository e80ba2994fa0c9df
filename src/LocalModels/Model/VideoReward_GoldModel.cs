/*
 * Gives read access to VideoReward_Gold rows. Each call forwards to a private ModelImpl, by ID key
 * or for all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表VideoReward_Gold的数据访问层接口定义
    /// </summary>
    public class VideoReward_GoldModel
    {
        /// <summary>
        /// Created with the model, so each model owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.VideoReward_GoldModelImpl modelImpl = new LocalModels.ModelImpl.VideoReward_GoldModelImpl();

        public LocalModels.Bean.VideoReward_Gold GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.VideoReward_Gold> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
