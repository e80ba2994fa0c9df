/*
 * Row type for the Item_Award table; createBean returns a fresh empty row and GetFilename gives
 * the table's name.
 */
using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the Item_Award table.
    /// </summary>
    [Serializable]
    public class Item_Award : LocalBean, BeanBuilder
    {
        public int ID;

        public LocalBean createBean()
        {
            return new Item_Award();
        }

        public string GetFilename()
        {
            return "Item_Award";
        }
    }
}
