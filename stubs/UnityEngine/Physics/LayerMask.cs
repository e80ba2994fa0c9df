// Stand-in for Unity's UnityEngine.LayerMask (no Unity on this machine).
namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layers plus the game's "Gas" layer (8).
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                case "Gas": return 8;
                default: return -1;
            }
        }
    }
}
