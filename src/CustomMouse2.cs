/*
 * Hides the system cursor, and locks it on each GUI pass while myMouseLock is 1; cursorImage is
 * never drawn.
 */
using UnityEngine;

[System.Serializable]
public class CustomMouse2 : MonoBehaviour {

	public Texture2D cursorImage;
	public int myMouseLock = 0;

 	public CustomMouse2()
	{
	}

	public void Start() {
	    Screen.showCursor = false;
	}

	public void OnGUI() {
		if(myMouseLock == 0){
		}

		if(myMouseLock == 1) Screen.lockCursor = true;
	}

	public void Main()
	{
	}
}
