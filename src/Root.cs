/*
 * Keeps one persistent GameManager: the first Root to wake instantiates the prefab and keeps it
 * across scene loads, and every later Root destroys itself.
 */
using UnityEngine;
using conf;

public class Root : MonoBehaviour {

	public GameObject m_GoStaticObj;
	private GameObject m_GoInst;
	public static bool m_hasByLoaded = false;

	// Use this for initialization
	void Awake () {
		if(!m_hasByLoaded)
		{
			m_hasByLoaded = true;
			m_GoInst = (GameObject)Instantiate(m_GoStaticObj, transform.position, transform.rotation);
			m_GoInst.name = "GameManager";
			GameObject.DontDestroyOnLoad(m_GoInst);	
		}
		else
		{
			Destroy(gameObject);
		}
	}

}
