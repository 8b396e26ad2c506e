// Stand-in for the Unity engine: TextureFormat, the pixel layout of a Texture2D.
namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5,
    }
}
