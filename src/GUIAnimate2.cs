/*
 * Steps a GUITexture through four textures in a loop, moving on one each time 1/framesPerSecond
 * seconds pass; at 10 that is every 0.1 seconds.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class GUIAnimate2 : MonoBehaviour {

	public float framesPerSecond = 10;  //speed of animation
	public Texture2D[] myTextures;
	public float myTimer = 0;

 	public GUIAnimate2()
	{
	}

	public void Update() {
		myTimer += Time.deltaTime;
		var myTexChangeTimeLimit = (1/framesPerSecond); 
		// Only a texture equal to one of the first four entries ever advances, so the array needs
		// at least four items and the GUITexture has to start on one of them.
		if(myTimer >= myTexChangeTimeLimit && guiTexture.texture == myTextures[0]) {
			myTimer = 0;
			guiTexture.texture = myTextures[1];
		}
		else if(myTimer >= myTexChangeTimeLimit && guiTexture.texture == myTextures[1]) {
			myTimer = 0;
			guiTexture.texture = myTextures[2];
		}
		else if(myTimer >= myTexChangeTimeLimit && guiTexture.texture == myTextures[2]) {
			myTimer = 0;
			guiTexture.texture = myTextures[3];
		}
		else if(myTimer >= myTexChangeTimeLimit && guiTexture.texture == myTextures[3]) {
			myTimer = 0;
			guiTexture.texture = myTextures[0];
		}
	}
	
	public void Main()
	{
	}
}
