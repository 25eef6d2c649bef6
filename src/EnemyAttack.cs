using UnityEngine;

[System.Serializable]
public class EnemyAttack : MonoBehaviour {

	public Score myScore;
	public int myEnemyDamage = 500;
	public AudioClip myHurtSound;
	public AudioSource myAudio;
	public GUITexture myHurtMark;
	// The part of a point lost but not yet taken, kept from frame to frame.
	private float myDamagePart = 0;

 	public EnemyAttack()
	{
	}

	/// <summary>
	/// Touching an enemy drains score over time, e.g. 500 per second; a bullet costs 1100 straight
	/// away.
	/// </summary>
	public void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "Enemy"){
			if(myScore.myScoreSwitch == 1){
			     myDamagePart += myEnemyDamage * Time.deltaTime;
			     myScore.myScore -= (int)myDamagePart;
			     myDamagePart -= (int)myDamagePart;
			     myHurtMark.enabled = true;
			     myAudio.PlayOneShot(myHurtSound, 20);
			 }
		}
		else if(other.gameObject.tag == "Bullet"){
				myScore.myScore -= 1100;
				myHurtMark.enabled = true;
				myAudio.PlayOneShot(myHurtSound, 20);
				// Removes the whole bullet that has hit.
				Destroy(other.gameObject);
			}
		else myHurtMark.enabled = false;
	}
	
	public void Main()
	{
	}
}
