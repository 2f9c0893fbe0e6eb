/*
 * Plays a scale-in effect each time the object is enabled: the scale eases from zero toward its
 * original x scale, plus a decaying sine wobble.
 */
using UnityEngine;
using System.Collections;

public class Bounce : MonoBehaviour {
	private Vector3 startScale;
	public float force = 1f, decay = 2f, frequency = 1f;
	[Space(5)]
	public float lerpSpeed = 4f;
	[Space(0)]
	public float waitTime = 4f;

	public void Awake()
	{
		startScale = gameObject.transform.localScale;
	}

	public void OnEnable()
	{
		StartCoroutine(BounceIn());
	}

	IEnumerator BounceIn()
	{
		// Example with force 1, frequency 1 and decay 2: at 0.25 s, sin(π/2) = 1 and e^0.5 ≈ 1.65,
		// so the bounce is about 0.61.
		float bounce = 0.001f;
		float scale = 0f;
		float startTime = Time.time;
		float time = Time.time - startTime;
		float previousBounce = 1f;
		while (true)
		{
			time = Time.time - startTime;
			bounce = force * Mathf.Sin(time * frequency * Mathf.PI * 2f) / Mathf.Exp(time * decay);
			// Scale starts at 0 and moves a fraction of the remaining gap each frame, so it
			// approaches startScale.x without reaching it exactly.
			scale = Mathf.Lerp(scale, startScale.x, Time.deltaTime * lerpSpeed);
			// The loop ends after waitTime seconds; the object keeps the scale set on the last
			// frame.
			if(time > waitTime)
				break;
			previousBounce = bounce;
			gameObject.transform.localScale = new Vector3(scale + bounce, scale + bounce, 0f);
			yield return null;
		}

	}
}
