/*
 * Runs a two-sided dialogue once the player enters the trigger. It sends one entry at a time from
 * each array to the GUIText objects tagged YourText and OtherText, and sets each one's AutoText
 * switch to 1 so that script types the line out. A new step waits until myTimeLimit seconds have
 * passed and both AutoText switches read 0. After the last entry, the object removes itself while
 * myTextDestroy is 1.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class ConversationScreen : MonoBehaviour {

	public GUIText myYourText;
	public GUIText myOtherText;
	public string[] myYourTextArray;
	public string[] myOtherTextArray;
	public float myTimer = 0;
	public float myTimeLimit = 1;
	public int myTextCounter = 0;
	public int myTextSwitch = 0;
	public int myTextDestroy = 1;

 	public ConversationScreen()
	{
	}

	public void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player") myTextSwitch = 1;
	}

	public void Update() {
		GameObject otherTextObject = GameObject.FindWithTag ("OtherText");
		GameObject yourTextObject = GameObject.FindWithTag ("YourText");
		AutoText otherAutoTextScript = (AutoText)otherTextObject.GetComponent ("AutoText");
		AutoText yourAutoTextScript = (AutoText)yourTextObject.GetComponent ("AutoText");
		myOtherText = (GUIText)otherTextObject.GetComponent ("GUIText");
		myYourText = (GUIText)yourTextObject.GetComponent ("GUIText");
		
		// The timer keeps counting while typing goes on, so the next step starts on the first
		// frame both sides are idle.
		myTimer += Time.deltaTime;
		if(myTimer >= myTimeLimit && myTextCounter < myYourTextArray.Length && myTextSwitch == 1 && yourAutoTextScript.myTextSwitch == 0 && otherAutoTextScript.myTextSwitch == 0) {
			if(myYourTextArray[myTextCounter] != string.Empty){
				yourAutoTextScript.myTextSwitch = 1;
				myYourText.text = myYourTextArray[myTextCounter];
			}
			// The index is bounded only by myYourTextArray, so myOtherTextArray needs at least as
			// many entries. An empty entry leaves that side's text and switch as they are.
			if(myOtherTextArray[myTextCounter] != string.Empty){
				otherAutoTextScript.myTextSwitch = 1;
				myOtherText.text = myOtherTextArray[myTextCounter];
			}
			
			myTimer = 0;
			myTextCounter += 1;
		}
		if(myTextCounter == myYourTextArray.Length && myTextDestroy == 1) Destroy(gameObject);
	}

	public void Main()
	{
	}
}
