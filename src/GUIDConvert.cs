/*
 * Packs a 64-bit id into a short base-62 string and back. Bits from 42 up give one character, bits
 * 34 to 41 give two hex-digit characters, bits 30 to 33 give one character, and the low 30 bits
 * give the remaining base-62 digits.
 */
#region usings

using System;

#endregion

/// <summary>
/// 类GUIDConvert.
/// </summary>
public class GUIDConvert
{
    /// <summary>
    /// 六十二进制-字符索引
    /// </summary>
    private const string BASE_CHAR = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

    /// <summary>
    /// 六十二进制数字字符个数
    /// </summary>
    private const int BASE_CHAR_NUM = 62;

    #region 转换GUID[0,2^52)到十一位字符串[000.000.000.0)[10{BASE_CHAR.Length^10}]

    /// <summary>
    /// GUID转化为字符串
    /// </summary>
    public static string GUIDConvertStr(ulong guid)
    {
        string guidStr = String.Empty;

        #region 高序列号部分

        //非0时（min guid==1）
        var gm = (int) (guid >> 42);
        // A high part of 62 or more writes no character here.
        if (gm >= 0 && gm < BASE_CHAR_NUM)
            guidStr += BASE_CHAR[gm];

        #endregion

        #region 区信息部分

        //区信息[0,255]->[00,ZZ]->(8,2^8)
        var qu = (int) ((guid >> 34) & (ulong) 0xFF);
        // Each half of the byte is 0 to 15, so these two characters always come from 0 to 9 and A
        // to F.
        var qh = qu >> 4;
        var ql = qu & 0x0F;
        guidStr += BASE_CHAR[qh];
        guidStr += BASE_CHAR[ql];

        #endregion

        #region 人民币/汽油/历练币部分

        var rmbTag = (int) ((guid >> 30) & (ulong) 0x0F);
        guidStr += BASE_CHAR[rmbTag];

        #endregion

        #region 低序列号部分

        string lowGuidStr = String.Empty;
        // Digits are prepended, so the most significant comes first; a low part of zero adds no
        // characters.
        for (var lowGuid = (guid & 0x3FFFFFFFUL); lowGuid > 0; lowGuid /= BASE_CHAR_NUM)
        {
            int nmodx = (int) (lowGuid%BASE_CHAR_NUM);
            lowGuidStr = BASE_CHAR[nmodx] + lowGuidStr;
        }

        guidStr += lowGuidStr;

        #endregion

        return guidStr;
    }

    /// <summary>
    /// 字符串转换为guid-->余数逆序之模式
    /// </summary>
    public static ulong StrConvertGUID(string strNo)
    {
        // Example: high 1, zone 0x2A, tag 3 and low 63 encode as "12A311". Decoding reads '1' as
        // 1·2^42, '2' and 'A' as 2·2^38 + 10·2^34 = 42·2^34, '3' as 3·2^30, and "11" as 1·62 + 1 =
        // 63.
        ulong ret = 0;

        #region 高序列号部分

        var cge = BASE_CHAR.IndexOf(strNo[0]);
        ret += (ulong) cge*(ulong) Math.Pow(2, 42);

        #endregion

        #region 区信息部分

        var ch1 = BASE_CHAR.IndexOf(strNo[1]);
        var ch2 = BASE_CHAR.IndexOf(strNo[2]);
        ret += (ulong) ch1*(ulong) Math.Pow(2, 38);
        ret += (ulong) ch2*(ulong) Math.Pow(2, 34);

        #endregion

        #region 人民币/汽油/历练部分

        var rmbTag = BASE_CHAR.IndexOf(strNo[3]);
        ret += (ulong) rmbTag*(ulong) Math.Pow(2, 30);

        #endregion

        #region 低序列号部分

        for (int i = 4; i < strNo.Length; i++)
            ret += (ulong) BASE_CHAR.IndexOf(strNo[i])*(ulong) Math.Pow(BASE_CHAR.Length, strNo.Length - i - 1);

        #endregion

        return ret;
    }

    #endregion
}
