using UnityEngine;

/// <summary>
/// Empty component; none of its callbacks do anything.
/// </summary>
public class nologin : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}

    void OnEnable()
    {
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
