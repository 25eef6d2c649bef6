/*
 * Hides the system cursor. While myMouseLock is 0, each GUI pass draws cursorImage centred on the
 * mouse, and a value of 1 locks the cursor instead.
 */
using UnityEngine;

[System.Serializable]
public class CustomMouse : MonoBehaviour {

	public Texture cursorImage;
	public int myMouseLock = 0;

 	public CustomMouse()
	{
	}

	public void Start() {
	    Screen.showCursor = false;
	}

	public void OnGUI() {
		if(myMouseLock == 0){
		    GUI.depth = -20;
		 
		    // Obtenemos la posición del mouse y calculamos su Rect
		    Vector3 mousePosition = Input.mousePosition;
		    // GUI space has y pointing down, so the mouse y is flipped against the screen height
		    // before the image is centred.
		    Rect cursorPosition = new Rect(mousePosition.x - (cursorImage.width/2),
		                   (Screen.height - mousePosition.y) - (cursorImage.height/2),
		                   cursorImage.width,
		                   cursorImage.height);
		    GUI.Label(cursorPosition, cursorImage);
		}

		if(myMouseLock == 1) Screen.lockCursor = true;
	}

	public void Main()
	{
	}
}
