/*
 * Shows how many enemy tanks are still alive on the label of its own object, reading the enemy
 * spawner singleton each frame.
 */
using UnityEngine;

//刷新显示坦克数量
public class ShowTankNum : MonoBehaviour 
{
    UILabel _label;
    EnemyTankCreate _tankCreate;
    int _tankNum = 0;

	void Awake () 
    {
        _label = this.gameObject.GetComponent<UILabel>();
	}

	void Update () 
    {
        //单例是在metor战中创建，这里延迟。
	    if (null == _tankCreate)
        {
            // Looked up each frame until the singleton exists, then kept.
            _tankCreate = EnemyTankCreate.instance;
            if (null == _tankCreate)
            {
                return;
            }
        }

        // The label is written only when the count changes: a total of 10 with 3 dead shows 7, and
        // a negative result shows 0.
        if (_tankNum != (_tankCreate.TotalEnemyNum - _tankCreate.DeadEnemyNum))
        {
            _tankNum = _tankCreate.TotalEnemyNum - _tankCreate.DeadEnemyNum;
            if (_tankNum < 0)
            {
                _tankNum = 0;
            }

            _label.text = _tankNum.ToString();
        }
	}
}
