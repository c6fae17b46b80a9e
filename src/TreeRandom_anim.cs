/*
 * Applies renederValue as this object's material render queue at start and on every enable,
 * setting its draw order.
 */
using UnityEngine;


public class TreeRandom_anim : MonoBehaviour {

	PackedSprite spriteanim;

	public int renederValue;

	// Use this for initialization
	void Start () {
		gameObject.renderer.material.renderQueue = renederValue;
	}
	void OnEnable ()
	{
		gameObject.renderer.material.renderQueue=renederValue;
		
	}
}
