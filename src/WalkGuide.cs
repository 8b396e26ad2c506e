using UnityEngine;
using COMMON;

/// <summary>
/// Walking aid shown when the "ShowGrid" setting is on: the guide object sits on the grid corner
/// the player's tank is standing on (a tank covers the four cells around a grid corner), so the
/// marker under it shows which cells the tank takes.
/// </summary>
public class WalkGuide : MonoBehaviour
{
    void LateUpdate()
    {
        if (PlayerTankCreate.instance == null)
        {
            return;
        }
        GameObject player = PlayerTankCreate.instance.SelfTank;
        if (player == null)
        {
            return;
        }
        Vector3 pos = player.transform.position;
        transform.position = new Vector3(Mathf.Round(pos.x), transform.position.y, Mathf.Round(pos.z));
    }
}
