using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the Shop_Shop table.
    /// </summary>
    [Serializable]
    public class Shop_Shop : LocalBean, BeanBuilder
    {
        public int ID;
        /// <summary>ItemTemp_Award ID</summary>
        public int ItemId;
        public int Price;
        /// <summary>ItemType number of the currency</summary>
        public int Type;

        public LocalBean createBean()
        {
            return new Shop_Shop();
        }

        public string GetFilename()
        {
            return "Shop_Shop";
        }
    }
}
