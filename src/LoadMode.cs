/// <summary>
/// Chooses between a single and an additive load in ISceneLoader.LoadSceneAsync.
/// </summary>
public enum LoadMode
{
	Single,
	Additive
}
