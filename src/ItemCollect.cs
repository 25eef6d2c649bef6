using UnityEngine;

[System.Serializable]
public class ItemCollect : MonoBehaviour {

	public GameObject myScoreDrop;
	public int myScore = 800;
	public AudioSource myAudio;
	public AudioClip mySound;

 	public ItemCollect()
	{
	}

	public void OnTriggerEnter(Collider other) {
		// Plays the sound through the player's own AudioSource, so the sound keeps playing after
		// this item is removed.
		if(other.gameObject.tag == "Player"){
		 myAudio = (AudioSource)other.GetComponent ("AudioSource");
		 if(mySound != null) myAudio.PlayOneShot(mySound, 12);
		 GameObject myDrop = (GameObject)Instantiate(myScoreDrop, gameObject.transform.position + new Vector3(0,3,0), Quaternion.identity);
		 // The text is set on the spawned copy, so the popup shows this pickup's value and the
		 // prefab keeps its own.
		 TextMesh myText = (TextMesh)myDrop.GetComponent ("TextMesh");
		 myText.text = myScore.ToString();
		 GameObject target = GameObject.FindWithTag("Player");
		 Score scoreScript = (Score)target.GetComponent ("Score");
		 scoreScript.myScore += myScore;
		 Destroy(gameObject);
		 }
	}
	
	public void Main()
	{
	}
}
