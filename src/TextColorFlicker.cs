using UnityEngine;

public class TextColorFlicker : MonoBehaviour
{
    public UIWidget m_Widget = null;
    public Color m_BeginColor;
    public Color m_EndColor;
    public float m_Duration; // 周期（单位：秒）

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!m_Widget)
        {
            return;
        }


        // PingPong runs 0 to m_Duration and back, so a full begin-end-begin cycle takes 2 *
        // m_Duration. With a duration of 1, t = 0.5 and t = 1.5 both give 0.5. The duration must
        // be above zero.
        float lerp = Mathf.PingPong(Time.time, m_Duration) / m_Duration;
        m_Widget.color = Color.Lerp(m_BeginColor, m_EndColor, lerp);
    }
}
