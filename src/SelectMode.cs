/*
 * Cycles the player tank's weapon mode through the weapon table and shows the current name on the
 * "WeaponMode" label under "UI Root". Start copies each non-null weapon record into
 * WeaponControlTypes. Update waits for the player's tank, then syncs the index and label once.
 * OnSwitchWeaponMode, called from the UI, moves to the next entry with wrap-around. Entries with
 * ID 2000 or more are skipped by redirecting to index 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using conf;
using cs;
using GCGame.Table;


public class SelectMode : MonoBehaviour {

    TankAction ta;

    //用于转换的武器类型, 从武器表获取
    struct ControlType
    {
        //ID
        public int iID;
        //名称
        public string strName;
        //是否允许自由切换
        public bool bSwitch;
        public ControlType(int ID, string Name,  bool Switch)
        {
            iID = ID;
            strName = Name;
            bSwitch = Switch;

        }
    }

    /// <summary>
    /// Index into WeaponControlTypes; it is -1 when the tank's weapon ID is not in the list.
    /// </summary>
    int iCurWeaponIdx;  //!当前武器
    private List<ControlType> WeaponControlTypes = new List<ControlType>(); //!武器类型列表
    void Start()
    {
        //载入所有可以玩家装备的武器列表
        RecordTableData<ResWeapon> tableWeapon = CGameRoot.GetGameSystem<ResCtrlSystem>().resWeapon;
        int Size = tableWeapon.GetCount();
        for (int i = 0; i < Size; i++)
        {
            ResWeapon weapon = tableWeapon.GetRecordByIndex(i);
            if (weapon == null)
            {
                continue;
            }

            ControlType newtype;
            newtype.iID = weapon.iID;
            // Names are decoded from the record bytes as UTF-8, and every entry is marked
            // switchable.
            newtype.strName = Encoding.UTF8.GetString(weapon.szName);
            newtype.bSwitch = true;
            WeaponControlTypes.Add(newtype);

        }
    }

    void UpdateWeaponLabel()
    {
        GameObject oGameRoot = GameObject.Find("UI Root");
        if (oGameRoot == null || ta == null)
            return;
        Transform oWeaponLabel = Common.FindSubObject(oGameRoot.transform, "WeaponMode");
        if (oWeaponLabel != null)
        {
            oWeaponLabel.GetComponent<UILabel>().text = WeaponControlTypes[iCurWeaponIdx].strName;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Polls each frame until a TankAction is found; after that Update does nothing while ta is
        // non-null.
        if (ta == null)
        {
            if (PlayerTankCreate.instance != null)
            {
                GameObject oTank = PlayerTankCreate.instance.SelfTank;
                if (oTank == null)
                {
                    return;
                }
                ta = oTank.GetComponent<TankAction>();
                if (ta)
                {
                    iCurWeaponIdx = GetIdxByID(ta.weaponModeID); ;
                    UpdateWeaponLabel();
                }
            }
        }
    }

    //! UI点击调用, 切换武器
    public void OnSwitchWeaponMode()
    {     
        if (ta == null)
        {
            return;
        }

        int iWeapon = ta.weaponModeID;
        int iIdx = GetIdxByID(iWeapon);
        // The tank's current weapon is not in the list, so no switch happens.
        if (iIdx == -1)
        {
            return;
        }

        SwitchToNextWeapon(iIdx);
       

    }

    /// <summary>
    /// Linear search that returns the first index whose ID matches, or -1.
    /// </summary>
    int GetIdxByID(int iID)
    {

        for (int i = 0; i < WeaponControlTypes.Count; ++i)
        {
            if (WeaponControlTypes[i].iID == iID)
            {
                return i;
            }
        }
        return -1;
    }

    void SwitchToWeaponIdx(int iIdx)
    {
        // Out-of-range indexes and entries with bSwitch false leave the weapon unchanged.
        if (ta != null && iIdx >= 0 && iIdx < WeaponControlTypes.Count)
            {
            //武器工具
            if (WeaponControlTypes[iIdx].bSwitch)
            {
                int WeaponID = WeaponControlTypes[iIdx].iID;
                // With IDs [1001, 1002, 2001] at index 1, the next index is 2 (ID 2001). This
                // redirects to index 0, so 1001 becomes the weapon.
                if (WeaponID >= 2000) //!道具类型
                {
                    SwitchToWeaponIdx(0);
                    return;
                }
                iCurWeaponIdx = iIdx;
                ta.weaponModeID = WeaponControlTypes[iIdx].iID;
                UpdateWeaponLabel();
                
            }
        }

    }
    //! 切换武器
    /*!
      \iIdx 当前武器idx
     */
    void SwitchToNextWeapon(int iIdx)
    {
        // Wraps around: with three entries, index 2 goes to 0.
        if (iIdx == WeaponControlTypes.Count - 1)
        {
            //最后一个
            iIdx = 0;
        }
        else
        {
            iIdx++;
        }

        SwitchToWeaponIdx(iIdx);
    }

    
}
