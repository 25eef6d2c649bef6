/*
 * Plays the same two-array dialogue through the tagged GUIText objects and their AutoText
 * switches. It starts once the object in myDestroyThing has been destroyed, which Unity reports by
 * comparing the reference equal to null. After the last line the object stays in place, because
 * myTextDestroy goes unread. Setting mySwitch to anything other than 0 stops all of its work.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class ConvoOnDestroy : MonoBehaviour {

	public GUIText myYourText;
	public GUIText myOtherText;
	public string[] myYourTextArray;
	public string[] myOtherTextArray;
	public float myTimer = 0;
	public float myTimeLimit = 1;
	public int myTextCounter = 0;
	public int myTextSwitch = 0;
	public int myTextDestroy = 1;
	public GameObject myDestroyThing;
	public int mySwitch = 0;

 	public ConvoOnDestroy()
	{
	}

	public void Update() {
		if(mySwitch == 0){
		// myTextSwitch stays 1 once set, so the dialogue runs on to the end.
		if(myDestroyThing == null) myTextSwitch = 1;
		GameObject otherTextObject = GameObject.FindWithTag ("OtherText");
		GameObject yourTextObject = GameObject.FindWithTag ("YourText");
		AutoText otherAutoTextScript = (AutoText)otherTextObject.GetComponent ("AutoText");
		AutoText yourAutoTextScript = (AutoText)yourTextObject.GetComponent ("AutoText");
		myOtherText = (GUIText)otherTextObject.GetComponent ("GUIText");
		myYourText = (GUIText)yourTextObject.GetComponent ("GUIText");
		
		// The timer counts from the first frame, so the first line can appear on the same frame
		// the watched object disappears.
		myTimer += Time.deltaTime;
		if(myTimer >= myTimeLimit && myTextCounter < myYourTextArray.Length && myTextSwitch == 1 && yourAutoTextScript.myTextSwitch == 0 && otherAutoTextScript.myTextSwitch == 0) {
			if(myYourTextArray[myTextCounter] != string.Empty){
				yourAutoTextScript.myTextSwitch = 1;
				myYourText.text = myYourTextArray[myTextCounter];
			}
			if(myOtherTextArray[myTextCounter] != string.Empty){
				otherAutoTextScript.myTextSwitch = 1;
				myOtherText.text = myOtherTextArray[myTextCounter];
			}
			
			myTimer = 0;
			myTextCounter += 1;
		}
		}

	}

	public void Main()
	{
	}
}
