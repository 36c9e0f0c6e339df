/*
 * Turns the object about its up axis from horizontal touch drags and orbits the main camera around
 * it from vertical drags. Drag distance is divided by screen size, so sensitivity does not depend
 * on resolution.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour {

	[SerializeField]
	private float inputSensitivityX = 30000,inputSensitivityY = -15000;
	private float inputX,inputY;

	void Update()
	{
		
		if(Input.touchCount == 0)
			return;


		inputX = Input.GetTouch(0).deltaPosition.x / Screen.width;
		inputY = Input.GetTouch(0).deltaPosition.y / Screen.height;

			inputX *= inputSensitivityX * Time.deltaTime;
			inputY *= inputSensitivityY * Time.deltaTime;

			transform.Rotate(Vector3.up, inputX);

			Camera.main.transform.RotateAround(transform.position, transform.right, inputY);
			
	}

}
