using UnityEngine;

[System.Serializable]
public class SimpleWalk : MonoBehaviour {

	public float mySpeed = 6;
	public float myTurnSpeed = 90;
	public int myStrafe = 0;

 	public SimpleWalk()
	{
	}

	/// <summary>
	/// The vertical axis walks forward and back; the horizontal axis turns the player, or strafes it
	/// sideways while myStrafe is 1.
	/// </summary>
	public void Update() {
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		Vector3 myMove = new Vector3(0, 0, Input.GetAxis("Vertical"));
		if(myStrafe == 1) myMove.x = Input.GetAxis("Horizontal");
		else transform.Rotate(Vector3.up, Input.GetAxis("Horizontal") * myTurnSpeed * Time.deltaTime);
		controller.Move(transform.TransformDirection(myMove) * mySpeed * Time.deltaTime);
	}

	public void Main()
	{
	}
}
