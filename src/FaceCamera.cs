/*
 * Turns toward the MainCamera object each frame, then zeroes the x and z components of the
 * rotation quaternion.
 */
using UnityEngine;

[System.Serializable]
public class FaceCamera : MonoBehaviour {

 	public FaceCamera()
	{
	}

	public void Update() {
		GameObject target = GameObject.FindWithTag("MainCamera");
        transform.LookAt(target.transform);
		Quaternion myRotation = transform.rotation;
		myRotation.x = 0;
		transform.rotation = myRotation;
		myRotation = transform.rotation;
		myRotation.z = 0;
		transform.rotation = myRotation;
	}
	
	public void Main()
	{
	}
}
