using UnityEngine;

/// <summary>
/// Represents a scene loader class that is using <see cref="LoadMode"/> for
/// the loading of the scene.
/// </summary>
public class SceneLoader : ISceneLoader
{
	/// <summary>
	/// The name of the loaded level.
	/// </summary>
	/// <returns>The loaded level name.</returns>
	public string LoadedLevelName ()
	{
		return Application.loadedLevelName;
	}

	/// <summary>
	/// Gets the index of the loaded level.
	/// </summary>
	/// <returns>The loaded level index.</returns>
	public int LoadedLevelIndex ()
	{
		return Application.loadedLevel;
	}
	 
	/// <summary>
	/// Gets the level count.
	/// </summary>
	/// <returns>The level count.</returns>
	public int LevelCount ()
	{
		return Application.levelCount;
	}

	/// <summary>
	/// Loads the scene.
	/// </summary>
	/// <param name="name">The name of the scene.</param>
	/// <param name="loadMode">The load mode of this scene.</param>
	public void LoadScene (string name, LoadMode loadMode)
	{
		// Single and additive are checked separately; any other mode loads nothing.
		if (loadMode == LoadMode.Single) 
		{
			Application.LoadLevel (name);
		}
		
		if (loadMode == LoadMode.Additive) 
		{
			Application.LoadLevelAdditive (name);
		}
	}
	
	/// <summary>
	/// Loads the scene by using the index of the scene.
	/// </summary>
	/// <param name="index">The index of the scene.</param>
	/// <param name="loadMode">The load mode of this scene.</param>
	public void LoadScene (int index, LoadMode loadMode)
	{
		if (loadMode == LoadMode.Single) 
		{
			Application.LoadLevel (index);
		}

		if (loadMode == LoadMode.Additive) 
		{
			Application.LoadLevelAdditive (index);
		}
	}
	
	/// <summary>
	/// Loads the scene async.
	/// </summary>
	/// <returns>The scene async.</returns>
	/// <param name="name">The name of the scene.</param>
	/// <param name="loadMode">The load mode of this scene.</param>
	public AsyncOperation LoadSceneAsync (string name, LoadMode loadMode)
	{
		// Any mode other than Single falls through to an additive load.
		return loadMode == LoadMode.Single ? Application.LoadLevelAsync (name) : Application.LoadLevelAdditiveAsync (name);
	}
	
	/// <summary>
	/// Loads the scene async.
	/// </summary>
	/// <returns>The scene async.</returns>
	/// <param name="index">The index of the scene async.</param>
	/// <param name="loadMode">The load mode of this scene.</param>
	public AsyncOperation LoadSceneAsync (int index, LoadMode loadMode)
	{
		return loadMode == LoadMode.Single ? Application.LoadLevelAsync (index) : Application.LoadLevelAdditiveAsync (index);
	}
}
