using UnityEngine;

/// <summary>
/// A UIGrid that keeps one cell per data row: UpdateGridInfo makes the first count children
/// active (adding copies of the cell template when there are too few), hides the rest, lets the
/// owner fill each active cell by its row index, then lays the cells out.
/// </summary>
public class UIGridEx : UIGrid
{
    public delegate void OnUpdateItem(Transform item, int index);

    /// <summary>
    /// The cell copied for new rows; when it is not set, the grid's first child is copied.
    /// </summary>
    public GameObject itemPrefab;

    public void UpdateGridInfo(int count, OnUpdateItem onUpdateItem)
    {
        GameObject template = itemPrefab;
        if (template == null && transform.childCount > 0)
        {
            template = transform.GetChild(0).gameObject;
        }

        for (int i = 0; i < count; i++)
        {
            Transform item;
            if (i < transform.childCount)
            {
                item = transform.GetChild(i);
            }
            else if (template != null)
            {
                GameObject go = NGUITools.AddChild(gameObject, template);
                go.name = template.name + i;
                item = go.transform;
            }
            else
            {
                break;
            }

            item.gameObject.SetActive(true);
            if (onUpdateItem != null)
            {
                onUpdateItem(item, i);
            }
        }

        for (int i = count; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        Reposition();
    }
}
