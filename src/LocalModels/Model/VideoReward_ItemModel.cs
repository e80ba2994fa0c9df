/*
 * Gives read access to VideoReward_Item rows. Each call forwards to a private ModelImpl, by ID key
 * or for all rows.
 */
using System.Collections.Generic;

namespace LocalModels.Model
{
    /// <summary>
    /// 表VideoReward_Item的数据访问层接口定义
    /// </summary>
    public class VideoReward_ItemModel
    {
        /// <summary>
        /// Created with the model, so each model owns its own impl.
        /// </summary>
        LocalModels.ModelImpl.VideoReward_ItemModelImpl modelImpl = new LocalModels.ModelImpl.VideoReward_ItemModelImpl();

        public LocalModels.Bean.VideoReward_Item GetElementById(int id)
        {
            return modelImpl.GetElementById(id);
        }

        public System.Collections.Generic.IList<LocalModels.Bean.VideoReward_Item> GetAllElements()
        {
            return modelImpl.GetAllElement();
        }
    }
}
