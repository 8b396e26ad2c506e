/*
 * Animates a numeric UILabel toward a target value. Each frame it moves the shown number by a
 * random step sized to the remaining gap. Add attaches the component on first use, seeding the
 * current value from the label text with int.Parse, and then sets the target.
 */
using UnityEngine;

internal class UITextScrollAnim : MonoBehaviour
{
    private int _curValue;
    private int _targetValue;
    private UILabel _label;

    public static void Add(UILabel label, int num, int delta)
    {
        if (!label)
        {
            return;
        }
        if (num == 0)
        {
            return;
        }
        if (!label.gameObject)
        {
            return;
        }
        UITextScrollAnim anim = label.gameObject.GetComponent<UITextScrollAnim>();
        if (anim == null)
        {
            anim = label.gameObject.AddComponent<UITextScrollAnim>();
            if (!string.IsNullOrEmpty(label.text))
            {
                anim.InitValue(int.Parse(label.text));
            }
        }
        if (num != 0)
        {
            anim._targetValue = num;
        }
        else
        {
            anim._targetValue += delta;
        }
        anim._label = label;
    }

    // Update is called once per frame
    void Update()
    {
        if (_label == null)
        {
            return;
        }
        if (_curValue == _targetValue)
        {
            return;
        }

        // Step sizes follow the gap. For example, a gap of 750 gives a step of 20 to 39, because
        // the integer Random.Range excludes its upper bound. A gap of 50 gives a step of 2 or 3.
        int abs = Mathf.Abs(_targetValue - _curValue);
        int n = 0;
        if (abs > 5000)
        {
            n = Random.Range(100, 120);
        }
        else if (abs > 1000)
        {
            n = Random.Range(80, 100);
        }
        else if (abs > 500)
        {
            n = Random.Range(20, 40);
        }
        else if (abs > 100)
        {
            n = Random.Range(5, 10);
        }
        else
        {
            n = Random.Range(2, 4);
        }
        _curValue += (_curValue < _targetValue) ? n : -1 * n;
        _label.text = _curValue.ToString();
    }

    public void InitValue(int value)
    {
        _curValue = _targetValue = value;
    }
}
