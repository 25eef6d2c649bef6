/*
 * Removes its game object once myTimeLimit seconds of frame time have added up.
 */
using UnityEngine;

[System.Serializable]
public class DestroyAfterX : MonoBehaviour {

	public float myTimer = 0;
	public float myTimeLimit = 2;

 	public DestroyAfterX()
	{
	}

	public void Update() {
		myTimer += Time.deltaTime;
		if(myTimer >= myTimeLimit) Destroy(gameObject);
	}
	
	public void Main()
	{
	}
}
