// The start: does what Unity would do, loading the first scene, the logo, which goes on to the version
// check and the login scene; then runs frames and plays the player's two clicks (the QQ sign-in button,
// then the chosen server's start button). The game's server is not rebuilt: what the client sends stays
// on the loopback connector, and is printed here.
using System;
using System.Collections;
using System.Reflection;
using Apollo;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Play(Console.WriteLine);
        return 0;
    }

    /// <summary>Starts the game and signs in to the first server, printing what happened.</summary>
    public static void Play(Action<string> print)
    {
        Scenes.Start();
        string scene = null;
        for (int frame = 0; frame < 600 && scene != "login"; frame++)   // the logo plays for about 4 s
        {
            EngineLoop.Step(1f / 30f);
            if (Application.loadedLevelName != scene) print("scene " + (scene = Application.loadedLevelName));
        }
        EngineLoop.Run(10);

        var systems = (IList)typeof(CGameRoot).GetField("m_GameSystems", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        foreach (object system in systems) print("system " + system.GetType().Name);
        foreach (FieldInfo f in typeof(ResCtrlSystem).GetFields())
        {
            object table = f.GetValue(CGameRoot.GetGameSystem<ResCtrlSystem>());
            MethodInfo count = f.FieldType.GetMethod("GetCount");
            if (table != null && count != null) print("table " + f.Name + ": " + count.Invoke(table, null) + " rows");
        }

        print("version label: " + GameObject.Find("UI Root/Camera/Panel - Login/Version").GetComponent<UILabel>().text);
        Click("UI Root/Camera/Panel - Login/Platform/QQPlay", print);
        EngineLoop.Run(10);
        print("signed in: " + (LoginScript.m_LoginInfo != null ? LoginScript.m_LoginInfo.OpenId : "no"));
        foreach (CSvrItem server in CServerMgr.Instance.m_SvrList)
            print("server " + server.id + " " + server.name + " " + CServerMgr.Instance.GetConnectUrlById(server.id));

        Click("UI Root/Camera/Panel - Login/CurServerPart/Start", print);
        EngineLoop.Run(60);   // NetworkSystem connects on a frame timer
        foreach (byte[] sent in ApolloLoopback.Sent)
        {
            byte[] data = sent;
            var pkg = new cs.CSCltPkg();
            int used = 0;
            var ret = pkg.unpack(ref data, data.Length, ref used, 0);
            print("sent to " + ApolloLoopback.LastUrl + ": " + (cs.CS_CMD_TYPE)pkg.stHead.nCmd + " (" + data.Length + " bytes, " + ret + ")");
        }
    }

    static void Click(string path, Action<string> print)
    {
        GameObject button = GameObject.Find(path);
        print("click " + path + (button != null && button.activeInHierarchy ? "" : " (not shown)"));
        if (button != null) button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
