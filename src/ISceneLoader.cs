using UnityEngine;

/// <summary>
/// Represents the scene loader that the <see cref="LoadingScreen"/> loads scenes with.
/// </summary>
public interface ISceneLoader
{
	AsyncOperation LoadSceneAsync (string name, LoadMode loadMode);

	AsyncOperation LoadSceneAsync (int index, LoadMode loadMode);
}
