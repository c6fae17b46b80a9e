/*
 * Pulls a coin toward the player during the magnet power once it has touched the magnet collider,
 * and puts it back when it leaves view.
 */
using UnityEngine;

public class CoinMagnetScript : MonoBehaviour 
{
	MainScript gameManager;
	GameObject player;
	bool enabledCoin = false;
	Vector3 coinstartPosition;
	CoinsSpawnScript coinsSpawnScriptReff;

	
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.Find("GameManager").GetComponent<MainScript>();
		// Recorded once, so every time the coin leaves view it returns to its place in the
		// pattern.
		coinstartPosition = gameObject.transform.localPosition;
		player = GameObject.FindWithTag("KidPlayer");
		coinsSpawnScriptReff = gameManager.GetComponent<CoinsSpawnScript>();
	
	}

	void OnEnable()
	{
		player = GameObject.FindWithTag("KidPlayer");
		coinsSpawnScriptReff = GameObject.Find("GameManager").GetComponent<CoinsSpawnScript>();
		// Integer Random.Range excludes 10, so textures 0 to 9 are used.
		gameObject.renderer.material.mainTexture = coinsSpawnScriptReff.coinTexture[UnityEngine.Random.Range(0,10)];
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(enabledCoin)
		{
			if(gameManager.playerState== PlayerState.Magnet || gameManager.playerState1== PlayerState.Magnet )
			{
				if(player.active)
				{
					// Moves at most 2 units per frame, not scaled by frame time.
					transform.position = Vector3.MoveTowards(transform.position,new Vector3(player.transform.position.x,player.transform.position.y,player.transform.position.z),2);
				}
			}
			
		}
	}
	
	void OnBecameVisible()
	{
	}
	
	void OnBecameInvisible()
	{
		gameObject.transform.localPosition = coinstartPosition;
		
	}
	
	void OnTriggerEnter(Collider _collider)
	{
		if(gameManager.gameState== GameState.GameRunning &&(_collider.gameObject.tag == "coinmagnet_collider")) 
		{
			
			enabledCoin = true;
		}
	}
	
	void OnDisable()
	{
		// Clearing the flag makes a reused coin wait for the magnet collider again.
		enabledCoin=false;

	}

}
