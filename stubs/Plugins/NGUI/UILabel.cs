// Stand-in for the NGUI-style UI library: UILabel, a text widget that keeps its text, font size and effect colours (nothing is drawn).
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    static readonly Regex Markup = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuBISU]|/?sub|/?sup)\]");

    string mText = "";

    public int fontSize = 16;
    public Color effectColor = Color.black;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>
    /// Size the text takes when printed, estimated without a font: every visible character (colour and
    /// style markup left out) is fontSize wide, every line fontSize high.
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            if (mText.Length == 0) return Vector2.zero;
            string[] lines = Markup.Replace(mText, "").Split('\n');
            int longest = 0;
            foreach (string line in lines) if (line.Length > longest) longest = line.Length;
            return new Vector2(longest * fontSize, lines.Length * fontSize);
        }
    }

    /// <summary>Fits the object's box collider to the label's size.</summary>
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector3 size = box.size;
        box.size = new Vector3(width, height, size.z);
    }
}
