/*
 * Ties a story boss to its HP bar and to the boss record kept by CGameSafe. With WaitStoryFinish
 * set, setup waits for the "CreatePlayerTank" message, then activates the boss and unsubscribes;
 * otherwise setup runs in Start. On the "OnTankDie" message for this boss it stores the kill
 * count, the kill time and the ammo count read from the boss object.
 */
using UnityEngine;
using System.Text;

namespace BossStage
{
	public class StoryBossManager : MonoBehaviour 
	{
		public Transform BossHPBar;
		public Transform boss;
		[Tooltip("用于勾选【故事剧情中出现的boss，需要等剧情结束才显现】，比如Step3中的boss")]
		public bool WaitStoryFinish;
		
		Boss bossSafe;
		// Use this for initialization
		void Start () 
		{
			if (WaitStoryFinish)
			{
				Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerCreated);
			}
			else
			{
				InitializeBoss();
			}
		} 

		void InitializeBoss()
		{
			Messenger.AddListener<GameObject>("OnTankDie", OnBossDie);
			Messenger.AddListener<GameObject>("CreateEnemyTank", OnEnemyTankCreate);

			if(boss != null)
				ShowBossHP (boss);
			
			CGameSafe gameSate = CGameRoot.GetGameSystem<CGameSafe>();
			if( gameSate != null )
			{
				bossSafe = gameSate.GetBoss();
				if( bossSafe != null )
				{
					bossSafe.Reset();
					// The record is cleared and set to one boss before any kill is counted.
					bossSafe.iBossCount = 1;
				}
			}
		}
		
		void ShowBossHP(Transform boss)
		{
			if (BossHPBar != null && boss != null)
			{
				BossMultiHPSimple ws = BossHPBar.GetComponent<BossMultiHPSimple>();
				if (ws != null)
				{
					ws.boss = boss.gameObject;
					NGUITools.SetActive (BossHPBar.gameObject, true);
				}
			}
		}
	
		void OnBossDie(GameObject go)
		{
			// "OnTankDie" arrives for every tank, so only the message whose object is this boss is
			// recorded.
			if (go != null && boss != null && go == boss.gameObject && bossSafe != null)
			{
				//记录boss的被击次数
				bossSafe.iBossKillCount++;
				// Milliseconds since level load, stored as UTF-8 text: 12.5 s becomes "12500".
				bossSafe.szBossKillTime = Encoding.UTF8.GetBytes((Time.timeSinceLevelLoad * 1000.0f).ToString());
				
				int ammoCount = WeaponMode.GetAmmoCountFromObj(go);
				bossSafe.szEnemyBossAttackCount1 = Common.StringToUTF8Byte(ammoCount.ToString());
				bossSafe.iEnemyBossAttackCount = ammoCount;
			}
		}
		
		void OnEnemyTankCreate(GameObject go)
		{
		}

		void OnPlayerCreated(GameObject player)
		{
			if (boss != null)
			{
				NGUITools.SetActive(boss.gameObject, true);
			}

			InitializeBoss();
			Messenger.RemoveListener<GameObject>("CreatePlayerTank", OnPlayerCreated);
		}
	}
}	
