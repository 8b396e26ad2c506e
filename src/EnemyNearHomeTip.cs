/*
 * Plain class driven by its owner, which calls Start once and then Update every frame. On every
 * fifth frame, on maps with at least twice the camera's orthographic size in rows, it hides all
 * arrow tips. It then shows one tip for each enemy near home along z, provided the enemy and home
 * both pass PosLowerMainCameraViewHeight. Tips are pooled: inactive ones are reused, and new ones
 * load under the UI camera's "FloatBarPanel". Each tip is placed at the enemy's x on the bottom
 * edge of the main camera's view, then mapped to UI space.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyNearHomeTip
{
    private UICamera m_UICamera = null;
    private Transform m_FloatPanel = null;
    /// <summary>
    /// Pool entries are never removed, only toggled; the pool grows to the largest number of tips
    /// shown at once.
    /// </summary>
    private List<GameObject> m_ArrowTipObjList = new List<GameObject>();
    /// <summary>
    /// Compared against the absolute z difference between an enemy and home, in world units.
    /// </summary>
    public int NearHomeTipsDistance = 5;

    public EnemyNearHomeTip()
    {
    }

    public void Start()
    {
        UICamera navCamera = UICamera.FindCameraForLayer((int)GameObjectLayer.UI);
        if (navCamera != null)
        {
            m_UICamera = navCamera;
            m_FloatPanel = navCamera.transform.FindChild("FloatBarPanel");
        }
    }

    public void Update()
    {
        // Only one frame in five is checked; tips keep their last state in between.
        if (Time.frameCount % 5 != 0)
        {
            return;
        }

        CheckEnemyNearHome();
    }

    private void CheckEnemyNearHome()
    {
        COMMON.GRIDPOS MapSize = COMMON.MapHelper.GetMapSize();
        float visionRange = Camera.main.orthographicSize;

        // For example, orthographicSize 8 needs at least 16 rows. Smaller maps return before
        // hiding, so any tips shown earlier stay visible.
        if (MapSize.Row < 2 * visionRange)
        {
            return;
        }

        // Hidden before the null checks, so when any check fails no tips remain.
        HideAllArrowTipObject();

        if (MapData.Instance == null || MapData.Instance.Home == null || EnemyTankCreate.instance == null)
        {
            return;
        }
        GameObject homeObj = MapData.Instance.Home.gameObject;
        if (homeObj == null)
        {
            return;
        }
        Vector3 homePos = homeObj.transform.position;
        if (!COMMON.MapHelper.PosLowerMainCameraViewHeight(homePos))
        {
            return;
        }

        GameObject[] enemies = EnemyTankCreate.instance.Enemies;
        if (enemies == null)
        {
            return;
        }

        GameObject enemyObj = null;
        for (int i = 0; i < enemies.Length; i++)
        {
            enemyObj = enemies[i];
            if (enemyObj == null)
            {
                continue;
            }
            Vector3 enemyPos = enemyObj.transform.position;
            if (!COMMON.MapHelper.PosLowerMainCameraViewHeight(enemyPos))
            {
                continue;
            }
            if (Mathf.Abs(enemyPos.z - homePos.z) <= NearHomeTipsDistance)
            {
                ShowNearHomeArrowTips(enemyPos);
            }
        }
    }

    private void ShowNearHomeArrowTips(Vector3 pos)
    {
        GameObject tipObj = GetAvailableArrowTipObject();
        if (tipObj != null)
        {
            tipObj.SetActive(true);
                        tipObj.transform.localScale = (Vector3.one);
            tipObj.transform.position =  ConvertArrowTipCoordinate(pos);
        }
    }

    private GameObject GetAvailableArrowTipObject()
    {
        for (int i = 0; i < m_ArrowTipObjList.Count; i++)
        {
            if (!m_ArrowTipObjList[i].activeSelf)
            {
                return m_ArrowTipObjList[i];
            }
        }
        GameObject tipObj = COMMON.MapHelper.LoadResource("Prefabs/GUI/EnemyArrowTip", Vector3.zero, m_FloatPanel);
        m_ArrowTipObjList.Add(tipObj);
        return tipObj;
    }

    private void HideAllArrowTipObject()
    {
        for (int i = 0; i < m_ArrowTipObjList.Count; i++)
        {
            m_ArrowTipObjList[i].SetActive(false);
        }
    }

    private Vector3 ConvertArrowTipCoordinate(Vector3 pos)
    {
        if (m_UICamera == null)
        {
            // Without a UI camera, tips are drawn at the origin.
            return Vector3.zero;
        }
        float offsetZ = Camera.main.orthographicSize;
        // Replaces z with the bottom edge of the main view (camera z 20 and size 8 give 12), so
        // the tip sits at the enemy's x on that edge. The screen point is then unprojected by the
        // UI camera and flattened to z 0.
        pos.z = Camera.main.transform.position.z - offsetZ;
        pos = Camera.main.WorldToScreenPoint(pos);
        pos = m_UICamera.camera.ScreenToWorldPoint(pos);
        pos.z = 0f;
        return pos;
    }
}
