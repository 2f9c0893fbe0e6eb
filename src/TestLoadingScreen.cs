using UnityEngine;

/// <summary>
/// Represents a test loading screen class that will test the functionality of the loadingscreen.
/// </summary>
public class TestLoadingScreen : MonoBehaviour
{
	#region Fields
	
	/// <summary>
	/// Sets the name of the scene that should be loaded.
	/// </summary>
	public string Name;

	/// <summary>
	/// The LoadingScreen object.
	/// </summary>
	public LoadingScreen LoadingScreen;
	
	/// <summary>
	/// The loading progress.
	/// </summary>
	public float Progress;
	
	#endregion Fields
	
	private void OnGUI ()
	{
		if (GUILayout.Button ("Load Level")) 
		{
			// Requires the LoadingScreen field to be assigned in the inspector.
			LoadingScreen.LoadSceneAndShowLoadingScreen (Name, true);
		}

		if (GUILayout.Button ("Fake Loading")) 
		{
			LoadingScreen.ShowFakeLoadingScreen (2f);
		}

		Progress = LoadingScreen.Progress;
	}
}
