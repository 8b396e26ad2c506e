/*
 * Joystick variant whose dead zone is a square rather than a circle.
 */
using UnityEngine;
public class BtnSimulateJoy : SimulateJoy
{
	protected override bool InNoResponseRange(Vector2 dist)
	{
		return (Mathf.Abs(dist.x) < _noResponseRange && Mathf.Abs(dist.y) < _noResponseRange);
	}
}
