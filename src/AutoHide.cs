using UnityEngine;

public class AutoHide : MonoBehaviour {
    /// <summary>
    /// 显示时间
    /// </summary>
    public float duration;
    private float beginTime;

    void OnEnable()
    {
        beginTime = Time.time;
    }

	// Update is called once per frame
	void Update ()
    {
        float currTime = Time.time;
        // beginTime 0 marks it as already hidden, so it fires once per enable.
        if (beginTime > 0 && currTime - beginTime > duration)
        {
            this.gameObject.SetActive(false);
            beginTime = 0;
        }
	}
}
