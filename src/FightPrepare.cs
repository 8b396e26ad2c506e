/*
 * Pre-battle screen for the endless tower. It opens the endless shop whenever shown, toggles the
 * highlight effect, and StartFight requests entering the mode.
 */
using UnityEngine;

public class FightPrepare : MonoBehaviour {

    [HideInInspector]
    public GameObject boardGO;

    public GameObject BlingEff;

    [Tooltip("无尽商店ID")]
    public int EndlessShopID = 7;

    void Start()
    {
        boardGO.GetComponent<EndlessShopUI>().OnOpenShop(EndlessShopID);
    }

    void OnEnable()
    {
        BlingEff.SetActive(true);
        // On the first activation, OnEnable runs before Start, so the shop opens twice.
        boardGO.GetComponent<EndlessShopUI>().OnOpenShop(EndlessShopID);
    }

    void OnDisable()
    {
        BlingEff.SetActive(false);
    }

    //接着开启无尽之塔
    public void StartFight()
    {
        PointsSystem.instance.SendEnterStageMsgByModeMapID(1, conf.ResPlayMode.ENDLESS_TOWER_MODE, 0);
    }
}
