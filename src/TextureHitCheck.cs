/*
 * Hooks the UITexture hit check, so a press counts only where the texture's sampled pixel has
 * alpha above zero.
 */
using UnityEngine;

public class TextureHitCheck : MonoBehaviour 
{
	UITexture mTex;

	void Awake()
	{
		mTex = GetComponent<UITexture>();
		mTex.hitCheck += OnTexHitCheck;
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// 通过和指定位置的投影，判读此位置在该贴图是否有色值
	public bool OnTexHitCheck(Vector3 pos)
	{
		//拿到目标贴图，这个是针对某张贴图的。（不能给所有贴图都添加）
		Texture2D tex = mTex.mainTexture as Texture2D;
		//获取当前UI节点位置
		Vector3 gameobjectPos = this.gameObject.transform.position;
		//获取贴图的宽和高
		int width = tex.width;
		int height = tex.height;
		UIPanel uiPanel2D = NGUITools.FindInParents<UIPanel>(this.gameObject);
		if(null==uiPanel2D)
			return false;
		//筛选坐标
        Vector3 clickLocalPos = uiPanel2D.transform.InverseTransformPoint(pos);    //世界坐标转局部坐标
		Vector3 gameobjectLocalPos = uiPanel2D.transform.InverseTransformPoint(gameobjectPos);	
	
		// Both points are in the panel's local space, and the texture's bottom-left corner is the
		// node centre minus half the size. E.g. a 100x60 texture centred at (0,0) starts at
		// (-50,-30), so a click at (10,5) samples pixel (60,35).
		int startPosx = (int)(gameobjectLocalPos.x - width/2);
		int startPosy = (int)(gameobjectLocalPos.y - height/2);
		//判断 
		if(tex.GetPixel((int)(clickLocalPos.x - startPosx), (int)(clickLocalPos.y - startPosy)).a > 0)
		{
			
			return true;
		}
		
		return false;
	
	}
}
