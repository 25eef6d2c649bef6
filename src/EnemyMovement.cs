/*
 * Walks the enemy toward the Player-tagged object with its CharacterController while that object
 * is within myRange. It switches the material to the attack texture within 4 units and to the
 * regular texture farther away. myPlayer and the enemyDirection field are not read, because a
 * local variable of the same name holds each frame's move.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class EnemyMovement : MonoBehaviour {

	public GameObject myPlayer;
	public int myRange = 30;
	public int mySpeed = 5;
	public float gravity = 20;
	public Texture2D myAttackGraphic;
	public Texture2D myRegGraphic;
	private Vector3 enemyDirection = Vector3.zero;

 	public EnemyMovement()
	{
	}

	public void Update() {
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		GameObject target = GameObject.FindWithTag("Player");
		if  (target != null){
			float distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
		 	if (distanceToTarget < myRange){ 
		  	transform.LookAt(target.transform);
			Quaternion myRotation = transform.rotation;
			myRotation.z = 0;
			transform.rotation = myRotation;
			myRotation = transform.rotation;
			myRotation.x = 0;
			transform.rotation = myRotation;
		  	// In local axes the move is (0, -mySpeed, mySpeed) per second, so the downward pull
		  	// comes from this vector; the gravity field goes unused.
		  	Vector3 enemyDirection = new Vector3(0, -1, 1);
	      	enemyDirection = transform.TransformDirection(enemyDirection);
	      	enemyDirection *= mySpeed;
	      	controller.Move (enemyDirection * Time.deltaTime);
			}
		// The texture swap runs even when the player is out of range, using the distance measured
		// above.
		if(gameObject.renderer != null){
			if(distanceToTarget <= 4) gameObject.renderer.material.mainTexture = myAttackGraphic;
			else gameObject.renderer.material.mainTexture = myRegGraphic; 
		   }
		}
	}
	
	public void Main()
	{
	}
}
