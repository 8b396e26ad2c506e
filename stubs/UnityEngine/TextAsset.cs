// Stand-in for the Unity engine: TextAsset, a text or binary file read by Resources.Load.
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes;
        }

        public byte[] bytes => (byte[])m_Bytes.Clone();

        // Read as UTF-8 unless a byte order mark says otherwise.
        public string text
        {
            get
            {
                using var reader = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true);
                return reader.ReadToEnd();
            }
        }
    }
}
