/*
 * Every fifth frame, when mType is Distance, sets this tank's weapon by distance to the player's
 * own tank: beyond Param1 it uses WeaponId1, otherwise WeaponId2.
 */
using UnityEngine;

public class SwitchWeapon : MonoBehaviour
{
	public int WeaponId1;
	public int WeaponId2;
	public enum SwitchWeaponType
	{
		None,
		Distance,
	};
	
	public int mType;
	public int Param1;

	void Update()
	{
		if(Time.frameCount % 5 != 0)
		{
			return;
		}
		
		if(mType == (int)SwitchWeaponType.Distance)
		{
			GameObject selfplayer = PlayerTankCreate.instance.SelfTank;
			if(selfplayer == null)
			{
				return;
			}
			
			float distance = Vector3.Distance(this.transform.position, selfplayer.transform.position);
			
			TankAction ta = this.gameObject.GetComponent<TankAction>();

			if(ta != null)
			{
				ta.weaponModeID = distance > Param1 ? WeaponId1 : WeaponId2;
			}
		}
	}
}
