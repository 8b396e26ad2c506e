/*
 * Moves every child of this object into the "NPCTankCache" pool, 0.2 seconds after start, then
 * destroys this object. The loop relies on each Add moving the child out from under this
 * transform, otherwise childCount would never reach zero.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class PreloadTanks : MonoBehaviour {
	
	IEnumerator Start(){
		yield return new WaitForSeconds(0.2f);
		
		SpawnPool p;
		if (!PoolManager.Pools.TryGetValue("NPCTankCache", out p)){
			Debug.LogError("NPCTankCache pool 未初始化!");
			yield break;
		}
		Transform t = null;
		while (transform.childCount > 0){
			t = transform.GetChild(0);
			p.Add(t, t.gameObject.name, true, true);
		}
		Destroy(gameObject,0.1f);
	}
}
