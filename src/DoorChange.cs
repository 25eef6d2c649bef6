/*
 * Moves a Player-tagged object that enters to the destination's position, but only while
 * myDoorActive is 1.
 */
using UnityEngine;

[System.Serializable]
public class DoorChange : MonoBehaviour {

	public GameObject myDestination;
	public int myDoorActive = 1;

 	public DoorChange()
	{
	}

	public void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player" && myDoorActive == 1) other.transform.position = myDestination.transform.position;
	}
	
	public void Main()
	{
	}
}
