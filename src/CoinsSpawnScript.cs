/*
 * Spawns coin patterns from a pool: a coroutine waits, picks an inactive pattern, centres it
 * between the walls at the spawn height and the player's depth, and activates it.
 */
using UnityEngine;

public class CoinsSpawnScript : MonoBehaviour 
{
	public GameObject[] _coinPatterns;
	private GameObject target;
	private Transform spawnPoint;
	private MainScript mainScript;
	private string wallSelected = "Left";
	public Texture[] coinTexture;
	public GameObject myPlyerGO;
	PowerUpGenerationNew powerUpGenerationNewScriptReff;
	
	private void Start()
	{
		mainScript = GetComponent<MainScript>();
		spawnPoint = GameObject.FindGameObjectWithTag("MainCamera").transform.FindChild("SwitchUpCoin").transform;
		// All patterns start inactive so the first picks can find free ones.
		HandleObjects();
		powerUpGenerationNewScriptReff = GetComponent<PowerUpGenerationNew>();
		
	}	
	System.Collections.IEnumerator PlaceCoinPattern(float cointime)
	{
		while (true)
		{
			if(mainScript.gameState==GameState.GameRunning)
			{
				
				yield return new WaitForSeconds(cointime);
				target = SelectObstacle();
				SetOrientation(target);
				// Only the first wait uses the passed time; later patterns follow every 3.5
				// seconds until the game leaves the running state.
				cointime =3.5f;
			}
			else
			{
				yield break;
			}
		}
	}
	public void StopCoinGenerationCoroutin()
	{
		// Stopping by name works because the coroutine is started by its name below.
		StopCoroutine("PlaceCoinPattern");
	}
	public void StartCoinGenerationCoroutin(float passCoinTime)
	{
		StartCoroutine("PlaceCoinPattern",passCoinTime);
	}
	GameObject SelectObstacle()
	{
		int index = 0;
		// Draws random indices until it finds a pattern that is not active.
		while (_coinPatterns[index].active)
		{
			index = UnityEngine.Random.Range(0, _coinPatterns.Length);		
		}
		return _coinPatterns[index];
	}
	
	void HandleObjects()
	{
		for (int index = 0; index < _coinPatterns.Length; index++)
		{
			_coinPatterns[index].gameObject.SetActiveRecursively(false);
		}
	}
	void SetOrientation(GameObject target)
	{
		target.transform.position = new Vector3(((powerUpGenerationNewScriptReff.wallLeft_X + powerUpGenerationNewScriptReff.wallRight_X)/2), spawnPoint.position.y,myPlyerGO.transform.position.z);
		target.SetActiveRecursively(true);
	}
	// Property for determining the wall for the obstacle to spawn
	public string WallSelected
	{
		get
		{
			// The field is private and never reassigned, so this is always "Left".
			return wallSelected;
		}
	}
	
}
