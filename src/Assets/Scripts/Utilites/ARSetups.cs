/*
 * Applies the chosen flash, focus mode and camera frame format once, on the first Vuforia
 * trackables update after Start registers the callback. SwapFlashLight lets UI toggle the torch
 * later.
 */
using UnityEngine;
using Vuforia;

public class ARSetups : MonoBehaviour {
	
	
	[Tooltip("Set flashlight on start?")]
	public bool flashLight;
	[Tooltip("What kind focus mode?")]
	public CameraDevice.FocusMode focusMode;
	[Tooltip("What is pixel format the AR camera?")]
	public Image.PIXEL_FORMAT pixelFormat;

	/// <summary>
	/// Set after the first callback so later updates leave the camera settings alone.
	/// </summary>
	private bool isSetuped;

	void Start () {

		VuforiaBehaviour vuforia = (VuforiaBehaviour) FindObjectOfType(typeof(VuforiaBehaviour));
	
		if(vuforia)
		{
			vuforia.RegisterTrackablesUpdatedCallback(OnTrackablesUpdated);
		}
	}
	public void SwapFlashLight(){
		
		flashLight = !flashLight;

		CameraDevice.Instance.SetFlashTorchMode(flashLight);
	}

	void OnTrackablesUpdated()
	{
		if (!isSetuped) {
			
			CameraDevice.Instance.SetFlashTorchMode(flashLight);

			CameraDevice.Instance.SetFocusMode(focusMode);

			// UNKNOWN_FORMAT skips the frame format request.
			if(pixelFormat != Image.PIXEL_FORMAT.UNKNOWN_FORMAT){
				CameraDevice.Instance.SetFrameFormat(pixelFormat,true);

			}

			isSetuped = true;
		}
	

	}

}
