/*
 * Runs a boss built from child tank parts that hide, arm, flash, show damage and die as a unit.
 * Start lowers the boss by 3 units, hides the right map border, subscribes to the global tank hurt
 * and die messages and starts HurtFlashCo. Update counts StartAttack down once, then raises the
 * boss back, aims its direct-child WeaponUnits at the player's tank and shows the border again.
 * OnShot and OnPartDestroyed share _flashingCounter with HurtFlashCo, and feed the hit counters
 * and WeaponCount that decide which damage sprites appear and when the death sequence runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossTask1010309 : MonoBehaviour 
{
    [Tooltip("手臂爆炸特效")]
    public GameObject PrefabArmExplode;
    [Tooltip("死亡爆炸特效") ]
    public GameObject PrefabDieExplode;
    [Tooltip("出生多久后开始攻击玩家") ]
    public float StartAttack = 3.8f;
    [Tooltip("一共有多少个可打爆的部件") ]
    public int WeaponCount;
    [Tooltip("被打爆之后多少秒才消失掉") ]
    public float DestroyDelay = 1.2f;
    [Tooltip("受伤后闪烁的颜色") ]
    public Color HurtColor;
    /// <summary>
    /// Indexes 0 to 3 are switched on by UpdateDamage and 5 and 6 by OnPartDestroyed, so the array
    /// needs at least seven entries by the time those run.
    /// </summary>
    public GameObject[] Damages;
    private GameObject boder;
    /// <summary>
    /// Remaining flash steps per part: an even value paints the part white, an odd value paints it
    /// HurtColor, and HurtFlashCo lowers it by one per pass until it reaches -1.
    /// </summary>
    private Dictionary<GameObject, int> _flashingCounter;

    /// <summary>
    /// Hits attributed to each side by part name; UpdateDamage turns them into damage sprites.
    /// </summary>
    private int _leftHitCounter = 0;
    private int _rightHitCounter = 0;

    void Start()
    {
        boder = GameObject.Find("MapBorder");
        // The right border stays hidden until InitWeapon succeeds.
        boder.transform.FindChild("Right").gameObject.SetActive(false);

        Messenger.AddListener<GameObject>("OnTankHurt", OnShot);
        Messenger.AddListener<GameObject>("OnTankDie", OnPartDestroyed);
        _flashingCounter = new Dictionary<GameObject, int>();
        StartCoroutine(HurtFlashCo());

        _leftHitCounter = _rightHitCounter = 0;

        // Lowered by 3 units here; Update adds the same 3 back once the attack delay ends.
        Vector3 pos = transform.position;
        pos.y -= 3;
        transform.position = pos;

        // Loads prefab attributes for every TankBase on this object and all its children.
        TankBase[] tanks = GetComponentsInChildren<TankBase>();
        foreach (var tank in tanks)
        {
            tank.InitTankAttrFromPrefab();
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<GameObject>("OnTankHurt", OnShot);
        Messenger.RemoveListener<GameObject>("OnTankDie", OnPartDestroyed);
    }

    void Update()
    {
        // With the default 3.8, the block below runs on the first frame after about 3.8 seconds.
        StartAttack -= Time.deltaTime;
        if (StartAttack <= 0)
        {
            Vector3 pos = transform.position;
            pos.y += 3;
            transform.position = pos;
            InitWeapon();
            // Setting infinity keeps the countdown from reaching zero again; the InitWeapon result
            // is not checked, so the raise happens only once even if arming fails.
            StartAttack = float.PositiveInfinity;
        }
    }

    private bool InitWeapon()
    {
        // With no player tank, nothing is armed and the right border stays hidden.
        GameObject player = PlayerTankCreate.instance.SelfTank;
        if (player == null)
        {
            return false;
        }

        // Only direct children are checked; weapons nested deeper are not armed.
        foreach (Transform child in transform)
        {
            WeaponUnit weapon = child.GetComponent<WeaponUnit>();
            if (weapon != null)
            {
                weapon.target = player;
                weapon.enabled = true;
            }
        }

        boder.transform.FindChild("Right").gameObject.SetActive(true);
        return true;
    }

    void OnFire(GameObject go)
    {
        if (!_flashingCounter.ContainsKey(go))
        {
            // Six steps give seven colour passes, 6 through 0, that is white, hurt, white, hurt,
            // white, hurt, white, ending on white.
            _flashingCounter[go] = 3 * 2;
        }
        else
        {
            _flashingCounter[go] = _flashingCounter[go] + 3 * 2;
        }
    }

    void OnShot(GameObject go)
    {
        // The message is sent for any tank, so only direct children of this boss are handled.
        if (go.transform.parent != transform)
        {
            return;
        }

        if (!_flashingCounter.ContainsKey(go))
        {
            _flashingCounter[go] = 3 * 2;
        }
        else
        {
            // A part whose counter has already run down to -1 gets 5 here, so a new hit starts on
            // HurtColor; a part still flashing gets its remaining steps extended by six.
            _flashingCounter[go] += 3 * 2;
        }

        // Matching is by substring of the name; a part with neither word, such as "Front Gun",
        // counts as a hit on both sides.
        if (go.name.IndexOf("Left") != -1)
        {
            _leftHitCounter++;
        }
        else if (go.name.IndexOf("Right") != -1)
        {
            _rightHitCounter++;
        }
        else
        {
            _leftHitCounter++;
            _rightHitCounter++;
        }

        UpdateDamage();
    }

    void OnPartDestroyed(GameObject part)
    {
        // Same direct-child filter as OnShot, since the die message covers every tank.
        if (part.transform.parent != transform)
        {
            return;
        }
        WeaponCount--;
        // Dropping the entry stops HurtFlashCo from recolouring a destroyed part.
        if (_flashingCounter.ContainsKey(part))
        {
            _flashingCounter.Remove(part);
        }

        WeaponUnit weapon = part.GetComponent<WeaponUnit>();
        if (weapon != null)
        {
            weapon.enabled = false;
        }

        //武器全部被销毁
        if (WeaponCount <= 0)
        {
            // Death: movement stops, the explosion and sound play, then HideAll runs after
            // DestroyDelay and GameOver after 3 seconds, so with the default 1.2 the sprites
            // vanish before the boss is removed.
            RandomMoveOnLine moveComponent = GetComponent<RandomMoveOnLine>();
            if (moveComponent != null)
            {
                moveComponent.enabled = false;
            }

            if (PrefabDieExplode != null)
            {
                //播放临死爆炸
                Vector3 pos = transform.TransformPoint(new Vector3(-2.5f, 0, 0));
                GameObject explode = Instantiate(PrefabDieExplode, pos, Quaternion.identity) as GameObject;
                explode.transform.parent = transform;
            }
            //播放音效
            audio.Play();

            //延迟一段时间后消失
            Invoke("HideAll", DestroyDelay);
            //胜利
            Invoke("GameOver", 3);
        }
        else
        {
            // Each lost part slows the boss by 0.1, so three lost parts lower moveSpeed by 0.3.
            RandomMoveOnLine moveComponent = GetComponent<RandomMoveOnLine>();
            if (moveComponent != null)
            {
                moveComponent.moveSpeed -= 0.1f;
            }

            if (part.name == "Arm Left" || part.name == "Arm Right")
            {
                if (PrefabArmExplode != null)
                {
                    // Each arm has its own local offset for its explosion.
                    Vector3 offset = part.name == "Arm Left" ? new Vector3(1, 0, -2) : new Vector3(-6.2f, 0, -2);
                    GameObject explosion = Instantiate(PrefabArmExplode, transform.TransformPoint(offset), Quaternion.identity) as GameObject;
                    explosion.transform.parent = transform;
                }
            }

            // Only these two part names reveal an extra damage sprite when destroyed.
            if (part.name == "Arm Right")
            {
                NGUITools.SetActive(Damages[5], true);
            }
            else if (part.name == "Front Gun")
            {
                NGUITools.SetActive(Damages[6], true);
            }
        }
    }

    /// <summary>
    /// Runs for the boss's whole life: while parts remain it steps the flash counters, afterwards
    /// it fades every sprite toward transparent HurtColor.
    /// </summary>
    IEnumerator HurtFlashCo()
    {
        float alpha = 1;
        while (true)
        {
            if (WeaponCount > 0)
            {
                bool needFlashing = false;
                // Iterates over a copy of the keys so that writing counts back into the dictionary
                // does not disturb the enumeration.
                List<GameObject> buffer = new List<GameObject>(_flashingCounter.Keys);
                int count = 0;
                foreach (var item in buffer)
                {
                    // Destroyed parts compare equal to null in Unity and are skipped, though their
                    // entries stay in the dictionary.
                    if (item == null)
                    {
                        continue;
                    }

                    count = _flashingCounter[item];
                    if (count >= 0)
                    {
                        SpriteRenderer[] images = item.GetComponentsInChildren<SpriteRenderer>();
                        foreach (SpriteRenderer sr in images)
                        {
                            sr.color = count % 2 == 0 ? Color.white : HurtColor;
                            needFlashing = true;
                        }
                        _flashingCounter[item] = count - 1;
                    }                    
                }
                // Flashing passes are spaced 0.1 seconds apart; with nothing to flash the loop
                // checks again next frame.
                if (needFlashing)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    yield return null;
                }
            }
            else
            {
                // Alpha drops inside the renderer loop, so the fade per frame grows with the
                // number of renderers and each renderer gets a slightly lower alpha than the
                // previous one.
                SpriteRenderer[] images = GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer sr in images)
                {
                    alpha -= Time.deltaTime * 0.01f;
                    alpha = Mathf.Max(0, alpha);
                    sr.color = new Color(HurtColor.r, HurtColor.g, HurtColor.b, alpha);
                }
                yield return null;
            }
        }
    }

    void UpdateDamage()
    {
        // Thresholds: two left hits show Damages[0], four right hits show Damages[2] or else two
        // show Damages[1], eight in total show Damages[3]; nothing here hides them again. Three
        // hits on "Front Gun" give 3 and 3, showing Damages[0] and Damages[1].
        if (_leftHitCounter >= 2)
        {
            NGUITools.SetActive(Damages[0], true);
        }

        if (_rightHitCounter >= 4)
        {
            NGUITools.SetActive(Damages[2], true);
        }
        else if (_rightHitCounter >= 2)
        {
            NGUITools.SetActive(Damages[1], true);
        }

        if (_leftHitCounter + _rightHitCounter >= 8)
        {
            NGUITools.SetActive(Damages[3], true);
        }
    }

    void HideAll()
    {
        // Hides every sprite under the boss and plays the main camera's animation if it has one.
        SpriteRenderer[] images = GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer sr in images)
        {
            sr.enabled = false;
        }

        //振动镜头
        if (Camera.main.animation != null)
        {
            Camera.main.animation.Play();
        }
    }

    void GameOver()
    {
        // Reports a win to GameManager when one is found, and destroys the boss in either case.
        GameObject go = GameObject.Find("GameManager");
        if (go != null)
        {
            var gameManager = go.GetComponent<GameManager>();
            gameManager.GameOver(true);
        }
        Destroy(gameObject);
    }
}
