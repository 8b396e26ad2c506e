/*
 * Ends the title camera intro and hands control back to the player. When GameManager.instance is
 * already set at Awake or Start, the intro is skipped at once: the camera Animator is destroyed,
 * pinch zoom is enabled, and the title UI and this object are destroyed. Otherwise a tap jumps the
 * camera animation to its end and re-enables the building colliders, then runs the same teardown
 * if GameManager.instance is set by then.
 */
using UnityEngine;

public class TitleAnimation : MonoBehaviour
{
    [Tooltip("主场景里的建筑的总节点")]
    public GameObject Buildings;

    [Tooltip("无尽之路建筑物")]
    public GameObject EndlessBuilding;

	// Use this for initialization
	void Awake() 
    {
        ClearAnimation();
    }
	
	// Update is called once per frame
	void Update () 
    {
        bool bClick = false;
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // Only the first touch is read, on the frame it ends.
            if (touch.phase == TouchPhase.Ended && touch.tapCount >= 1)
            {
                bClick = true;
            }
        }

        if (bClick)
        {
            OnAnimationFinished();
            ClearAnimation();
        }
	}

    void Start()
    {
        ClearAnimation();
    }


    void ClearAnimation()
    {
        if (GameManager.instance != null)
        {
            StopCamera();

            HideTitleText();

            this.enabled = false;

            Destroy(gameObject);
        }
    }

    void StopCamera()
    {
        if (Camera.main != null)
        {
            Animator cameraAnimation = Camera.main.GetComponent<Animator>();
            if (cameraAnimation != null)
            {
                Destroy(cameraAnimation);
                cameraAnimation = null;
            }

            //camera control enabled
            PinchZoomCamera pinchZoomCamera = Camera.main.GetComponent<PinchZoomCamera>();
            if (pinchZoomCamera != null)
            {
                pinchZoomCamera.enabled = true;
            }
        }
    }

    void HideTitleText()
    {
        GameObject titleText = GameObject.Find("UI Root/titile UI");
        if (titleText != null)
        {
            GameObject.Destroy(titleText);
        }
    }

    public void OnAnimationFinished()
    {
        HideTitleText();

        //play to last State
        Animator cameraAnimation = Camera.main.GetComponent<Animator>();
        if (cameraAnimation != null)
        {
            AnimatorStateInfo animationState = cameraAnimation.GetCurrentAnimatorStateInfo(0);
            // Playing the current state at normalized time 1.0 jumps it to its end before the
            // Animator is removed.
            cameraAnimation.Play(animationState.nameHash, 0, 1.0f);

            Destroy(cameraAnimation);
            cameraAnimation = null;
        }

        //enable pinchZoom
        PinchZoomCamera pinchZoomCamera = Camera.main.GetComponent<PinchZoomCamera>();
        if (pinchZoomCamera != null)
        {
            pinchZoomCamera.enabled = true;
        }

        // Building colliders are enabled only here, not in ClearAnimation, so the early skip
        // leaves them as they are.
        if (Buildings != null)
        {
            BoxCollider[] cols = Buildings.GetComponentsInChildren<BoxCollider>();
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i] != null)
                {
                    cols[i].enabled = true;
                }
            }
        }
    }
}
