using UnityEngine;

/// <summary>
/// Firing settings of a boss or turret weapon, set in the inspector or built by the behaviour-tree
/// actions: which weapon row (Bin/weapon) it fires, how often (attackInteval seconds between
/// bursts of fireRepeat shots, fireRepeatInterval apart), where (aimed at the player or along the
/// fire point, spread over randomFireRadius) and its firing sound.
/// </summary>
[System.Serializable]
public class WeaponData
{
    public int weaponId;

    public float attackInteval = 5f;

    public int fireRepeat = 1;

    public float fireRepeatInterval;

    public float randomFireRadius;

    public bool FireToPlayer = true;

    public AudioClip audioAttack;
}
