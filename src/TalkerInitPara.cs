/*
 * Default connection settings for a talker: platform, a TCP endpoint, AES encryption, raw
 * Diffie-Hellman key making and the DH key string.
 */
using UnityEngine;

public class TalkerInitPara
{
    public Apollo.ApolloPlatform platform = Apollo.ApolloPlatform.QQ;
    public string url = "tcp://203.0.113.10:6641";
    public Apollo.ApolloEncryptMethod enc = Apollo.ApolloEncryptMethod.Aes;
    public Apollo.ApolloKeyMaking keyMaking = Apollo.ApolloKeyMaking.RawDH;
    public string DH = "YOUR_DH_KEY";
}
