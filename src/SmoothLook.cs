/*
 * Turns stored X and Y angles into a local rotation relative to originalRotation, with optional
 * smoothing. Callers set rotationX and rotationY, then call getLocalRotation each frame. With
 * smoothing on, each call adds the current angles to rolling lists and uses their average. The
 * result is clamped to the min/max ranges, then becomes a turn about up followed by a tilt about
 * left.
 */
using System.Collections.Generic;

using UnityEngine;

public class SmoothLook {
	
	//rot values
	public float rotationX = 0F;	
	public float rotationY = 0F;	
	public float rotAverageX = 0F;	
	public float rotAverageY = 0F;
	
	//rotation properties
	public float minimumX = -70F;	
	public float maximumX = 70F;	
	public float minimumY = -45F;	
	public float maximumY = 45F;
	
	//timer value
	public float frameCounter = 10;
	
	//rotation arrays
	public List<float> rotArrayX = new List<float>();	
	public List<float> rotArrayY = new List<float>();
	
	//default rotation
	public Quaternion originalRotation;

	public Quaternion getLocalRotation(bool smooth_enabled) {

		if (!smooth_enabled) {
			rotAverageY = rotationY;
			rotAverageX = rotationX;
		} else {
			rotAverageY = 0;
			rotAverageX = 0;
			
			//Adding rotation values to list
			rotArrayY.Add(rotationY);	
			rotArrayX.Add(rotationX);
			
			//Count of collcted data
			if (rotArrayY.Count >= frameCounter) {
				rotArrayY.RemoveAt(0);
			}
			if (rotArrayX.Count >= frameCounter) {
				rotArrayX.RemoveAt(0);
			}
			
			//Count average rotation value
			for (int j = 0; j < rotArrayY.Count; j++) {
				rotAverageY += rotArrayY [j];
			}
			for (int i = 0; i < rotArrayX.Count; i++) {
				rotAverageX += rotArrayX [i];
			}
			// A sample was just added, so the counts here are never zero.
			rotAverageY /= rotArrayY.Count;	
			rotAverageX /= rotArrayX.Count;
		}

		//Check rotation values
		rotAverageY = ClampAngle (rotAverageY, minimumY, maximumY);	
		rotAverageX = ClampAngle (rotAverageX, minimumX, maximumX);

		//Create Quaternion from rotation values
		Quaternion yQuaternion = Quaternion.AngleAxis (rotAverageY, Vector3.left);	
		Quaternion xQuaternion = Quaternion.AngleAxis (rotAverageX, Vector3.up);

		//Return rotation
		return originalRotation * xQuaternion * yQuaternion;
	}

	/// <summary>
	/// The remainder keeps the sign: -400 becomes -40 and 730 becomes 10. The result is then
	/// clamped, so 60 with a maximum of 45 gives 45.
	/// </summary>
	private float ClampAngle(float angle, float min, float max) {
		angle %= 360;
		if ((angle >= -360F ) && ( angle <= 360F )) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}
		}
		return Mathf.Clamp (angle, min, max);
	}

	public float CheckAngle(float angle)
	{
		angle %= 360;
		if ((angle >= -360F ) && ( angle <= 360F )) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}
		}
		return angle;
	}
}
