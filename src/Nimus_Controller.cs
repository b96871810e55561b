using UnityEngine;

/// <summary>
/// Nimus's chase state; NimusBattleManager sets it, and ResetFight puts back the start-of-fight values.
/// </summary>
public class Nimus_Controller : MonoBehaviour
{
	[System.NonSerialized]
	public bool bossFight;
	[System.NonSerialized]
	public bool canResetPosition;
	[System.NonSerialized]
	public bool canRun;
	[System.NonSerialized]
	public bool inFrontOfPlayer;
	[System.NonSerialized]
	public bool nimusHit;
	[System.NonSerialized]
	public bool speedTrigger;
	[System.NonSerialized]
	public bool vulnerable;
	[System.NonSerialized]
	public float speed;
}
