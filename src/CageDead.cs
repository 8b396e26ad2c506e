/*
 * Spawns a delayed wave of tanks for a destroyed cage, then removes itself. It waits iDelayTime
 * seconds, starts iTankCount spawns one second apart with consecutive keys from iTankKey, and
 * destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;
using cs;
using conf;

/// <summary>
/// 死亡诱饵
/// </summary>
public class CageDead : MonoBehaviour
{
    protected BaseEnemyCreate _campBornCreate = new CampBornEnemyCreate();

    public void TriggerCageDead(int iTankID, Vector3 startPos, int iDelayTime, int iTankKey, int iTankCount)
    {
        StartCoroutine(CreateCageDeadTank(iTankID, startPos, iDelayTime, iTankKey, iTankCount));
    }

    IEnumerator CreateCageDeadTank(int iTankID, Vector3 startPos, int iDelayTime, int iTankKey, int iTankCount)
    {
        Debug.Log("TriggerCageDead， wait for " + iDelayTime + "seconds");
        yield return new WaitForSeconds(iDelayTime);

        // Example: count 3 and key 104 spawn tanks 104, 105 and 106, then destroy after one more
        // second.
        for (int i = 0; i < iTankCount; ++i)
        {
            Debug.Log("TriggerCageDead: " + (iTankKey + i));
            StartCoroutine(_campBornCreate.CreateEnemyTank(iTankID, startPos, iTankKey + i, null, 0));
            yield return new WaitForSeconds(1);
        }

        Object.Destroy(gameObject);
    }
}
