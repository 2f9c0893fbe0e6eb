// Stand-in for Unity's AudioSource: playing a sound prints one line saying so.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			EngineHost.Device("AudioSource.PlayOneShot(" + clip.name + ")" + (mute ? " muted" : string.Empty));
		}
	}
}
