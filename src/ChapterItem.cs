/*
 * Builds a fixed set of stage icons under a chapter and fills them from the chapter config of the
 * current play mode. InitStageListItem must run first, since it creates the list the other methods
 * read. UpdateChapterStageInfo then hides every icon, loads the background, and shows and places
 * one icon per stage, and GetStageItem hands icons out by slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterItem : MonoBehaviour
{
    //章节背景
    public UITexture BkTex;
    
    //每个章节最大能显示的关卡item数
    const int MAX_STAGE_NUM = 10;
    
    //关卡图标
    private List<GameObject> m_StageListObj;
    
    /// <summary>
    /// Slots 6 and 10 load their own prefabs. A prefab that fails to load is skipped, so the list
    /// can hold fewer than ten icons and later icons then sit one index below their slot number.
    /// </summary>
    public void InitStageListItem()
    {
        if(null == m_StageListObj)
        {
            m_StageListObj = new List<GameObject>();
        }
        
        for(int i = 0; i < MAX_STAGE_NUM; i++)
        {
            string fileName = "Prefabs/GUI/Chapter/StageItem";
            //关卡图标 为了凑足10个位置 第6 10个大小对应位置不同 需另加别的控件
			if(i == 5)
			{
				fileName = "Prefabs/GUI/Chapter/StageItem1";
			}
			else if(i == 9)
			{
				fileName = "Prefabs/GUI/Chapter/StageItem2";
			}
			
			GameObject obj = GameObject.Instantiate(Resources.Load(fileName)) as GameObject;
            if(null == obj)
            {
                continue;
            }
            
            obj.name = "Stage" + (i + 1);
            obj.transform.parent = this.gameObject.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            m_StageListObj.Add(obj);
        }
    }
    
    //隐藏所有关卡对象
    public void HideAllStageObject()
    {
        for(int i = 0; i < m_StageListObj.Count; i++)
        {
            m_StageListObj[i].SetActive(false);
        }
    }
    
    //根据章节信息 更新对应的关卡信息
    public bool UpdateChapterStageInfo(int iChapIdx)
    {
        PointsSystem curSys = PointsSystem.instance;
        int playMode = curSys.m_selPlayMode;        
        
        //找到章节资源配置信息
        conf.ResStageChapter ResChap = curSys.GetStageChapterRes((iChapIdx + 1), playMode);
        if(null == ResChap)
        {
            return false;
        }
        
        //隐藏所有关卡实例
        HideAllStageObject();
                
        if(null != BkTex)
        {
            Texture tex = Resources.Load(Common.UTF8ByteToString(ResChap.szBkPic)) as Texture;
            BkTex.mainTexture = tex;
        }
        
        //通过章节信息找到 关卡的信息列表
        List<int> ResStageList = curSys.GetStageListByChapterID((iChapIdx + 1), playMode);
        if(null == ResStageList)
        {
            return false;
        }
        
        for(int i = 0; i < m_StageListObj.Count; i++)
        {
            if(i < ResStageList.Count)
            {
                StageListItem listItem = m_StageListObj[i].GetComponent<StageListItem>();
                if(listItem)
                {
                    listItem.m_StageID = ResStageList[i];
                    
                    //声明 stageID和关卡idx (少一个偏移 非实际偏移)
                    listItem.m_StageIdx = i;
                    listItem.UpdateStageItemInfo();
                }
                //设置关卡的位置信息
                m_StageListObj[i].transform.localPosition = new Vector3(ResChap.astStagePos[i].nPosX, ResChap.astStagePos[i].nPosY, 0);
                m_StageListObj[i].SetActive(true);
            }
        }
        return true;
    }
    
    //============================================
    //  接口函数
    //============================================     
    public GameObject GetStageItem(int iIndex)
    {
        // Out-of-range slots give null instead of throwing.
        if(iIndex < 0 || iIndex >= m_StageListObj.Count)
        {
            return null;
        }
        
        return m_StageListObj[iIndex];
    }
}//class_end
