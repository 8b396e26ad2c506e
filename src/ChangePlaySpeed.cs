/*
 * Temporarily overrides the global Time.timeScale. Starting beginTime real seconds after Start, it
 * sets playSpeed each frame; once playTime more seconds pass, it restores the scale saved in Start
 * and then does nothing. Timing reads realtimeSinceStartup, which the changed scale does not
 * stretch.
 */
using UnityEngine;

/// <summary>
/// 自动改变播放速度，调整时间满
/// </summary>
public class ChangePlaySpeed : MonoBehaviour
{
    public float beginTime = 0.3f;
    public float playSpeed = 1.0f;
    public float playTime = 2.0f;

    private float m_oldTimeScale;
    private float m_currTime;
    private bool m_PlayFinished;

    // Use this for initialization
    void Start()
    {
        m_oldTimeScale = Time.timeScale;
        m_currTime = Time.realtimeSinceStartup;
        m_PlayFinished = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_PlayFinished)
            return;
        if (Time.realtimeSinceStartup - m_currTime < beginTime)
            return;

        if (Time.realtimeSinceStartup - m_currTime > playTime + beginTime)
        {
            Time.timeScale = m_oldTimeScale;
            m_PlayFinished = true;
        }
        else
        {
            Time.timeScale = playSpeed;
        }
    }
}
