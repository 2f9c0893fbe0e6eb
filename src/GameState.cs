/// <summary>
/// Names the states a game can be in, three of them game-over states.
/// </summary>
public enum GameState
{
	GameReady,
	GameRunning,
	GamePause,
	GameOver,
	GameOverHit,
	GameOverFall
}
