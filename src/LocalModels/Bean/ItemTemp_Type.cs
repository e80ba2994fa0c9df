/*
 * Row type for the ItemTemp_Type table; createBean returns a fresh empty row and GetFilename gives
 * the table's name.
 */
using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the ItemTemp_Type table.
    /// </summary>
    [Serializable]
    public class ItemTemp_Type : LocalBean, BeanBuilder
    {
        public int ID;

        public LocalBean createBean()
        {
            return new ItemTemp_Type();
        }

        public string GetFilename()
        {
            return "ItemTemp_Type";
        }
    }
}
