/*
 * Builds five fixed sets of obstacle instances from the AllObstacle prefabs, each set harder than
 * the last, and tears the early sets down as the raw score rises. Each builder, AiFirst through
 * AiFifth, creates its instances only on its first call, marks its flag in aiComplete and sets the
 * spawner's GetObstaclePlaceTime. Repeat calls return the same array without creating new
 * instances. Every frame, Update compares ScoreManagerScript.score with a threshold for each of
 * the first three sets and destroys a set once it is passed, clearing its flag. Start must run
 * before any builder, because the builders use the spawner reference that Start looks up.
 */
using UnityEngine;
using System;


// This class instantiates obstacle sets from the Array "AllObstacle" for each stage//
public class SelectObstacleFromPool : MonoBehaviour 
{
	/// <summary>
	/// Prefabs are read by fixed index and indices 0 to 18 are used, so this array needs at least
	/// 19 entries.
	/// </summary>
	public GameObject[] AllObstacle;

	private GameObject[] test;

	/// <summary>
	/// The five arrays are sized 10, 15, 17, 25 and 16, matching the slots their builders fill.
	/// </summary>
	private GameObject[] AiArrayFirst = new GameObject[10];
	
	private GameObject[] AiArraySec = new GameObject[15];

	private GameObject[] AiArrayThird = new GameObject[17];
	
	private GameObject[] AiArrayFourt = new GameObject[26];
	
	private GameObject[] AiArrayFifth = new GameObject[16];

	ScoreManagerScript scoreManagerScriptReff;

	ObstacleSpawnNew    obstacleSpawnNewScriptReff;

	GameObject			gameManagerGo;

	/// <summary>
	/// There is one flag per set, true from the time its builder runs until its destroy step clears
	/// it.
	/// </summary>
	bool[] aiComplete = new bool[5];

	// Use this for initialization
	void Start () 
	{
		gameManagerGo 		= GameObject.Find ("GameManager");
		
		scoreManagerScriptReff = gameManagerGo.GetComponent<ScoreManagerScript>();
		obstacleSpawnNewScriptReff = gameManagerGo.GetComponent<ObstacleSpawnNew>();

		// Every set starts unbuilt, so the first call to each builder creates its instances.
		aiComplete[0] = false;
		aiComplete[1] = false;
		aiComplete[2] = false;
		aiComplete[3] = false;
		aiComplete[4] = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only the first three sets are checked here, against 1700, 2700 and 3700 respectively.
		desFirstPool();
		desSecPool();
		desThreePool();
	}

	public GameObject[] AiFirst()
	{
		// The flag makes the builder run once per build, and later calls just return the existing
		// array.
		if(!aiComplete[0])
		{
			// Each set assigns its own value here: 2, 1.7, 1.4, 1 and 1.2 for sets one to five.
			obstacleSpawnNewScriptReff.GetObstaclePlaceTime = 2f;	
			aiComplete[0] = true;


			// The first set is three of prefab 0, two of prefab 2, three of prefab 4 and two of
			// prefab 6, filling all 10 slots. Every instance spawns at this object's position with
			// its prefab's rotation.
			for(int i=0; i<3; i++)
			{
				AiArrayFirst[i] = Instantiate(AllObstacle[0], transform.position, AllObstacle[0].transform.rotation) as GameObject;
			}
			
			for(int i=3; i<5; i++)
			{
				AiArrayFirst[i] = Instantiate(AllObstacle[2], transform.position, AllObstacle[2].transform.rotation) as GameObject;
			}
			for(int i=5; i<8; i++)
			{
				AiArrayFirst[i] = Instantiate(AllObstacle[4], transform.position, AllObstacle[4].transform.rotation) as GameObject;
			}
			
			for(int i=8; i<10; i++)
			{
				AiArrayFirst[i] = Instantiate(AllObstacle[6], transform.position, AllObstacle[6].transform.rotation) as GameObject;
			}
		}

		return AiArrayFirst;
	}

	public GameObject[] AiSec()
	{
		if(!aiComplete[1])
		{
			obstacleSpawnNewScriptReff.GetObstaclePlaceTime = 1.7f;
			
			aiComplete[1] = true;
			
			// The second set is one each of prefabs 0, 1, 2, 3, 6, 7 and 9, plus two each of
			// prefabs 8, 10, 11 and 15, making 15.
			AiArraySec[0] = Instantiate(AllObstacle[0], transform.position, AllObstacle[0].transform.rotation) as GameObject;
			AiArraySec[1] = Instantiate(AllObstacle[1], transform.position, AllObstacle[1].transform.rotation) as GameObject;
			AiArraySec[2] = Instantiate(AllObstacle[2], transform.position, AllObstacle[2].transform.rotation) as GameObject;
			AiArraySec[3] = Instantiate(AllObstacle[3], transform.position, AllObstacle[3].transform.rotation) as GameObject;
			
			AiArraySec[4] = Instantiate(AllObstacle[6], transform.position, AllObstacle[6].transform.rotation) as GameObject;
			
			AiArraySec[5] = Instantiate(AllObstacle[7], transform.position, AllObstacle[7].transform.rotation) as GameObject;
			
			for(int i=6; i<8; i++)
			{
				AiArraySec[i] = Instantiate(AllObstacle[8], transform.position, AllObstacle[8].transform.rotation) as GameObject;

			}
			
			AiArraySec[8] = Instantiate(AllObstacle[9], transform.position, AllObstacle[9].transform.rotation) as GameObject;
			
			for(int i=9; i<11; i++)
			{
				AiArraySec[i] = Instantiate(AllObstacle[10], transform.position, AllObstacle[10].transform.rotation) as GameObject;
			}
			
			for(int i=11; i<13; i++)
			{
				AiArraySec[i] = Instantiate(AllObstacle[11], transform.position, AllObstacle[11].transform.rotation) as GameObject;
			}
			for(int i=13; i<15; i++)
			{
				AiArraySec[i] = Instantiate(AllObstacle[15], transform.position, AllObstacle[15].transform.rotation) as GameObject;
			}
		}

		return AiArraySec;
	}

	public GameObject[] AiThird()
	{
		if(!aiComplete[2])
		{
			aiComplete[2] = true;
		obstacleSpawnNewScriptReff.GetObstaclePlaceTime = 1.4f;
			// The third set is one each of prefabs 0 to 5 and 10 to 12, plus two each of prefabs
			// 8, 9, 13 and 15, making 17.
			AiArrayThird[0] = Instantiate(AllObstacle[0], transform.position, AllObstacle[0].transform.rotation) as GameObject;
			AiArrayThird[1] = Instantiate(AllObstacle[1], transform.position, AllObstacle[1].transform.rotation) as GameObject;
			AiArrayThird[2] = Instantiate(AllObstacle[2], transform.position, AllObstacle[2].transform.rotation) as GameObject;
			AiArrayThird[3] = Instantiate(AllObstacle[3], transform.position, AllObstacle[3].transform.rotation) as GameObject;
			AiArrayThird[4] = Instantiate(AllObstacle[4], transform.position, AllObstacle[4].transform.rotation) as GameObject;
			AiArrayThird[5] = Instantiate(AllObstacle[5], transform.position, AllObstacle[5].transform.rotation) as GameObject;
			
			for(int i=6; i<8; i++)
			{
				AiArrayThird[i] = Instantiate(AllObstacle[8], transform.position, AllObstacle[8].transform.rotation) as GameObject;
			}
			
			for(int i=8; i<10; i++)
			{
				AiArrayThird[i] = Instantiate(AllObstacle[9], transform.position, AllObstacle[9].transform.rotation) as GameObject;
			}
			
			AiArrayThird[10] = Instantiate(AllObstacle[10], transform.position, AllObstacle[10].transform.rotation) as GameObject;
			AiArrayThird[11] = Instantiate(AllObstacle[11], transform.position, AllObstacle[11].transform.rotation) as GameObject;
			AiArrayThird[12] = Instantiate(AllObstacle[12], transform.position, AllObstacle[12].transform.rotation) as GameObject;
			
			for(int i=13; i<15; i++)
			{
				AiArrayThird[i] = Instantiate(AllObstacle[13], transform.position, AllObstacle[13].transform.rotation) as GameObject;
			}
			
			for(int i=15; i<17; i++)
			{
				AiArrayThird[i] = Instantiate(AllObstacle[15], transform.position, AllObstacle[15].transform.rotation) as GameObject;
			}	
		}
		
		return AiArrayThird;
	}
	public GameObject[] AiFourth()
	{
		if(!aiComplete[3])
		{
			obstacleSpawnNewScriptReff.GetObstaclePlaceTime = 1f;
			
			aiComplete[3] = true;

			// Slots 0 to 19 hold pairs of prefabs 2, 0 and 5, single copies of prefabs 1, 3, 4 and
			// 6, then pairs of prefabs 12, 8, 9, 17 and 18. Prefab 18 is the highest index read.
			for(int i=0; i<2; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[2], transform.position, AllObstacle[2].transform.rotation) as GameObject;
			}
			
			for(int i=2; i<4; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[0], transform.position, AllObstacle[0].transform.rotation) as GameObject;
			}
			
			for(int i=4; i<6; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[5], transform.position, AllObstacle[5].transform.rotation) as GameObject;
			}
			
			AiArrayFourt[6] = Instantiate(AllObstacle[1], transform.position, AllObstacle[1].transform.rotation) as GameObject;
			AiArrayFourt[7] = Instantiate(AllObstacle[3], transform.position, AllObstacle[3].transform.rotation) as GameObject;
			AiArrayFourt[8] = Instantiate(AllObstacle[4], transform.position, AllObstacle[4].transform.rotation) as GameObject;
			AiArrayFourt[9] = Instantiate(AllObstacle[6], transform.position, AllObstacle[6].transform.rotation) as GameObject;
			
			
			for(int i=10; i<12; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[12], transform.position, AllObstacle[12].transform.rotation) as GameObject;
			}
			
			for(int i=12; i<14; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[8], transform.position, AllObstacle[8].transform.rotation) as GameObject;
			}
			
			for(int i=14; i<16; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[9], transform.position, AllObstacle[9].transform.rotation) as GameObject;
			}
			
			for(int i=16; i<18; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[17], transform.position, AllObstacle[17].transform.rotation) as GameObject;
			}	
			
			for(int i=18; i<20; i++)
			{
				AiArrayFourt[i] = Instantiate(AllObstacle[18], transform.position, AllObstacle[18].transform.rotation) as GameObject;
			}
			
			// Slots 20 to 23 take one each of prefabs 10, 11, 15 and 13.
			AiArrayFourt[20] = Instantiate(AllObstacle[10], transform.position, AllObstacle[10].transform.rotation) as GameObject;
			AiArrayFourt[21] = Instantiate(AllObstacle[11], transform.position, AllObstacle[11].transform.rotation) as GameObject;
			AiArrayFourt[22] = Instantiate(AllObstacle[15], transform.position, AllObstacle[15].transform.rotation) as GameObject;
			AiArrayFourt[23] = Instantiate(AllObstacle[13], transform.position, AllObstacle[13].transform.rotation) as GameObject;
			AiArrayFourt[24] = Instantiate(AllObstacle[14], transform.position, AllObstacle[14].transform.rotation) as GameObject;
			AiArrayFourt[25] = Instantiate(AllObstacle[16], transform.position, AllObstacle[16].transform.rotation) as GameObject;

		}

		return AiArrayFourt;
	}

	public GameObject[] AiFifth()
	{
		if(!aiComplete[4])
		{
			obstacleSpawnNewScriptReff.GetObstaclePlaceTime = 1.2f;
			
			aiComplete[4] = true;

			// The fifth set places one copy of each prefab 0 to 15 in the slot with the same
			// index.
			AiArrayFifth[0] = Instantiate(AllObstacle[0], transform.position, AllObstacle[0].transform.rotation) as GameObject;
			AiArrayFifth[1] = Instantiate(AllObstacle[1], transform.position, AllObstacle[1].transform.rotation) as GameObject;
			AiArrayFifth[2] = Instantiate(AllObstacle[2], transform.position, AllObstacle[2].transform.rotation) as GameObject;
			AiArrayFifth[3] = Instantiate(AllObstacle[3], transform.position, AllObstacle[3].transform.rotation) as GameObject;
			AiArrayFifth[4] = Instantiate(AllObstacle[4], transform.position, AllObstacle[4].transform.rotation) as GameObject;
			AiArrayFifth[5] = Instantiate(AllObstacle[5], transform.position, AllObstacle[5].transform.rotation) as GameObject;
			AiArrayFifth[6] = Instantiate(AllObstacle[6], transform.position, AllObstacle[6].transform.rotation) as GameObject;
			AiArrayFifth[7] = Instantiate(AllObstacle[7], transform.position, AllObstacle[7].transform.rotation) as GameObject;
			AiArrayFifth[8] = Instantiate(AllObstacle[8], transform.position, AllObstacle[8].transform.rotation) as GameObject;
			AiArrayFifth[9] = Instantiate(AllObstacle[9], transform.position, AllObstacle[9].transform.rotation) as GameObject;
			AiArrayFifth[10] = Instantiate(AllObstacle[10], transform.position, AllObstacle[10].transform.rotation) as GameObject;
			AiArrayFifth[11] = Instantiate(AllObstacle[11], transform.position, AllObstacle[11].transform.rotation) as GameObject;
			AiArrayFifth[12] = Instantiate(AllObstacle[12], transform.position, AllObstacle[12].transform.rotation) as GameObject;
			AiArrayFifth[13] = Instantiate(AllObstacle[13], transform.position, AllObstacle[13].transform.rotation) as GameObject;
			AiArrayFifth[14] = Instantiate(AllObstacle[14], transform.position, AllObstacle[14].transform.rotation) as GameObject;
			AiArrayFifth[15] = Instantiate(AllObstacle[15], transform.position, AllObstacle[15].transform.rotation) as GameObject;

		}

		return AiArrayFifth;
	}

	void desFirstPool()
	{
		// The threshold is on the unmultiplied score, so score multipliers don't speed up the
		// teardown.
		if(scoreManagerScriptReff.score > 1700 && aiComplete[0])
		{
			// Clearing the flag first means each build is destroyed only once. If AiFirst is
			// called again after this point, it rebuilds the set, and the next Update destroys it
			// again while the score stays above 1700.
			aiComplete[0] = false;
			
			for(int i=0; i<AiArrayFirst.Length; i++)
			{
				Destroy(AiArrayFirst[i]);
			}
		}	



	}
	void desSecPool()
	{
		// The second set is torn down once the raw score passes 2700.
		if(scoreManagerScriptReff.score > 2700 && aiComplete[1])
		{
			
			aiComplete[1] = false;
			
			for(int i=0; i<AiArraySec.Length; i++)
			{
				Destroy(AiArraySec[i]);
			}
		}
	}

	void desThreePool()
	{
		// The third set is torn down once the raw score passes 3700.
		if(scoreManagerScriptReff.score > 3700 && aiComplete[2])
		{
			
			aiComplete[2] = false;
			
			for(int i=0; i<AiArrayThird.Length; i++)
			{
				Destroy(AiArrayThird[i]);
			}
		}


	}
	void desFourthPool()
	{
		// This uses a threshold of 2200 and the fourth set's flag, following the same
		// clear-then-destroy order as the others.
		if(scoreManagerScriptReff.score > 2200 && aiComplete[3])
		{
			
			aiComplete[3] = false;
			
			for(int i=0; i<AiArrayFourt.Length; i++)
			{
				Destroy(AiArrayFourt[i]);
			}
		}
		
		
	}

}
