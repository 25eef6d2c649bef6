/*
 * Handles held fire on the left mouse button. While held, each frame plays the shot sound, adds
 * score, bobs the gun graphic, enables strafing and mouse look, and raycasts up to 200 units from
 * the mouse. A hit leaves a bullet hole, and an Enemy or Bullet hit sets its EnemyDeath hurt flag.
 * On release it restores the gun's height and texture, turns strafing and mouse look off, and
 * zeroes the camera's local rotation y component.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class GunFire : MonoBehaviour {

	public Texture2D myFireText;
	public Texture2D myRegText;
	public GUITexture myGun;
	public SimpleWalk myWalk;
	public MouseLook2 myMouseLook;
	public GameObject myCamera;
	public GameObject bulletHole;
	public GameObject myRayStart;
	public float myTimer = 0;
	public float myDirection = 1.2f;
	public float myInitialGunPos;
	public AudioSource myAudio;
	public AudioClip myGunSound;
	public AudioClip myKillSound;
	public Score myScore;
	public float myScoreSpeed = 800;
	// The part of a point earned but not yet added, kept from frame to frame.
	private float myScorePart = 0;

 	public GunFire()
	{
	}

	public void Awake() {
		// The rest height recorded here is what the gun snaps back to on release.
		myInitialGunPos = myGun.transform.position.y;
	}

	public void Update() {
		if(Input.GetMouseButton(0)){
		gameObject.audio.PlayOneShot(myGunSound, 0.3f);
 		myTimer += Time.deltaTime;
		// Fractions carry over between frames: at 800 points per second and 60 fps each frame adds
		// 13, and every third frame adds 14.
		myScorePart += myScoreSpeed * Time.deltaTime;
		myScore.myScore += (int)myScorePart;
		myScorePart -= (int)myScorePart;
		// The bob direction flips every 0.05 seconds, so the gun moves up and down at 1.2 units
		// per second.
		if (myTimer >= 0.05){
		  myDirection = (myDirection * -1);
		  myTimer = 0;
		  }
		RaycastHit hit = new RaycastHit();
		myGun.texture = myFireText;
		Vector3 myGunPos = myGun.transform.position;
		myGunPos.y += myDirection*Time.deltaTime;
		myGun.transform.position = myGunPos;
		myWalk.myStrafe = 1;
		myMouseLook.enabled = true;

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 200)){
		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
		Instantiate(bulletHole,hit.point,rotation);
		   // Both tags are expected to carry EnemyDeath, because the lookup result is used without
		   // a null check.
		   if(hit.transform.gameObject.tag == "Enemy" || hit.transform.gameObject.tag == "Bullet"){
				EnemyDeath deathScript = (EnemyDeath)hit.transform.gameObject.GetComponent("EnemyDeath");
				deathScript.myHurtSwitch = 1; 
			   }
			}
		}
	   else {
		Vector3 myGunPos = myGun.transform.position;
		myGunPos.y = myInitialGunPos;
		myGun.transform.position = myGunPos;
		myTimer = 0;
		myGun.texture = myRegText;
		myWalk.myStrafe = 0;
		myMouseLook.enabled = false;
		Quaternion myCameraRotation = myCamera.transform.localRotation;
		myCameraRotation.y = 0;
		myCamera.transform.localRotation = myCameraRotation;
	     }
	 }
	
	public void Main()
	{
	}
}
