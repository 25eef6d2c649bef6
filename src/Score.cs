using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour {

	public int myScore = 0;
	// 1 while enemy contact drains the score.
	public int myScoreSwitch = 1;

 	public Score()
	{
	}

	public void Main()
	{
	}
}
