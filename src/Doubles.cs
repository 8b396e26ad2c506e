using UnityEngine;

/// <summary>
/// Start, Update and Invite have empty bodies, so attaching this component does nothing.
/// </summary>
public class Doubles : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	private static void Invite()
	{
		
	}
}
