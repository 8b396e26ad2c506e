/*
 * Spawns a group of enemies from a team config when the component starts. Start first fills
 * teamPosList with grid offsets for the formation and then CreateTeamTank reads that list, so the
 * two calls must stay in this order. Formation type 1 lays out a rectangle whose column and row
 * signs depend on chInitDir, and type 2 builds two diagonal arms out from the origin. Boss,
 * helicopter, missile vehicle and bounty tank types skip the list and are passed to a broadcast or
 * to EndlessBossManager. Any other type gets one tank per offset, each with a TeamAIStrategy.
 */
using System;
using System.Collections.Generic;
using conf;
using UnityEngine;

public class EnemyTeam : MonoBehaviour
{
    //the enemy team config
    public ResEnemyTeam teamConfig;

    //the team enemy id of start.
    public int teamBaseKey;

    //the team id.
    public int iID;
	
	/// <summary>
	/// Offsets are in grid units and are scaled by 2 when tanks are placed; an unknown team type or
	/// direction leaves the list empty, so no regular tanks spawn.
	/// </summary>
	private List<Vector3> teamPosList = new List<Vector3>();

    // Use this for initialization
    void Start()
    {
        GeneratePosList();
        CreateTeamTank();
	}
	
	void GeneratePosList()
	{
		// Overwrites the inspector value with the config id each time positions are generated.
		iID = teamConfig.iID;
		int iTeamType = teamConfig.chTeamType;
        int iTeamRow = teamConfig.chTeamRow;
		int iTeamCol = teamConfig.chTeamCol;
		int iInitDir = teamConfig.chInitDir;
		
		// Clearing first keeps a repeated call from appending a second formation.
		teamPosList.Clear();
		
		//朝前
		if (1 == iTeamType)
		{
			// Direction 0 fills columns toward +x and rows toward -z; with 2 columns and 3 rows
			// this gives six offsets, x in {0,1} by z in {0,-1,-2}.
			if (0 == iInitDir)
			{
				for (int col = 0; col < iTeamCol; col++)
				{
					for (int row = 0; row > -iTeamRow; row--)
					{
						teamPosList.Add( new Vector3(col, 0, row) );
					}
				}
			}
			else if (1 == iInitDir)
			{
				// Direction 1 mirrors the columns toward -x while the rows still run toward -z.
				for (int col = 0; col > -iTeamCol; col--)
				{
					for (int row = 0; row > -iTeamRow; row--)
					{
						teamPosList.Add( new Vector3(col, 0, row) );
					}
				}
			}
			else if (2 == iInitDir)
			{
				// Direction 2 produces exactly the same offsets as direction 0.
				for (int col = 0; col < iTeamCol; col++)
				{
					for (int row = 0; row > -iTeamRow; row--)
					{
						teamPosList.Add( new Vector3(col, 0, row) );
					}
				}
			}
			else if (3 == iInitDir || -1 == iInitDir)
			{
				// Direction 3 or -1 runs the rows toward +z instead of -z.
				for (int col = 0; col < iTeamCol; col++)
				{
					for (int row = 0; row < iTeamRow; row++)
					{
						teamPosList.Add( new Vector3(col, 0, row) );
					}
				}
			}
		}
		//菱形
		else if (2 == iTeamType)
		{
			// The origin always comes first and the loop starts at 1, so iTeamRow counts the
			// origin; iTeamRow 3 gives 1 + 2*2 = 5 offsets, and 1 or less gives only the origin.
			Vector3 firstV3 = new Vector3(0, 0, 0);
			teamPosList.Add(firstV3);
			
			if (0 == iInitDir)
			{
				for (int rei = 1; rei < iTeamRow; rei++)
				{
					// Direction 0 puts both arms on +x, spreading to +z and -z.
					teamPosList.Add( new Vector3(rei, 0, rei) );
					teamPosList.Add( new Vector3(rei, 0, -rei) );
				}
			}
			else if (1 == iInitDir)
			{
				for (int rei = 1; rei < iTeamRow; rei++)
				{
					teamPosList.Add( new Vector3(-rei, 0, rei) );
					teamPosList.Add( new Vector3(-rei, 0, -rei) );
				}
			}
			else if (2 == iInitDir)
			{
				for (int rei = 1; rei < iTeamRow; rei++)
				{
					teamPosList.Add( new Vector3(-rei, 0, -rei) );
					teamPosList.Add( new Vector3(rei, 0, -rei) );
				}
			}
			else if (3 == iInitDir || -1 == iInitDir)
			{
				for (int rei = 1; rei < iTeamRow; rei++)
				{
					teamPosList.Add( new Vector3(-rei, 0, rei) );
					teamPosList.Add( new Vector3(rei, 0, rei) );
				}
			}
		}
	}

    /// <summary>
    /// 角色成体是通过代码产生.
    /// </summary>
    private void CreateTeamTank()
    {      
        ResCtrlSystem rcs = CGameRoot.GetGameSystem<ResCtrlSystem>();
        // A tank id with no record returns before anything spawns.
        ResTank record = rcs.resTank.GetRecord(teamConfig.iTankID);
        if (record == null)
            return;
        // A boss uses none of the formation offsets and is announced at this object's position
        // through the messenger.
        if (record.iType == (int)TankType.TANK_TYPE_BOSS)
        {
            // 无尽模式boss出生
            Messenger.Broadcast<COMMON.EndlessBossBorn>("EndlessBossBorn",
                new COMMON.EndlessBossBorn(record, transform.position));
        }
        else if (record.iType == (int)TankType.TANK_TYPE_HELICOPTER)
        {
            // Elite types are dropped silently when no EndlessBossManager instance exists.
            if (EndlessBossManager.instance != null)
                EndlessBossManager.instance.OnEliteNPCBorn(record, transform.position, teamConfig);
        }
        else if (record.iType == (int)TankType.TANK_TYPE_MISSLE_VEHICLE)
        {
            if (EndlessBossManager.instance != null)
                EndlessBossManager.instance.OnEliteNPCBorn(record, transform.position, teamConfig);
        }
        else if (record.iType == (int)TankType.TANK_TYPE_BOUNTY)
        {
            if (EndlessBossManager.instance != null)
                EndlessBossManager.instance.OnEliteNPCBorn(record, transform.position, teamConfig);
        }
        else
        {
            TeamEnemyCreate teamEnemyCreate = new TeamEnemyCreate();
            GameObject enemyGO = null;

            for (int i = 0; i < teamPosList.Count; i++)
            {
                // Offsets are doubled into world units, so offset (1,0,-2) lands at +(2,0,-4);
                // each member gets the key teamBaseKey + i.
                enemyGO = teamEnemyCreate.CreateEnemyTank(teamConfig.iTankID,
                    transform.position + teamPosList[i] * 2,
                    teamBaseKey + i, this.transform);

                if (enemyGO != null)
                {
                    TeamAIStrategy teamAIStrategy = enemyGO.GetComponent<TeamAIStrategy>();
                    if ( teamAIStrategy == null)
                    {
                        teamAIStrategy = enemyGO.AddComponent<TeamAIStrategy>();
                    }
	
					// A lone tank gets the SINGLE AI type and any larger formation gets
					// SIMPLELINE.
					if (1 == teamPosList.Count)
					{
						teamAIStrategy.SetTeamAIType(TeamAIType.SINGLE);
					}
					else
					{
						teamAIStrategy.SetTeamAIType(TeamAIType.SIMPLELINE);
					}
					
                    teamAIStrategy.SetTeamAIMoveDir(teamConfig.chInitDir);
                    
                    teamAIStrategy.SetLockDistance(teamConfig.iLockDistance);
                }
            }
        }
    }

    #region messenge
    void OnPartHurt(GameObject go, float damage)
    {
    }
    #endregion
}
