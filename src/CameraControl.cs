using UnityEngine;
using COMMON;

/// <summary>
/// On the main camera of a normal stage: on maps larger than one screen (30 by 20) the camera
/// follows the player's tank on x and z, kept so that its view stays on the map. The end-of-battle
/// zoom switches it off.
/// </summary>
public class CameraControl : MonoBehaviour
{
    private const int ScreenCols = 30;
    private const int ScreenRows = 20;

    void LateUpdate()
    {
        GRIDPOS mapSize = MapHelper.GetMapSize();
        if (mapSize.Col <= ScreenCols && mapSize.Row <= ScreenRows)
        {
            return;
        }
        if (PlayerTankCreate.instance == null)
        {
            return;
        }
        GameObject player = PlayerTankCreate.instance.SelfTank;
        if (player == null)
        {
            return;
        }

        Camera cam = GetComponent<Camera>();
        float halfHeight = cam != null ? cam.orthographicSize : ScreenRows / 2f;
        float halfWidth = (cam != null && Screen.height > 0) ? halfHeight * Screen.width / Screen.height : ScreenCols / 2f;
        float maxX = Mathf.Max(0f, mapSize.Col / 2f - halfWidth);
        float maxZ = Mathf.Max(0f, mapSize.Row / 2f - halfHeight);

        Vector3 pos = transform.position;
        pos.x = Mathf.Clamp(player.transform.position.x, -maxX, maxX);
        pos.z = Mathf.Clamp(player.transform.position.z, -maxZ, maxZ);
        transform.position = pos;
    }
}
