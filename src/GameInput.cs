/*
 * Thin wrappers over Unity input: Escape acts as the back key, and Horizontal returns the smoothed
 * axis between -1 and 1.
 */
using UnityEngine;

public static class GameInput
{
	public static bool GetBackKeyDown()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float Horizontal
	{
		get
		{
			return Input.GetAxis("Horizontal");
		}
	}
}
