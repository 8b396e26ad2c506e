// Stand-in for the Uni Bullet Hell asset's shot controller (UbhShotCtrl), as this game changed it: bullets are made by the weapon's creator.
using System;
using System.Collections;
using UnityEngine;

public class UbhShotCtrl : UbhMonoBehaviour
{
    /// <summary>Makes a bullet at a position and rotation (the weapon sets it); the shots call it.</summary>
    public Func<Vector3, Quaternion, GameObject> _bulleteCreator;

    /// <summary>Seconds between one shot of the controller and the next.</summary>
    public float _BetweenShotDelay = 0.5f;

    public void StartShotRoutine()
    {
        StartCoroutine(ShotCoroutine());
    }

    /// <summary>Fires each <see cref="UbhBaseShot"/> on this object and its children once, in order.</summary>
    public IEnumerator ShotCoroutine()
    {
        UbhBaseShot[] shots = GetComponentsInChildren<UbhBaseShot>();
        for (int i = 0; i < shots.Length; i++)
        {
            shots[i].Shot(this);
            if (i + 1 < shots.Length)
            {
                yield return new WaitForSeconds(_BetweenShotDelay);
            }
        }
    }
}
