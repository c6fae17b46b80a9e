/*
 * Tracks the run's score, coins, health and elapsed time, and persists the best score and the coin
 * total in PlayerPrefs. Each frame while the game is running, Update refreshes the on-screen
 * labels and adds to two scores. The raw score grows at ScoreIncRatio per second. ScoreOrignal
 * grows at the same rate, scaled by the stored "ScoreMultiPlyer" value and doubled while the
 * player state is Distance. Neither score grows until the static startScore flag is set to true.
 * Start looks up objects named GameManager and tagged KidPlayer, so both must exist in the scene.
 */
using System;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class ScoreManagerScript : MonoBehaviour {

	private MainScript gameManager;

	[NonSerialized]
	public int health;

	[NonSerialized]
	public int coins;

	[NonSerialized]
	public int distance;

	public float score;

	public float ScoreOrignal;

	public int coinMultiplier;

	public int wallCount = 1;

	public int ScoreIncRatio = 10;

	public int timeTravel;

	private ObstacleSpawnNew obstacleSpawnScript;

	NinjaJumpScript ninjaScript;

	private bool increasePlayerSpeed;

	public UILabel GamePlayScoreLabel; 

	public UILabel GamePlayCoinLabel; 

	public UILabel ScoreMultiplierLabel; 

	private float playerCurrentSpeed;

	public static bool startScore = false;
		// use this for initialization
	void Start () {
	

		// get reference to the game manager core script
		gameManager = GameObject.Find("GameManager").GetComponent<MainScript>();

		// GetInt returns 0 for a missing key, so the first run stores 1. Without this,
		// ScoreOrignal would be multiplied by 0 and never grow.
		if(PlayerPrefs.GetInt("ScoreMultiPlyer") == 0)
		{
			PlayerPrefs.SetInt("ScoreMultiPlyer", 1);
		}

		// opening score
		health = 100;
		coins = 0;
		coinMultiplier = 1;
		obstacleSpawnScript = GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
		score = 0;

		ninjaScript = GameObject.FindGameObjectWithTag("KidPlayer").GetComponent<NinjaJumpScript>();
	}
	
	// Update is called once per frame
	void Update () {

		if(gameManager.gameState == GameState.GameRunning)
		{
			/*
			** court the time how long player is alive
			*/ 
			timeTravel =(int)Time.timeSinceLevelLoad;

			/*
			** const Gameplay label with coines(currency)
			** be careful with score and coins word there is reverse involved
			*/ 
			GamePlayScoreLabel.text = coins.ToString();
			GamePlayCoinLabel.text = ((int)ScoreOrignal).ToString();

			/*
			** score multipler functionallity
			*/ 
			if(gameManager.playerState == PlayerState.Distance)
			{
				// With the stored multiplier at 1 and ScoreIncRatio at 10, one second here adds 2
				// × 10 × 1 = 20 to ScoreOrignal, and the label shows "2x".
				ScoreMultiplier(2);
				ScoreMultiplierLabel.text = (PlayerPrefs.GetInt("ScoreMultiPlyer")+1).ToString()+"x";
			}
			else
			{
				ScoreMultiplier(1);
				ScoreMultiplierLabel.text = PlayerPrefs.GetInt("ScoreMultiPlyer")+"x";
			}
						
		}
	}

	/// <summary>
	/// Only a positive health is reduced, so one hit can take it below zero, and later calls then
	/// leave it unchanged.
	/// </summary>
	public void decreaseHealth(int val)
	{
		if(health > 0)
		{
			health = health - val;
		}
	}

	public void InceaseCoins(int val)
	{
		// Each pickup is scaled by coinMultiplier, which Start sets to 1; for example, val 5 with
		// a multiplier of 2 adds 10.
		coins = coins + (val * coinMultiplier);
	}

	/*
	** calculating score
	*/

	void ScoreMultiplier(int multipler)
	{
		if(startScore)
		{
			// The raw score ignores both multipliers, and SelectObstacleFromPool compares it
			// against its thresholds. At ScoreIncRatio 10 it reaches 1700 after 170 seconds of
			// scoring.
			score += Time.deltaTime * ScoreIncRatio;
			ScoreOrignal+= multipler * Time.deltaTime * ScoreIncRatio * PlayerPrefs.GetInt("ScoreMultiPlyer");
		}
	}

	/*
	** Setting score
	*/ 

	public void SetPlayerScore(float myScore)
	{
		// This overwrites the saved score without comparing it to the stored one.
		PlayerPrefs.SetFloat("MyGameScore", myScore);
	}
	/*
	**Score Retrvieng
	*/ 
	public float GetPlayerScore()
	{
		return PlayerPrefs.GetFloat("MyGameScore");
	}

	/*
	**coins Retrvieng
	*/ 
	public int GetCoins()
	{
		return PlayerPrefs.GetInt("TotalGameCoins");
	}

	public void SetCoins(int coinsDeduct)
	{
		// The value is stored as the new total, so a caller deducting coins must pass the already
		// reduced amount.
		PlayerPrefs.SetInt("TotalGameCoins", coinsDeduct);
	}
}
