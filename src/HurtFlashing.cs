using UnityEngine;

/// <summary>
/// Tints a boss's renderers: OriginColor normally, FlashColor for FlashTime seconds whenever the
/// boss (TankBase above this object) loses HP. RefreshImages re-collects the renderers after the
/// boss swaps its damage images; RefreshColor applies a changed OriginColor.
/// </summary>
public class HurtFlashing : MonoBehaviour
{
    public Color OriginColor = Color.white;
    public Color FlashColor = Color.white;
    public float FlashTime = 0.1f;

    private Renderer[] _renderers;
    private TankBase _tank;
    private int _lastHp = -1;
    private float _flashLeft;

    void Start()
    {
        for (Transform cur = transform; _tank == null && cur != null; cur = cur.parent)
        {
            _tank = cur.GetComponent<TankBase>();
        }
        RefreshImages();
    }

    public void RefreshImages()
    {
        _renderers = GetComponentsInChildren<Renderer>();
        SetColor(_flashLeft > 0 ? FlashColor : OriginColor);
    }

    public void RefreshColor()
    {
        if (_flashLeft <= 0)
        {
            SetColor(OriginColor);
        }
    }

    void Update()
    {
        if (_tank != null && _tank.AttrList != null)
        {
            int hp = _tank.AttrList[cs.BASE_ATTR_TYPE.ATTR_TANK_CURHP];
            if (_lastHp >= 0 && hp < _lastHp)
            {
                _flashLeft = FlashTime;
                SetColor(FlashColor);
            }
            _lastHp = hp;
        }

        if (_flashLeft > 0)
        {
            _flashLeft -= Time.deltaTime;
            if (_flashLeft <= 0)
            {
                SetColor(OriginColor);
            }
        }
    }

    private void SetColor(Color color)
    {
        if (_renderers == null)
        {
            return;
        }
        foreach (Renderer r in _renderers)
        {
            if (r != null)
            {
                r.material.color = color;
            }
        }
    }
}
