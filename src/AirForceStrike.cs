using UnityEngine;


public class AirForceStrike : MonoBehaviour 
{
    public Transform[] posMin = new Transform[2];
    public Transform[] posMax = new Transform[2];

    /// <summary>
    /// Deals 10000 harm to every enemy that has Health, which is meant to clear the field.
    /// </summary>
    void Strike()
    {
        GameObject[] enemy = EnemyTankCreate.instance.Enemies;
        foreach(GameObject go in enemy)
        {
            Health hp = go.GetComponent<Health>();
            if(hp)
            {
                hp.Hurt(new Harm(10000, HarmType.Tons), true);
            }
        }
    }

    void Explode()
    {
        Vector3 pos = this.transform.position;
        // Spawns one explosion per min/max pair at a random point inside the box. posMax must
        // have at least as many entries as posMin.
        for(int i = 0; i < posMin.Length; ++i)
        {
            pos = new Vector3(Random.Range(posMin[i].position.x, posMax[i].position.x), Random.Range(posMin[i].position.y, posMax[i].position.y), Random.Range(posMin[i].position.z, posMax[i].position.z));

            COMMON.MapHelper.LoadResource("Effect/Effects/zidan/e1002/0002C", pos);
        }
    }

    void PlayFlySound()
    {
        AudioManager.instance.PlayEffectSoundByType(ClipType.AIRFORCEFLY,false, 0);
    }
}
