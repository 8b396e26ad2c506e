/*
 * Fills a story chapter panel's number, name and description labels from the chapter record in
 * ResCtrlSystem's chapter table, decoding each UTF-8 byte field. TaskItem.OnSelectItem calls
 * UpdateStoryInfo with the selected task's chapter ID.
 */
using UnityEngine;

using cs;
using conf;

public class StoryTaskInfo : MonoBehaviour
{
    public UILabel m_StoryNum;
    public UILabel m_StoryName;
    public UILabel m_StoryDesc;
    public UISprite m_StoryPic;

    private int m_lastChapterID = 0;

	public void UpdateStoryInfo(int chapterID)
    {
        // A chapter ID of 0 means no chapter, so the labels keep what they show.
        if(chapterID == 0)
        {
            return;
        }
        if (chapterID == m_lastChapterID)
        {
            return;
        }

        ResCtrlSystem system = CGameRoot.GetGameSystem<ResCtrlSystem>();
        if(system == null)
        {
            return;
        }
        ResChapter res = system.resTaskChapterDesc.GetRecord(chapterID);
        if(res == null)
        {
            return;
        }

        // Each label is optional; an unassigned one is skipped.
        if (m_StoryNum != null)
        {
            m_StoryNum.text = Common.UTF8ByteToString(res.szChapter);
        }
        if (m_StoryName != null)
        {
            m_StoryName.text = Common.UTF8ByteToString(res.szChapterName);
        }
        if (m_StoryDesc != null)
        {
            m_StoryDesc.text = Common.UTF8ByteToString(res.szDesc);
        }
	}

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
