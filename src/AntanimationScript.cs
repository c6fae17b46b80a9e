/*
 * Flips an ant's material texture through the run, happy or hit frames held on the game manager,
 * chosen by its animation state.
 */
using UnityEngine;

public class AntanimationScript : MonoBehaviour 
{
	GameObject gameManager;
	EnemyMovementScript enemyMovement;
	int lstIndex=0;
	public AntAnimState antAnimState;
	 AnimarrayScript animarrayScript;
	public float changeInterval = 0.33f;           
	// Use this for initialization
		void Start ()
	{
		gameManager = GameObject.Find("GameManager");
		antAnimState = AntAnimState.Run;
		enemyMovement = transform.parent.transform.GetComponent<EnemyMovementScript>();
		animarrayScript = gameManager.GetComponent<AnimarrayScript>();
		
	}
	void OnEnable()
	{

		// Reset on every enable so a reused ant always starts in the run state.
		antAnimState = AntAnimState.Run;

	}
	// Update is called once per frame
	void Update ()
	{
		// Frames come from the global clock, so all ants stay in step; at 0.33 s and 5 s the index
		// is 15, which wraps to run frame 4 of 11.
		int index = (int)(Time.time/changeInterval);

		if(antAnimState==AntAnimState.Run)
		{
			index = index%animarrayScript.textureAntRun.Length; 
			gameObject.renderer.material.mainTexture = animarrayScript.textureAntRun[index];
		}
		else if(antAnimState ==AntAnimState.Death)
		{
			index = index%animarrayScript.textureAntHit.Length; 
			gameObject.renderer.material.mainTexture = animarrayScript.textureAntHit[index];
			enemyMovement.Speed =0;
		}
		else if(antAnimState ==AntAnimState.Happy)
		{
			index = index%animarrayScript.textureAntHappy.Length; 
			gameObject.renderer.material.mainTexture = animarrayScript.textureAntHappy[index];
		}

	}
}
