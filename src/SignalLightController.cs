/*
 * Cycles a signal light and reuses one truck. In NoPass, Update counts time and after
 * truckFreshInterval seconds fires the TruckIn animation and enters Blinking. The TruckIn
 * animation event then places and activates the truck and switches to Pass. When the truck
 * deactivates itself, Update fires TruckOut, resets the timer and returns to NoPass.
 */
using UnityEngine;

/// <summary>
/// 信号灯动画控制，通过关键帧事件来实现音效播放和物件状态控制。
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SignalLightController : MonoBehaviour {

	public Transform truckBirthPoint;
	public float truckFreshInterval = 20;

    /// <summary>
    /// Starts as NoPass, the enum default.
    /// </summary>
    SignalLightState currentState;
	GameObject truck;	
	float truckFreshTimer;
    Animator anim;

    enum SignalLightState
    {
        NoPass,     // 禁止通行
        Blinking,   // 闪烁黄灯，车辆出发到穿越，状态保持约4秒钟
        Pass        // 允许通行
    }

	void Awake ()
    {
        anim = gameObject.GetComponent<Animator>();
		// The truck is created once, parented under the birth point and hidden until the animation
		// shows it.
		truck = (GameObject.Instantiate(Resources.Load("Prefabs/Old_Prefabs/car001")) as GameObject);
		truck.transform.position = truckBirthPoint.position;
		truck.transform.rotation = truckBirthPoint.rotation;
		truck.transform.parent = truckBirthPoint;
        truck.SetActive(false);
	}

    void Update()
    {
		truckFreshTimer += Time.deltaTime;
  
        if (currentState == SignalLightState.NoPass && truckFreshTimer >= truckFreshInterval)
        {
            anim.SetTrigger("TruckIn");
            currentState = SignalLightState.Blinking;
        }
        else if (currentState == SignalLightState.Pass && truck.activeSelf == false)
        {
            anim.SetTrigger("TruckOut");
			// The timer keeps running in every state, so it is reset here to time the next
			// interval from this point.
			truckFreshTimer = 0;
            currentState = SignalLightState.NoPass;
        }
    }

    #region 动画调用接口

    /// <summary>
    /// Called as an animation event, so the Blinking state lasts until the animation reaches this
    /// frame.
    /// </summary>
    void TruckIn()
    {
        truck.transform.position = truckBirthPoint.position;
        truck.transform.rotation = truckBirthPoint.rotation;
        truck.SetActive(true);
        currentState = SignalLightState.Pass;
		AudioManager.instance.PlayEffectSoundByType(ClipType.TRUCKIN,false);
    }

    #endregion
}
