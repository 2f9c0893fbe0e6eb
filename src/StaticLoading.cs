/// <summary>
/// Represents a static loading animation that only shows its gameobject without animating.
/// </summary>
public class StaticLoading : LoadingAnimation
{
}
