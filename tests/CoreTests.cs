using System;
using System.Collections.Generic;
using System.Text;
using conf;
using UnityEngine;
using Xunit;

public class CoreTests
{
    private static string Str(byte[] s) => Encoding.UTF8.GetString(s, 0, Math.Max(0, Array.IndexOf(s, (byte)0)));

    // A battle scene's DestroyedMapTilesData hears "OnMapTileDestroy" while its scene is loaded;
    // the next level load destroys it and MessengerHelper's Cleanup drops its listener.
    [Fact]
    public void BroadcastReachesListenerUntilItsLevelIsUnloaded()
    {
        Messenger._inited = false; // as at the program start, so this helper is the one kept
        new GameObject("MessengerHelper").AddComponent<MessengerHelper>();
        DestroyedMapTilesData tiles = null;
        Application.RegisterScene("CoreTests.Battle", () => tiles = new GameObject("GameLogic Object").AddComponent<DestroyedMapTilesData>());
        Application.RegisterScene("CoreTests.Main", () => { });

        Application.LoadLevel("CoreTests.Battle");
        EngineLoop.Run(2);
        Messenger.Broadcast("OnMapTileDestroy", 7);
        Assert.Equal(1, tiles.GetDestroyedMapTileNum(7));

        Application.LoadLevel("CoreTests.Main");
        EngineLoop.Run(2);
        Messenger.Broadcast("OnMapTileDestroy", 7);
        Assert.Equal(1, tiles.GetDestroyedMapTileNum(7));
    }

    // ResCtrlSystem.SysInitial loads every table from Resources/Bin; rows are found by key, in
    // lists by key, and a missing key gives null.
    [Fact]
    public void TablesLoadFromResourcesAndAreFoundByKey()
    {
        var res = new ResCtrlSystem();
        res.SysInitial();

        Assert.True(res.IsSysEnable);

        ResPassDesc first = res.resPassDesc.GetRecord(2010101);
        Assert.NotNull(first);
        Assert.Equal("TankBattle1", Str(first.szMapDataFileName));
        Assert.Equal(2010102, first.iNextPassID);
        Assert.Equal(2, first.iBGMRangeMin);
        Assert.Equal(0, (int)first.chIfOpen);
        Assert.Null(res.resPassDesc.GetRecord(2019999));
        ResPassDesc endless = res.resPassDesc.GetRecord(7010101);
        Assert.Equal(new[] { (int)ResPlayMode.ENDLESS_TOWER_MODE, 1, 60 }, new[] { endless.iPlayMode, endless.iPassMapCfgID, endless.wTimeLimit });
        Assert.Equal("EndlessTower1", Str(endless.szMapDataFileName));

        List<ResCreateTankPosition> spawns = res.resCreateTankPosition.GetRecordList(first.iCreateTankOrderID);
        Assert.Equal(4, spawns.Count);
        Assert.Null(res.resCreateTankPosition.GetRecordList(1));

        ResTank enemy = res.resTank.GetRecord(2001);
        Assert.Equal("tank2001", Str(enemy.szModelName));
        Assert.Equal(2001, enemy.iWeaponID);
        Assert.Equal(1000, enemy.iCollideDamageRatio);
        Assert.Equal(5, res.resBuff.GetCount());
    }

    // A setting reads as its default until written, then as written.
    [Fact]
    public void SettingReadsDefaultThenWrittenValue()
    {
        Assert.False(Configuration.GetBool("CoreTests.ShowGrid", false));
        Assert.Equal(1, Configuration.GetInt("CoreTests.MoveMode", 1));

        Configuration.SetBool("CoreTests.ShowGrid", true);
        Configuration.SetInt("CoreTests.MoveMode", 2);

        Assert.True(Configuration.GetBool("CoreTests.ShowGrid", false));
        Assert.Equal(2, Configuration.GetInt("CoreTests.MoveMode", 1));
    }
}
