/*
 * Moves the first Player-tagged object to enter to the destination, then removes this door.
 */
using UnityEngine;

[System.Serializable]
public class DoorOneShot : MonoBehaviour {

	public GameObject myDestination;

 	public DoorOneShot()
	{
	}

	public void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player"){
			other.transform.position = myDestination.transform.position;
			Destroy(gameObject);
		 }
	 }
	
	public void Main()
	{
	}
}
