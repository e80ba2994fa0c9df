using System;

namespace LocalModels.Bean
{
    /// <summary>
    /// Row of the Level_Item table.
    /// </summary>
    [Serializable]
    public class Level_Item : LocalBean, BeanBuilder
    {
        public int ID;
        public int Level;
        public int Map;
        /// <summary>Line length per crown, "id,value;id,value" (GameLine units: world distance x 10)</summary>
        public string Crown;
        /// <summary>The level that must be passed first; 0 = open from the start</summary>
        public int UnlockPreposition;
        /// <summary>1 = guide level (shows Json/LinePrompt/Line&lt;Map&gt;)</summary>
        public int guide;

        public LocalBean createBean()
        {
            return new Level_Item();
        }

        public string GetFilename()
        {
            return "Level_Item";
        }
    }
}
