/*
 * Counts a timer down each frame and, when it runs out, enables the animator, fires its Idle
 * trigger and draws a new wait.
 */
using UnityEngine;

public class BuildingPlayAnimator : MonoBehaviour
{
    public Animator animator;
    public float m_IntervalTime;

    private float m_RandomPlayTime;

    private void Start()
    {
        GetRandomTime();
    }

    private void Update()
    {
        m_RandomPlayTime -= Time.deltaTime;
        if(m_RandomPlayTime <= 0)
        {
            PlayAnimator();
            GetRandomTime();
        }
    }

    // 计算下一次播放的时间间隔
    void GetRandomTime()
    {
        // Integer Random.Range excludes its upper bound, so the wait is the interval plus 0 to 4
        // whole seconds.
        m_RandomPlayTime = m_IntervalTime + Random.Range(0, 5);
    }

    void PlayAnimator()
    {
        if (animator != null)
        {
            animator.enabled = true;
            animator.SetTrigger("Idle");
        }
    }

    public void ImmePlayAnimator()
    {
        m_RandomPlayTime = 0;
    }
}
