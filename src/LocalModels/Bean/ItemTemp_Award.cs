using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the ItemTemp_Award table.
    /// </summary>
    [Serializable]
    public class ItemTemp_Award : LocalBean, BeanBuilder
    {
        public int ID;
        /// <summary>ItemTempType number</summary>
        public int Type;
        /// <summary>Sprite name under Texture/, or a hex colour ("3FA9F5") for water</summary>
        public string Icon;
        /// <summary>1 = the type's default item, owned from the start</summary>
        public int IsNormar;

        public LocalBean createBean()
        {
            return new ItemTemp_Award();
        }

        public string GetFilename()
        {
            return "ItemTemp_Award";
        }
    }
}
