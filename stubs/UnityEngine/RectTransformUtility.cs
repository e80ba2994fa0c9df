// Stand-in for Unity's UnityEngine.RectTransformUtility (no Unity on this machine).
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        // cam == null: overlay canvas, its root centred on the screen in pixel units; else through cam.ScreenToWorldPoint.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null)
            {
                return false;
            }
            if (cam == null)
            {
                Transform root = CanvasRoot(rect);
                Matrix2D toRoot = TransformMath.RelativeTo(rect, root).Inverse();
                localPoint = toRoot.Point(screenPoint.x - Screen.width * 0.5f, screenPoint.y - Screen.height * 0.5f);
            }
            else
            {
                Vector3 world = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
                localPoint = TransformMath.World(rect).Inverse().Point(world.x, world.y);
            }
            return true;
        }

        // The outermost ancestor carrying a Canvas, else the top of the hierarchy.
        private static Transform CanvasRoot(Transform t)
        {
            Transform found = null;
            Transform top = t;
            for (Transform cur = t; cur != null; cur = cur.parent)
            {
                if (cur.GetComponent<Canvas>() != null)
                {
                    found = cur;
                }
                top = cur;
            }
            return found != null ? found : top;
        }
    }
}
