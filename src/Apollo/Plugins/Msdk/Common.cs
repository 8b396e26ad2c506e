using UnityEngine;
using Apollo;

namespace Apollo.Plugins.Msdk
{
    // -------------------------------------------------------------------------
    /// <summary>
    /// Windows平台下C#相关接口封装
    /// </summary>
    /// -------------------------------------------------------------------------
#if !UNITY_EDITOR && UNITY_STANDALONE_WIN
    public class Common
#else
	class Common
#endif
    {
        public const string PluginName = "MsdkAdapter";
    }
}
