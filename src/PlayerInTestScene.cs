using UnityEngine;

public class PlayerInTestScene : MonoBehaviour {
	// Update is called once per frame
	void Update ()
	{
		//绘画出一条射线，第一个点是小车的当前位置，第二个点是小车位置加上2米


		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		// Draws a two-point guide line from the object to 2 units further along world z, every
		// frame.
		Vector3 position = transform.position;

		lineRenderer.SetVertexCount(2);
		lineRenderer.SetPosition(0, position);

		//结束位置
		Vector3 end = position;
		end.z += 2;

		lineRenderer.SetPosition(1,  end);
	}
}
