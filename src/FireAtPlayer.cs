using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class FireAtPlayer : MonoBehaviour {

	public GameObject myPlayer;
	public int myRange = 30;
	public int mySpeed = 5000;
	private Vector3 enemyDirection = Vector3.zero;

 	public FireAtPlayer()
	{
	}

	/// <summary>
	/// Pushes this body toward the player every frame while in range, so the force keeps adding up.
	/// </summary>
	public void Update() {
		GameObject target = GameObject.FindWithTag("Player");
		if  (target != null){
			float distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
		 	if (distanceToTarget < myRange){ 
		  	transform.LookAt(target.transform.position);
			// Force is along the body's own forward, so it pushes toward the player after each
			// LookAt.
			rigidbody.AddRelativeForce(Vector3.forward * mySpeed);
			}
		}
	}
	
	public void Main()
	{
	}
}
