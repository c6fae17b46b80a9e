/*
 * Sits on an ant's parent and walks it along its own up axis by Speed units a second while the game
 * runs; the ant's death sets Speed to 0, and enabled again the ant walks at the speed it was given.
 */
using UnityEngine;

public class EnemyMovementScript : MonoBehaviour
{
	public float Speed;
	MainScript mainScript;
	float givenSpeed;

	void Awake ()
	{
		givenSpeed = Speed;
	}

	void OnEnable ()
	{
		Speed = givenSpeed;
	}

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
