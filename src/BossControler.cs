/*
 * On Start, loads the tank's attributes from the resource table by its resource id, listens for
 * OnTankDie, and writes its max life as UTF-8 text into the saved boss record. When this tank dies
 * it waits three seconds, notifies GameManager, broadcasts LateTankDie, then destroys itself.
 */
using UnityEngine;
using System.Text;

public class BossControler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        TankBase tankBase = GetComponent<TankBase>();
        if (tankBase)
        {
            int iTankResID = tankBase.iTankResID;
            ResCtrlSystem rcs = CGameRoot.GetGameSystem<ResCtrlSystem>();
            var recTank = rcs.resTank.GetRecord(iTankResID);
            if (recTank == null)
            {
                Debug.LogError("Error  in  boss controtler start, can't find boss id in res tank, boss id=" + iTankResID);
                // Returning here also skips registering the OnTankDie listener, so this object
                // never runs its death handling.
                return;
            }
            tankBase.InitTankAttrFromTable(recTank);

            Messenger.AddListener<GameObject>("OnTankDie", OnDie);

            var gameSafe = CGameRoot.GetGameSystem<CGameSafe>();

            // 初始化boss血量
            if (gameSafe != null)
            {
                var bossData = gameSafe.GetBoss();
                if (bossData != null)
                {
                    bossData.szEnemyTankHp = Encoding.UTF8.GetBytes(tankBase.iMaxLife.ToString());
                }
            }
        }
	}

    void OnDestroy()
    {
        Messenger.RemoveListener<GameObject>("OnTankDie", OnDie);
    }

    void OnDie(GameObject go)
    {
        // OnTankDie is broadcast for any dying tank, so only a match with this transform starts
        // the delayed handler, which is invoked by its name string.
        if (go.transform == transform)
        {
            Invoke("DieHandle", 3.0f);
        }
    }

    void DieHandle()
    {
        // 调用gamemanager的函数
        if (GameManager.instance)
        {
            // 先响应死亡事件
            GameManager.instance.OnTankDestroyed(gameObject);

            // 延迟通知
            Messenger.Broadcast<GameObject>("LateTankDie", gameObject);

        }

        Object.Destroy(gameObject);
    }
}
