/*
 * Keeps this game object alive when a new scene loads.
 */
using UnityEngine;

[System.Serializable]
public class CarryToNewScene : MonoBehaviour {

 	public CarryToNewScene()
	{
	}

	public void Awake() {
	    DontDestroyOnLoad(transform.gameObject);
	}

	public void Main()
	{
	}
}
