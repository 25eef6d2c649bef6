/*
 * Once the watched object is destroyed, waits myTimeLimit seconds and then loads the scene named
 * EndingScene.
 */
using UnityEngine;

[System.Serializable]
public class Ending : MonoBehaviour {

	public GameObject myDestroyThing;
	public float myTimer = 0;
	public float myTimeLimit = 2.5f;

 	public Ending()
	{
	}

	public void Update() {
		if(myDestroyThing == null){
			myTimer += Time.deltaTime;
			if(myTimer >= myTimeLimit) Application.LoadLevel("EndingScene");
		}
	}
	
	public void Main()
	{
	}
}
