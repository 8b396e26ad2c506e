/*
 * Keeps this UI object over a world-space Target each frame by projecting it to the screen with
 * the main camera and then back into the UI camera's world space, plus Offset.
 */
using UnityEngine;

public class FollowBattleFieldOnUI : MonoBehaviour {

    public Transform Target;
    public Vector3 Offset = Vector3.zero;

    private Camera _uc;
    private void Awake()
    {
        _uc = NGUITools.FindCameraForLayer((int)GameObjectLayer.UI);
    }


	void Update () {
        if (Target != null)
        {
            Vector3 p = Target.position;
            p = Camera.main.WorldToScreenPoint(p);
            p = _uc.ScreenToWorldPoint(p);
            transform.position = p + Offset;
        }
	}
}
