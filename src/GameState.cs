/// <summary>
/// The game's phase; ants and the player move only during GameRunning.
/// </summary>
public enum GameState
{
	None,
	GameRunning,
	GamePause,
	GameOver
}
