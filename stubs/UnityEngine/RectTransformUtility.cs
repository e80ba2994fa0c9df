// Stand-in for Unity's UnityEngine.RectTransformUtility (no Unity on this machine).
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // An overlay canvas (the game passes its root, with no camera): the root is centred on the screen in pixel units.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - Screen.width * 0.5f, screenPoint.y - Screen.height * 0.5f);
            return true;
        }
    }
}
