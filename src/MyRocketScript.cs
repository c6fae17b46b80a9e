/*
 * While the game runs, each frame sets x to 3 × sin(y / 10), so the object weaves left and right
 * as its height changes.
 */
using UnityEngine;

public class MyRocketScript : MonoBehaviour {

	private MainScript mainScript;

	public MyRocketScript(){}

	void Start () {
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	void Update ()
    {
        if (mainScript.gameState == GameState.GameRunning)
        {
            transform.position = new Vector3(Mathf.Sin(transform.position.y / 10) * 3, transform.position.y, transform.position.z);
        }
    }
}
