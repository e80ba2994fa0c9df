// Stand-in for Unity's UnityEngine.Texture2D (no Unity on this machine); no pixel data.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            m_Width = width;
            m_Height = height;
        }
    }
}
