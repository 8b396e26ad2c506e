// Stand-in for the NGUI-style UI library: UIImageButton, swaps its target sprite's name by state (normal, pressed, disabled).
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    void OnEnable() { UpdateImage(); }
    void OnDisable() { UpdateImage(); }

    void OnHover(bool isOver) { if (enabled) Show(isOver ? hoverSprite : normalSprite); }
    void OnPress(bool pressed) { if (enabled) Show(pressed ? pressedSprite : normalSprite); }

    UISprite Target()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
        return target;
    }

    void UpdateImage() { Show(enabled ? normalSprite : disabledSprite); }

    /// <summary>An unset sprite name leaves the target as it is.</summary>
    void Show(string spriteName)
    {
        if (!string.IsNullOrEmpty(spriteName) && Target() != null) target.spriteName = spriteName;
    }
}
