/*
 * Unity component with a private MainScript field and an empty Awake.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	MainScript mainScript;
	void Awake () {
	}
}
