/*
 * Row type for the Item_Type table; createBean returns a fresh empty row and GetFilename names
 * that table.
 */
using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the Item_Type table.
    /// </summary>
    [Serializable]
    public class Item_Type : LocalBean, BeanBuilder
    {
        public int ID;

        public LocalBean createBean()
        {
            return new Item_Type();
        }

        public string GetFilename()
        {
            return "Item_Type";
        }
    }
}
