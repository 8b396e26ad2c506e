// Stand-in for the NGUI-style UI library: UIInput, a text field whose value is shown by its label; one input at a time is selected.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>The selected input, or null.</summary>
    public static UIInput selection;

    public UILabel label;

    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (label != null) label.text = mValue;
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value)
            {
                selection = this;
                UICamera.selectedObject = gameObject;
            }
            else if (selection == this)
            {
                selection = null;
                if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
            }
        }
    }
}
