/*
 * Each time the object is enabled, sets the SpiderJump clip speed to animSpeed and crossfades into
 * that clip 0.3 seconds later.
 */
using UnityEngine;

public class SpiderAnimControll : MonoBehaviour {

	public float animSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This method is reached only through Invoke by name, so renaming it breaks the delayed jump.
	/// </summary>
	private void PlayJump()
	{
		this.animation.CrossFade("SpiderJump");
	}

	void OnEnable()
	{
		animation["SpiderJump"].speed = animSpeed;
		Invoke("PlayJump",.3f);
	}
}
