/*
 * Runs a scripted tutorial during a battle, with one coroutine for each guide substep. Start
 * caches the UI camera, the guide system and the current stage ID, then subscribes to
 * tank-creation messages. When the player tank is created, Next asks the guide which substep of
 * the stage is current and starts a coroutine named after the stage and that substep. Each
 * coroutine highlights something, waits for a condition such as the player reaching a point, a
 * tile or target dying, or the dialog being continued, then calls TaskClear to advance the guide
 * substep. Many coroutines then call Next to chain the next one. Enemy-creation messages choose
 * the _targetTank that later substeps freeze, point at and wait on.
 */
using UnityEngine;
using System.Collections;

public class GuideInBattle : MonoBehaviour
{
	void Start()
	{
		// The UI camera transform is the root for every FindChild lookup of guide buttons and the
		// space that Scene2UILocal converts into.
		_uiCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI).transform;
		_targetTank = null;
		_enemyCounter = 0;
		_guide = CGameRoot.GetGameSystem<GuideSystem>();
		// The stage ID controls which enemy becomes the target in OnEnemyShown and sets the
		// coroutine-name prefix built in Next.
		_stage = PointsSystem.instance.CurPassConfig.iID;
		Messenger.AddListener<GameObject>("CreateEnemyTank", OnEnemyShown);
		Messenger.AddListener<GameObject>("CreatePlayerTank", OnPlayerShown);
	}

	public void OnDestroy()
	{
		// TaskClear hides the talk and the highlight and also advances the guide's substep.
		TaskClear();
	}

	void OnEnemyShown(GameObject tank)
	{
		if (null == tank)
		{
			return;
		}
		// Stage 2010101 targets the first enemy created and stage 2010105 targets the seventh.
		// Stage 2010102 targets any enemy whose DropAfterTankDied can drop, so a later such enemy
		// replaces an earlier one.
		if (2010101 == _stage)
		{
			_enemyCounter++;
			if (1 == _enemyCounter)
			{
				_targetTank = tank;
			}
		}
		else if (2010102 == _stage)
		{
			DropAfterTankDied dropItem = tank.GetComponent<DropAfterTankDied>();
			if (null != dropItem && dropItem.CanDrop)
			{
				_targetTank = tank;
			}
		}
		else if (2010105 == _stage)
		{
			_enemyCounter++;
			if (7 == _enemyCounter)
			{
				_targetTank = tank;
			}
		}
	}

	void OnPlayerShown(GameObject tank)
	{
		// Stages above 2010106 get no guide. For the others, each player tank creation starts the
		// coroutine for the current substep.
		if (_stage > 2010106)
		{
			return;
		}
		Next();
	}

	IEnumerator Stage1_1()
	{
		// The player must drive to within squared distance 2.5 of this world point, which is about
		// 1.58 units.
		Vector3 targetPos = new Vector3(0, 0, -3);
		// 显示箭头
		Transform btn = _uiCamera.FindChild(_guide.CurrentTask.uiName);
		if (null != btn)
		{
			StickBtnMove js = btn.GetComponent<StickBtnMove>();
			Vector3 center = js.FixStickPos;
			_guide.CircleGuide(false, true, center, btn.parent);
			// The tip box sits 70 units right of and 170 units up from the stick centre, in the
			// button parent's local space.
			center += new Vector3(70f, 170f, 0f);
			_guide.GuideTipBox(_guide.CurrentTask.tip, center, btn.parent);
			_guide.MaskBattleField(targetPos, 0.5f, true, true);
		}
		TankAction ta = null;
		PlayerTankCreate ptc = null;
		// Waits one frame at a time until the player tank exists, then checks its distance every
		// 0.1s. If the tank has no TankAction, the coroutine ends without TaskClear and the
		// substep stays where it is.
		while (true)
		{
			if (null == ptc)
			{
				ptc = PlayerTankCreate.instance;
				if ((null == ptc) || (null == ptc.SelfTank))
				{
					ptc = null;
					yield return null;
					continue;
				}
			}
			if (null == ta)
			{
				ta = ptc.SelfTank.GetComponent<TankAction>();
				if (null == ta)
				{
					yield break;
				}
			}
			if ((ta.transform.position - targetPos).sqrMagnitude <= 2.5f)
			{
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		// The substep advances here, before WaitFuckingSister reads _guide.CurrentTask.tip.
		TaskClear();
		// 第一阶段结束
		yield return StartCoroutine(WaitFuckingSister(false));
	}

	IEnumerator Stage1_3()
	{
		// 显示箭头
		Transform btn = _uiCamera.FindChild(_guide.CurrentTask.uiName);
		if (null != btn)
		{
			Vector3 center = btn.localPosition;
			_guide.CircleGuide(false, false, center, btn.parent);
			center += new Vector3(0f, 150f, 0f);
			_guide.GuideTipBox(_guide.CurrentTask.tip, center, _uiCamera);
		}
		// 降下悬崖吧
		GameObject goTile = GameObject.Find("AllMapItems/MapItems2/D_02_12_09");
		if (null != goTile)
		{
			MapTileHealth mth = goTile.GetComponent<MapTileHealth>();
			if (null != mth)
			{
				_guide.MaskBattleField(goTile.transform.position + new Vector3(0f, 0f, 1f), 0.5f, true);
				// Checks the tile's health every 0.2s. If the tile or its MapTileHealth is not
				// found, the coroutine goes straight to TaskClear.
				while (true)
				{
					if (mth.Died)
					{
						break;
					}
					yield return new WaitForSeconds(0.2f);
				}
			}
		}
		TaskClear();
		// 底部悬崖已出现
		yield return StartCoroutine(Stage1_4());
	}

	IEnumerator Stage1_4()
	{
		// 检查敌人
		yield return StartCoroutine(TankShownTip(_guide.CurrentTask.tip, 0.5f));
	}

	IEnumerator Stage1_5()
	{
		// 消灭敌人
		yield return StartCoroutine(WaitTargetTankDie());
	}

	IEnumerator Stage1_6()
	{
		// 漂亮
		yield return StartCoroutine(WaitFuckingSister(false));
	}

	IEnumerator Stage1_7()
	{
		// Wait 1s to avoid key press and release too fast
		yield return new WaitForSeconds(1f);
		// 显示箭头
		Transform btn = _uiCamera.FindChild(_guide.CurrentTask.uiName);
		if (null != btn)
		{
			Vector3 center = btn.localPosition;
			_guide.CircleGuide(false, false, center, btn.parent);
			center += new Vector3(0f, 200f, 0f);
			_guide.GuideTipBox(_guide.CurrentTask.tip, center, btn.parent);
		}
		// 自动开启火力全开
		yield return new WaitForSeconds(1f);
		Transform shoot = _uiCamera.FindChild("Panel - Battle/BattleGUI/Anchor - Bottom Right/Fire UI");
		if (null != shoot)
		{
			ShootControl sc = shoot.GetComponent<ShootControl>();
			// Waits one frame at a time until auto shoot is switched on. TaskClear runs only when
			// the Fire UI was found.
			while (!sc.AutoShoot)
			{
				yield return null;
			}
			TaskClear();
		}
	}

	IEnumerator Stage2_1()
	{
		// 检查敌人
		yield return StartCoroutine(TankShownTip(_guide.CurrentTask.tip));
	}

	IEnumerator Stage2_2()
	{
		// 消灭敌人
		yield return StartCoroutine(WaitTargetTankDie());
	}

	IEnumerator Stage2_3()
	{
		if (null == BattleFieldControl.DROP_ROOT)
		{
			// Without a drop root there is nothing to point at, so the fight is finished for the
			// current task's stage.
			_guide.FinishFight(_guide.CurrentTask.stage);
			yield break;
		}
		Transform drop = null;
		while (true)
		{
			// Find buff
			for (int i = 0; i < BattleFieldControl.DROP_ROOT.childCount; ++i)
			{
				Transform child = BattleFieldControl.DROP_ROOT.GetChild(i);
				if (-1 != child.name.IndexOf("buff") || -1 != child.name.IndexOf("Buff"))
				{
					drop = child;
					break;
				}
			}
			if (null == drop)
			{
				yield return new WaitForSeconds(0.1f);
				continue;
			}
			break;
		}
		// 指点获得自己的道具
		_guide.MaskBattleField(drop.position, 0.9f, true);
		Vector3 pos = drop.position;
		// The height is set to 0 before projecting, so the tip is placed at ground level.
		pos.y = 0;
		pos = Scene2UILocal(pos);
		_guide.GuideTipBox(_guide.CurrentTask.tip, pos, _uiCamera, true);
		while (true)
		{
			// Ends when the drop object is destroyed or the drop root has no children left.
			if ((null == drop)
				|| (0 == BattleFieldControl.DROP_ROOT.childCount))
			{
				drop = null;
				TaskClear();
				yield break;
			}
			yield return null;
		}
	}

	IEnumerator Stage3_1()
	{
		// 再摧毁对面的基地
		GameObject home = GameObject.Find(_guide.CurrentTask.uiName);
		yield return new WaitForSeconds(1);
		_guide.MaskBattleField(home.transform.position, 0.9f, true);
		// 下一阶段提示
		yield return StartCoroutine(WaitFuckingSister(false));
	}

	IEnumerator Stage3_2()
	{
		// 找到机关的开关了
		GameObject box = GameObject.Find(_guide.CurrentTask.uiName);
		yield return new WaitForSeconds(1.5f);
		_guide.MaskBattleField(box.transform.position, 0.9f, true);
		// This dialog does not use _continue and no Next follows, so OnContinue only clears and
		// advances the task.
		_guide.GuideGirlTalk(_guide.CurrentTask.tip, true, OnContinue);
	}

	IEnumerator Stage4_1()
	{
		// 然后我们就去把碉堡给干掉吧
		GameObject home = GameObject.Find(_guide.CurrentTask.uiName);
		yield return new WaitForSeconds(1);
		_guide.MaskBattleField(home.transform.position, 0.9f, true);
		// 下一阶段提示
		_guide.GuideGirlTalk(_guide.CurrentTask.tip, true, OnContinue);
	}

	IEnumerator Stage5_1()
	{
		yield return StartCoroutine(TankShownTip(_guide.CurrentTask.tip, 1));
	}

	IEnumerator Stage5_2()
	{
		// Re-enables the target's motor, which TankShownTip froze during Stage5_1.
		if (null != _targetTank)
		{
			TankMotor monster = _targetTank.GetComponent<TankMotor>();
			if (null != monster)
			{
				monster.enabled = true;
			}
		}
		yield break;
	}

	IEnumerator Stage6_1()
	{
		// 那么的重要的船怎么可以被那玩意打掉
		GameObject home = GameObject.Find(_guide.CurrentTask.uiName);
		yield return new WaitForSeconds(2);
		_guide.MaskBattleField(home.transform.position, 0.9f, true);
		yield return StartCoroutine(WaitFuckingSister(false));
	}

	IEnumerator Stage6_2()
	{
		yield return new WaitForSeconds(2.5f);
		Vector3 targetPos = new Vector3(9.5f, 0, -1);
		// 显示箭头
		Transform btn = _uiCamera.FindChild(_guide.CurrentTask.uiName);
		if (null != btn)
		{
			_guide.MaskBattleField(targetPos, 0.5f, true);
			Vector3 uiPos = Scene2UILocal(targetPos);
			uiPos += new Vector3(0f, 100f, 0f);
			_guide.GuideTipBox(_guide.CurrentTask.tip, uiPos, _uiCamera);
		}
		TankAction ta = null;
		PlayerTankCreate ptc = null;
		while (true)
		{
			if (null == ptc)
			{
				ptc = PlayerTankCreate.instance;
				if ((null == ptc) || (null == ptc.SelfTank))
				{
					ptc = null;
					yield return null;
					continue;
				}
			}
			if (null == ta)
			{
				ta = ptc.SelfTank.GetComponent<TankAction>();
				if (null == ta)
				{
					yield break;
				}
			}
			if ((ta.transform.position - targetPos).sqrMagnitude <= 2.5f)
			{
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		TaskClear();
	}

	IEnumerator TankShownTip(string tip, float wait = 0)
	{
		// Waits one frame at a time for OnEnemyShown to set a target. After the optional delay, it
		// freezes the target's motor, masks its position and shows a pausing dialog.
		while (null == _targetTank)
		{
			yield return null;
		}
		Health h = _targetTank.GetComponent<Health>();
		TankMotor tm = _targetTank.GetComponent<TankMotor>();
		if ((null == h) || (null == tm))
		{
			yield break;
		}
		if (wait > 0)
		{
			yield return new WaitForSeconds(wait);
		}
		tm.enabled = false;
		_guide.MaskBattleField(_targetTank.transform.position, 0.6f, true);
		yield return StartCoroutine(WaitFuckingSister(true));
	}

	IEnumerator WaitFuckingSister(bool pause)
	{
		// 显示小姐姐解说
		pause = true;
		// _continue is reset before the dialog appears. The OnContinue callback sets it, and the
		// loop then calls Next to start the following substep's coroutine.
		_continue = false;
		_guide.GuideGirlTalk(_guide.CurrentTask.tip, pause, OnContinue);
		while (!_continue)
		{
			yield return null;
		}
		Next();
	}

	IEnumerator WaitTargetTankDie()
	{
		TankMotor tm = _targetTank.GetComponent<TankMotor>();
		Health h = _targetTank.GetComponent<Health>();
		// The motor is re-enabled only if the target is still alive. The mask then follows the
		// tank every frame until it dies, after which the target and the task are cleared and Next
		// runs.
		if ((!h.Died) && (null != tm))
		{
			tm.enabled = true;
		}
		_guide.MaskBattleField(_targetTank.transform.position, 0.8f, true);
		while (true)
		{
			if (h.Died)
			{
				_targetTank = null;
				TaskClear();
				break;
			}
			_guide.RefreshBattleMaskPosition(_targetTank.transform.position);
			yield return null;
		}
		Next();
	}

	void Next()
	{
		// A negative substep means there is nothing to run. For example, _stage 2010101 with sub 4
		// gives "Stage1_5". The string must match a coroutine method name exactly.
		int sub = _guide.QuerySubStepByStage(_stage);
		if (sub >= 0)
		{
			string methodName = string.Format("Stage{0}_{1}", _stage - 2010100, sub + 1);
			StartCoroutine(methodName);
		}
	}

	void OnContinue()
	{
		// The task is cleared before the flag is set, so the waiting loop resumes with the substep
		// already advanced.
		TaskClear();
		_continue = true;
	}

	Vector3 Scene2UILocal(Vector3 pos)
	{
		// Converts a world point to a screen point with the main camera, then to UI camera world
		// space, then to the UI camera's local space, which matches the parent passed to
		// GuideTipBox.
		pos = Camera.main.WorldToScreenPoint(pos);
		pos = _uiCamera.camera.ScreenToWorldPoint(pos);
		pos = _uiCamera.transform.InverseTransformPoint(pos);
		return pos;
	}

	void TaskClear()
	{
		_guide.HideTalk();
		_guide.HideHilight();
		_guide.NextSubStep();
	}

	Transform _uiCamera;
	GameObject _targetTank;
	/// <summary>
	/// Counts enemies created, but only in stages 2010101 and 2010105.
	/// </summary>
	int _enemyCounter;
	GuideSystem _guide;
	int _stage;
	/// <summary>
	/// Set by OnContinue and polled each frame by WaitFuckingSister.
	/// </summary>
	bool _continue;
}
