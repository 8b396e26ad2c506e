/*
 * Rolls which buffs a tank will drop when it is given a loot id, marks the tank with a floating UI
 * tip when any were rolled, and on that tank's own death hands each rolled id to the level's
 * BuffManager. InitializeDrops fills _iDropBuff and _iDropBuffCount; the "OnTankDie" message
 * subscribed in OnEnable triggers DropBuffs; OnDisable clears the rolls and destroys the tip, so
 * the next enable starts empty.
 */
using UnityEngine;
using cs;
using conf;

/// <summary>
/// 坦克掉落buff
/// </summary>
public class DropAfterTankDied : MonoBehaviour {
    /// <summary>
    /// 最大掉落数量
    /// </summary>
    private const int MAX_DROP = 4;
    //效果 
    [Tooltip("有buff掉落的标记特效")]
    public GameObject PrefabTipEffect;
    private GameObject _effectInstance;
	
	/// <summary>
	/// Rolled buff ids; only the first _iDropBuffCount are dropped.
	/// </summary>
	private int[] _iDropBuff = new int[MAX_DROP];
    //掉落数量 
    private int _iDropBuffCount = 0;
    //_bm负责buff的运行和属性的产生获得 
    private BuffManager _bm ;

    void OnEnable()
    {
        Messenger.AddListener<GameObject>("OnTankDie", OnTankDie);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<GameObject>("OnTankDie", OnTankDie);
		for(int i=0; i<MAX_DROP; i++){
			_iDropBuff[i] = 0;
		}
		_iDropBuffCount = 0;
		
		if(_effectInstance!=null){
			Destroy(_effectInstance);
			_effectInstance = null;
		}
    }

	/// <summary>
	/// 是否能掉落方法 
	/// </summary>
	public bool CanDrop{
		get{return _iDropBuffCount>0;}
		private set{}
	}

    /// <summary>
    /// Caches the BuffManager; false when the level has none, and then DropBuffs drops nothing.
    /// </summary>
    private bool Init()
    {
        if (_bm == null)
        {
            _bm = LevelRoot.GetSystem<BuffManager>();
        }
        return _bm != null;
    }

    /// <summary>
    /// 通过掉落id 获得该会掉落的数据 用该数据决定会产生哪些buff掉落
    /// </summary>
    /// <param name="iDropId"></param>
    public void InitializeDrops(int iDropId)
    {
        ResCtrlSystem rcs = CGameRoot.GetGameSystem<ResCtrlSystem>();

        ResLootSolution resLootSolution = rcs.resLootSolution.GetRecord(iDropId);
        //不掉落数据  
        if (resLootSolution == null)
        {
            return;
        }

        //buff种类数量 1-8 循环有次数判断 之后置00 
        int iTypeNum = resLootSolution.astLootProbArray.GetLength(0);
        // A loot record without entries drops nothing.
        if (iTypeNum == 0)
        {
            return;
        }
        int iRandomNum = 0;

		//掉落类型 1单选buff
        if (resLootSolution.bLootType == 1)
        {
            //判断是否掉落
            iRandomNum = UnityEngine.Random.Range(1, 1000);
			
			//掉落buff
            if (iRandomNum < resLootSolution.iExecuteProb)
            {
                //typeNum 8  array   10 20 30 40 50 60 70 80
                //rand    40--80     iRand->  > 40--80
                //权重               
                int prodTypeNum = 0;
                // Cumulative bounds over entries with positive weight: typeProb[k] is the sum of
                // the first k such weights with typeProb[0] = 0, and typeIndex[k] is the array
                // position of the k-th one.
                int totalProb = 0;
                int[] typeProb = new int[iTypeNum + 1];
                int[] typeIndex = new int[iTypeNum + 1];
				//计算出总数值用于随机 并将权重分散
                for (int i = 0; i < iTypeNum; i++)
                {
                    if (resLootSolution.astLootProbArray[i].iProb > 0)
                    {
                        totalProb += resLootSolution.astLootProbArray[i].iProb;
                        prodTypeNum++;
                        typeProb[prodTypeNum] = totalProb;
                        typeIndex[prodTypeNum] = i;
                    }
                }
                //array 相加为random结果 分段 
                typeProb[iTypeNum] = 99999999;
                // When every entry has a positive weight, the sentinel above overwrites the last
                // bound and widens the final bucket; with no positive weight nothing drops.
                if (prodTypeNum <= 0 || totalProb == 0)
                {
                    //异常处理
                    return;
                }
                // The count is set to 1 before the search, and the id stays 1 unless a bucket
                // matches.
                _iDropBuff[0] = 1;
                _iDropBuffCount = 1;
                // Random.Range(int, int) excludes its upper bound, so the roll runs 0 to totalProb
                // - 2. With weights 10, 20 and 30 the bounds are 0, 10, 30 and 60, and a roll of
                // 15 falls in bucket 1, picking typeIndex[2], the second weighted entry.
                iRandomNum = UnityEngine.Random.Range(0, totalProb - 1);
                //随机出的随机数和total对比获得哪种buff id
                for (int i = 0; i < prodTypeNum; i++)
                {
                    if (iRandomNum >= typeProb[i] && iRandomNum < typeProb[i + 1])
                    {
                        // Bucket i is indexed over the positive weight entries, so typeIndex maps
                        // it back to its entry in astLootProbArray.
                        _iDropBuff[0] = resLootSolution.astLootProbArray[typeIndex[i + 1]].iBuffId;
                        break;
                    }
                }

            }
        }
		//计算出多个buff
        else if (resLootSolution.bLootType == 2)
        {
            //判断是否掉落
            iRandomNum = UnityEngine.Random.Range(1, 1000);
            // Range(1, 1000) returns 1 to 999, so iExecuteProb is out of 1000: a value of 300
            // drops when the roll is below 300.
            if (iRandomNum < resLootSolution.iExecuteProb)
            {
                // Each entry is rolled on its own against its per-thousand weight; the loop stops
                // at the first entry without a positive buff id or once MAX_DROP ids are taken.
                for (int i = 0; i < iTypeNum; i++)
                {
                    if (resLootSolution.astLootProbArray[i].iBuffId <= 0)
                    {
                        break;
                    }
                    iRandomNum = UnityEngine.Random.Range(1, 1000);
                    if (iRandomNum < resLootSolution.astLootProbArray[i].iProb)
                    {
                        _iDropBuff[_iDropBuffCount++] = resLootSolution.astLootProbArray[i].iBuffId;
						//若数量达到设置的4个则停止
                        if (_iDropBuffCount >= MAX_DROP)
                        {
                            break;
                        }
                    }
                }
            }
        }
		//掉落的buff>0则抓到在tank身上
		if(_iDropBuff[0]>0){
			_effectInstance = CreateBuffFlag(transform);
		}
    }
	
	// The tank's own death drops what InitializeDrops rolled.
	void OnTankDie(GameObject goTank){
		// Every tank's death is broadcast; only this tank's own death drops its buffs.
		if(goTank == gameObject){
			DropBuffs(transform.position);
		}
	}
	
	public void DropBuffs(Vector3 tankPos){
		GameObject player = PlayerTankCreate.instance.SelfTank;
		// Without a player tank nothing drops.
		if(player == null)
			return;
		
		bool bEndlessMode = PointsSystem.instance.IsInEndlessTower();//是否处于无尽模式
		
        if (Init())
        {
            for (int i = 0; i < _iDropBuffCount; i++)
            {
                if (bEndlessMode)
                {
                    // Endless mode drops near the dead tank, spread by GetPosOffset; other modes
                    // put every drop at the player's position.
                    _bm.DropBuffAfterTankDie(_iDropBuff[i], tankPos+GetPosOffset(i));//小范围无尽掉落
                }
                else
                {
                    _bm.DropBuffAfterTankDie(_iDropBuff[i], player.transform.position);
                }

            }
        }
    }
	
	/// <summary>
	/// 若掉落多个buff物品得调整一下位置 |，所以做一些单直的偏移
	/// </summary>
	/// <returns>The pos offset.</returns>
	/// <param name="index">Index.</param>
	Vector3 GetPosOffset(int index){
		// Spreads drops along z in alternating steps: index 0 gets 0, 1 gets +1, 2 gets -1, 3 gets
		// +2.
		if(index > 0){
			int a = index % 2;
			int b = (index+1)/2;
			float v = a==0?-b:b;

			return new Vector3(0,0, v);
			//项目改变 因为地图变横了 摇杆是横的 buff掉落物在世界坐标中横的。改为按照y轴偏移
		}
		return Vector3.zero;
	}
	
	private GameObject CreateBuffFlag( Transform tank){
		if(PrefabTipEffect == null)
			return null;
        // The tip becomes an NGUI child of the UI-layer camera and follows the tank with a small
        // upward offset.
        UICamera UICamera_3D = UICamera.FindCameraForLayer( (int)GameObjectLayer.UI );
        GameObject go = NGUITools.AddChild(UICamera_3D.gameObject, PrefabTipEffect);
		if(go != null){
			go.name = "Buff tip";
			FollowBattleFieldOnUI follow = go.GetComponent<FollowBattleFieldOnUI>();
			if(follow == null){
				follow = go.AddComponent<FollowBattleFieldOnUI>();
			}
			follow.Target = tank;
			follow.Offset = new Vector3(0, 0.15f, 0);
		}
		return go;
	}
}
