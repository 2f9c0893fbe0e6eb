/// <summary>
/// SwipeScript sets UP on an upward swipe or jump click; starts NO_SWIPE.
/// </summary>
public enum SwipeDirection
{
	UP,
	NO_SWIPE
}
