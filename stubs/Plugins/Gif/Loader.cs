// Stand-in for the GIF decoder library (namespace Gif): reads a GIF stream into its screen descriptor, color tables and frames.
using System.Collections.Generic;
using System.IO;

namespace Gif
{
    public struct Color
    {
        public byte r;
        public byte g;
        public byte b;
    }

    public class LogicalScreenDescriptor
    {
        public int image_width;
        public int image_height;
        public int background_color;
    }

    public class GraphicControlExtension
    {
        public bool transparent_color_flag;
        public int transparent_color;
    }

    public class ImageDescriptor
    {
        public int left;
        public int top;
        public int width;
        public int height;
        public bool local_color_table_flag;
        public Color[] local_color_table;
    }

    public class ImageBlock
    {
        public ImageDescriptor desc = new ImageDescriptor();
        /// <summary>Color indices, width × height, row by row (interlaced images are put in row order).</summary>
        public byte[] data;
    }

    public class GifFrame
    {
        public GraphicControlExtension _GCE_data = new GraphicControlExtension();
        public ImageBlock _image = new ImageBlock();
    }

    public class Loader
    {
        public LogicalScreenDescriptor _logical_screen_desc = new LogicalScreenDescriptor();
        public Color[] _global_color_table;
        public List<GifFrame> _frames = new List<GifFrame>();

        /// <summary>False when the stream is not a GIF with at least one frame.</summary>
        public bool Load(Stream stream)
        {
            try
            {
                BinaryReader reader = new BinaryReader(stream);
                string signature = new string(reader.ReadChars(6));
                if (signature != "GIF87a" && signature != "GIF89a")
                {
                    return false;
                }
                _logical_screen_desc.image_width = reader.ReadUInt16();
                _logical_screen_desc.image_height = reader.ReadUInt16();
                byte packed = reader.ReadByte();
                _logical_screen_desc.background_color = reader.ReadByte();
                reader.ReadByte(); // pixel aspect ratio
                if ((packed & 0x80) != 0)
                {
                    _global_color_table = ReadColorTable(reader, packed & 7);
                }
                GraphicControlExtension gce = new GraphicControlExtension();
                while (true)
                {
                    int block = reader.ReadByte();
                    if (block == 0x3B)
                    {
                        break;
                    }
                    if (block == 0x21)
                    {
                        int label = reader.ReadByte();
                        byte[] first = ReadSubBlock(reader);
                        if (label == 0xF9 && first.Length >= 4)
                        {
                            gce = new GraphicControlExtension { transparent_color_flag = (first[0] & 1) != 0, transparent_color = first[3] };
                        }
                        while (first.Length > 0)
                        {
                            first = ReadSubBlock(reader);
                        }
                    }
                    else if (block == 0x2C)
                    {
                        _frames.Add(ReadImage(reader, gce));
                        gce = new GraphicControlExtension();
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (EndOfStreamException)
            {
            }
            return _frames.Count > 0;
        }

        private static Color[] ReadColorTable(BinaryReader reader, int sizeBits)
        {
            Color[] table = new Color[1 << (sizeBits + 1)];
            for (int i = 0; i < table.Length; i++)
            {
                table[i] = new Color { r = reader.ReadByte(), g = reader.ReadByte(), b = reader.ReadByte() };
            }
            return table;
        }

        private static byte[] ReadSubBlock(BinaryReader reader)
        {
            return reader.ReadBytes(reader.ReadByte());
        }

        private static GifFrame ReadImage(BinaryReader reader, GraphicControlExtension gce)
        {
            GifFrame frame = new GifFrame { _GCE_data = gce };
            ImageDescriptor desc = frame._image.desc;
            desc.left = reader.ReadUInt16();
            desc.top = reader.ReadUInt16();
            desc.width = reader.ReadUInt16();
            desc.height = reader.ReadUInt16();
            byte packed = reader.ReadByte();
            desc.local_color_table_flag = (packed & 0x80) != 0;
            if (desc.local_color_table_flag)
            {
                desc.local_color_table = ReadColorTable(reader, packed & 7);
            }
            int minCodeSize = reader.ReadByte();
            MemoryStream compressed = new MemoryStream();
            for (byte[] sub = ReadSubBlock(reader); sub.Length > 0; sub = ReadSubBlock(reader))
            {
                compressed.Write(sub, 0, sub.Length);
            }
            byte[] pixels = DecodeLzw(compressed.ToArray(), minCodeSize, desc.width * desc.height);
            frame._image.data = (packed & 0x40) != 0 ? Deinterlace(pixels, desc.width, desc.height) : pixels;
            return frame;
        }

        private static byte[] DecodeLzw(byte[] input, int minCodeSize, int pixelCount)
        {
            byte[] output = new byte[pixelCount];
            int clear = 1 << minCodeSize, end = clear + 1;
            int[] prefix = new int[4096];
            byte[] suffix = new byte[4096];
            byte[] stack = new byte[4097];
            int codeSize = minCodeSize + 1, next = clear + 2, old = -1, firstByte = 0;
            int bits = 0, datum = 0, outPos = 0;
            for (int i = 0; i < clear; i++)
            {
                suffix[i] = (byte)i;
            }
            foreach (byte b in input)
            {
                datum |= b << bits;
                bits += 8;
                while (bits >= codeSize && outPos < pixelCount)
                {
                    int code = datum & ((1 << codeSize) - 1);
                    datum >>= codeSize;
                    bits -= codeSize;
                    if (code == clear)
                    {
                        codeSize = minCodeSize + 1;
                        next = clear + 2;
                        old = -1;
                        continue;
                    }
                    if (code == end)
                    {
                        return output;
                    }
                    if (old == -1)
                    {
                        output[outPos++] = suffix[code];
                        old = code;
                        firstByte = suffix[code];
                        continue;
                    }
                    int inCode = code, top = 0;
                    if (code >= next)
                    {
                        stack[top++] = (byte)firstByte;
                        code = old;
                    }
                    while (code >= clear)
                    {
                        stack[top++] = suffix[code];
                        code = prefix[code];
                    }
                    firstByte = suffix[code];
                    stack[top++] = (byte)firstByte;
                    if (next < 4096)
                    {
                        prefix[next] = old;
                        suffix[next] = (byte)firstByte;
                        next++;
                        if (next == 1 << codeSize && codeSize < 12)
                        {
                            codeSize++;
                        }
                    }
                    old = inCode;
                    while (top > 0 && outPos < pixelCount)
                    {
                        output[outPos++] = stack[--top];
                    }
                }
            }
            return output;
        }

        private static byte[] Deinterlace(byte[] pixels, int width, int height)
        {
            byte[] rows = new byte[pixels.Length];
            int[] starts = { 0, 4, 2, 1 };
            int[] steps = { 8, 8, 4, 2 };
            int src = 0;
            for (int pass = 0; pass < 4; pass++)
            {
                for (int y = starts[pass]; y < height; y += steps[pass])
                {
                    System.Array.Copy(pixels, src * width, rows, y * width, width);
                    src++;
                }
            }
            return rows;
        }
    }
}
