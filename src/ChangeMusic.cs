/*
 * Any collider entering the trigger switches the audio source to the new clip and starts it
 * playing.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMusic : MonoBehaviour {

	public AudioClip myNewSong;
	public AudioSource myAudio;

 	public ChangeMusic()
	{
	}

	public void OnTriggerEnter(Collider other) {
		myAudio.clip = myNewSong;
		myAudio.Play();
	}
	
	public void Main()
	{
	}
}
