// Stand-in for Unity's UnityEngine.LayerMask (no Unity on this machine).
namespace UnityEngine
{
    public struct LayerMask
    {
        // Only the game's "Gas" layer (8).
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Gas": return 8;
                default: return -1;
            }
        }
    }
}
