/*
 * Opens the one-vs-N ticket purchase dialog, creating it on first use. Instance first looks for a
 * scene object named "BuySteel". If none exists, it instantiates the prefab under the UI-layer
 * camera and names it so it can be found again. If there is no UI camera, Instance stays null and
 * opening does nothing.
 */
using cs;
using UnityEngine;
using System;

public class BuySteelDialog
{
    private BuySteelDialog() { }

    #region 全页面单例

    private static GameObject instance = null;
    public static GameObject Instance
    {
        get
        {
            // Unity's overloaded bool test also treats a destroyed object as missing, so a
            // destroyed dialog is looked up or rebuilt.
            if (!instance)
            {
                const string BuySteelDialogName = "BuySteel";
                instance = GameObject.Find(BuySteelDialogName);
                if (instance == null)
                {

                    GameObject tips = null;
                    Camera tipCamera = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
                    if (tipCamera != null)
                    {
                        tips = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/GUI/PVE/Panel - BuySteel")) as GameObject;
                        tips.transform.parent = tipCamera.transform;
                        tips.transform.localPosition = Vector3.zero;
                        tips.transform.localScale = Vector3.one;
                        // The fixed name lets GameObject.Find locate this copy later instead of
                        // creating a duplicate.
                        tips.name = BuySteelDialogName;
                    }
                    instance = tips;
                }
            }
            return instance;
        }
    }

    #endregion

    public static void OpenBuySteelDialog()
    {
        if (Instance)
        {
            // The object is activated before OnInitDialog runs, so the dialog can hide itself
            // again on bad data.
            Instance.SetActive(true);
            BuySteel compnew = Instance.GetComponent<BuySteel>();
            if (compnew != null)
            {
                compnew.OnInitDialog();
            }
        }
    }
}
