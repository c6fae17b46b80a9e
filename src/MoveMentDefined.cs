/*
 * Sits on the player root "MyPlayer" and moves it up speedupward units a second while the game runs.
 */
using UnityEngine;

public class MoveMentDefined : MonoBehaviour
{
	public float speedupward;
	MainScript mainScript;

	void Start ()
	{
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}

	void Update ()
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			transform.position += Vector3.up * speedupward * Time.deltaTime;
		}
	}
}
