/*
 * While the Player-tagged object exists and is within myRange of the spawn point, fires a copy of
 * myBullet every myTimeLimit seconds. Each copy is aimed at the player and pushed with a force of
 * myShotSpeed.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class EnemyShoot : MonoBehaviour {

	public float myTimer = 0;
	public float myTimeLimit = 1;
	public GameObject myBullet = null;
	public int myRange = 60;
	public int myShotSpeed = 10000;
    public GameObject mySpawnPoint = null;

 	public EnemyShoot()
	{
	}

	public void Update() {
        GameObject target = GameObject.FindWithTag("Player");
		if(target != null && mySpawnPoint != null) {
		 float distanceToTarget = Vector3.Distance(mySpawnPoint.transform.position, target.transform.position);
		// The timer keeps counting while the player is out of range, so a shot fires on the first
		// in-range frame after the limit.
		myTimer += Time.deltaTime;
		if(myTimer >= myTimeLimit && mySpawnPoint != null && distanceToTarget < myRange) {
			GameObject myBulletInstance = (GameObject)Instantiate(myBullet,
											mySpawnPoint.transform.position, 
											Quaternion.identity);
			myBulletInstance.transform.LookAt(target.transform.position);
			// Force is along the bullet's own forward, applied after it faces the player.
			myBulletInstance.rigidbody.AddRelativeForce(Vector3.forward * myShotSpeed);
			myTimer = 0;
		   }
		}
	}
	
	public void Main()
	{
	}
}
