using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Enable and disable hooks for this object; every body is empty.
/// </summary>
public class GamePauseHandleScript : MonoBehaviour {

		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void OnEnable(){
		
	}

	void OnDisable(){

	}
}
