using UnityEngine;

/// <summary>
/// Empty placeholder component with no behaviour.
/// </summary>
public class RateThisApp : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
