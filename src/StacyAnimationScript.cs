/*
 * Caches this object's Animation and its parent's Animation, refreshing both on every enable, and
 * makes the StacyWalk clip loop.
 */
using UnityEngine;

public class StacyAnimationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		stacyAnimationHandler = transform.parent.animation;
		// This works because OnEnable, which runs before Start, has already filled stacyAnimation.
		stacyAnimation["StacyWalk"].wrapMode = WrapMode.Loop;
	}

	void OnEnable()
	{
		stacyAnimation = animation;
		stacyAnimationHandler = transform.parent.animation;
	}

	public Animation stacyAnimation;
	public Animation stacyAnimationHandler;

}
