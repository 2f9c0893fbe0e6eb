using UnityEngine;
using System.Xml.Serialization;

public class InAppPurchaseScript : MonoBehaviour {
	public GameObject mainmenuHud;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
		
		// The back key closes this purchase screen and brings back the main menu HUD.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			
			mainmenuHud.SetActiveRecursively(true);
			gameObject.SetActiveRecursively(false);			
		}
	}

}
