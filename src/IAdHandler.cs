/// <summary>
/// Represents an ad that the <see cref="LoadingScreen"/> can show after loading.
/// </summary>
public interface IAdHandler
{
	bool AdAvailable ();

	void Show (System.Action<string> onAdCompleted);
}
