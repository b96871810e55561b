using UnityEngine;

/// <summary>
/// The run's score: it grows with the distance run while canCount is set, so once a death clears
/// canCount endScore holds the final score.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;

	[System.NonSerialized]
	public bool canCount;
	[System.NonSerialized]
	public int endScore;
	// Distance below one whole point, carried to the next frame.
	float part;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if(canCount)
		{
			part += Player_Controller.instance.running_speed * Time.deltaTime;
			int whole = (int)part;
			endScore += whole;
			part -= whole;
		}
	}
}
