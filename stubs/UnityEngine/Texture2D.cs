// Stand-in for the Unity engine: Texture2D, a picture whose pixels are kept in memory.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private Color[] m_Pixels;

        // A blank placeholder for a picture that is not shipped.
        private Texture2D() : this(0, 0, TextureFormat.ARGB32, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
        }

        /// <summary>Replaces every pixel, row by row from the bottom left.</summary>
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != m_Pixels.Length)
                throw new System.ArgumentException("Array size must be at least width*height");
            m_Pixels = (Color[])colors.Clone();
        }

        public Color GetPixel(int x, int y)
        {
            // Outside the picture the edge pixel is read, as with clamped textures.
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Width == 0 || m_Height == 0 ? Color.clear : m_Pixels[y * m_Width + x];
        }

        // Nothing is uploaded.
        public void Apply() { }
    }
}
