/*
 * Sits on an ant's parent and walks it along its own up axis by Speed units a second while the game
 * runs; the ant's death sets Speed to 0.
 */
using UnityEngine;

public class EnemyMovementScript : MonoBehaviour
{
	public float Speed;
	MainScript mainScript;

	void Start ()
	{
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}

	void Update ()
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			transform.Translate(Vector3.up * Speed * Time.deltaTime);
		}
	}
}
