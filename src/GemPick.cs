/*
 * Animates pooled gem pickups. On enable, a gem backs off a random short distance with iTween.
 * When that move finishes, it flies toward the on-screen score label, re-reading the label's world
 * point from the viewport each frame so that camera movement is followed. Once within one unit on
 * x and z, it plays a sound, feeds the score label to UITextScrollAnim outside the endless tower
 * and returns to its pool. DropGems is the entry point: it finds and prepares the score label,
 * spawns the gems from the EffectCache pool and fills in their target fields.
 */
using UnityEngine;
using PathologicalGames;
using COMMON;

/// <summary>
/// 捡宝石，后退后飞向计分区域，加分
/// </summary>
public class GemPick : MonoBehaviour {

	// Use this for initialization
    public float backRadius = 2f;
    public float backTime = 0.4f;
    public float flowSpeed = 7f;

    public Vector3 targetPos;//目标屏幕坐标
    public Vector3 targetViewPort;//目标计分区域
    public UILabel scoreLabel;//计分显示标签
    bool isHorizontalFlow = false;
    float flowCounter = 0f;
    float randMultiplier = 1f;
    bool isBackOver = false;

	void OnEnable () {
        isBackOver = false;
        // Each gem gets its own factor between 0.75 and 1.25 on its flight time, so gems dropped
        // together reach the score at different moments.
        randMultiplier = Random.Range(0.75f, 1.25f);
        Vector3 currPos = transform.position;
        // The axis with the larger gap to the target is chosen, and GetFlowDistance measures only
        // along that axis.
        isHorizontalFlow = Mathf.Abs(targetPos.x - currPos.x) > Mathf.Abs(targetPos.z - currPos.z);
        // Each axis moves away from the target by a random 0 to 1 fraction of backRadius. Example:
        // with the target to the right and ahead, the gem moves left and back by up to backRadius
        // on each axis.
        Vector3 randendPos =  ( (currPos.x < targetPos.x ? Vector3.left : Vector3.right) * Random.Range(0f, 1f) 
                              + (currPos.z < targetPos.z ? Vector3.back : Vector3.forward) * Random.Range(0f, 1f) ) * backRadius;
        iTween.MoveTo(gameObject, iTween.Hash(
                                "position", currPos + randendPos,
                                "time", backTime,
                                "onComplete", "OnBackOver"));
	}

    void Update()
    {
        if (isBackOver)
        {
            // flowCounter is the remaining flight time handed to MoveUpdate; it shrinks every
            // frame, so each call asks iTween to cover the rest in less time.
            flowCounter -= Time.deltaTime;

            // This local shadows the targetPos field. The field drives only the axis choice and
            // the flight distance, while this value follows the current camera.
            Vector3 targetPos = Camera.main.ViewportToWorldPoint(targetViewPort);
            // Arrival ignores y, so a gem counts as arrived once it is within one unit on both x
            // and z.
            if (Mathf.Abs(gameObject.transform.position.x - targetPos.x) <= 1f
                && Mathf.Abs(gameObject.transform.position.z - targetPos.z) <= 1f)
            {
                OnArrive();
                return;
            }
            iTween.MoveUpdate(gameObject, iTween.Hash(
                                "position", targetPos,
                                "time", flowCounter));
        }
    }

    void OnArrive()
    {
        AudioManager.instance.PlayEffectSoundByType(ClipType.GEMPICK, false);
        if (!PointsSystem.instance.IsInEndlessTower())
            UITextScrollAnim.Add(scoreLabel, 0, Random.Range(5, 11));
        // Gems spawned by DropGems are despawned to their pool, and any other instance is
        // destroyed.
        if (_comeFrom != null)
            _comeFrom.Despawn(transform);
        else
            Destroy(gameObject);
    }

    //背脱完成
    void OnBackOver()
    {
        // Example: a 14-unit gap on the chosen axis at flowSpeed 7 with a multiplier of 1.0 gives
        // a 2 s flight budget.
        flowCounter = GetFlowDistance() / flowSpeed * randMultiplier;
        isBackOver = true;
    }

    float GetFlowDistance()
    {
        if (isHorizontalFlow)
            return Mathf.Abs(targetPos.x - gameObject.transform.position.x);
        else
            return Mathf.Abs(targetPos.z - gameObject.transform.position.z);
    }

    private PathologicalGames.SpawnPool _comeFrom;
    public static void DropGems(Vector3 position, int num)
    {
        // The score label is found by path under the NGUI camera; if it was hidden, it is shown
        // and its text reset to 0.
        GameObject goNgui = GameObject.Find("UI Root/Camera");
        GameObject goScore = goNgui.transform.Find("Panel - Battle/BattleGUI/Anchor - Top Right/Score").gameObject;
        
        bool needResetCount = false;
        if (goScore != null && goScore.activeInHierarchy == false)
        {
            goScore.SetActive(true);
            needResetCount = true;
        }

        UILabel labScore = goScore.transform.FindChild("labScore").gameObject.GetComponent<UILabel>();
        if (needResetCount)
        {
            labScore.text = "0";
        }
        SpawnPool sp = null;
        // Without the EffectCache pool no gems spawn, although the score label may already have
        // been shown.
        bool bSucess = PoolManager.Pools.TryGetValue("EffectCache", out sp);
        if (!bSucess)
        {
            return;
        }
        
        //gui = Game Camera
        //world = Chase Camera
        //screen = Main Camera  <--EffectCache
        Vector3 scoreScreenPos = goNgui.camera.WorldToViewportPoint(labScore.transform.position);
        // The label's position crosses cameras through viewport space: the NGUI camera gives a
        // viewport point, which the main camera turns into a world point.
        Vector3 scoreWorldPos = Camera.main.ViewportToWorldPoint(scoreScreenPos);

        // Example: num 10 gives indices 0 to 4 green, 5 to 7 blue and 8 to 9 purple.
        for (int i = 0; i < num; i++)
        {
            string gemName = "Gem Green";
            if (i >= 8)
            {
                gemName = "Gem Purple";
            }
            else if (i >= 5)
            {
                gemName = "Gem Blue";
            }
            // The spawn point is offset at random by up to ±2 on y and on z.
            Transform trans = sp.Spawn(gemName, position + (Vector3.up * Random.Range(-1f, 1f) + Vector3.forward * Random.Range(-1f, 1f)) * 2, Quaternion.identity);
			if(trans == null)
			{
				// A failed spawn ends the loop, so fewer than num gems may appear.
				break;
			}
			GemPick gp = trans.GetComponent<GemPick>();
            gp.targetPos = scoreWorldPos;
            gp.scoreLabel = labScore;
            gp.targetViewPort = scoreScreenPos;
            gp._comeFrom = sp;
        }
    }
}
