/*
 * Decodes one frame of a GIF stream into an RGBA texture the size of the logical screen. The
 * canvas is filled with the background color, then only the chosen frame's pixels are drawn at its
 * offset; earlier frames are not composited.
 */
using Gif;
using UnityEngine;

public class GifHelper 
{
  public static Texture2D GifToTexture(System.IO.Stream stream, int frameIndex)
  {
    Loader gif = new Loader();
    if(!gif.Load(stream))
    {
      // Returns null when the stream does not load as a GIF.
      return null;
    }

    int width = gif._logical_screen_desc.image_width;
    int height = gif._logical_screen_desc.image_height;

    int len = width * height;
    UnityEngine.Color[] pixels = new UnityEngine.Color[len];

    //先初始化成背景颜色
    Gif.Color[] colorTable = gif._global_color_table;
    int backgroundColor = gif._logical_screen_desc.background_color;
    bool transparentFlag = gif._frames[0]._GCE_data.transparent_color_flag;
    UnityEngine.Color backColor = UnityEngine.Color.clear;
    // Whether the background is clear follows the first frame's transparency flag, not the chosen
    // frame's; an index outside the color table also leaves it clear.
    if (!transparentFlag)
    {
      if (colorTable != null && backgroundColor < colorTable.Length)
      {
        backColor.r = ((float)colorTable[backgroundColor].r) / 255f;
        backColor.g = ((float)colorTable[backgroundColor].g) / 255f;
        backColor.b = ((float)colorTable[backgroundColor].b) / 255f;
        backColor.a = 1;
      }
    }
    for (int i = 0; i < len; i++)
    {
      pixels[i] = backColor;
    }

    GifFrame frame = gif._frames[frameIndex];
    if (frame._image.desc.local_color_table_flag)
    {
      // A frame's local table replaces the global one for that frame's pixels only.
      colorTable = frame._image.desc.local_color_table;
    }

    int dataLen= frame._image.data.Length;
    bool frameTransparentFlag = frame._GCE_data.transparent_color_flag;
    int transparentColorIndex = frame._GCE_data.transparent_color;
    // Example: on a 10×10 screen, a frame at left 3, top 2 and width 4 places data index 5 (row 1,
    // column 1) at (10−1−2−1)·10 + 3 + 1 = 64.
    for (int i = 0; i < dataLen; i++)
    {
      // Data runs row by row from the frame's top left at its offset on the screen; texture rows
      // count from the bottom. Transparent indices and pixels outside the frame keep the background.
      int pixel = (height - 1 - frame._image.desc.top - i / frame._image.desc.width) * width
        + frame._image.desc.left + i % frame._image.desc.width;
      int indexColor = frame._image.data[i];
      if (!frameTransparentFlag || transparentColorIndex != indexColor)
      {
        Gif.Color color = colorTable[indexColor];
        pixels[pixel].r = ((float)color.r) / 255f;
        pixels[pixel].g = ((float)color.g) / 255f;
        pixels[pixel].b = ((float)color.b) / 255f;
        pixels[pixel].a = 1;
      }
    }

    Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
    tex.SetPixels(pixels);
    tex.Apply();
    return tex;
  }
}
