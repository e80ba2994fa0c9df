/*
 * One row of the item reward table, filled by LocalModel from the JSON array in Resources
 * Data/VideoReward_Item with keys matched to field names. createBean only gives a new, empty row.
 */
using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the VideoReward_Item table.
    /// </summary>
    [Serializable]
    public class VideoReward_Item : LocalBean, BeanBuilder
    {
        public int ID;
        /// <summary>ItemTemp_Award ID</summary>
        public int ItemId;
        public int Probability;

        public LocalBean createBean()
        {
            return new VideoReward_Item();
        }

        public string GetFilename()
        {
            return "VideoReward_Item";
        }
    }
}
