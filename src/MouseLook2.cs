using UnityEngine;

[System.Serializable]
public class MouseLook2 : MonoBehaviour {

	public float mySensitivityX = 15;

 	public MouseLook2()
	{
	}

	/// <summary>
	/// While enabled, the mouse's x axis turns the camera about y.
	/// </summary>
	public void Update() {
		transform.Rotate(Vector3.up, Input.GetAxis("Mouse X") * mySensitivityX);
	}

	public void Main()
	{
	}
}
