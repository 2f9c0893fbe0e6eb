/*
 * Shows and hides a tap animation object. When an animation ends, this object deactivates itself,
 * and when isTap is set it hides the tap object first.
 */
using UnityEngine;

public class TapAnim : MonoBehaviour 
{
	
	public GameObject tapAnimGo;
	public GameObject jumpInitialArrow;
	public UISpriteAnimation tapSpriteAnim;
	public bool isTap;
	public bool isJump;
	// Use this for initialization
	void Start () 
	{
		
	}
	void OnEnable()
	{
		if(isTap)
		{
			tapAnimGo.SetActiveRecursively(false);
		}
	}
	
	void PlayTapAnim()
	{
		tapAnimGo.SetActiveRecursively(true);
		tapSpriteAnim.Reset();
	}
	
	void EndAnimationEvent()
	{	if(isTap)
		{
			tapAnimGo.SetActiveRecursively(false);
			gameObject.SetActiveRecursively(false);
		}
		else
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
