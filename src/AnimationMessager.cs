/*
 * Forwards an animation step as a SkillAnimationParams (Type plus step) by SendMessage to
 * EventListener, or to the parent when no listener is set.
 */
using UnityEngine;

public class AnimationMessager : MonoBehaviour 
{
	public struct SkillAnimationParams
	{
		public int type;
		public int step;
	}
	public Transform EventListener;
	public int Type = 0;
	[Tooltip("指定接收者监听的消息名，必须带一个SkillAnimationParams参数")]
	public string CallbackName = "OnSkillAnimation";

	public void SendAnimationMessage(int step)
	{
		SkillAnimationParams param;
		param.type = Type;
		param.step = step;

		// An empty name is replaced by the default and stored, so later calls keep the default.
		if (string.IsNullOrEmpty(CallbackName))
		{
			CallbackName = "OnSkillAnimation";
		}
		if (EventListener != null)
		{
			EventListener.SendMessage(CallbackName, param, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			//默认对显示对象的父结点发消息
			transform.parent.SendMessage(CallbackName, param, SendMessageOptions.DontRequireReceiver);
		}
    }
}
