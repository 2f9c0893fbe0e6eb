/*
 * Plays clips from audioClipArr as one-shots on this object's AudioSource; slots 0, 1 and 2 must
 * be filled.
 */
using UnityEngine;



public class AudioManager : MonoBehaviour {

	public AudioClip[] audioClipArr;
	
	public void PlayCoinGrabSound(){
		audio.PlayOneShot(audioClipArr[0]);
	}
	
	public void PlayPowerUpSound(){
		audio.PlayOneShot(audioClipArr[1]);
	}
	
	public void PlayDashSound(){
		audio.PlayOneShot(audioClipArr[2]);
	}
	
}
