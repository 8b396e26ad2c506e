/*
 * Tracks which of the three stars of each stage the player has won, as bit masks. The constructor
 * totals how many stars each play mode offers, UpdateStarsFromServer replaces masks with server
 * data, and CalcStageStar tests each configured condition against the live tank, timer and game
 * manager, adding won bits to the stage mask and to a separate mask for the current round. A stage
 * id of 0 stands for the current stage in every method that takes one.
 */
using cs;
using GCGame;
using System.Collections.Generic;
using UnityEngine;
using conf;
using System.Text;
using GCGame.Table;

public class StageStars
{
    // Stage(by iID in pass_desc) stars,
    //each bit Represent the star state(1:win, 0:not), currently has 3 stars, so the uitStar range from 0B000 to 0B111
    Dictionary<int, int> DicStars = new Dictionary<int, int>();

    // All star count
    Dictionary<int, int> AllStarCountInMode = new Dictionary<int, int>();

    //My star count
    Dictionary<int, int> MyStarCountInMode = new Dictionary<int, int>();
    /// <summary>
    /// Same bit layout as DicStars, but only for the stars won in the current round; cleared
    /// whenever CurStageID is set.
    /// </summary>
    int m_iCurRoundStar = 0; //The star state of current round

    /// <summary>
    /// The stage that an id argument of 0 resolves to.
    /// </summary>
    int m_iCurStageID = 0;

    /// <summary>
    /// If the resource system is not available, the object is left with empty counts.
    /// </summary>
    public StageStars()
    {
        ResCtrlSystem gcs = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if (gcs == null) return;

        RecordTableData<ResPassStar> resPassStar = gcs.resPassStar;
        RecordTableData<ResPassDesc> resPassDesc = gcs.resPassDesc;

        // Every pass_star row adds 3 to its pass's play mode; for example four rows whose passes
        // are all mode 1 give AllStarCountInMode[1] = 12. Rows whose pass has no pass_desc record
        // are skipped.
        for (int i = 0; i < resPassStar.GetCount(); i++)
        {
            ResPassDesc passDesc = resPassDesc.GetRecord(resPassStar.GetRecordByIndex(i).iPassID);
            if (passDesc == null) continue;
            if (AllStarCountInMode.ContainsKey(passDesc.iPlayMode))
                AllStarCountInMode[passDesc.iPlayMode] += 3;
            else
                AllStarCountInMode.Add(passDesc.iPlayMode, 3);
        }
    }

    public int CurStageID
    {
        set
        {
            m_iCurStageID = value;
            // Switching stage starts a new round with no stars.
            m_iCurRoundStar = 0x00;
        }
    }

    public int GetCurrRoundStar()
    {
        return m_iCurRoundStar;
    }

    public void UpdateStarsFromServer(List<Pass> PassList)
    {
 	    // An empty list leaves every stored mask and count unchanged.
 	    if (PassList.Count == 0)
            return;

        //Init stars and count in all modes
        RecordTableData<ResPassDesc> resPassDesc = CGameRoot.GetGameSystem<ResCtrlSystem>().resPassDesc;
        // The key for MyStarCountInMode is the play mode of the first pass in the list, and every pass
        // is counted under it; the total is reset to 0 before the sum.
        ResPassDesc pass_desc = resPassDesc.GetRecord((int)(PassList[0].dwPassID));
        if (pass_desc == null) return;

        if (MyStarCountInMode.ContainsKey(pass_desc.iPlayMode))
            MyStarCountInMode[pass_desc.iPlayMode] = 0;
        else
            MyStarCountInMode.Add(pass_desc.iPlayMode, 0);

        // Server star levels replace the stored masks outright, so stars won locally but not
        // reported are dropped.
        foreach (Pass pass in PassList)
        {
            int iStageID = (int)pass.dwPassID;
            if (DicStars.ContainsKey(iStageID))
                DicStars[iStageID] = (int)pass.chStarLevel;
            else
                DicStars.Add(iStageID, (int)pass.chStarLevel);

            // The count is read back from the mask just stored, e.g. a chStarLevel of 0b101 adds
            // 2.
            MyStarCountInMode[pass_desc.iPlayMode] += GetStarCountInStage(iStageID);
        }
    }

    /// <summary>
    /// Tests all three stars and records each one that is won; bits are only ever ORed in, so stars
    /// already held are never lost.
    /// </summary>
    public void CalcStageStar(int iStageID)
    {
        GameManager manager = GameManager.instance;
        if (manager == null)
            return;
        // 0 means the current stage, as in the other methods here.
        if (iStageID == 0)
        {
            iStageID = m_iCurStageID;
        }

        //calc Stars
        for (int i = 0; i < 3; ++i)
        {
            if (CheckStarCond(iStageID, i))
            {
                // Star 0 is awarded whenever its condition holds; stars 1 and 2 also need the game
                // to have been won.
                if (i == 0 || (i > 0 && GameManager.instance.isVictory()))//Carefull, star 0 is different from others
                {
                    WinStar(iStageID, i);
                    if (iStageID == m_iCurStageID)
                        WinCurRoundStar(i);
                }
            }
        }
    }

    /// <summary>
    /// Reads the star's condition type, gathers the matching live value, then compares it to the
    /// configured target; an unknown or unconfigured stage, or an index outside 0 to 2, gives
    /// false.
    /// </summary>
    public bool CheckStarCond(int iStageID, int i)
    {
        if (iStageID == 0)
            iStageID = m_iCurStageID;

        if (i < 0 || i >= 3) return false;

        ResPassStar stageStarInfo = CGameRoot.GetGameSystem<ResCtrlSystem>().resPassStar.GetRecord(iStageID);
        if (stageStarInfo == null)
            return false;

        GameObject SelfTank = PlayerTankCreate.instance.SelfTank;
        GameManager manager = GameManager.instance;
        TimerTick timer = TimerTick.instance;
        StarCondType star_type = (StarCondType)stageStarInfo.astStarCond[i].iStarType;
        int iValue = 0;
        switch (star_type)
        {
            // The default type ignores the comparison and is simply the victory state, false if
            // there is no game manager.
            case StarCondType.STAR_TYPE_DEFAULT: return manager == null ? false : manager.isVictory();
            case StarCondType.STAR_TYPE_HPPERCENT:
                if (SelfTank == null)
                {
                    iValue = 0;
                }
                else
                {
                    TankBase tank = SelfTank.gameObject.GetComponent<TankBase>();
                    // Integer percent: 45 current HP of 60 max gives 45 * 100 / 60 = 75.
                    iValue = tank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP] * 100 / tank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_MAXHP];
                }
                break;
            case StarCondType.STAR_TYPE_HPVALUE:
                if (SelfTank == null)
                {
                    iValue = 0;
                }
                else
                {
                    TankBase tank = SelfTank.gameObject.GetComponent<TankBase>();
                    iValue = tank.AttrList[BASE_ATTR_TYPE.ATTR_TANK_CURHP];
                }
                break;
            // Score, die count, break build and unknown types leave the value at 0, so only the
            // comparison of 0 with the target decides them.
            case StarCondType.STAR_TYPE_SCORE: break;
            // Uses the game timer when one exists, otherwise seconds since the level loaded,
            // truncated to whole seconds.
            case StarCondType.STAR_TYPE_LIVETIME: iValue = (timer != null ? (int)timer.time : (int)Time.timeSinceLevelLoad); break;
            case StarCondType.STAR_TYPE_DIECOUNT: break;
            case StarCondType.STAR_TYPE_PASSTIME: iValue = (timer != null ? (int)timer.time : (int)Time.timeSinceLevelLoad); break;
            case StarCondType.STAR_TYPE_ENEMYDIE:
                if (manager == null)
                {
                    iValue = 0;
                }
                else
                {
                    iValue = manager.GetKilledTankNumOfType(stageStarInfo.astStarCond[i].iTargetType);
                }
                break;
            case StarCondType.STAR_TYPE_BREAKBUILD: break;
            default: break;
        }

        return ValueCompare(iValue, stageStarInfo.astStarCond[i].bOp, stageStarInfo.astStarCond[i].iTargetValue);
    }

    /// <summary>
    /// Only greater-than, equal and smaller-than are recognised; any other operator code makes the
    /// condition fail.
    /// </summary>
    bool ValueCompare(int iValue, byte bOp, int iTargetValue)
    {
        if (bOp == (int)StarCompOp.STAR_OP_BIGTHAN)
            return (iValue > iTargetValue);
        else if (bOp == (int)StarCompOp.STAR_OP_EQUAL)
            return (iValue == iTargetValue);
        else if (bOp == (int)StarCompOp.STAR_OP_SAMLLERTHAN)
            return (iValue < iTargetValue);
        else
            return false;
    }

    void WinStar(int iStageID, int i)
    {
        if (iStageID == 0)
            iStageID = m_iCurStageID;

        if (i < 0 || i >= 3)  return;
        // Bit i marks star i, so winning star 2 on a stage holding 0b001 gives 0b101.
        if (DicStars.ContainsKey(iStageID))
            DicStars[iStageID] |= (0x01 << (i & 0x1F));
        else
            DicStars.Add(iStageID, (0x01 << i));
    }

    void WinCurRoundStar(int i)
    {
        if (i < 0 || i >= 3) return;
        m_iCurRoundStar |= (0x01 << (i & 0x1F));
    }

    /// <summary>
    /// Returns the raw 3-bit mask, or 0 for a stage with no record.
    /// </summary>
    public int GetStarInStage(int iStageID)
    {
        if (iStageID == 0)
            iStageID = m_iCurStageID;

       int iStars = 0x00;
       if(DicStars.TryGetValue(iStageID, out iStars))
           return iStars;

       return 0x00;
    }

    /// <summary>
    /// False for an index outside 0 to 2 or a stage with no record.
    /// </summary>
    public bool IsStarGot(int iStageID, int i)
    {
        if (iStageID == 0)
            iStageID = m_iCurStageID;

        if (i < 0 || i >= 3 || DicStars.ContainsKey(iStageID) == false) return false;
        return (0x00 != (DicStars[iStageID] & (0x01 << i)));
    }

    public bool IsRoundStarGot(int i)
    {
        if (i < 0 || i >= 3) return false;
        return (0x00 != (m_iCurRoundStar & (0x01 << i)));
    }

    /// <summary>
    /// Counts the set bits among the three low ones: a mask of 0b110 gives 2.
    /// </summary>
    public int GetStarCountInStage(int iStageID)
    {
        if (iStageID == 0)
            iStageID = m_iCurStageID;

        if (DicStars.ContainsKey(iStageID) == false) return 0x00;
        int iCnt = 0x00;
        for (int i = 0; i < 3; ++i)
        {
            if ((DicStars[iStageID] & (0x01 << i)) != 0)
                ++iCnt;
        }
        return iCnt;
    }

    public string GetStarDesc(int iStageID, int i)
    {
        if (iStageID == 0)
            iStageID = m_iCurStageID;

        if (i < 0 || i >= 3) return string.Empty;
        ResPassStar stageStarInfo = CGameRoot.GetGameSystem<ResCtrlSystem>().resPassStar.GetRecord(iStageID);
        if (stageStarInfo == null) return string.Empty;
        // The description is stored as bytes and decoded as UTF-8.
        return Encoding.UTF8.GetString(stageStarInfo.astStarCond[i].szDesc);
    }

    /// <summary>
    /// True only when pass_star has a row for this stage.
    /// </summary>
    public bool IsStarConfig(int iStageID)
    {
        if (iStageID == 0)
            iStageID = m_iCurStageID;

        ResPassStar stageStarInfo = CGameRoot.GetGameSystem<ResCtrlSystem>().resPassStar.GetRecord(iStageID);
        if (stageStarInfo == null)
            return false;
        return true;
    }
}
