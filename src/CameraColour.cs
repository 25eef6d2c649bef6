/*
 * When a Player-tagged object enters the trigger, sets the background colour of the camera tagged
 * MainCamera; the skybox and debug fields go unread.
 */
using UnityEngine;

[System.Serializable]
public class CameraColour : MonoBehaviour {

	public Material myNewSkybox;
	public int myDebug1;
	public int myDebug2;
	public Color myNewColour;

 	public CameraColour()
	{
	}

	public void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player"){
		 	GameObject myCamera = GameObject.FindWithTag("MainCamera");
		    Camera cameraComponent = (Camera)myCamera.GetComponent(typeof(Camera));
			cameraComponent.backgroundColor = myNewColour;
		}
	}
	
	public void Main()
	{
	}
}
