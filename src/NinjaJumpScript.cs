/*
 * Drives the player in a vertical wall-jumping runner: it picks the character model, slides the
 * player between two wall positions on each tap, and reacts to every trigger it enters. Awake
 * chooses the model from the saved PlayerTexture value. Start caches the managers found on
 * GameManager and places the daily-mission label. Update runs the sideways movement, the one-time
 * game-over handling and the power-up visuals. OnTriggerEnter dispatches on the collider tag to
 * score, coins, power-ups, enemy kills or CheckSavekeyForGameOver. That check either pauses the
 * game for the save-me HUD or ends the run through PlayPlayerDeathAnim, with state shared through
 * PlayerPrefs and mainScript's gameState, playerState and playerState1.
 */
using UnityEngine;
using System.Collections;

public class NinjaJumpScript : MonoBehaviour 
{
    public GameObject TapToJumpHUD;
    public ClickManager ClickManagerRef;
    /// <summary>
    /// SaveMeHUD appears one second after a fatal hit, and AfterSaveMeDialogHUD replaces it when
    /// the player has too few keys. The cancel or close path of each panel ends in
    /// PlayPlayerDeathAnim.
    /// </summary>
    public GameObject SaveMeHUD,AfterSaveMeDialogHUD,BuyDiamondPanel;
	/// <summary>
	/// The character model enabled in Awake. Its Animation plays RunRefine, JumpRefineNew,
	/// DeathRefine and DeathAnim, and the trigger handlers check which clip is playing to decide
	/// between killing an enemy and losing the run.
	/// </summary>
	GameObject _kid;
	public GameObject powerupGrabAnim;
	public GameObject JumboPowerGrab;
	public GameObject ObstacleHitPuff;
	PlayerAnimState playerAnimState;
	GameObject gameManager;
	GameObject player;
	CameraScript cameraScript;
	PackedSprite packedSprite;
	PackedSprite candyPackedSprite;
	PackedSprite jumboSprite;
	PackedSprite obstaclehitsprite;
	bool followPlayer;
	
	public GameObject[] candyGrabAnimGO;
	public GameObject jumpPuffGO;
	public GameObject playerHitPuff;
	/// <summary>
	/// Index into playerPosition and playerRotation. Each accepted tap flips it between 0 and 1, so
	/// the player heads to the other wall and its x scale changes sign.
	/// </summary>
	int ninjaIndex;
	Transform playerFocusPoint,playerFollowPoint;
	MainScript mainScript;	
	MoveMentDefined moveMentDefinedScript;
	PowerUpGenerationNew powerupgenerationScriptReff;
    public GameObject stacyHitParticleEffect,cabyHitParticleEffect;

	bool gameOverBool;
	ScoreManagerScript scoreManagerScriptReff;
	public GameObject textmest;
	public UILabel DailyTextLable;
	ManageDailyMissions manageDailyMissionsScriptReff;
	private int dailyIndex = 0;
	GameObject MyPlyerMesh;
	bool activeRocket;
	bool activeShild;
	AudiomanagerScript audiomanagerScriptReff;
	bool hitWithObstacle;
	Vector3 dailyChalangeResetPos ;
    public GameObject[] myPlayerAnimModalGO;
	/// <summary>
	/// OnTriggerStay sets this to true while a wall1 or wall2 trigger is touched. OnTriggerExit
	/// sets it to false on leaving any trigger. MoveSideways ignores taps while it is false, so a
	/// jump can only start from a wall.
	/// </summary>
	bool onWall = true;
	/// <summary>
	/// Distance per second passed to MoveTowards, scaled by Time.smoothDeltaTime. At 0.15 and about
	/// 60 frames per second, the player moves about 0.0025 units each frame.
	/// </summary>
	public float speedSideWays = 0.15f;
	public bool hitWithObstacleIgnore;
	public Transform[] playerPosition;
	int playrDir;
	ObstacleSpawnNew obstacleSpawnNewScriptReff;
	CoinsSpawnScript coinsSpawnScriptReff;
	/// <summary>
	/// X scale for each ninjaIndex: index 0 gives 1 and index 1 gives -1, which mirrors the model
	/// toward the wall it is running on.
	/// </summary>
	private float[] playerRotation = {1,-1};
	public GameObject playerMotionBlur,spiderHitPuff;
	PackedSprite motionSprite,spiderHitSprite;
	private Vector3 tempWall1HitPuff;
	private Vector3 tempWall2HitPuff;
	public GameObject TutorialHUD;
	Vector3 tempRocketScale;
	GameObject rocketMesh;
	public Texture[] playerBurnTexture;
	public ParticleEmitter burnPfx;
	GameObject playerinRocketGo;
	PackedSprite playerEyeBlinkInRocket;
	public GameObject[] MegnetInHand;
	bool activeMegnet;
	Vector3 tempJumboGrabSprite;
	float playerOldSpeed;
    public GameObject SpiderHitPuff;
	/// <summary>
	/// One-shot flag, so the camera-follow setup in Update runs only the first time the player
	/// reaches the follow point.
	/// </summary>
	bool followPending = true;
	int spiderKillCount;
	int jumpCount;
	int killAntCount;
	int killStacyCount;
	int killCrabCount;
	int magPowerCount;
	int shildPowerCount;
	int rocketPowerCount;
	int passSnake;
	int passBranch;
	public int snakeCount;
	public int branchCount;
	MissionManageMent missionManageMentScriptReff;
	public bool setPower;
	public GameObject ParentPlayer;
	bool IsCollidedWithDailyMissionText = false;
	/// <summary>
	/// World y of the daily-mission label's parent. It is kept in the DailyMissionPosY pref so the
	/// height carries over between runs.
	/// </summary>
	float YposOfDailyMission;
    public bool IsInAir = false;

	
	
	void Awake()
	{
		PlayerPrefs.SetInt("StopPoolGO",0);
        // The values 0, 1 and 2 each enable the model at the same index, disable the other two and
        // store the enabled one in _kid.
        switch(PlayerPrefs.GetInt("PlayerTexture")){
        case 0:
            myPlayerAnimModalGO[0].active = true;
            myPlayerAnimModalGO[1].active = false;
			myPlayerAnimModalGO[2].active = false;
            _kid = myPlayerAnimModalGO[0];
            break;
            
        case 1:
			myPlayerAnimModalGO[0].active = false;
            myPlayerAnimModalGO[1].active = true;
			myPlayerAnimModalGO[2].active = false;
            _kid = myPlayerAnimModalGO[1];
            break;
            
		case 2:
			myPlayerAnimModalGO[0].active = false;
            myPlayerAnimModalGO[1].active = false;
			myPlayerAnimModalGO[2].active = true;
            _kid = myPlayerAnimModalGO[2];
            break;
        }
		// The player starts 5 units to the right of the first wall position. Because ninjaIndex
		// starts at 0, MoveSideways then slides it onto playerPosition[0].
		transform.position = new Vector3(playerPosition[0].position.x+5,
				playerPosition[0].position.y,
				playerPosition[0].position.z);
		playerMotionBlur.transform.position = new Vector3 (0, playerPosition [0].position.y, playerPosition [0].position.z);
		// All three hand magnets start hidden. ActiveMegnetGO shows the one that matches the
		// chosen model while the magnet is active.
		MegnetInHand[0].active = false;
		MegnetInHand[1].active = false;
		MegnetInHand[2].active = false;
	}
	
	// Use this for initialization
	void Start () 
	{
		// On the first run ever, the label height is set to 100 and the InitDailyMission flag is
		// stored, so later loads keep whatever height was saved.
		if (PlayerPrefs.GetInt ("InitDailyMission") == 0) {
				PlayerPrefs.SetFloat ("DailyMissionPosY", 100f);
				PlayerPrefs.SetInt ("InitDailyMission", 1);
		}
		YposOfDailyMission = PlayerPrefs.GetFloat ("DailyMissionPosY");
		// Places the label's parent at the stored height with z at -64, and centres the label
		// inside that parent.
		DailyTextLable.transform.parent.transform.position = new Vector3 (0, YposOfDailyMission, -64);
		DailyTextLable.transform.localPosition = new Vector3 (0, 0, 0);
		YposOfDailyMission = PlayerPrefs.GetFloat ("DailyMissionPosY");
		dailyChalangeResetPos = new Vector3 (0, YposOfDailyMission,-64);
		tempRocketScale = new Vector3 (1.4f, 1.4f, 1.4f);
		// Turns collisions between layers 8 and 9 back on. The shield and rocket pickups and
		// CheckSavekeyForGameOver switch these collisions off.
		Physics.IgnoreLayerCollision (8, 9, false);
		dailyIndex = PlayerPrefs.GetInt ("DailyIndexVal");
		MyPlyerMesh = GameObject.FindGameObjectWithTag("PlayerMesh");
		gameOverBool = false;
		cameraScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>();
		gameManager = GameObject.Find("GameManager");
		mainScript = gameManager.GetComponent<MainScript>();
		missionManageMentScriptReff = gameManager.GetComponent<MissionManageMent>();
		scoreManagerScriptReff = gameManager.GetComponent<ScoreManagerScript>();
		manageDailyMissionsScriptReff = gameManager.GetComponent<ManageDailyMissions>();
		obstacleSpawnNewScriptReff = gameManager.GetComponent<ObstacleSpawnNew>();
		coinsSpawnScriptReff = gameManager.GetComponent<CoinsSpawnScript>();
		playerAnimState = PlayerAnimState.None;
		// Update compares the player's y with this camera child to decide when the camera starts
		// following.
		playerFollowPoint = Camera.main.transform.FindChild("PlayerFollowPosition").transform;
		playerFocusPoint = GameObject.FindGameObjectWithTag("PlayerFocusPoint").transform;
		spiderHitSprite = spiderHitPuff.GetComponent<PackedSprite>();
		motionSprite = playerMotionBlur.GetComponent<PackedSprite>();
		
		packedSprite = powerupGrabAnim.GetComponent<PackedSprite>();
		jumboSprite = JumboPowerGrab.GetComponent<PackedSprite>();
		obstaclehitsprite = ObstacleHitPuff.GetComponent<PackedSprite>();
		moveMentDefinedScript = gameObject.transform.root.GetComponent<MoveMentDefined>();
		powerupgenerationScriptReff = gameManager.GetComponent<PowerUpGenerationNew>();
		audiomanagerScriptReff = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudiomanagerScript>();
		_kid.animation["JumpRefineNew"].speed = 0.8f;
		// If the saved daily index has already reached the end of checkArray, the label and its
		// root object are hidden. Otherwise the label shows the current entry at the stored
		// height.
		if(PlayerPrefs.GetInt ("DailyIndexVal") >=  manageDailyMissionsScriptReff.checkArray.Length)
		{
			DailyTextLable.gameObject.active = false;
			DailyTextLable.transform.root.gameObject.active = false;
		}
		else
		{
			DailyTextLable.text = manageDailyMissionsScriptReff.checkArray[dailyIndex].ToString();
			DailyTextLable.transform.parent.position = dailyChalangeResetPos;

		}

		// Copy of the upward speed, exposed through PlayeroldSpeed. The rocket pickup refreshes
		// this copy just before it raises speedupward.
		playerOldSpeed  = moveMentDefinedScript.speedupward;
		hitWithObstacleIgnore = false;
		
	}
	/// <summary>
	/// If the daily challenge is complete, the label moves 1000 to 1499 units lower, because the
	/// integer Random.Range excludes its maximum. Otherwise it moves 500 to 699 units higher, ahead
	/// of the player. For example, a label at 100 with the challenge not complete lands between 600
	/// and 799. The new height is saved to DailyMissionPosY either way.
	/// </summary>
	private void ResetPositionOfDailyMissionText()
	{
		
		if (PlayerPrefs.GetInt ("DailyChallangeComplete") == 1) {
				YposOfDailyMission -= Random.Range (1000, 1500);
				dailyChalangeResetPos = new Vector3 (0, YposOfDailyMission, -64);
				DailyTextLable.gameObject.transform.parent.transform.position = dailyChalangeResetPos;
				PlayerPrefs.SetFloat ("DailyMissionPosY", YposOfDailyMission);
		} else {
				YposOfDailyMission += Random.Range (500, 700);
				dailyChalangeResetPos = new Vector3 (0, YposOfDailyMission, -64);
				DailyTextLable.gameObject.transform.parent.transform.position = dailyChalangeResetPos;
				PlayerPrefs.SetFloat ("DailyMissionPosY", YposOfDailyMission);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Once the player's parent is more than 20 units above the label, the player has passed it
		// without touching it, so the label is moved ahead again. For example, a label at 600
		// moves once the parent reaches a y above 620. This happens only while the challenge is
		// incomplete.
		if (ParentPlayer.transform.position.y - 20 > YposOfDailyMission && PlayerPrefs.GetInt ("DailyChallangeComplete") == 0) {
				ResetPositionOfDailyMissionText ();
		}
		// When the player first reaches the follow point, the camera starts following and the
		// focus point is parented to the player, so it rides along with the player from then on.
		if(transform.position.y >= playerFollowPoint.position.y && followPending)
		{
			cameraScript.FollowPlayer = true;
			playerFocusPoint.transform.parent = transform;
			followPending = false;
		}
		
		// The player moves sideways only while the game runs and no rocket is active. The
		// game-over branch runs once per run, guarded by gameOverBool.
		if(mainScript.gameState == GameState.GameRunning && !activeRocket)
		{
			MoveSideways();
		}
		else if(mainScript.gameState == GameState.GameOver && !gameOverBool)
		{
			gameOverBool = true;
			mainScript.StopPowerOrObsatcleGeneratiopn();
			if(PlayerPrefs.GetInt("IsLoggedIn") == 1)
			{
				
			}
			// The score and game-over HUD are handled by DelayInGameOverHud two seconds later.
			Invoke("DelayInGameOverHud",2f);
			if (TutorialHUD.activeSelf) 
			{
				TutorialHUD.SetActive(false);
			}
			jumpPuffGO.gameObject.renderer.enabled = false;
		}
		// playerAnimState stays None only until the first tap sets it to Jump, so this line
		// re-enables the jump puff only before the first jump, and only when neither power slot
		// holds a shield.
		if(mainScript.playerState != PlayerState.Shield && 
			mainScript.playerState1 != PlayerState.Shield &&
			playerAnimState==PlayerAnimState.None)
				jumpPuffGO.gameObject.renderer.enabled = true;

		// During the rocket, the jump puff, motion blur and hand magnets are hidden again every
		// frame.
		if (activeRocket) 
		{
				jumpPuffGO.gameObject.renderer.enabled = false;
				playerMotionBlur.active = false;
				motionSprite.PlayAnim(0);
				MegnetGoDeactivate();
			
				
		}
		// The hand magnet is shown every frame while the magnet power is active and no rocket is
		// running.
		if (activeMegnet && !activeRocket)
		{
			ActiveMegnetGO();
		}
	}
	
	/// <summary>
	/// Stores the run's score, then adds the run's coins to the saved total. For example, 300 saved
	/// plus 40 this run saves 340. SCORE is replaced when the saved value is not higher than this
	/// run's score. The HUD then receives the score and the coins from this run only.
	/// </summary>
	void DelayInGameOverHud()
	{
		scoreManagerScriptReff.SetPlayerScore(scoreManagerScriptReff.ScoreOrignal);
		int totalCoins = (scoreManagerScriptReff.coins + scoreManagerScriptReff.GetCoins());
		scoreManagerScriptReff.SetCoins(totalCoins);
		if(PlayerPrefs.GetInt("SCORE") <=(int) scoreManagerScriptReff.ScoreOrignal)
			PlayerPrefs.SetInt("SCORE",(int) scoreManagerScriptReff.ScoreOrignal);
		ClickManagerRef.ActiveGameOverHUD((int)scoreManagerScriptReff.ScoreOrignal,scoreManagerScriptReff.coins);
	}
	
	/// <summary>
	/// A tap counts only when the player is on a wall and the tap is above a strip at the bottom of
	/// the screen. Every frame, the x position then eases toward the wall selected by ninjaIndex.
	/// </summary>
	void  MoveSideways()
	{
		if(Input.GetMouseButtonDown(0) && onWall==true)
		{
			// The strip is Screen.height minus Screen.height / 1.12, which is about 10.7% of the
			// height. On a 1120-pixel-tall screen that is 1120 - 1000 = 120 pixels, so taps at y
			// 120 or lower are ignored.
			if (Input.mousePosition.y >Screen.height - (Screen.height / 1.12f))
			{
				jumpCount++;
				// Assigning through the property runs CheckMission, so jump-count missions are
				// checked on every jump.
				PlayerJumpCount = jumpCount;
				if (PlayerPrefs.GetInt ("TutorailCompleted") == 0) 
				{
					DeactiveTaptoJump();
				}
				
				playerAnimState = PlayerAnimState.Jump;
			    IsInAir = true;
				Animationplay();
				// The side switch, like the jump clip in Animationplay, happens only while
				// CountDownScript.IsCountdownCompleted is false.
				if (!CountDownScript.IsCountdownCompleted) {
					if (ninjaIndex > 0) {
						ninjaIndex--;
						playrDir = 1;
						playerMotionBlur.transform.localScale = new Vector3 (-1f, 2f, 2f);
					} 
					else
					if (ninjaIndex < 1) {
						ninjaIndex++;
						playrDir = -1;
						playerMotionBlur.transform.localScale = new Vector3 (1f, 2f, 2f);
						
					}
				}
				
				
			}
			
		}
		
		
		// MoveTowards changes only x and keeps the current y and z, so the upward movement driven
		// elsewhere is not affected.
		transform.position = Vector3.MoveTowards(transform.position,
			                                         new Vector3(playerPosition[ninjaIndex].position.x,
				                                             transform.position.y,
				                                             transform.position.z),speedSideWays * Time.smoothDeltaTime);
		// Mirrors the model for the current wall and keeps the y and z scale at 0.5.
		transform.localScale = new Vector3(playerRotation[ninjaIndex],0.5f,0.5f);
	}
	
	void OnTriggerEnter(Collider _collider)
	{
		// Triggers are ignored outside GameRunning, so contacts during the save-me pause or after
		// game over have no effect.
		if(mainScript.gameState == GameState.GameRunning)
		{
			switch (_collider.gameObject.tag) 
			{
			// Advances the daily index unless it equals the length of the ChalangeString pref. If
			// checkArray has entries left, the label shows the next one and moves ahead. Otherwise
			// the challenge is marked complete, its coroutines stop, the label moves lower and the
			// reward is paid.
			case "DTextCol":
				if (PlayerPrefs.GetInt ("DailyIndexVal") != PlayerPrefs.GetString ("ChalangeString").Length) {
						dailyIndex++;
						PlayerPrefs.SetInt ("DailyIndexVal", dailyIndex);
				}
					ClickManagerRef.MangeDailyMissionToken();
					if(PlayerPrefs.GetInt ("DailyIndexVal") < manageDailyMissionsScriptReff.checkArray.Length) {
						YposOfDailyMission += 0.1f;
						IsCollidedWithDailyMissionText = true;
						ResetPositionOfDailyMissionText();
						DailyTextLable.text = manageDailyMissionsScriptReff.checkArray [PlayerPrefs.GetInt("DailyIndexVal")].ToString ();

				} else {
						PlayerPrefs.SetInt("DailyChallangeComplete",1);
						manageDailyMissionsScriptReff.StopDailyChallangeCoroutins();
						ResetPositionOfDailyMissionText();
						DailyChalangeReward();
					}
				
					break;
			case "Coins":
				// Plays a free pooled grab animation at the coin's position and adds 1 coin. The
				// coin is deactivated rather than destroyed.
				GameObject grabGO = candygrabGO();
				grabGO.active = true;
				grabGO.transform.position = _collider.transform.position;
				candyPackedSprite = grabGO.GetComponent<PackedSprite>();
				candyPackedSprite.PlayAnim(0);
				audiomanagerScriptReff.CoinSound();
				scoreManagerScriptReff.InceaseCoins(1);
				missionManageMentScriptReff.CheckMission();
				_collider.gameObject.active = false;
				break;
			case "Obstacle":
				CheckSavekeyForGameOver();
				break;
			case "wall1":
				// Landing on the left wall ends the air state and starts the run clip. The hit
				// puff is placed 1 unit left of the player at normal scale, and the wall2 case
				// mirrors this with -1 x scale and a +1 offset.
				IsInAir = false;
				playerAnimState = PlayerAnimState.Run;
				Animationplay();
				ObstacleHitPuff.active = true;
				ObstacleHitPuff.transform.localScale = new Vector3(1,1,1);
				tempWall1HitPuff.x = transform.position.x - 1;
				tempWall1HitPuff.y = transform.position.y;
				tempWall1HitPuff.z = transform.position.z;
				ObstacleHitPuff.transform.position = tempWall1HitPuff;
				obstaclehitsprite.PlayAnim(0);
				break;
				
			case "wall2":
				IsInAir = false;
				playerAnimState = PlayerAnimState.Run;
				Animationplay();
				ObstacleHitPuff.active = true;
				ObstacleHitPuff.transform.localScale = new Vector3(-1,1,1);
				tempWall2HitPuff.x = transform.position.x + 1;
				tempWall2HitPuff.y = transform.position.y;
				tempWall2HitPuff.z = transform.position.z;
				ObstacleHitPuff.transform.position = tempWall2HitPuff;
				obstaclehitsprite.PlayAnim(0);
				break;
				
			case "Spider":
				// A shield, or being mid-air, kills the spider. A grounded hit without a shield
				// goes to the save-me check.
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					KillSpider(_collider);
				}
				else 
				{
				if (IsInAir) {
								KillSpider(_collider);
						}
						else
							{
								CheckSavekeyForGameOver();
						}
				}
				break;	
			case "Spiderweb":
				break;

			// The snake, evil plant, torch and stone are ignored while either power slot holds a
			// shield. Otherwise they go to the save-me check. The torch also starts the burn
			// particles for one second and swaps in the burn texture.
			case "kaka_snake":
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					
				}else{
					CheckSavekeyForGameOver();
					audiomanagerScriptReff.SnakeSound();
				}
				break;
			case "EvilPlant":
				
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					
				}else{
					CheckSavekeyForGameOver();
				}
				break;
			case "FireTourch":
				
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					
				}else{
					CheckSavekeyForGameOver();
					burnPfx.emit = true;
					ActivePlayerBurnTexture();
					Invoke("BurnEmitOff",1);
				}
				break;
			case "stone_collider":
				
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					
				}else{
					
					CheckSavekeyForGameOver();
				}
				break;
			// With a shield, the enemy is killed and deactivated at once. If the run clip is
			// playing, the hit is fatal. Otherwise, during a jump, the enemy is killed and
			// deactivated 0.1 seconds later by DeactivateObj.
			case "stacy_collider":
			
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					Debug.Log("ifstacy");
					killStacyCount ++;
					DisplayScorePopup("+50",_collider.transform.position);
					scoreManagerScriptReff.ScoreOrignal +=50;
					Instantiate(stacyHitParticleEffect,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z+4),transform.rotation);
					_collider.gameObject.active = false;

				}
				else if (_kid.animation.IsPlaying("RunRefine")) 
				{
					CheckSavekeyForGameOver();
					
				}
				else
				{
					killStacyCount ++;
					DisplayScorePopup("+50",_collider.transform.position);
					scoreManagerScriptReff.ScoreOrignal +=50;

					Instantiate(stacyHitParticleEffect,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z+4),transform.rotation);
					StartCoroutine("DeactivateObj",_collider);

				}
				break;
				
			case "AntFrontCollider":
				
				
				// With a shield, a front hit kills the ant. While running without a shield, the
				// ant's back collider is disabled before the fatal check, so the same ant cannot
				// also count as a kill. A jump without a shield does nothing here.
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					killAntCount ++;
					DisplayScorePopup("+50",_collider.transform.position);
					scoreManagerScriptReff.ScoreOrignal +=50;
					_collider.transform.parent.gameObject.GetComponent<AntanimationScript>().antAnimState = AntAnimState.Death;
					audiomanagerScriptReff.HitAntSound();
					ObstacleHitPuff.active = true;
					obstaclehitsprite.PlayAnim(0);
					missionManageMentScriptReff.CheckMission();

				}
				else if (_kid.animation.IsPlaying("RunRefine")) 
				{
					
					
					_collider.gameObject.transform.parent.Find("BackCollider").gameObject.SetActive(false);
					CheckSavekeyForGameOver();
				}
				
				break;
			case "AntBackCollider":
				
				// A back hit always kills the ant. It first disables the front collider, so the
				// same ant cannot end the run afterwards.
				_collider.gameObject.transform.parent.Find("FrontCollider").gameObject.SetActive(false);
				killAntCount ++;
				DisplayScorePopup("+50",_collider.transform.position);
				scoreManagerScriptReff.ScoreOrignal +=50;

				_collider.transform.parent.gameObject.GetComponent<AntanimationScript>().antAnimState = AntAnimState.Death;
				audiomanagerScriptReff.HitAntSound();
				missionManageMentScriptReff.CheckMission();
				break;
			case "Enemy2":
				scoreManagerScriptReff.decreaseHealth(10);
				_collider.gameObject.SetActiveRecursively(false);
				break;
			case "powerups":
				
				
				powerupGrabAnim.active = true;
				
				powerupGrabAnim.transform.position = _collider.transform.position;
				packedSprite.PlayAnim(0);
				jumboSprite.PlayAnim(0);
			    if(_collider.gameObject.name.Equals("PowerMagnet"))
				{
					magPowerCount++;
					mainScript.SetPowerUp(PlayerState.Magnet);
					audiomanagerScriptReff.MagnetPowerSound();
					missionManageMentScriptReff.CheckMission();
					_collider.gameObject.active = false;
				}
				else if(_collider.gameObject.name.Equals("Shield_parent"))
				{
					// A shield pickup is ignored while the rocket is active and stays visible.
					// Otherwise it switches off collisions between layers 8 and 9 and sets the
					// shield in mainScript.
					if(!activeRocket)
					{
						shildPowerCount++;
						Physics.IgnoreLayerCollision(8, 9,true);
						hitWithObstacleIgnore = true;
						missionManageMentScriptReff.CheckMission();
						jumpPuffGO.gameObject.renderer.enabled = false;
						mainScript.SetPowerUp(PlayerState.Shield);
						_collider.gameObject.SetActiveRecursively(false);
						audiomanagerScriptReff.ShildPowerSound();
					}
				}
				else if(_collider.gameObject.name.Equals("PowerMultiplier"))
				{
					audiomanagerScriptReff.PowerGrab();
					mainScript.SetPowerUp(PlayerState.Distance);
					
					_collider.gameObject.SetActiveRecursively(false);
				}
				else if(_collider.gameObject.name.Equals("PowerBoosterParent"))
				{
					// The count and SetPowerUp run even during a rocket. The first pickup parents
					// the rocket to the player's root, raises the upward speed to 30 and disables
					// its collider so it cannot trigger again. A pickup taken while a rocket is
					// already active is just hidden.
					rocketPowerCount++;
					mainScript.SetPowerUp(PlayerState.Rocket);
					if(!activeRocket)
					{
						audiomanagerScriptReff.RocketSound();
						Time.timeScale = 1f;
						MyPlyerMesh.active = false;
						activeRocket = true;
						_collider.transform.parent = transform.root.transform;
						playerOldSpeed = moveMentDefinedScript.speedupward;
						moveMentDefinedScript.speedupward = 30;

						_collider.transform.FindChild("Rocket_PFX").transform.FindChild("Rocket_Fire").gameObject.active = true;
						_collider.enabled = false;
						hitWithObstacleIgnore = true;
						Physics.IgnoreLayerCollision(8, 9,true);
						rocketMesh = _collider.transform.FindChild("PowerBooster").gameObject;
						rocketMesh.GetComponent<Animation>().Play("Rocket_Move");
						ActiveRocketPlayer(rocketMesh.transform.FindChild("Rocket_Master").FindChild("Rocket_Bone001").gameObject,rocketMesh);
					}
					else
					{
						_collider.gameObject.SetActiveRecursively(false);
					}
				}
				else if(_collider.gameObject.name.Equals("Giantcandy"))
					
				{
					// The giant candy gives 20 coins, and the jumbo grab sprite is placed 1 unit
					// above the candy.
					scoreManagerScriptReff.InceaseCoins(20);
					JumboPowerGrab.active = true;
					audiomanagerScriptReff.PowerGrab();
					tempJumboGrabSprite.x = _collider.transform.position.x;
					tempJumboGrabSprite.y = _collider.transform.position.y + 1f;
					tempJumboGrabSprite.z = _collider.transform.position.z;
					JumboPowerGrab.transform.position = tempJumboGrabSprite;
					_collider.gameObject.active = false;
				}
					else if(_collider.gameObject.name.Equals("PowerCoinDubler"))
						
					{
					mainScript.SetPowerUp(PlayerState.CoinDubler);
					// The coin doubler sets the coin multiplier to 2 alongside the power-up state.
					scoreManagerScriptReff.coinMultiplier = 2;
					audiomanagerScriptReff.PowerGrab();
					_collider.gameObject.active = false;
				
						}
				
				break;
			case "Lukkacollider":
				
				// This hit is fatal while onWall is true. Otherwise the object is destroyed, which
				// happens when the player has left a trigger and not yet touched a wall.
				if(onWall==true)
				{
					CheckSavekeyForGameOver();
				}
				else
				{
					Destroy(_collider.gameObject);
				}
				break;
			case "EnemyBranch":
				CheckSavekeyForGameOver();
				break;
			case "crabparent_colider":
				
				
				// Same choice as for the other enemy: a shield or a jump kills it, and the run
				// clip means a fatal hit. Here the crab's whole root is deactivated at once.
				if(mainScript.playerState == PlayerState.Shield ||
				   mainScript.playerState1 == PlayerState.Shield)
				{
					
					DisplayScorePopup("+50",_collider.transform.position);
					scoreManagerScriptReff.ScoreOrignal +=50;

					Instantiate(cabyHitParticleEffect,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z+4),transform.rotation);
					_collider.transform.root.gameObject.active = false;

				}
				else if (_kid.animation.IsPlaying("RunRefine")) 
				{
					
					CheckSavekeyForGameOver();
				}
				else
				{
					DisplayScorePopup("+50",_collider.transform.position);
					scoreManagerScriptReff.ScoreOrignal +=50;

					Instantiate(cabyHitParticleEffect,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z+4),transform.rotation);
					_collider.transform.root.gameObject.active = false;
				}
				break;
			case "CabyHitPlayer":
				
				// A shield, the jump clip or IsInAir kills the crab through KillCrab. Otherwise
				// the hit is fatal.
				if(mainScript.playerState == PlayerState.Shield ||  mainScript.playerState1 == PlayerState.Shield)
				{
					Debug.Log("Player has shield.");
					KillCrab(_collider);
				}
				else if(_kid.animation.IsPlaying("JumpRefineNew")  || IsInAir)
				{			
					KillCrab(_collider);
				}
				else
				{
					CheckSavekeyForGameOver();
				}
				
				break;
			case "Bullet":
				
				// A bullet is fatal only while the run clip plays and neither the activeShild nor
				// the activeRocket flag is set.
				if(_kid.animation.IsPlaying("RunRefine") && !activeShild && !activeRocket)
				{
					CheckSavekeyForGameOver();
				}
				break;
			case "EmptyCol":
				// Shows the tutorial HUD and destroys the marker, so it fires once.
				obstacleSpawnNewScriptReff.ShowTutorailHUD();
				Destroy(_collider.gameObject);
				break;
			case "Diamond":
				// A diamond adds one saved key, and keys pay for save-me.
				KeyIncreaseByOne();
				
				_collider.gameObject.active = false;
				break;
			case "TapTouch":
				// The marker is destroyed so it fires once. The tap hint is hidden again after 3
				// seconds.
				Destroy(_collider.gameObject);
				TapToJumpHUD.SetActive(true);
				Invoke("DeactiveTaptoJump",3f);
				break;

			}
		}
		
	}

	/// <summary>
	/// Turns off the spider's PlayerKill child, and its SpiderDeath child too once the tutorial is
	/// complete. It then awards the popup and score and cross-fades the death clip on the spider's
	/// great-grandparent transform.
	/// </summary>
	void KillSpider(Collider _collider)
	{
		Debug.Log("Kill Spider");
		_collider.gameObject.transform.parent.Find("PlayerKill").gameObject.SetActive(false);
		if(PlayerPrefs.GetInt ("TutorailCompleted") == 1)
			_collider.gameObject.transform.parent.Find("SpiderDeath").gameObject.SetActive(false);		
		spiderKillCount++;
		DisplayScorePopup("+50",_collider.transform.position);
		scoreManagerScriptReff.ScoreOrignal +=50;
		_collider.transform.parent.parent.parent.animation.CrossFade("SpiderDeath");
		spiderHitPuff.active = true;
		spiderHitPuff.transform.position = _collider.transform.position;
		spiderHitSprite.PlayAnim(0);
		audiomanagerScriptReff.KillSpederSound();
		missionManageMentScriptReff.CheckMission();
	}

	/// <summary>
	/// Awards the kill. If the root has a negative x scale, it is flipped back before deactivation:
	/// for example, -1 becomes 1, so the crab is reactivated with a positive x scale.
	/// </summary>
	void KillCrab(Collider _collider)
	{
		Debug.Log("Kill Crab");
		killCrabCount++;
		DisplayScorePopup("+50",_collider.transform.position);
		scoreManagerScriptReff.ScoreOrignal +=50;
		Instantiate(cabyHitParticleEffect,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z+4),transform.rotation);
		if(_collider.transform.root.localScale.x < 0)
		{
			_collider.transform.root.localScale = 
				new Vector3(_collider.transform.root.localScale.x*-1,
				            _collider.transform.root.localScale.y,
				            _collider.transform.root.localScale.z);
		}
		_collider.transform.root.gameObject.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// Waits 0.1 seconds before deactivating the collider's object, so the kill effects start while
	/// it is still visible.
	/// </summary>
	IEnumerator DeactivateObj(Collider _collider)
	{
		yield return new WaitForSeconds(0.1f);
		_collider.gameObject.SetActive(false);
	}
	void DeactiveTaptoJump()
	{
        TapToJumpHUD.SetActive(false);
		
	}


	
	/// <summary>
	/// Leaving any trigger clears onWall. OnTriggerStay sets it again on the next physics step
	/// spent on a wall.
	/// </summary>
	void OnTriggerExit(Collider _collider)
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			onWall = false;
		}
	}
	
	void OnTriggerStay(Collider _collider)
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			if(_collider.gameObject.tag == "wall1" || _collider.gameObject.tag == "wall2")
			{
				onWall = true;
			}
		}
	}
	
	/// <summary>
	/// Run and None cross-fade into RunRefine over 0.08 seconds and hide the motion blur. Hit and
	/// Fall play DeathRefine. Jump plays the jump clip, blur and sound only while the countdown
	/// flag is false.
	/// </summary>
	public void Animationplay()
	{
		
		if(playerAnimState == PlayerAnimState.None || playerAnimState == PlayerAnimState.Run)
		{
			playerMotionBlur.active = false;
			_kid.animation.CrossFade("RunRefine",0.08f);
		}
		else if(playerAnimState == PlayerAnimState.Hit)
		{
			_kid.animation.Play("DeathRefine");
		}
		else if(playerAnimState == PlayerAnimState.Fall)
		{
			_kid.animation.Play("DeathRefine");
		}
		else if(playerAnimState == PlayerAnimState.Jump)
		{
			if(!CountDownScript.IsCountdownCompleted)
			{
				jumpPuffGO.gameObject.renderer.enabled = false;
				playerMotionBlur.active = true;
				motionSprite.PlayAnim(0);
				_kid.animation.Play("JumpRefineNew");
				
				audiomanagerScriptReff.JumpSoundFirst();  
			}
			
		}
		
	}
	/// <summary>
	/// Freezes the body once it is off-screen. PlayPlayerDeathAnim turns on gravity, so the falling
	/// player stops being simulated after it leaves view.
	/// </summary>
	void OnBecameInvisible()
	{
		gameObject.rigidbody.isKinematic = true;
		gameObject.rigidbody.useGravity = false;
	}
	public bool FollowPlayer
	{
		get 
		{
			return followPlayer;
		}
		
		set 
		{
			followPlayer = value;
		}
	}
	
	/// <summary>
	/// Starts at a random index and scans the pool in a circle for an inactive object. With 4
	/// objects and a start of 2, it checks 2, 3, 0 and 1. If all of them are active, the loop stops
	/// at the start and that object is reused.
	/// </summary>
	GameObject candygrabGO()
	{
		int i = Random.Range(0,candyGrabAnimGO.Length);
		int start = i;
		while (candyGrabAnimGO[i].active == true)
		{
			i = (i + 1) % candyGrabAnimGO.Length;
			if (i == start) break;
		}
		
		return candyGrabAnimGO[i];
	}
	
	
	/// <summary>
	/// Every popup also adds 50 coins, whatever the score text says, so each kill gives 50 score
	/// through the caller plus 50 coins. The popup delay is reset 0.5 seconds later.
	/// </summary>
	internal void DisplayScorePopup(string score,Vector3 position)
	{
			scoreManagerScriptReff.InceaseCoins (50);

		GameObject SMText = (GameObject)Instantiate(textmest, position, Quaternion.identity);
		SMText.GetComponent<ScorePopupItem>().BringItForward(score);
		Invoke("ResetNumberOfItemPopped",0.5f);
	}
	
	void ResetNumberOfItemPopped()
	{
		ScorePopupItem.ResetDelay();
	}
	
	public int SpiderCount
	{
		get 
		{
			return spiderKillCount;
		}
		
		set 
		{
			spiderKillCount = value;
		}
	}
	/// <summary>
	/// The jump, branch and snake setters run CheckMission, while the other counters are plain
	/// stores.
	/// </summary>
	public int PlayerJumpCount
	{
		get 
		{
			return jumpCount;
		}
		
		set 
		{
			jumpCount = value;
			missionManageMentScriptReff.CheckMission();
		}
	}
	public int KillAntCount
	{
		get 
		{
			return killAntCount;
		}
		
		set 
		{
			killAntCount = value;
		}
	}
	public int  KillCrabCount
	{
		get 
		{
			return killCrabCount;
		}
		
		set 
		{
			killCrabCount = value;
		}
	}
	public int KillStacyCount
	{
		get 
		{
			return killStacyCount;
		}
		
		set 
		{
			killStacyCount = value;
		}
	}
	public int MagnetPowerCount
	{
		get 
		{
			return magPowerCount;
		}
		
		set 
		{
			magPowerCount = value;
		}
	}

	public int ShildPowerCount
	{
		get 
		{
			return shildPowerCount;
		}
		
		set 
		{
			shildPowerCount = value;
		}
	}
	public int RocketPowerCount
	{
		get 
		{
			return rocketPowerCount;
		}
		
		set 
		{
			rocketPowerCount = value;
		}
	}
	public int BranchCount
	{
		get{
			return branchCount;
		}
		set{
			branchCount = value;
			missionManageMentScriptReff.CheckMission();
		}
	}
	public int SnakeCount
	{
		get{
			return snakeCount;
		}
		set{
			snakeCount = value;
			missionManageMentScriptReff.CheckMission();
		}
	}

	public bool ActiveRocket
		{
		get{
			return activeRocket;
		}
		set{
			activeRocket = value;
		}
	}
	public bool ActiveShild
	{
		get{
			return activeShild;
		}
		set{
			activeShild = value;
		}
	}
	/// <summary>
	/// Any day of the week pays 500 coins, stores a flag under that day's name and stores
	/// dailyReward with Monday as 1 through Saturday as 6 and Sunday as 0. The day comes from the
	/// device's local clock.
	/// </summary>
	void DailyChalangeReward()
	{
		missionManageMentScriptReff.CheckMission();
		switch(System.DateTime.Now.DayOfWeek)
		{
		case System.DayOfWeek.Monday	: 
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins() + 500);
			PlayerPrefs.SetInt("Monday",1);
			PlayerPrefs.SetInt("dailyReward",1);
			break;
		case System.DayOfWeek.Tuesday	: 
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins() + 500);
			PlayerPrefs.SetInt("Tuesday",1);
			PlayerPrefs.SetInt("dailyReward",2);
			break;
		case System.DayOfWeek.Wednesday	: 
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins() + 500);
			PlayerPrefs.SetInt("Wednesday",1);
			PlayerPrefs.SetInt("dailyReward",3);
			break;
		case System.DayOfWeek.Thursday	: 
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins() + 500);
			PlayerPrefs.SetInt("Thursday",1);
			PlayerPrefs.SetInt("dailyReward",4);
			break;
		case System.DayOfWeek.Friday	: 
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins() + 500);
			PlayerPrefs.SetInt("Friday",1);
			PlayerPrefs.SetInt("dailyReward",5);
			break;
		case System.DayOfWeek.Saturday : 
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins() + 500);
			PlayerPrefs.SetInt("Saturday",1);
			PlayerPrefs.SetInt("dailyReward",6);
			break;
		case System.DayOfWeek.Sunday	: 
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins() + 500);
			PlayerPrefs.SetInt("Sunday",1);
			PlayerPrefs.SetInt("dailyReward",0);
			break;
		}
	}

	/// <summary>
	/// Starts the rocket state without a pickup: it sets setPower, hides the mesh, sets the rocket
	/// power and raises the upward speed to 20, and switches off collisions between layers 8 and 9.
	/// </summary>
	public void ActiveBoostPower()
	{
		setPower = true;
		Time.timeScale = 1f;
		MyPlyerMesh.active = false;
		activeRocket = true;
		mainScript.SetPowerUp(PlayerState.Rocket);
		moveMentDefinedScript.speedupward = 20;
		Physics.IgnoreLayerCollision(8, 9,true);
		}
	/// <summary>
	/// Vibrates unless the vibrate pref is off. It makes the body fall under gravity and stops
	/// upward movement. Setting GameOver makes Update run its one-time game-over branch on the next
	/// frame.
	/// </summary>
	public void PlayPlayerDeathAnim()
	{
		if(!PlayerPrefs.GetString("vibrate").Equals("off"))
			Handheld.Vibrate();
		gameObject.rigidbody.isKinematic = false;
		gameObject.rigidbody.useGravity = true;
		moveMentDefinedScript.speedupward = 0;
		playerMotionBlur.active = false;
		mainScript.gameState = GameState.GameOver;
		_kid.animation.Play("DeathAnim");
		audiomanagerScriptReff.PlayerDeathSound();
	

	}
	public void GameOverMethod()
	{
		SaveMeHUD.SetActive(false);
		PlayPlayerDeathAnim();

	}
	/// <summary>
	/// Save-me costs ButtonFaceKeys keys. If the player has enough, the game resumes, spawning
	/// restarts, the cost is deducted and then doubled. For example, with 3 keys and a cost of 1,
	/// the player is left with 2 keys and the next cost is 2; a second save leaves 0 keys and a
	/// cost of 4. Without enough keys, the purchase dialog opens.
	/// </summary>
	public void SaveMeButtonClickOnSaveMeHUD()
	{
		int SaveKeys = PlayerPrefs.GetInt("ButtonFaceKeys");
		if (SaveKeys <= PlayerPrefs.GetInt ("KeyReamining")) {
						mainScript.gameState = GameState.GameRunning;
						_kid.animation.CrossFade("RunRefine", 0.08f);
						obstacleSpawnNewScriptReff.StartPlaceObstacleTimeCoroutin ();
						coinsSpawnScriptReff.StartCoinGenerationCoroutin (4f);
						mainScript.SaveMeEffect ();
						PlayerPrefs.SetInt ("KeyReamining", PlayerPrefs.GetInt ("KeyReamining") - SaveKeys);
						SaveKeys *= 2;
						PlayerPrefs.SetInt ("ButtonFaceKeys", SaveKeys);
						SaveMeHUD.SetActive (false);
		} else {
						AfterSaveMeDialogHUD.SetActive (true);
						SaveMeHUD.SetActive (false);
				}
	}
	public void CancelButtonOnAfterSaveMe()
	{
		AfterSaveMeDialogHUD.SetActive (false);
		PlayPlayerDeathAnim ();
	}

	public void CrossButtonOnBuyDiamondPanel()
	{
		BuyDiamondPanel.SetActive (false);
		PlayPlayerDeathAnim ();
	}
	/// <summary>
	/// When keys are not negative and the tutorial is complete, the game pauses, collisions between
	/// layers 8 and 9 are switched off, spawning stops and the save-me HUD appears after one
	/// second. Otherwise the run ends at once.
	/// </summary>
	public void CheckSavekeyForGameOver()
	{
		if (PlayerPrefs.GetInt ("KeyReamining") >= 0 && PlayerPrefs.GetInt ("TutorailCompleted") == 1) {
			mainScript.gameState = GameState.GamePause;
			Physics.IgnoreLayerCollision(8, 9,true);
			obstacleSpawnNewScriptReff.StopPlaceObstacleTimeCoroutin();
			coinsSpawnScriptReff.StopCoinGenerationCoroutin();
			StartCoroutine("ActivatesavemeHUD");

		
		} else {
			PlayPlayerDeathAnim ();
			hitWithObstacle = false;
				}
	}
	IEnumerator ActivatesavemeHUD()
	{
		yield return new WaitForSeconds(1);
		SaveMeHUD.SetActive (true);
	}
	/// <summary>
	/// Reads the saved key count and writes it back increased by one.
	/// </summary>
	void KeyIncreaseByOne()
	{
		PlayerPrefs.SetInt("KeyReamining", PlayerPrefs.GetInt("KeyReamining") + 1);
	}
	/// <summary>
	/// Scales the rocket to 1.4 and hides its Object002 child. It then shows the in-rocket blink
	/// sprite and picks its animation by PlayerTexture: 0 plays animation 1, 1 plays 0 and 2 plays
	/// 2.
	/// </summary>
	public void ActiveRocketPlayer(GameObject RocketChild , GameObject RocketMesh)
	{
		RocketMesh.transform.localScale = tempRocketScale;
		RocketChild.transform.FindChild ("Object002").gameObject.active = false;
	
		playerinRocketGo = RocketChild.transform.FindChild ("PlayerInRocketBlink").gameObject;
		playerinRocketGo.active = true;
		playerEyeBlinkInRocket = playerinRocketGo.GetComponent<PackedSprite> ();

		switch (PlayerPrefs.GetInt ("PlayerTexture")) {
		case 0:
			playerEyeBlinkInRocket.PlayAnim (1);
				break;

		case 1:
			playerEyeBlinkInRocket.PlayAnim (0);
			break;
		case 2:
			playerEyeBlinkInRocket.PlayAnim (2);
			break;
		}
	}
	/// <summary>
	/// Chooses the burn texture whose index matches PlayerTexture, for the fire hit.
	/// </summary>
	private void ActivePlayerBurnTexture()
	{
		switch (PlayerPrefs.GetInt ("PlayerTexture")) {
		case 0:
			MyPlyerMesh.renderer.material.mainTexture = playerBurnTexture[0];
			break;
		case 1:
			MyPlyerMesh.renderer.material.mainTexture = playerBurnTexture[1];
			break;
		case 2:
			MyPlyerMesh.renderer.material.mainTexture = playerBurnTexture[2];
			break;
		}
	}
	public void ActiveMegnetGO()
	{
		switch (PlayerPrefs.GetInt ("PlayerTexture")) {
		case 0:
			MegnetInHand[0].active = true;
			break;
		case 1:
			MegnetInHand[1].active = true;
			break;
		case 2:
			MegnetInHand[2].active = true;
			break;
		}
	}

	public float  PlayeroldSpeed
	{
		get{
			return playerOldSpeed;
		}
	}
	/// <summary>
	/// Clearing the magnet hides the hand magnets, and also the rocket magnet while the rocket is
	/// active. Setting it during a rocket shows the rocket magnet, and Update shows the hand magnet
	/// when there is no rocket.
	/// </summary>
	public bool ActiveMegnet
	{
		get{
			return activeMegnet;
		}
		set{
			activeMegnet = value;
			if(!activeMegnet)
			{
				MegnetGoDeactivate();
				if(activeRocket)
				{
					powerupgenerationScriptReff.RocketMegGO.active = false;
				}
				
			}
			else 
				if(activeRocket)
				{
					powerupgenerationScriptReff.RocketMegGO.active = true;
				}
		}

	}
	/// <summary>
	/// Invoked one second after a torch hit, to stop the burn particles.
	/// </summary>
	void BurnEmitOff()
	{
		burnPfx.emit = false;
	}
	void MegnetGoDeactivate()
	{
		MegnetInHand[0].active = false;
		MegnetInHand[1].active = false;
		MegnetInHand[2].active = false;
	}

}
