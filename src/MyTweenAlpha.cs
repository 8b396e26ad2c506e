/*
 * Fades a UISprite's alpha linearly from its value at Start to ToAlpha over DeltaTime seconds.
 * When the target is reached or passed, it sends CallbackName by SendMessage to EventListener, or
 * to the parent if no listener is set. If HideAfterTween is set, it then hides itself and restores
 * the starting alpha, so the next enable replays the fade.
 */
using UnityEngine;

public class MyTweenAlpha : MonoBehaviour {

    public float ToAlpha;
    public float DeltaTime;
    public bool HideAfterTween;
    public Transform    EventListener;
    public string CallbackName  = "OnTweenFinish";
	private float FromAlpha;
	private UISprite sprite;
	private bool bFinished;
	void Start () {
		sprite = gameObject.GetComponent<UISprite>();
		if(sprite == null)
		{
			return;
		}
		// The starting alpha is captured once; later runs reuse it.
		FromAlpha = sprite.alpha;
	}

    void OnEnable()
    {
        // Re-enabling clears the finished flag so the fade runs again.
        bFinished = false;
    }

	// Update is called once per frame
	void Update () {
		if(sprite == null || bFinished)
		{
			return;
		}
		// Each frame adds a share of the total change in proportion to the frame time; for
		// example, 1 to 0 over 0.5 s subtracts 2 × deltaTime.
		sprite.alpha += ((ToAlpha - FromAlpha)*Time.deltaTime/DeltaTime);
		// The test depends on direction; overshooting the target also counts as finished.
		if((ToAlpha < FromAlpha && sprite.alpha <= ToAlpha) ||
			(ToAlpha > FromAlpha && sprite.alpha >= ToAlpha))
		{
			bFinished = true;
            if (EventListener != null)
            {
                EventListener.SendMessage(CallbackName, SendMessageOptions.DontRequireReceiver);
            }
            else 
            {
                transform.parent.SendMessage(CallbackName, SendMessageOptions.DontRequireReceiver);
            }

            if (HideAfterTween)
            {
                gameObject.SetActive(false);
                sprite.alpha = FromAlpha;
            }
		}
	}
}
