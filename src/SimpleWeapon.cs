using UnityEngine;

public class ShootStrategy : MonoBehaviour
{
	[System.Serializable]
	public struct ShootStrategyItem
	{
		BaseWeaponUnit[] Guns;
		float Probability;
	}

	[Tooltip("给该策略起一个名字以示区分")]
	public string StrategyName;

	[Tooltip("多少秒循环执行一次")]
	public float Interval;

	[Tooltip("配置一组随机发射的策略")]
	public ShootStrategyItem[] Configuration;

	private float _timer;


	/// <summary>
	/// The timer only accumulates; no strategy is selected or fired here.
	/// </summary>
	void Update() 
	{
		_timer += Time.deltaTime;
	}


}

///// <summary>
///// NOTE THIS SCRIPT IS ALMOST DEPRECATED, *MUST BE* USED WITH BulletContoller
///// </summary>
public class SimpleHellWeapon : SimpleWeapon
{
    [Tooltip("对应的弹幕发射控制器")]
    public UbhShotCtrl BulletHellControl;

    protected virtual void Awake()
    {
        base.Awake();

        if (BulletHellControl == null)
        {
            BulletHellControl = GetComponent<UbhShotCtrl>();
        }

        // Bullets from the shot controller are created through CreateAmmo, so they get this
        // weapon's attributes.
        BulletHellControl._bulleteCreator = CreateAmmo;
    }

	public override void Attack()
    {

        if(weaponData == null)
        {
            Debug.LogError( "Error in SimpleWeapon Atatck, weapondata is null" );
            return;
        }
    
        if( BulletHellControl == null )
        {
            Debug.LogError( "Error in SimpleWeapon Atatck, hellCtrl is null" );
            return;
        }
     
        //因为我们新加的core功能，武器必须借助ShotCtrl的传递才能出现
        StartCoroutine(BulletHellControl.ShotCoroutine());
    }

    protected GameObject CreateAmmo(Vector3 pos, Quaternion rotation)
    {
        if( weaponMode == null )
        {
            return null;
        }

        // Unlike GetAmmo, no velocity is set here; the controller moves the bullet.
        GameObject objAmmo = weaponMode.CreateAmmo(pos, rotation, null);
        
        objAmmo.name = "Ammo_Boss_" + gameObject.name + ammoIndex;
        ammoIndex++;
        ShadowCaster castShadow = objAmmo.GetComponent<ShadowCaster>();
        if (castShadow != null)
        {
            Object.Destroy(castShadow);
        }
        
        Hit hit = objAmmo.GetComponentInChildren<Hit>();
        hit.isEnemy = isEnemy;
        hit.isLocalTankShoot = false;
        hit.owner = null;

        TankBase tankInfo = BaseInfo;
        if (tankInfo == null)
        {
            tankInfo = gameObject.GetComponent<TankBase>();
            for( Transform curTransform = transform.parent; tankInfo == null && curTransform != null; curTransform = curTransform.parent )
            {
                tankInfo = curTransform.GetComponent<TankBase>();
            }
        }
        if (tankInfo == null)
        {
            Debug.LogError("Boss没有配置好TankBase组件！");
        }
        else
        {
            hit.tankAttrRef = tankInfo.AttrList;
        }
        hit.ammoAttrRef = weaponMode.ammoAttr;

        return objAmmo;
    }
	
    public void ResetWeapon()
    {
    }
}
