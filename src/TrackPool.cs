using UnityEngine;

/// <summary>
/// The levels of the track, filled in the Inspector. RealLevel indexes Levels and reaches 6 (the
/// boss level), so Levels needs at least seven entries.
/// </summary>
public class TrackPool : MonoBehaviour
{
	public static TrackPool instance;
	public TrackLevel[] Levels;

	[System.NonSerialized]
	public int CurrentLevel;
	[System.NonSerialized]
	public int RealLevel;
	// Set on a death: the track stops moving and spawning.
	[System.NonSerialized]
	public bool Frozen;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Moves to the next level, or back to jumpbacklevel when the level left is the last one
	/// (TriggerCutscene makes Levels[4] the last one in nightmare mode). DeathIntro reads
	/// CurrentLevel right after this.
	/// </summary>
	public void SetupNewLevel()
	{
		if(Levels[CurrentLevel].lastlevel)
		{
			CurrentLevel = Levels[CurrentLevel].jumpbacklevel;
		}
		else
		{
			CurrentLevel++;
		}
		RealLevel = CurrentLevel;
	}
}

[System.Serializable]
public class TrackLevel
{
	public bool lastlevel;
	public int jumpbacklevel;
	// Pooled pieces; Player_Life checks which are active.
	public PiecePrefab[] Sections;
}
