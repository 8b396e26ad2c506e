/*
 * Accumulates elapsed time and broadcasts OnTimerTick once per frame that crosses a whole-second
 * boundary.
 */
using UnityEngine;

public class TimerTick : MonoBehaviour
{
    private float _timer;

    public float time
    {
        get { return _timer; }
    }

	public static TimerTick instance;
    
	void Awake()
	{
		instance = this;
	}

    void Update()
    {
        UpdateTimer();
    }

    void UpdateTimer()
    {
        // For example, 0.9 + 0.2 exceeds Ceil(0.9) = 1 and fires with 0.9; a timer at 0 fires on
        // the first frame.
        if (_timer + Time.deltaTime > Mathf.Ceil(_timer))
        {
            Messenger.Broadcast<float>("OnTimerTick", _timer);
        }
        _timer += Time.deltaTime;
    }
}
