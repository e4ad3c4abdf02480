/*
 * A click tells the play controller to switch the camera.
 */
using UnityEngine;

public class CameraButton : MonoBehaviour {

	#region Callback 

	public void OnClick()
	{
		PlayExeMessage.instance.ChangeCamera();
	}

	#endregion
}
