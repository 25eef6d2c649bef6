using System;
using System.Collections;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AutoText : MonoBehaviour {

	public float letterPause = 0.2f;
	public AudioClip sound;
	public int myTextSwitch = 1;

	private object word;
	public AudioSource myPlayerAudio;

 	public AutoText()
	{
	}

	public void Update()
	{
		// Runs once per request: the current text is taken as the full line, cleared, then typed
		// out again.
		if(myTextSwitch == 1){
			word = guiText.text;
			guiText.text = string.Empty;
			StartCoroutine(TypeText());
			myTextSwitch = 0;
		}
	}

	/// <summary>
	/// Appends one letter per letterPause seconds, playing the sound for each letter when one is
	/// set.
	/// </summary>
	public IEnumerator TypeText() {
		foreach (var letter in ((string)word).ToCharArray()) {
			guiText.text += letter;
			if(sound) myPlayerAudio.PlayOneShot (sound, 2);
			yield return new WaitForSeconds (letterPause);
		}
	}

	public void Main()
	{
	}
}
