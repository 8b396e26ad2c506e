/*
 * Fills up to MaxAttrNum child rows named "Attr1", "Attr2" and so on from an array indexed by
 * attribute type. It hides every row, then puts each positive, displayable value into the next
 * free row with its name and value labels.
 */
using UnityEngine;

public class UIAttrList : MonoBehaviour
{
    public int MaxAttrNum = 4;

    //更新属性列表UI
    public void UpdateAttrListUI(int[] attrs)
    {
        HideAllAttrItem();

        // i is the attribute type and showIndex the next free row. For example, {0, 5, 0, 7}, all
        // displayable, puts type 1 in Attr1 and type 3 in Attr2.
        for (int i = 0, showIndex = 0; i < attrs.Length && showIndex < MaxAttrNum; ++i)
        {
            //是否显示
            if (!Attr.CanAttrShow(i)) { continue; }

            // Zero and negative values are never shown and do not use up a row.
            if (attrs[i] > 0)
            {
                string itemName = "Attr" + (showIndex + 1);
                Transform child = transform.FindChild(itemName);
                // The row is found by name under this transform, so rows up to MaxAttrNum must
                // exist as children.
                UpdateSingleAttrUI(child.gameObject, i, attrs[i]);
                showIndex++;
            }
        }
    }

    // hide attribute item
    void HideAllAttrItem()
    {
        for (int i = 0; i < MaxAttrNum; i++)
        {
            string attrGoName = "Attr" + (i + 1);
            Transform attrChild = transform.FindChild(attrGoName);
            if (attrChild != null)
            {
                attrChild.gameObject.SetActive(false);
            }
        }
    }

    // update single attribute
    void UpdateSingleAttrUI(GameObject go, int attrType, int value)
    {
        if(go == null)
        {
            return;
        }
        go.SetActive(true);

        // attr name and value
        Transform child;

        // name
        child = go.transform.FindChild("Name");
        if (child != null)
        {
            // The name is looked up from the attribute type and the value is shown as a plain
            // integer.
            string attrName = Common.GetAttrNameByID(attrType);
            child.GetComponent<UILabel>().text = attrName;
        }

        // value
        child = go.transform.FindChild("Val");
        if (child != null)
        {
            child.GetComponent<UILabel>().text = value.ToString();
        }
    }
}
