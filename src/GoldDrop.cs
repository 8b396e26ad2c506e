/*
 * Registers itself with LevelRoot. For each OnTankDie message about an enemy-tagged tank, it rolls
 * a dropProb percent chance to drop dropNum gold. DropGold loads the drop and pick effects at the
 * main camera's x and z on the y = 0 plane and adds the amount to the running _goldNum total.
 */
using UnityEngine;
using COMMON;


public class GoldDrop : MonoBehaviour {

	// Use this for initialization
    public int dropProb = 20;//drop probability
    public int dropNum = 10;//drop num

    int _goldNum = 0;


    void Awake()
    {
        LevelRoot.AddSystem<GoldDrop>(this);
    }
	void Start () 
    {
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
	}

    public void DropGold(int num)
    {
        Vector3 pos = Camera.main.transform.position;
        pos.y = 0;
        GameObject goDrop = COMMON.MapHelper.LoadResource("Effect/Drop/JB_drop", pos, null);
        GameObject goPick = COMMON.MapHelper.LoadResource("Effect/Drop/JB_pick", pos, null);
        _goldNum += num;
    }

    void TryDropGold(GameObject goTank)
    {
        // Random.Range(0, 100) yields 0 to 99, so a dropProb of 20 succeeds on 20 of the 100
        // values.
        if (Random.Range(0, 100) < dropProb)
        {
            DropGold(dropNum); 
        }
    }

    void OnTankDie(GameObject goTank)
    {
        //目前只针对敌方tank
        if (goTank.CompareTag("Enemy"))
        {
            TryDropGold(goTank);
        }
    }
}
