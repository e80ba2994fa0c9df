using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the Turntable_Award table.
    /// </summary>
    [Serializable]
    public class Turntable_Award : LocalBean, BeanBuilder
    {
        public int ID;
        public string Icon;
        /// <summary>3 = gold prize (num is paid); 1 = Icon is also a hex colour tint</summary>
        public int Type;
        public int num;
        /// <summary>Weight of the slot</summary>
        public int power;

        public LocalBean createBean()
        {
            return new Turntable_Award();
        }

        public string GetFilename()
        {
            return "Turntable_Award";
        }
    }
}
