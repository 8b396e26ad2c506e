using UnityEngine;
using cs;

public class SteelScoreItem : MonoBehaviour {

    /// <summary>
    /// 钢提描述
    /// </summary>
    public UILabel m_TimeDesc = null;

    /// <summary>
    /// 分数
    /// </summary>
    public UILabel m_Score = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// index is 0-based and is shown as a 2-digit position from 01; wTime is the clear time in
    /// seconds.
    /// </summary>
    public void UpdateItem(int index, OneVsNScoreUnit itemData)
    {
        if(m_TimeDesc != null)
        {
            m_TimeDesc.text = string.Format("{0:D2}  通关时长     {1}秒", index+1, itemData.wTime);
        }
       
        if(m_Score != null)
        {
            m_Score.text = itemData.iValue.ToString();
        }
    }
}
