/// <summary>
/// The player's state: Ordinary or one of five named special modes.
/// </summary>
public enum PlayerState
{
	Ordinary,
	Shield,
	Boost,
	Magnet,
	Multiplier,
	Gong
}
