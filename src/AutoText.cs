using System;
using System.Collections;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class AutoText : MonoBehaviour {

	public float letterPause = 0.2f;
	public AudioClip sound;
	public int myTextSwitch = 1;

	private string word;
	public AudioSource myPlayerAudio;

 	public AutoText()
	{
	}

	public void Update()
	{
		// Runs once per request: the current text is taken as the full line, cleared, then typed
		// out again; the switch stays 2 while typing and is 0 once the line is done.
		if(myTextSwitch == 1){
			word = guiText.text;
			guiText.text = string.Empty;
			myTextSwitch = 2;
			StartCoroutine(TypeText());
		}
	}

	/// <summary>
	/// Appends one letter per letterPause seconds, playing the sound for each letter when one is
	/// set.
	/// </summary>
	public IEnumerator TypeText() {
		foreach (var letter in word.ToCharArray()) {
			guiText.text += letter;
			if(sound) myPlayerAudio.PlayOneShot (sound, 2);
			yield return new WaitForSeconds (letterPause);
		}
		myTextSwitch = 0;
	}

	public void Main()
	{
	}
}
