/*
 * Tracks an enemy's hit points. Other scripts set myHurtSwitch to 1, and Update turns that into
 * one lost point followed by a cooldown, so steady hits cost at most one point per myTimerLimit
 * seconds. At zero or fewer points, unless myInvulnerable is set, it spawns the optional drops,
 * shows myScore in a popup, adds it to the player's Score and destroys itself.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class EnemyDeath : MonoBehaviour {

	public GameObject myDeathDrop;
	public GameObject myDeathDrop2;
	public GameObject myScoreDrop;
	public int myScore = 100;
	public int myHP = 1;
	public int myHurtSwitch = 0;
	public float myHurtTimer = 0;
	public float myTimerLimit = 1;
	public int myTimerSwitch = 0;
	public int myInvulnerable = 0;

 	public EnemyDeath()
	{
	}

	public void Update() {
		if(myTimerSwitch == 1) myHurtTimer += Time.deltaTime;
		if(myHurtTimer >= myTimerLimit){
			myHurtTimer = 0;
			myTimerSwitch = 0;
		}
		// A hit that comes in during the cooldown stays pending and lands on the frame the timer
		// resets to 0.
		if(myHurtSwitch == 1 && myHurtTimer == 0) {
			myHP -= 1;
			myTimerSwitch = 1;
			myHurtSwitch = 0;
		}
	 	if(myHP <= 0 && myInvulnerable == 0){
			if(myDeathDrop != null) Instantiate(myDeathDrop, gameObject.transform.position, Quaternion.identity);
			if(myDeathDrop2 != null) Instantiate(myDeathDrop2, gameObject.transform.position, Quaternion.identity);
		 	if(myScoreDrop != null) {
			    GameObject myDrop = (GameObject)Instantiate(myScoreDrop, gameObject.transform.position + new Vector3(0,3,0), Quaternion.identity);
				// The text is set on the spawned copy, so the popup shows this score and the prefab
				// keeps its own.
				TextMesh myText = (TextMesh)myDrop.GetComponent ("TextMesh");
				myText.text = myScore.ToString();
				
				GameObject target = GameObject.FindWithTag("Player");
		        Score scoreScript = (Score)target.GetComponent ("Score");
		        scoreScript.myScore += myScore;
			   }
			Destroy(gameObject);
		   }
	}
	
	public void Main()
	{
	}
}
