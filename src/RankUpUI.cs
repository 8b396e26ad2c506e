/*
 * Popup for the rank the player holds. Each time it is enabled, it reads the player's current rank
 * record and shows its name, icon and description. A click on the mask closes it through
 * GUIControl.
 */
using UnityEngine;

public class RankUpUI : MonoBehaviour
{
    public UILabel rankName;
    public UISprite rankIcon;
    public UILabel rankBonus;

    public GameObject mask;
    
    private void Awake()
    {
        UIEventListener.Get(mask).onClick = OnMaskClick;
    }
    
    private void OnEnable()
    {
        CPlayerSystem _playerSystem = CGameRoot.GetGameSystem<CPlayerSystem>();
        if (_playerSystem == null)
        {
            return;
        }
        
        int rank = _playerSystem.roleData.iRank;
        
        conf.ResRankDesc resRank = ResCtrlSystem.instance.resRank.GetRecord(rank);
        // An unknown rank leaves the labels showing whatever they last held.
        if (resRank == null)
        {
            return;
        }
        
        rankName.text = Common.UTF8ByteToString(resRank.szName);
        rankIcon.spriteName = Common.UTF8ByteToString(resRank.szIcon);
        rankBonus.text = Common.UTF8ByteToString(resRank.szDesc);
    }
    
    private void OnMaskClick(GameObject button)
    {
        GUIControl.instance.ShowGUI(GUIState.ARMYRANKUP, false);
    }
}
