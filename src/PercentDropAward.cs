/*
 * Drops gold bricks and buffs when a hit takes the health ratio across configured thresholds.
 * OnHurt rebuilds the health from before the hit using the damage and collects every PerDropList
 * entry crossed. It then spawns the summed gold and each buff around this object on a small grid
 * of offsets.
 */
using UnityEngine;
using System.Collections.Generic;

public class PercentDropAward : MonoBehaviour {

	public enum DropAwardType
	{
		Gold =0,
		Buff =1,
	}

	[System.Serializable]
	public class PercentDropInfo
	{
		public float					LifePer;
		public DropAwardType			AwardType;
		public int						Param1;
	}
	public List<PercentDropInfo>		PerDropList = new List<PercentDropInfo>();

	const float				GoldBrickSize =1.5f;

	public void			OnHurt(int iHurtVal)
	{
		Health health =gameObject.GetComponent<Health>();
		if(null ==health)
			return;
		int iNowHp =health.HP;
		int iMaxHp =health.MaxHP;
		if(iMaxHp ==0)
			return;
		int iPreHp =iNowHp +iHurtVal;
		float fNowRate =(float)iNowHp /(float)iMaxHp;
		float fPreRate =(float)iPreHp /(float)iMaxHp;

		int iDropGoldBrick =0;
		List<int> DropBuffs =new List<int>();
		for(int i=0;i<PerDropList.Count;i++)
		{
			PercentDropInfo info =PerDropList[i];
			// With MaxHP 100 and HP 60 after 30 damage, the ratio is 0.9 before and 0.6 now, so a
			// 0.75 entry fires and a 0.5 entry does not.
			if(fPreRate>info.LifePer && fNowRate<=info.LifePer)
			{
				if(info.AwardType ==DropAwardType.Gold)
				{
					iDropGoldBrick +=info.Param1;
				}
				else if(info.AwardType ==DropAwardType.Buff)
				{
					DropBuffs.Add(info.Param1);
				}
			}
		}
		OnDropGoldBrick (iDropGoldBrick);
		OnDropBuff (DropBuffs);
	}

	public void			OnDropGoldBrick(int num)
	{
		for(int i=0;i<num;i++)
		{
			Vector3 pos =GetDropPosition(i);
			BattleFieldControl.instance.CreateGoldBrick (transform.position +pos);
		}
	}

	public void			OnDropBuff(List<int>  buffList)
	{
		for(int i=0;i<buffList.Count;i++)
		{
			// Buffs count their indices from 0 as gold bricks do, so the first of each land at the
			// same offset; one DropAfterTankDied is reused and enabled only while dropping.
			Vector3 pos =GetDropPosition(i);
			DropAfterTankDied dropBuff =gameObject.GetComponent<DropAfterTankDied>();
			if(dropBuff ==null)
			{
				dropBuff =gameObject.AddComponent<DropAfterTankDied>();
			}
			if(dropBuff != null)
			{
				dropBuff.enabled =true;
				dropBuff.InitializeDrops(buffList[i]);
				dropBuff.DropBuffs(transform.position +pos);
				dropBuff.enabled =false;
			}
		}
	}

	// 0	1	2
	// 3	4	5
	// 6	7	8
	public Vector3			GetDropPosition(int index)
	{
		int w =index /3;
		int l =index %3;
		float deltaX =0f;
		float deltaZ =0f;
		if(l>0)
		{
			// Offsets alternate: column 1 gives -1.5 and column 2 gives +1.5 on x, rows do the
			// same on z, so index 4 lands at (-1.5, 0, -1.5).
			deltaX =(l %2 ==0)?(GoldBrickSize):(-GoldBrickSize);
		}
		if(w>0)
		{
			deltaZ =(w %2 ==0)?(GoldBrickSize):(-GoldBrickSize);
		}
		return new Vector3(deltaX, 0f, deltaZ);
	}
}
