/// <summary>
/// What a track piece is for; NimusBattleManager drops bombs only on none and postTurn pieces.
/// </summary>
public enum TriggerState
{
	none,
	postTurn
}
