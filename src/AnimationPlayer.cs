/*
 * IAniFire lets a weapon play a fire animation as a coroutine before it shoots. AniRotateWeapon's
 * version turns the transform so its forward axis points away from the object found by the name
 * "Player", blending in a growing fraction at each step.
 */
using UnityEngine;
using System.Collections;

public interface IAniControl
{

}

public interface IAniFire{
    IEnumerator FireAni(GameObject target);
}
public class AniRotateWeapon : MonoBehaviour, IAniControl, IAniFire
{
    public IEnumerator FireAni(GameObject target)
    {
        GameObject lookObj = GameObject.Find("Player");
        float lerpValue = 0.1f;
        // lerpValue rises by 0.1 from 0.1, so about ten blends run, 0.01 s apart, each one
        // starting from the current rotation.
        while (true)
        {
            Vector3 dir = lookObj.transform.position - transform.position;
            Quaternion quat = Quaternion.LookRotation(-dir);

            if (lerpValue <= 1)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, quat, lerpValue);
                lerpValue = lerpValue + 0.1f;
                yield return new WaitForSeconds(0.01f);
            }
            else
            {
                break;
            }
            
        }
    } 

}
