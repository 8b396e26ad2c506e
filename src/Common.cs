using System;
using System.Collections.Generic;
using System.Text;
using conf;
using cs;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The game's shared helpers: text of the fixed-size byte strings in tables and packets, times,
/// config lookups (hardcode, VIP, skills, buffs), grid directions, and extensions that tell what a
/// tank object is.
/// </summary>
public static class Common
{
    /// <summary>Damage that destroys anything it hits (below 2^31 even as a float, so that its
    /// negation still fits an int).</summary>
    public const int MaxValue = 999999999;

    // ---- text ----

    /// <summary>The UTF-8 text of a NUL-terminated byte string (a table or packet sz field).</summary>
    public static string UTF8ByteToString(byte[] bytes)
    {
        if (bytes == null)
        {
            return string.Empty;
        }
        int len = Array.IndexOf(bytes, (byte)0);
        if (len < 0)
        {
            len = bytes.Length;
        }
        return Encoding.UTF8.GetString(bytes, 0, len);
    }

    /// <summary>The text of a NUL-terminated byte string (names, paths and icons in the tables).</summary>
    public static string ByteToString(byte[] bytes)
    {
        return UTF8ByteToString(bytes);
    }

    /// <summary>The text of a NUL-terminated byte string that came from the server.</summary>
    public static string SvrByteToString(byte[] bytes)
    {
        return UTF8ByteToString(bytes);
    }

    /// <summary>A string as UTF-8 bytes with the terminating NUL, ready for an sz field.</summary>
    public static byte[] StringToUTF8Byte(string str)
    {
        byte[] text = Encoding.UTF8.GetBytes(str ?? string.Empty);
        byte[] bytes = new byte[text.Length + 1];
        Array.Copy(text, bytes, text.Length);
        return bytes;
    }

    /// <summary>A player name as shown on labels.</summary>
    public static string GetShowName(string name)
    {
        return name == null ? string.Empty : name.Trim();
    }

    /// <summary>Length of a name in characters.</summary>
    public static int GetStrLength(string str)
    {
        return str == null ? 0 : str.Length;
    }

    /// <summary>The first len characters of str (all of it when shorter).</summary>
    public static string GetSubString(string str, int len)
    {
        if (str == null)
        {
            return string.Empty;
        }
        return str.Length <= len ? str : str.Substring(0, len);
    }

    /// <summary>A count of seconds as hh:mm:ss.</summary>
    public static string FormatTime(int seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// Compares two dotted version strings part by part as numbers ("1.10" is above "1.9"); a
    /// missing or non-numeric part counts as 0. Returns -1, 0 or 1.
    /// </summary>
    public static int VersionCompare(string v1, string v2)
    {
        string[] a = (v1 ?? string.Empty).Trim().Split('.');
        string[] b = (v2 ?? string.Empty).Trim().Split('.');
        int n = Math.Max(a.Length, b.Length);
        for (int i = 0; i < n; i++)
        {
            int x = 0, y = 0;
            if (i < a.Length)
            {
                int.TryParse(a[i], out x);
            }
            if (i < b.Length)
            {
                int.TryParse(b[i], out y);
            }
            if (x != y)
            {
                return x < y ? -1 : 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The NGUI colour code for a requirement: green when have reaches need, red otherwise.
    /// </summary>
    public static string GetNumCompareColor(int need, int have)
    {
        return have >= need ? "[00FF00]" : "[FF0000]";
    }

    /// <summary>The label of a BASE_ATTR_TYPE code.</summary>
    public static string GetAttrNameByID(int attrId)
    {
        switch ((BASE_ATTR_TYPE)attrId)
        {
            case BASE_ATTR_TYPE.ATTR_TANK_MAXHP: return "生命";
            case BASE_ATTR_TYPE.ATTR_TANK_ATK: return "攻击";
            case BASE_ATTR_TYPE.ATTR_TANK_DEFEND: return "防御";
            case BASE_ATTR_TYPE.ATTR_TANK_MOVESPEED: return "移动速度";
            case BASE_ATTR_TYPE.ATTR_TANK_ATTACK_RATIO: return "攻击加成";
            case BASE_ATTR_TYPE.ATTR_TANK_DEFEND_RATIO: return "防御加成";
            case BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_RATIO: return "暴击";
            case BASE_ATTR_TYPE.ATTR_TANK_CRITICAL_DAMAGE_RATIO: return "暴击伤害";
            case BASE_ATTR_TYPE.ATTR_TANK_HIT_RATE: return "命中";
            case BASE_ATTR_TYPE.ATTR_TANK_EVADE_RATE: return "闪避";
            case BASE_ATTR_TYPE.ATTR_TANK_ANTICRITICAL_RATE: return "抗暴";
            case BASE_ATTR_TYPE.ATTR_AMMO_ATK_SPEED: return "攻击速度";
            case BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_RANGE: return "射程";
            case BASE_ATTR_TYPE.ATTR_TANK_MIN_DAMAGE_RATIO: return "最小伤害";
            case BASE_ATTR_TYPE.ATTR_TANK_MAX_DAMAGE_RATIO: return "最大伤害";
            case BASE_ATTR_TYPE.ATTR_TANK_ADDITION_ATTACK_RATIO: return "攻击提升";
            case BASE_ATTR_TYPE.ATTR_TANK_ADDITION_DEFEND_RATIO: return "防御提升";
            case BASE_ATTR_TYPE.ATTR_TANK_ADDITION_CRITICAL_RATIO: return "暴击提升";
            case BASE_ATTR_TYPE.ATTR_TANK_ADDITION_ANTICRITICAL_RATIO: return "抗暴提升";
            case BASE_ATTR_TYPE.ATTR_TANK_ADDITION_HIT_RATE_RATIO: return "命中提升";
            case BASE_ATTR_TYPE.ATTR_TANK_ADDITION_EVADE_RATE_RATIO: return "闪避提升";
            case BASE_ATTR_TYPE.ATTR_TANK_ICE_DAMAGE: return "冰伤害";
            case BASE_ATTR_TYPE.ATTR_TANK_FIRE_DAMAGE: return "火伤害";
            case BASE_ATTR_TYPE.ATTR_TANK_ELEC_DAMAGE: return "电伤害";
            case BASE_ATTR_TYPE.ATTR_TANK_POISON_DAMAGE: return "毒伤害";
            case BASE_ATTR_TYPE.ATTR_TANK_ICE_RESISTANT: return "冰抗性";
            case BASE_ATTR_TYPE.ATTR_TANK_FIRE_RESISTANT: return "火抗性";
            case BASE_ATTR_TYPE.ATTR_TANK_ELEC_RESISTANT: return "电抗性";
            case BASE_ATTR_TYPE.ATTR_TANK_POISON_RESISTANT: return "毒抗性";
            case BASE_ATTR_TYPE.ATTR_AMMO_SPEED: return "子弹速度";
            case BASE_ATTR_TYPE.ATTR_AMMO_SHOOT_CD: return "射击间隔";
            case BASE_ATTR_TYPE.ATTR_AMMO_DAMAGE_LEVEL: return "穿透等级";
            case BASE_ATTR_TYPE.ATTR_AMMO_ATTACK_RATIO: return "子弹攻击加成";
            case BASE_ATTR_TYPE.ATTR_AMMO_ANTIDEFEND_RATIO: return "破甲";
            case BASE_ATTR_TYPE.ATTR_TANK_SCORE_AWARD_RATIO: return "积分加成";
            case BASE_ATTR_TYPE.ATTR_TANK_TIME_ADD_RATIO: return "时间加成";
            case BASE_ATTR_TYPE.ATTR_ROLE_CUR_TILI: return "体力";
            case BASE_ATTR_TYPE.ATTR_ROLE_MAX_TILI: return "体力上限";
            case BASE_ATTR_TYPE.ATTR_ROLE_BP: return "战力";
            case BASE_ATTR_TYPE.ATTR_TANK_LEVEL: return "等级";
            case BASE_ATTR_TYPE.ATTR_TANK_CURHP: return "当前生命";
            case BASE_ATTR_TYPE.ATTR_TANK_BP: return "战力";
            case BASE_ATTR_TYPE.ATTR_XP: return "经验";
            case BASE_ATTR_TYPE.ATTR_RANK: return "军衔";
            case BASE_ATTR_TYPE.ATTR_VIP_LEVEL: return "VIP等级";
            default: return string.Empty;
        }
    }

    /// <summary>The icon of a price's currency (GOODS_MONEY_TYPE).</summary>
    public static string GetPriceSpriteByType(int moneyType)
    {
        switch ((GOODS_MONEY_TYPE)moneyType)
        {
            case GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD: return "GoldIcon";
            case GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND: return "DiamondIcon";
            default: return string.Empty;
        }
    }

    /// <summary>Shows the medal of ranks 1 to 3 on the sprite and hides it for other ranks.</summary>
    public static void GetRankTitleSprName(ref UISprite sprite, int rank)
    {
        if (sprite == null)
        {
            return;
        }
        bool medal = rank >= 1 && rank <= 3;
        if (medal)
        {
            sprite.spriteName = "Rank_" + rank;
        }
        sprite.gameObject.SetActive(medal);
    }

    // ---- time (seconds since 1970-01-01 local time, as CTimerSyncSystem counts them) ----

    public static DateTime ConvertIntDateTime(int timeStamp)
    {
        return UnixStart().AddSeconds(timeStamp);
    }

    /// <summary>The same for the 64-bit times some packets carry (mail creation time).</summary>
    public static DateTime ConvertIntDateTime(ulong timeStamp)
    {
        return UnixStart().AddSeconds(timeStamp);
    }

    public static int ConvertDateTimeInt(DateTime time)
    {
        return (int)(time - UnixStart()).TotalSeconds;
    }

    public static int GetCurrentUnixTimeStamp()
    {
        return ConvertDateTimeInt(DateTime.Now);
    }

    private static DateTime UnixStart()
    {
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
    }

    // ---- arrays ----

    public static int ArrayIndexOf<T>(T[] array, T value)
    {
        return array == null ? -1 : Array.IndexOf(array, value);
    }

    /// <summary>A copy of the array with the new length: extra slots are default, extra elements dropped.</summary>
    public static T[] ArrayResize<T>(T[] array, int length)
    {
        T[] result = new T[length];
        if (array != null)
        {
            Array.Copy(array, result, Math.Min(array.Length, length));
        }
        return result;
    }

    /// <summary>The elements of both arrays in one (a null array counts as empty).</summary>
    public static T[] ArrayJoin<T>(T[] first, T[] second)
    {
        int n1 = first == null ? 0 : first.Length;
        int n2 = second == null ? 0 : second.Length;
        T[] result = new T[n1 + n2];
        if (n1 > 0)
        {
            Array.Copy(first, 0, result, 0, n1);
        }
        if (n2 > 0)
        {
            Array.Copy(second, 0, result, n1, n2);
        }
        return result;
    }

    /// <summary>Adds values into total element by element, growing total when values is longer.</summary>
    public static void IntArrayAdd(ref int[] total, int[] values)
    {
        if (values == null)
        {
            return;
        }
        if (total == null || total.Length < values.Length)
        {
            total = ArrayResize(total, values.Length);
        }
        for (int i = 0; i < values.Length; i++)
        {
            total[i] += values[i];
        }
    }

    public static void Swap(int[] array, int i, int j)
    {
        int t = array[i];
        array[i] = array[j];
        array[j] = t;
    }

    /// <summary>The value sent to the server in place of a score: the value masked with the battle's factor.</summary>
    public static int EncryptInt(int value, int key)
    {
        return value ^ key;
    }

    // ---- config lookups ----

    /// <summary>Value[index] of the hardcode row id, or defaultValue when the row or the slot is missing.</summary>
    public static int GetHardCodeValue(int id, int index, int defaultValue = 0)
    {
        ResCtrlSystem res = ResCtrlSystem.instance;
        if (res == null || res.resHardCode == null)
        {
            return defaultValue;
        }
        SvrHardCodeOption option = res.resHardCode.GetRecord(id);
        if (option == null || option.Value == null || index < 0 || index >= option.Value.Length)
        {
            return defaultValue;
        }
        return option.Value[index];
    }

    /// <summary>How many times a day a player of this VIP level may buy stamina (0 without a VIP row).</summary>
    public static int GetBuyPowerMaxTimes(int vipLevel)
    {
        ResCtrlSystem res = ResCtrlSystem.instance;
        if (res == null || res.resVipDesc == null)
        {
            return 0;
        }
        ResVipDesc desc = res.resVipDesc.GetRecord(vipLevel);
        return desc == null ? 0 : desc.nBuyTiliTime;
    }

    /// <summary>
    /// A skill value at a level: level 1 is the base value; each further level adds growValue
    /// thousandths of the base (SKILL_GROW_SCALE) or growValue itself (SKILL_GROW_FIXVALUE).
    /// </summary>
    public static int GetGrowValueWithLevel(int level, int baseValue, byte growType, int growValue)
    {
        int steps = level > 1 ? level - 1 : 0;
        switch ((ResSkillLevelGrowType)growType)
        {
            case ResSkillLevelGrowType.SKILL_GROW_SCALE:
                return baseValue + (int)((long)baseValue * growValue * steps / 1000);
            case ResSkillLevelGrowType.SKILL_GROW_FIXVALUE:
                return baseValue + growValue * steps;
            default:
                return baseValue;
        }
    }

    /// <summary>
    /// A buff function's value at a buff level: iFuncValue at level 1, plus iFuncGrowValue per
    /// further level. (bFunGrowType says how the value is applied, not how it grows.)
    /// </summary>
    public static int GetGrowValueOnBuff(int level, ResBuffFunc func)
    {
        if (func == null)
        {
            return 0;
        }
        int steps = level > 1 ? level - 1 : 0;
        return func.iFuncValue + func.iFuncGrowValue * steps;
    }

    /// <summary>A skill's effect text at a level, its {0} filled with the skill's damage value at that level.</summary>
    public static string GetSkillFunDesc(int skillId, int level)
    {
        ResCtrlSystem res = ResCtrlSystem.instance;
        ResSkill skill = (res == null || res.resSkill == null) ? null : res.resSkill.GetRecord(skillId);
        if (skill == null)
        {
            return string.Empty;
        }
        int value = GetGrowValueWithLevel(level, skill.iDamageValue, skill.bDamageGrowType, skill.iDamageGrowValue);
        return string.Format(UTF8ByteToString(skill.szEffectDesc), value);
    }

    // ---- objects ----

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag);
    }

    /// <summary>The first object of that name anywhere under root (root itself excluded), or null.</summary>
    public static Transform FindSubObject(Transform root, string name)
    {
        if (root == null)
        {
            return null;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindSubObject(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>The state machine of that name on the object, or null.</summary>
    public static PlayMakerFSM GetFSM(GameObject go, string fsmName)
    {
        if (go == null)
        {
            return null;
        }
        PlayMakerFSM[] fsms = go.GetComponents<PlayMakerFSM>();
        for (int i = 0; i < fsms.Length; i++)
        {
            if (fsms[i].FsmName == fsmName)
            {
                return fsms[i];
            }
        }
        return null;
    }

    /// <summary>Makes a pooled effect's Destroyer send it back to its pool instead of destroying it.</summary>
    public static void ResetDestroyerForPool(Transform instance, SpawnPool pool)
    {
        if (instance == null)
        {
            return;
        }
        Destroyer destroyer = instance.GetComponent<Destroyer>();
        if (destroyer != null)
        {
            destroyer.ResetForPool(pool);
        }
    }

    /// <summary>Gives the tank the buff at that level, through its BuffOnTank (added if the
    /// tank has none yet, as a pick-up does).</summary>
    public static void AddBufferToGameObject(GameObject go, int buffId, int level)
    {
        if (go == null)
        {
            return;
        }
        BuffOnTank buffs = go.GetComponent<BuffOnTank>();
        if (buffs == null)
        {
            buffs = go.AddComponent<BuffOnTank>();
        }
        buffs.PickUpBuff(buffId, level);
    }

    public static void RemoveBufferFromGameObject(GameObject go, int buffId)
    {
        if (go == null)
        {
            return;
        }
        BuffOnTank buffs = go.GetComponent<BuffOnTank>();
        if (buffs != null)
        {
            buffs.ClearBuffByID(buffId);
        }
    }

    /// <summary>The player's own tank carries the "Player" tag.</summary>
    public static bool isPlayerTank(this GameObject go)
    {
        return go != null && go.CompareTag("Player");
    }

    /// <summary>A boss is a tank whose iTankType is 99 (TANK_TYPE_BOSS).</summary>
    public static bool IsBoss(this GameObject go)
    {
        if (go == null)
        {
            return false;
        }
        TankBase tank = go.GetComponent<TankBase>();
        return tank != null && tank.iTankType == (int)conf.TankType.TANK_TYPE_BOSS;
    }

    /// <summary>
    /// Where the bottom border may sit: bottomZ, or lower so that no tank (one unit from its centre
    /// to its edge) is cut off.
    /// </summary>
    public static float GetBottomTankPosZ(float bottomZ)
    {
        float z = bottomZ;
        string[] tags = { "Player", "Enemy" };
        for (int t = 0; t < tags.Length; t++)
        {
            GameObject[] tanks = FindGameObjectsWithTag(tags[t]);
            for (int i = 0; i < tanks.Length; i++)
            {
                float edge = tanks[i].transform.position.z - 1.0f;
                if (edge < z)
                {
                    z = edge;
                }
            }
        }
        return z;
    }

    /// <summary>Screen pixels to UI units (the UI root's pixel size adjustment; 1 without a UI root).</summary>
    public static float GetScreenScale()
    {
        if (UIRoot.list.Count == 0 || UIRoot.list[0] == null)
        {
            return 1.0f;
        }
        return UIRoot.list[0].pixelSizeAdjustment;
    }

    // ---- directions on the grid (up is +z, right is +x) ----

    /// <summary>The unit vector of a FaceDirection code; zero for no direction.</summary>
    public static Vector3 GetVectorByType(int faceDirection)
    {
        switch ((FaceDirection)faceDirection)
        {
            case FaceDirection.Up: return new Vector3(0, 0, 1);
            case FaceDirection.Down: return new Vector3(0, 0, -1);
            case FaceDirection.Left: return new Vector3(-1, 0, 0);
            case FaceDirection.Right: return new Vector3(1, 0, 0);
            default: return Vector3.zero;
        }
    }

    /// <summary>The facing of a vector by its larger axis (x on a tie); Invalid for a zero vector.</summary>
    public static FaceDirection ToFaceDirection(Vector3 dir)
    {
        if (dir.x == 0 && dir.z == 0)
        {
            return FaceDirection.Invalid;
        }
        if (Mathf.Abs(dir.x) >= Mathf.Abs(dir.z))
        {
            return dir.x > 0 ? FaceDirection.Right : FaceDirection.Left;
        }
        return dir.z > 0 ? FaceDirection.Up : FaceDirection.Down;
    }

    /// <summary>An animation clip name for a facing, with the short direction suffix: "walk_u".</summary>
    public static string GetShortAnimName(string name, Vector3 dir)
    {
        string suffix = DirectionName(ToFaceDirection(dir));
        return suffix.Length == 0 ? name : name + "_" + suffix.Substring(0, 1);
    }

    /// <summary>An animation clip name for a facing, with the full direction suffix: "walk_up".</summary>
    public static string GetLongAnimName(string name, Vector3 dir)
    {
        string suffix = DirectionName(ToFaceDirection(dir));
        return suffix.Length == 0 ? name : name + "_" + suffix;
    }

    private static string DirectionName(FaceDirection fd)
    {
        switch (fd)
        {
            case FaceDirection.Up: return "up";
            case FaceDirection.Down: return "down";
            case FaceDirection.Left: return "left";
            case FaceDirection.Right: return "right";
            default: return string.Empty;
        }
    }
}
