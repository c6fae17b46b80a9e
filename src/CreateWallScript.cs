/*
 * Calls CreateWall on the GameManager's CreateScript when this object drops below the camera's
 * Switch child while the game is running.
 */
using UnityEngine;

public class CreateWallScript : MonoBehaviour {
private GameObject gameManager;
	private MainScript mainScript;
	private CreateScript createScript;
	private Transform switchDown;
	private bool swap=true;

	void  Start ()
	{
		gameManager = GameObject.Find("GameManager");
		mainScript = gameManager.GetComponent<MainScript>();
		createScript = gameManager.GetComponent<CreateScript>();
		switchDown = GameObject.FindGameObjectWithTag("MainCamera").transform.FindChild("Switch").transform;
		mainScript = gameManager.GetComponent<MainScript>();
		createScript = gameManager.GetComponent<CreateScript>();
	}



	void  Update ()
	{    
		if (transform.position.y < switchDown.position.y) {
			if(mainScript.gameState == GameState.GameRunning)
			{
				
				// swap allows one call per crossing and is reset only when the object is strictly
				// above the switch again, so equal heights change nothing.
				if(swap == true)
				{
					
					swap=false;
					
					createScript.CreateWall();
				}
			}
			
		} else if (transform.position.y > switchDown.position.y) {
			swap=true;
		}
	}
}
