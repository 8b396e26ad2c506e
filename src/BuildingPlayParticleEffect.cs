/*
 * Replays all particle systems under mTarget on a randomized timer: when the timer runs out, the
 * target is activated, its emitters are rewound and restarted, and a new wait of the interval plus
 * 0 to 4 seconds is drawn.
 */
using UnityEngine;

public class BuildingPlayParticleEffect : MonoBehaviour
{
    public GameObject mTarget;
    public float m_IntervalTime;

    private float m_RandomPlayTime;

    private void Start()
    {
        GetRandomTime();
    }

    private void Update()
    {
        m_RandomPlayTime -= Time.deltaTime;
        if (m_RandomPlayTime <= 0)
        {
            PlayParticleEffect();
            GetRandomTime();
        }
    }

    // 计算下一次播放的时间间隔
    void GetRandomTime()
    {
        m_RandomPlayTime = m_IntervalTime + Random.Range(0, 5);
    }

    void PlayParticleEffect()
    {
        mTarget.SetActive(true);

        ParticleSystem[] emitters = mTarget.GetComponentsInChildren<ParticleSystem>();
        if (emitters != null)
        {
            foreach (ParticleSystem emt in emitters)
            {
                // Zeroing time and simulating zero seconds with restart rewinds each emitter
                // before Play.
                emt.time = 0;
                emt.Simulate(0, true, true);
                emt.Play(true);
            }
        }
    }
}
