/*
 * At Start, looks up the HeyzapHandler singleton and calls Init on it, or logs an error if no
 * instance exists.
 */
using UnityEngine;

public class HeyzapSetup : MonoBehaviour {
	
	private HeyzapHandler _heyzap;
	
	private void Start () 
	{
		if(_heyzap == null)
			_heyzap = HeyzapHandler.Instance;
		if(_heyzap == null)
			Debug.LogError("Can't find HeyzapHandler instance on " + gameObject + ", did you placed this script on the same gameobject as where the HeyzapHandler script is located?");
		else
			_heyzap.Init();
	}
}
