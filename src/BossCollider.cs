using UnityEngine;

public class BossCollider : MonoBehaviour {

    /// <summary>
    /// Set in the inspector; not read by this class.
    /// </summary>
    public Transform[] puosunObjs;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
