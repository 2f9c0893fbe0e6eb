/// <summary>
/// Player animation values; None is the only member defined.
/// </summary>
public enum PlayerAnimations
{
	None
}
