/*
 * Plays a spider's death once when another script sets spiderAnimState to Death. It runs sprite
 * animation 1 together with the "spiderdeath" clip, whose animation event later calls
 * DeactivateSpider. While the state is none, the local position is pinned to a fixed point every
 * frame.
 */
using UnityEngine;

public class SipderAnimationScript : MonoBehaviour {

	public float changeInterval  = 0.22f;
	public Texture deathTexture;
	private GameObject gameManager;
	public SpiderAnimState spiderAnimState;
	private PackedSprite packedSprite;
	private bool dead;
	// Use this for initialization
	void Start () {

		//Find the Game Manager from the hirarcy
		gameManager = GameObject.Find("GameManager");
		//intial state of spider for animation checking
		spiderAnimState = SpiderAnimState.none;
		//wrap mode for animation so that it play only once
		animation["spiderdeath"].wrapMode = WrapMode.Once;
		//getting reference for packed sprite so that animating sprite
		packedSprite = gameObject.GetComponent<PackedSprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{

		int index = (int)(Time.time / changeInterval);

		//reset the localposition of spider so that it come back to normal when i do not hit with Ninja OR after respwaning
		if(spiderAnimState == SpiderAnimState.none)
		{
			// This also runs during the death clip, because the death branch below sets the state
			// back to none.
			transform.localPosition = new Vector3(0.042034f, -1.417083f, 0f);
		}
		// Nothing here sets dead back to false, so the death plays at most once for this
		// component.
		if(spiderAnimState == SpiderAnimState.Death && dead == false)
		{
			//play anim wait and run sprite anim for death
			packedSprite.PlayAnim(1);
			animation.Play("spiderdeath");
			dead = true;
			//Freeze spider state
			spiderAnimState = SpiderAnimState.none;
		}
	}

	//This function is called to deactivate the spider after its animation complete
	//it is called in "spiderdeath" animation event
	private void DeactivateSpider()
	{
		// Once the state is Idle, the position reset in Update no longer applies, and
		// SetActiveRecursively also deactivates all children.
		spiderAnimState = SpiderAnimState.Idle;
		gameObject.SetActiveRecursively(false);
	}
}
