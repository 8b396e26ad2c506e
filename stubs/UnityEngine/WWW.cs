// Stand-in for the Unity engine: WWW, a web request; there is no network here, so every request has already failed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url) { }

        public bool isDone => true;
        public string error => "Cannot connect to destination host";
        public byte[] bytes => new byte[0];
        public string text => "";
        public Texture2D texture => null;
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
    }
}
