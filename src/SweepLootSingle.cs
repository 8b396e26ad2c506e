/*
 * Index -1 marks the extra-resources entry, which shows ExtraGo and hides SeqLootGo; any other
 * index shows the sequential part instead.
 */
using UnityEngine;
using cs;

public class SweepLootSingle : BoxLootSingle
{
    public GameObject SeqLootGo;        //第一部分关卡内容，序
    public GameObject ExtraGo;          //第二部分资源等内容，额外

    override public void SetData(CSLootInfoS result, int index)
    {
        base.SetData(result, index);
        bool bExtraData = index == -1;
        if (SeqLootGo != null)
        {
            SeqLootGo.SetActive(!bExtraData);
        }
        if(ExtraGo != null)
        {
            ExtraGo.SetActive(bExtraData);
        }
    }

}
