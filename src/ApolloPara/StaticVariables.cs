/*
 * Holds process-wide settings and flags as public static fields, so any code can read or change
 * them without an instance. The class only declares their starting values.
 */
using Apollo;

namespace ApolloPara
{
    public static class StaticVariables
    {
        public static bool isInit = false;
        public static bool isLogin = false;
        public static bool isEntered = false;

        // save config
        public static ApolloPlatform platform = ApolloPlatform.QQ;

        // init
        public static string QQAppID = "YOUR_QQ_APP_ID";
        public static string WXAppID = "YOUR_WX_APP_ID";
        public static string appID = "YOUR_APP_ID";
        public static string serviceID = string.Empty;

        // other
        public static string errMsg = string.Empty;
        public static string zoneID = "1";
    }
}
