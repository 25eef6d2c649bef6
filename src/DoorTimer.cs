/*
 * Moves the player to the destination after they have spent myTimeLimit seconds in total inside
 * the trigger, then removes the door.
 */
using UnityEngine;

[System.Serializable]
public class DoorTimer : MonoBehaviour {

	public GameObject myDestination;
	public float myTimer = 0;
	public float myTimeLimit = 0;
	
 	public DoorTimer()
	{
	}

	public void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "Player") {
			// The timer is never reset on leaving, so time from separate visits adds up.
			myTimer += Time.deltaTime;
			if(myTimer >= myTimeLimit){
				other.transform.position = myDestination.transform.position;
				Destroy(gameObject);
			}
		}
	 }
	
	public void Main()
	{
	}
}
