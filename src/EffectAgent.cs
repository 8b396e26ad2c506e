/*
 * Returns an effect prefab name from m_Eff using the last m_level entry below the given level;
 * thresholds {0,10,20} and level 15 give index 1.
 */
using UnityEngine;

public class EffectAgent : MonoBehaviour {

    public int[] m_level;
    public string[] m_Eff;
    //等级的数组的个数比 特效数组的个数多一个
    public string GetEffPerfab(int level)
    {
        int index = 0;
        for (int i = m_level.Length - 1; i >= 0; --i )
        {
            if (m_level[i] < level)
            {
                index = i;
                break;
            }
        }

        if(index >= 0 && index < m_Eff.Length)
            return m_Eff[index];

        return string.Empty;
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
