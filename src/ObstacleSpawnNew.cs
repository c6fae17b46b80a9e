/*
 * Spawns obstacles from pools and runs the tutorial sequence. ManageObstaclePool reruns itself
 * every 2.5 seconds, swapping _obstacles between pool arrays from SelectObstacleFromPool based on
 * score and persistent PlayerPrefs flags. StartObstacleGeneration waits 4 seconds and then starts
 * ObstaclePlaceTIme. While the game runs, that loop waits obstacleaPlaceTimeValue, picks an
 * inactive obstacle and places it on a random side. The tutorial path is separate: TutorailObject
 * places one scripted obstacle per call, ShowTutorailHUD shows the text for the current stage, and
 * setting TutorailHudCounter to 8 closes the tutorial.
 */
using UnityEngine;
using System.Collections;

public class ObstacleSpawnNew : MonoBehaviour {

    private GameObject[] _obstacles;
	public GameObject[] tutorailObstacle;
    private GameObject gameManager;
    private GameObject target;
    private Transform spawnPoint;
    private Transform decidePoint;

   
    private string lukaMoveDirection;

    private bool startObstacleGeneration;

    private int minRange;
    private int maxRange;

    private float generateTime;
    private float generateInterval;

    private ScoreManagerScript scoreManagerScript;
    private bool placeObstacle = true;

    private bool allowPowers;

    private SelectObstacleFromPool selectObstacleFromPoolScript;
    private MainScript mainScript;

    public float RotationSpeed;
    public GameObject[] BulletArray;
	private int tutorailCounter;
	private int CounterTutorailHud;
	private float tutorailTime;
	private GameObject targetBulletPos;
	/// <summary>
	/// Stays true after the first time score passes 2500 in this instance, so "SecPool" is raised
	/// at most once per play session.
	/// </summary>
	private bool CrossScore;
	public GameObject emptyCol;
    public GameObject ArrowTutprail;
    private GameObject ArrowClone;
	public Transform[] obstaclePosArray;
	/// <summary>
	/// Delay in seconds between placements, set from outside through GetObstaclePlaceTime; it is 0
	/// until assigned.
	/// </summary>
	private float obstacleaPlaceTimeValue;
	private UILabel TutorialTaglineLabel;
	public GameObject TutorialHUD;
	
    // Use this for initialization
    void Start()
    {
		CrossScore = false;
		tutorailCounter = 0;
		CounterTutorailHud = 0;
        lukaMoveDirection = "left";

        gameManager = GameObject.Find("GameManager");
        mainScript = gameManager.GetComponent<MainScript>();

        scoreManagerScript = gameManager.GetComponent<ScoreManagerScript>();


        spawnPoint = GameObject.FindGameObjectWithTag("MainCamera").transform.FindChild("SwitchUp").transform;
        decidePoint = GameObject.FindGameObjectWithTag("MainCamera").transform.FindChild("SwitchCenter").transform;

        // Started with a zero delay so a pool is chosen before StartObstacleGeneration's 4-second
        // wait ends.
        StartCoroutine("ManageObstaclePool", 0.0f);
        selectObstacleFromPoolScript = gameManager.GetComponent<SelectObstacleFromPool>();
		TutorialTaglineLabel = TutorialHUD.transform.FindChild("TopAnchorObject").FindChild("Label").GetComponent<UILabel>();
    }

    IEnumerator StartObstacleGeneration()
    {
        yield return new WaitForSeconds(4);
		StartCoroutine("ObstaclePlaceTIme");
    }
	public void StartObstacleGenerationCoroutin()
	{
		StartCoroutine("StartObstacleGeneration");
	}
	
	IEnumerator ObstaclePlaceTIme()
	{
        while (true)
        {
            // Leaves the loop as soon as the state is no longer GameRunning;
            // StartPlaceObstacleTimeCoroutin has to start it again afterwards.
            if (mainScript.gameState == GameState.GameRunning)
            {
				yield return new WaitForSeconds(obstacleaPlaceTimeValue);
				target = this.SelectObstacle();
				SetOrientation(target);
            }
            else { yield break; }
        }

    }
	
	public void StopPlaceObstacleTimeCoroutin()
	{
		StopCoroutine("ObstaclePlaceTIme");
	}
	public void StartPlaceObstacleTimeCoroutin()
	{
		StartCoroutine("ObstaclePlaceTIme");
	}
	public float GetObstaclePlaceTime
	{
		get{return obstacleaPlaceTimeValue;}
		set{obstacleaPlaceTimeValue = value;}
	}
    IEnumerator AllowPower(float generateTime)
    {
        yield return new WaitForSeconds(generateTime / 3);
        allowPowers = true;
    }

    public bool AllowPowers
    {
        get { return allowPowers; }
        set { allowPowers = value; }
    }

    GameObject SelectObstacle()
    {
		// Keeps drawing random indices until it lands on an inactive entry, so an obstacle already
		// in play is never handed out twice.
		int selectObstacle = UnityEngine.Random.Range(0, _obstacles.Length);
		while(_obstacles[selectObstacle].active == true)
		{
			selectObstacle = UnityEngine.Random.Range(0, _obstacles.Length);
		}
        return _obstacles[selectObstacle];
    }

    void HandleObjects()
    {
        for (int i = 0; i < (maxRange - minRange + 1); i++)
        {
            _obstacles[i].gameObject.SetActiveRecursively(false);
        }
    }

	void SetOrientation(GameObject targetGo)
    {
        targetGo.SetActiveRecursively(true);
		
		
        // Integer Random.Range excludes its upper bound, so this is a coin flip between 0 and 1.
        int selectSide = UnityEngine.Random.Range(0, 2);
        if (selectSide == 0)
        {
			targetGo.transform.position = new Vector3(obstaclePosArray[0].position.x, spawnPoint.position.y, obstaclePosArray[0].position.z);
			
            targetGo.transform.localScale = new Vector3(Mathf.Abs(targetGo.transform.localScale.x), targetGo.transform.localScale.y,  targetGo.transform.localScale.z);
        }
        else if (selectSide == 1)
        {
			targetGo.transform.position = new Vector3(obstaclePosArray[1].position.x, spawnPoint.position.y, obstaclePosArray[1].position.z);
		
            // Side 1 uses the second position and a negative x scale, which mirrors the obstacle;
            // ObjectsDeactivateScript turns the scale positive again on despawn.
            targetGo.transform.localScale = new Vector3(Mathf.Abs(targetGo.transform.localScale.x) * -1, targetGo.transform.localScale.y, targetGo.transform.localScale.z);
        }
    }

    public string LukaMoveDirection
    {
        get { return lukaMoveDirection; }
    }

	public void ReduceGenerateInterval()
    {
		generateInterval -= 0.2f;
	}


    public float EnemyInterval
    {
        get { return generateInterval; }
        set { generateInterval = value; }
    }

    IEnumerator ManageObstaclePool(float delaypool)
    {
        yield return new WaitForSeconds(delaypool);
		
        // PlayerPrefs values persist between sessions, so the stage reached here carries into
        // later games. Example: score 2000 with "StartGame" 0 sets it to 1, and the chain below
        // then picks AiSec.
        if (scoreManagerScript.score > 1500 && scoreManagerScript.score <= 2500 && PlayerPrefs.GetInt("StartGame") == 0)
        {
            PlayerPrefs.SetInt("StartGame", 1);
        }
        
		
		else if(scoreManagerScript.score > 2500 && PlayerPrefs.GetInt("SecPool") <= 1)
		{
			 _obstacles = selectObstacleFromPoolScript.AiThird();
			if(!CrossScore)
			{
				PlayerPrefs.SetInt("SecPool", PlayerPrefs.GetInt("SecPool") + 1);
				CrossScore = true;
			}
			
		}
        
		
		//for 1st pool
        if (PlayerPrefs.GetInt("StartGame") == 0)
        {
            _obstacles = selectObstacleFromPoolScript.AiFirst();
        }
        else if (PlayerPrefs.GetInt("StartGame") == 1 && scoreManagerScript.score <= 2500)
        {
            _obstacles = selectObstacleFromPoolScript.AiSec();
        }
       
		
		//for 3rd pool
		else if( PlayerPrefs.GetInt("SecPool") == 2 && scoreManagerScript.score <= 3500)
		{
			_obstacles = selectObstacleFromPoolScript.AiThird();
			PlayerPrefs.SetInt("StartGame", 2);
		}
		
		else if(scoreManagerScript.score > 3500)
		{
			_obstacles = selectObstacleFromPoolScript.AiFifth();
			PlayerPrefs.SetInt("StopPoolGO", 1);
		}
		if(PlayerPrefs.GetInt("StopPoolGO") == 0)
		{
			StartCoroutine("ManageObstaclePool", 2.5f);
		}
        

    }
    public GameObject SelectBullet()
    {
		// Same search as SelectObstacle, but over BulletArray.
		int selectObstacle = UnityEngine.Random.Range(0, BulletArray.Length);
		while(BulletArray[selectObstacle].active == true)
		{
			selectObstacle = UnityEngine.Random.Range(0, BulletArray.Length);
		}
        return BulletArray[selectObstacle];
    }
	public void StartTutorailGo(float getDelay)
	{
		tutorailTime = getDelay;
		StartCoroutine("TutorailObject");
	}
	IEnumerator TutorailObject()
	{
		yield return new WaitForSeconds(tutorailTime);
			// The HUD counter is raised before indexing, so stage 1 places tutorailObstacle[0]
			// while tutorailCounter is still 0.
			CounterTutorailHud++;
			if(CounterTutorailHud <= 7)
			{
				GameObject tutorailGo = tutorailObstacle[tutorailCounter];
				tutorailGo.SetActiveRecursively(true);
				tutorailGo.transform.position = new Vector3(obstaclePosArray[0].position.x, spawnPoint.position.y, obstaclePosArray[0].position.z);
				// Drops an emptyCol instance 20 units below the tutorial obstacle at the same x
				// and z.
				Instantiate(emptyCol, new Vector3(tutorailGo.transform.position.x, tutorailGo.transform.position.y - 20, tutorailGo.transform.position.z), emptyCol.transform.rotation);
			}
			
			tutorailCounter++;
			Debug.Log("call "+tutorailTime);
			// The eighth call places no obstacle, only the emptyCol, and stores
			// "EnableSpacialPower" as 1.
			if(tutorailCounter == 8)
			{
				Instantiate(emptyCol, new Vector3(obstaclePosArray[0].position.x, spawnPoint.position.y - 20, obstaclePosArray[0].position.z), emptyCol.transform.rotation);
				PlayerPrefs.SetInt("EnableSpacialPower", 1);
			}
		
	}	
		
	public void ShowTutorailHUD()
	{
		// Stages 1–7 record the stage in "TutorailHudCounter" and show their line; stage 8 also
		// opens the bottom panel; any other value changes nothing.
		switch (CounterTutorailHud)
		{
			case 1:
				TutorialHUD.SetActive(true);
				TutorialTaglineLabel.text = "Avoid the flaming\ntorch";
				PlayerPrefs.SetInt("TutorailHudCounter", 1);
				break;
			case 2:
				PlayerPrefs.SetInt("TutorailHudCounter", 2);
				TutorialHUD.SetActive(true);
				TutorialTaglineLabel.text = "Don't try to smash\nCrazy KAKA,just\navoid it";
				break;
			case 3:
				PlayerPrefs.SetInt("TutorailHudCounter", 3);
				TutorialHUD.SetActive(true);
				TutorialTaglineLabel.text = "Jump on ant to\nSmash it";
				break;
			case 4:
				PlayerPrefs.SetInt("TutorailHudCounter", 4);
				TutorialHUD.SetActive(true);
				TutorialTaglineLabel.text = "Watch out for\nSpikey";
				break;
			case 5:
				PlayerPrefs.SetInt("TutorailHudCounter", 5);
				TutorialHUD.SetActive(true);
				TutorialTaglineLabel.text = "Jump on Spider to\nkill";
				break;
			case 6:
				
				PlayerPrefs.SetInt("TutorailHudCounter", 6);
				TutorialHUD.SetActive(true);
				TutorialTaglineLabel.text = "Jump on Stacy to\nkill";
				break;
			
			case 7:
				PlayerPrefs.SetInt("TutorailHudCounter", 7);
				TutorialHUD.SetActive(true);
				TutorialTaglineLabel.text = "Jump on Crab to\nkill";
				break;
			case 8:
			
				TutorialHUD.SetActive(true);
				TutorialHUD.transform.FindChild("BottomAnchorPanel").gameObject.SetActive(true);
				TutorialTaglineLabel.text = "Click below to activate\nspecial power";
				break;
		}
	}
	public int TutorailHudCounter
	{
		get{return CounterTutorailHud;}
		set{CounterTutorailHud = value;
		// Runs only while "TutorailCompleted" is 0, and then sets it to 1, so the HUD is closed
		// and MainScript starts generation once across sessions.
		if(CounterTutorailHud == 8 && PlayerPrefs.GetInt("TutorailCompleted") == 0)
		{
			PlayerPrefs.SetInt("TutorailCompleted", 1);
			TutorialHUD.SetActive(false);
			mainScript.StartPowerOrObsatcleGeneratiopn();
		}
		}
	}
}
