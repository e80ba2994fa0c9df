/*
 * One row of the gold reward table. LocalModel fills it from the JSON in Resources
 * Data/VideoReward_Gold, the name GetFilename returns, by matching each key to the public field of
 * the same name.
 */
using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the VideoReward_Gold table.
    /// </summary>
    [Serializable]
    public class VideoReward_Gold : LocalBean, BeanBuilder
    {
        public int ID;
        public int Gold;
        public int Probability;

        public LocalBean createBean()
        {
            return new VideoReward_Gold();
        }

        public string GetFilename()
        {
            return "VideoReward_Gold";
        }
    }
}
