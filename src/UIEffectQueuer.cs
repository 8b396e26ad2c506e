/*
 * Whenever the UITexture's draw call changes render queue, copies that queue onto every child
 * renderer's material so child effects draw at the texture's depth.
 */
using UnityEngine;

//用于需要修改特效的depth的地方，角色详细界面等等

public class UIEffectQueuer : MonoBehaviour
{
	UITexture texture;
	int lastRenderQ = 3000;
	
	void Awake()
	{
		texture = GetComponent<UITexture>();
		if (texture == null)
		{
			Debug.LogWarning("Need an UITexture to queue.");
			return;
		}
	}
	
	void Update()
	{
		if (!texture) return;
		if (!texture.drawCall) return;
		
		if (lastRenderQ == texture.drawCall.renderQueue) return;
		lastRenderQ = texture.drawCall.renderQueue;
		
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
		{
			r.material.renderQueue = texture.drawCall.renderQueue;
		}
	}
	
	public void Reset()
	{
		lastRenderQ = 3000;
	}
}
