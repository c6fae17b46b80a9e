/*
 * Runs a persistent chain of ten missions (index 0 to 9), each made of three submissions, and
 * keeps all progress in PlayerPrefs so it survives between runs. Start caches the UI children and
 * the player and score components, restores the finished look of submissions already done, and
 * calls ManageMission. ManageMission reads the stored mission index, zeroes the player counters it
 * watches, sets targets and labels, then runs CheckMission. CheckMission is also called from
 * Update, from the skip methods and from the friend check. It refreshes the pause-menu progress,
 * flags finished submissions and starts the banner coroutines; once all three flags are set,
 * AllSubmissionComplet pays out and advances, which re-enters ManageMission.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionManageMent : MonoBehaviour {

	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null (or holds an earlier object) until
	/// this component's Start has run.
	/// </summary>
	public static MissionManageMent Instance;
	/// <summary>
	/// Active mission index copied from the "MissionJum" pref by ManageMission. ManageMission,
	/// CheckMission and ProvideReward all switch on it, so a value outside 0 to 9 makes each of
	/// them do nothing.
	/// </summary>
	int CurrentMission;

	/// <summary>
	/// Banners slid in and out by the three submission coroutines. Each submission has its own
	/// object, so two completions in one check can animate at the same time.
	/// </summary>
	public GameObject FirstSubmissionTokenNotification;
	public GameObject SecondSubmissionTokenNotification;
	public GameObject ThirdSubmissionTokenNotification;
	/// <summary>
	/// Shared by TweenDownMissionHUD and TweenDownNextMission. The 5 second start delay in
	/// TweenDownNextMission keeps their animations from overlapping.
	/// </summary>
	public GameObject MissionTokenNotification;

	/// <summary>
	/// Scores the "SCORE" pref is compared against by CheckFriendPassScore. Start replaces this
	/// list with the Facebook friend list when one exists. If the list is empty, the friend
	/// submission cannot be completed through that check.
	/// </summary>
	public List<UserProperty> FriendList = new List<UserProperty>();

	/// <summary>
	/// Absolute coin total to reach: the mission's amount plus the coins held when the mission
	/// began, so only coins gained during the mission count. Example: holding 40 coins when mission
	/// 0 starts gives 140.
	/// </summary>
	int coinTarget = 0;
	/// <summary>
	/// Absolute score to reach, set the same way from the current score, but only for missions 3
	/// and 6. It stays at its last value otherwise.
	/// </summary>
	float scoreTarget = 0;
	private NinjaJumpScript ninjaJumpScriptReff;
	ScoreManagerScript scoreManagerScriptReff;
	ManageDailyMissions manageDailyMissionsScriptReff;

	public UILabel FirstSubmissionTokenLabel;
	public UILabel SecondSubmissionTokenLabel;
	public UILabel ThirdSubmissionTokenLabel;
	public UILabel MissionTokenLabel;

	public UISprite FirstSubmissionTokenSprite;
	public UISprite SecondSubmissionTokenSprite;
	public UISprite ThirdSubmissionTokenSprite;
	public UISprite MissionTokenSprite;



	public GameObject FirstSubMissionObject;
	public GameObject SecondSubMissionObject;
	public GameObject ThirdSubMissionObject;

	/// <summary>
	/// Looked up in Start by child index. For submissions already done, the sprite is swapped to
	/// "number-box" and the matching number label is cleared.
	/// </summary>
	UISprite FirstSubmissionSprite;
	UISprite SecondSubmissionSprite;
	UISprite ThirdSubmissionSprite;

	UILabel FirstSubMissionNoLabel;
	UILabel SecondSubMissionNoLabel;
	UILabel ThirdSubMissionNoLabel;

	/// <summary>
	/// Main-screen mission texts, set once per mission by ManageMission. CheckMission never updates
	/// them with progress.
	/// </summary>
	UILabel FirstMissionLabel;
	UILabel SecondMissionLabel;
	UILabel ThirdMissionLabel;




	public GameObject FirstSubMissionGamePauseObject;
	public GameObject SecondSubMissionGamePauseObject;
	public GameObject ThirdSubMissionGamePauseObject;

	/// <summary>
	/// Pause-menu copies of the mission texts. CheckMission rewrites them with live "Left" counts
	/// while a submission is still pending.
	/// </summary>
	UILabel FirstMissionGamePauseLabel;
	UILabel SecondMissionGamePauseLabel;
	UILabel ThirdMissionGamePauseLabel;

	int getTotalCoins = 0;	
	/// <summary>
	/// ManageMission seeds each of these counters with the full target. CheckMission recomputes a
	/// counter, and rewrites its label, only while the counter is above zero, so the label stops
	/// changing once it reaches zero or below. remainingCoin and remainingDistance are different:
	/// they are recomputed whenever the submission's flag is 0.
	/// </summary>
	public int remainingCoin = 0;
	public int remainingDistance = 0;
	public int remainingAnt = 0;
	public int remainingStacy = 0;
	public int remainingCrab = 0;
	public int remainingBrance = 0;
	public int remainingSnake = 0;
	public int powerRemaining = 0;
	public int jumpRemaining = 0;
	public int remainingSpider = 0;

	/// <summary>
	/// Set only when mission index 9 pays out in ProvideReward, together with the persisted
	/// "AllMissionCompleted" pref.
	/// </summary>
	public bool IsAllMissionComplated;

	// Use this for initialization
	void Start () {
		Instance = this;
		// Uses the Facebook friend scores only when both the manager and its list exist; otherwise
		// the empty list created above is kept.
		if(FaceBookAPI.fbmanager != null && FaceBookAPI.fbmanager.FriendScoreDataList != null) FriendList = FaceBookAPI.fbmanager.FriendScoreDataList;
		manageDailyMissionsScriptReff = gameObject.GetComponent<ManageDailyMissions>();

		// The child indices are positional: child 0 holds the mission label, child 1 the number
		// label, child 2 the sprite. Reordering these children in the scene breaks the lookups.
		FirstMissionLabel = FirstSubMissionObject.transform.GetChild(0).GetComponent<UILabel>();
		FirstSubMissionNoLabel = FirstSubMissionObject.transform.GetChild(1).GetComponent<UILabel>();
		FirstSubmissionSprite = FirstSubMissionObject.transform.GetChild(2).GetComponent<UISprite>();

		SecondMissionLabel = SecondSubMissionObject.transform.GetChild(0).GetComponent<UILabel>();
		SecondSubMissionNoLabel = SecondSubMissionObject.transform.GetChild(1).GetComponent<UILabel>();
		SecondSubmissionSprite = SecondSubMissionObject.transform.GetChild(2).GetComponent<UISprite>();


		ThirdMissionLabel = ThirdSubMissionObject.transform.GetChild(0).GetComponent<UILabel>();
		ThirdSubMissionNoLabel = ThirdSubMissionObject.transform.GetChild(1).GetComponent<UILabel>();
		ThirdSubmissionSprite = ThirdSubMissionObject.transform.GetChild(2).GetComponent<UISprite>();

		// The first pause object's label sits at child 1, while the other two use child 0.
		FirstMissionGamePauseLabel = FirstSubMissionGamePauseObject.transform.GetChild(1).GetComponent<UILabel>();
		SecondMissionGamePauseLabel = SecondSubMissionGamePauseObject.transform.GetChild(0).GetComponent<UILabel>();
		ThirdMissionGamePauseLabel = ThirdSubMissionGamePauseObject.transform.GetChild(0).GetComponent<UILabel>();

		// If no object is tagged KidPlayer, FindGameObjectWithTag returns null and the
		// GetComponent call throws.
		ninjaJumpScriptReff = GameObject.FindGameObjectWithTag("KidPlayer").GetComponent<NinjaJumpScript>();
		scoreManagerScriptReff = gameObject.GetComponent<ScoreManagerScript>();

		getTotalCoins = scoreManagerScriptReff.GetCoins();

		// A submission flag of 1 means it was finished earlier in this mission, possibly in a
		// previous run. This restores its completed look before ManageMission runs.
		if(PlayerPrefs.GetInt("FirstSubMission")==1)
		{
			FirstSubmissionSprite.spriteName = "number-box";
			FirstSubMissionNoLabel.text = "";
		}

		if(PlayerPrefs.GetInt("SecSubMission")==1)
		{
			SecondSubmissionSprite.spriteName = "number-box";
			SecondSubMissionNoLabel.text = "";
		}

		if(PlayerPrefs.GetInt("ThirdSubMission")==1)
		{
			ThirdSubmissionSprite.spriteName = "number-box";
			ThirdSubMissionNoLabel.text = "";
		}

		// Must come after every reference above is cached, because ManageMission writes to the
		// labels and to the player script and then runs CheckMission.
		ManageMission();
	}
	
	// Update is called once per frame
	void Update () {

		// Distance is checked every frame because the score changes continuously.
		// "DistanceMissionComplete" works as a one-shot latch: ManageMission sets it to 1 for
		// missions 3 and 6, and setting it to 2 here stops any further calls. The else branch runs
		// one check while the game is paused (timeScale 0) if "ForDistanceMission" is 1, then
		// latches that pref to 2.
		if(scoreManagerScriptReff.ScoreOrignal >= scoreTarget && PlayerPrefs.GetInt("DistanceMissionComplete") == 1)
		{
			CheckMission();
			PlayerPrefs.SetInt("DistanceMissionComplete",2);
		}
		else if(Time.timeScale == 0)
		{
			if(PlayerPrefs.GetInt("ForDistanceMission") == 1)
			{
				CheckMission();
				PlayerPrefs.SetInt("ForDistanceMission",2);
			}

		}
	}


	/// <summary>
	/// Only acts while "PassFriendScore" is 1, which ManageMission sets for missions above 3. The
	/// first friend whose score the stored "SCORE" strictly exceeds flips the pref to 2 and
	/// triggers CheckMission; a tie does not count. The nested CheckMission calls back into this
	/// method, but the pref is now 2, so the recursion stops there.
	/// </summary>
	private void CheckFriendPassScore()
	{
		if(PlayerPrefs.GetInt("PassFriendScore") == 1)
		{
			for (int i = 0; i < FriendList.Count; i++) {
				if(PlayerPrefs.GetInt("SCORE") > FriendList[i].score)
				{
					PlayerPrefs.SetInt("PassFriendScore",2);
					CheckMission();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Sets up the mission named by the pref: resets the player counters it watches, derives the
	/// targets, writes both label sets, then checks progress at once. LevleComplete calls it again
	/// after each payout.
	/// </summary>
	void ManageMission()
	{
		CurrentMission = ReturnLevelno();
		// Re-arms the friend check each time a mission above 3 is entered, even if an earlier beat
		// left the pref at 3. Only mission 4's CheckMission uses the resulting value 2.
		if(CurrentMission > 3)
		{
			Debug.Log("<b>ManageMission = </b>"+CurrentMission);
			PlayerPrefs.SetInt("PassFriendScore",1);
		}

		// Each case zeroes the NinjaJumpScript counters its submissions read, so kills, jumps and
		// powers from before the mission do not count. Coin and distance goals instead use offsets
		// from the current totals.
		switch (CurrentMission)
		{
			case 0:

				ninjaJumpScriptReff.SpiderCount = 0;
				// Example: with 40 coins held, coinTarget becomes 140, and CheckMission counts
				// down from 100.
				coinTarget = 100 + scoreManagerScriptReff.coins;
				ninjaJumpScriptReff.PlayerJumpCount = 0;

				remainingCoin = 100;
				jumpRemaining = 10;
				remainingSpider = 3;
				FirstMissionLabel.text = "Collect 100 Candies";
				SecondMissionLabel.text = "10 Jumps";
				ThirdMissionLabel.text = "Kill 3 Spiders";

				FirstMissionGamePauseLabel.text = "Collect 100 Candies";
				SecondMissionGamePauseLabel.text = "10 Jumps";
				ThirdMissionGamePauseLabel.text = "Kill 3 Spiders";
				
				break;
			
			case 1:

				ninjaJumpScriptReff.SpiderCount = 0;

				coinTarget = 200 + scoreManagerScriptReff.coins;
				ninjaJumpScriptReff.SnakeCount = 0;

				remainingCoin = 200;
				remainingSnake = 3;
				remainingSpider = 5;


				FirstMissionLabel.text = "Collect 200 Candies";
				SecondMissionLabel.text = "Pass 3 single Snakes";
				ThirdMissionLabel.text = "Kill 5 Spider";

				FirstMissionGamePauseLabel.text = "Collect 200 Candies";
				SecondMissionGamePauseLabel.text = "Pass 3 single Snakes";
				ThirdMissionGamePauseLabel.text = "Kill 5 Spiders";

				break;
			
			case 2:

				ninjaJumpScriptReff.BranchCount = 0;
				ninjaJumpScriptReff.SpiderCount = 0;
				ninjaJumpScriptReff.KillAntCount = 0;

				if(PlayerPrefs.GetInt("SpendCoin") == 0)
				{
					PlayerPrefs.SetInt("SpendCoin",0);
				}

				remainingAnt = 5;
				remainingBrance = 5;


				FirstMissionLabel.text = "Kill 5 Ant";
				SecondMissionLabel.text = "Pass 5 single Spikey";
				ThirdMissionLabel.text = "Spend 500 candies";

				FirstMissionGamePauseLabel.text = "Kill 5 Ant";
				SecondMissionGamePauseLabel.text = "Pass 5 single Spikey";
				ThirdMissionGamePauseLabel.text = "Spend 500 candies";


				break;

			case 3:

				coinTarget = 700 + scoreManagerScriptReff.coins;

				ninjaJumpScriptReff.KillAntCount = 0;
				// scoreTarget is based on score, but completion is tested against ScoreOrignal,
				// both here and in Update.
				scoreTarget = 2000 + scoreManagerScriptReff.score;

				remainingAnt = 10;
				remainingCoin = 700;
				remainingDistance = 2000;
				// Arms the Update latch so the distance goal is checked every frame until it is
				// met.
				PlayerPrefs.SetInt("DistanceMissionComplete",1);

				FirstMissionLabel.text = "Kill 10 Ant";
				SecondMissionLabel.text = "Collect 700 Candies";
				ThirdMissionLabel.text = "Score 2000 distance";

				FirstMissionGamePauseLabel.text = "Kill 10 Ant";
				SecondMissionGamePauseLabel.text = "Collect 700 Candies";
				ThirdMissionGamePauseLabel.text = "Score 2000 distance";
				
				break;
			
			case 4:
				
				coinTarget = 1000 + scoreManagerScriptReff.coins;
				remainingCoin = 1000;
				FirstMissionLabel.text = "Collect 1000 Candies";
				SecondMissionLabel.text = "Complete Daily Challenge";
				ThirdMissionLabel.text = "Beat Atleast one of Your Friend";
				FirstMissionGamePauseLabel.text = "Collect 1000 Candies";
				SecondMissionGamePauseLabel.text = "Complete Daily Challenge";
				ThirdMissionGamePauseLabel.text = "Beat Atleast one of Your Friend";
				break;
			
			case 5:

				ninjaJumpScriptReff.KillCrabCount = 0;
				ninjaJumpScriptReff.SnakeCount = 0;
				ninjaJumpScriptReff.KillStacyCount = 0;

				remainingStacy = 5;
				remainingCrab = 5;
				remainingSnake = 10;

				FirstMissionLabel.text = "Kill 5 Crab";
				SecondMissionLabel.text = "Kill 5 Stacy";
				ThirdMissionLabel.text = "Pass 10 single Snakes";

				FirstMissionGamePauseLabel.text = "Kill 5 Crab";
				SecondMissionGamePauseLabel.text = "Kill 5 Stacy";
				ThirdMissionGamePauseLabel.text = "Pass 10 single Snakes";

				break;
			
			case 6:
				
				ninjaJumpScriptReff.MagnetPowerCount = 0;

				coinTarget = 1200 + scoreManagerScriptReff.coins;
				scoreTarget = 3000 + scoreManagerScriptReff.score;
				PlayerPrefs.SetInt("DistanceMissionComplete",1);


				remainingDistance = 3000;
				remainingCoin = 1200;
				powerRemaining = 3;

				FirstMissionLabel.text = "Cover 3000 Distance";
				SecondMissionLabel.text = "Collect 1200 Candies";
				ThirdMissionLabel.text = "Get 3 Magnet Powers";
	
				FirstMissionGamePauseLabel.text = "Cover 3000 Distance";
				SecondMissionGamePauseLabel.text = "Collect 1200 Candies";
				ThirdMissionGamePauseLabel.text = "Get 3 Magnet Powers";
		
				break;
			
			case 7:
				ninjaJumpScriptReff.ShildPowerCount = 0;
				powerRemaining = 5;
				
				if(PlayerPrefs.GetInt("SpendCoin") == 0)
				{
					PlayerPrefs.SetInt("SpendCoin",0);
				}

				FirstMissionLabel.text = "Collect 5 Shields";
				SecondMissionLabel.text = "Complete Daily Challenge";
				ThirdMissionLabel.text = "Spend 2000 candies";

				FirstMissionGamePauseLabel.text = "Collect 5 Shields";
				SecondMissionGamePauseLabel.text = "Complete Daily Challenge";
				ThirdMissionGamePauseLabel.text = "Spend 2000 candies";


				break;
			
			case 8:				
				ninjaJumpScriptReff.MagnetPowerCount = 0 ;

				coinTarget = 2000 + scoreManagerScriptReff.coins;
				
				if(PlayerPrefs.GetInt("SpendCoin") == 0)
				{
					PlayerPrefs.SetInt("SpendCoin",0);
				}

				remainingCoin = 1200;
				powerRemaining = 3;

				FirstMissionLabel.text = "Spend 3000 candies";
				SecondMissionLabel.text = "Collect 2000 Candies";
				ThirdMissionLabel.text = "Get 5 Magnet Powers";

				FirstMissionGamePauseLabel.text = "Spend 3000 candies";
				SecondMissionGamePauseLabel.text = "Collect 2000 Candies";
				ThirdMissionGamePauseLabel.text = "Get 5 Magnet Powers";

				break;
			
			case 9:

				ninjaJumpScriptReff.RocketPowerCount = 0;
				ninjaJumpScriptReff.KillAntCount = 0;
				ninjaJumpScriptReff.KillCrabCount = 0;

				remainingAnt = 20;
				remainingCrab = 15;
				powerRemaining = 5;

				FirstMissionLabel.text = "Get 5 Rocket Powers";
				SecondMissionLabel.text = "Kill 20 Ant";
				ThirdMissionLabel.text = "Kill 15 Crab";

				FirstMissionGamePauseLabel.text = "Get 5 Rocket Powers";
				SecondMissionGamePauseLabel.text = "Kill 20 Ant";
				ThirdMissionGamePauseLabel.text = "Kill 15 Crab";

				break;
			
			default:
				break;
		}

		// Checking right away records any submission that is already satisfied (for example from
		// an accumulated "SpendCoin") and fills the pause labels with their first "Left" counts.
		CheckMission();
	}

	/// <summary>
	/// Each case works in two passes. First it refreshes the pause label of every pending
	/// submission. Then it tests each completion condition; a met condition sets the flag to 1,
	/// increments "SubMissionCount" and starts that submission's banner. Every case ends with
	/// AllSubmissionComplet. Checking the flags keeps a submission from being counted twice,
	/// including across nested calls.
	/// </summary>
	public void CheckMission()
	{
		Debug.Log("<b>Current Mission = </b>"+CurrentMission);
		// Runs first so a friend beaten now is seen by this same call. It can itself run a
		// complete nested CheckMission before the switch below.
		CheckFriendPassScore();
		switch (CurrentMission)
		{
			case 0:				
				if(PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					// Example: coinTarget 140 with 90 coins gives "50 Left". With 150 coins the
					// value is -10, and the else branch shows 0 instead.
					remainingCoin = coinTarget - scoreManagerScriptReff.coins;
					if(remainingCoin > 0)
					{
						FirstMissionGamePauseLabel.text = "Collect 100 Candies. [b1d968]"+remainingCoin+ " Left[-]";
					}
					else
					{
						FirstMissionGamePauseLabel.text = "Collect 100 Candies. [b1d968]"+ 0 + " Left[-]";
					}
				}
				// Example: PlayerJumpCount 7 gives 10 - 7 = "3 Left". Once the counter drops to 0
				// this block is skipped, and the label keeps its last value.
				if(jumpRemaining > 0 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					jumpRemaining = 10 - ninjaJumpScriptReff.PlayerJumpCount;
					SecondMissionGamePauseLabel.text = "10 Jumps. [b1d968]" + jumpRemaining +" Left[-]";

				}
				if(remainingSpider > 0 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					remainingSpider = 3 - ninjaJumpScriptReff.SpiderCount;
					ThirdMissionGamePauseLabel.text = "Kill 3 Spiders. [b1d968]"+remainingSpider+ " Left[-]";
				}

				// The flag is set before the banner starts and is persisted, so later calls in
				// this run and after a restart skip this block.
				if(scoreManagerScriptReff.coins >= coinTarget&& PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);


					// The banner coroutine reads this count when it starts, so the increment has
					// to happen first.
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);


					// StartCoroutine runs the coroutine at once up to its first yield, so its
					// "SubMissionCount < 3" test sees the updated count. Counts 1 and 2 show a
					// banner. The third completion of a mission (count 3) shows no submission
					// banner and leaves the mission banner from ProvideReward instead.
					StartCoroutine(TweenDownSubMissionFirstHUD("Collect 100 Candies","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.PlayerJumpCount >= 10 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("10 Jumps","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.SpiderCount >= 3 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Kill 3 Spiders","TokenNotificationCompleted"));
				}
				
				// Placed after all three tests so a mission whose last submissions finish in the
				// same call pays out in that call.
				AllSubmissionComplet();
				break;
			
			case 1:				
				if(PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					remainingCoin = coinTarget - scoreManagerScriptReff.coins;
					if(remainingCoin > 0)
					{
						FirstMissionGamePauseLabel.text = "Collect 200 Candies. [b1d968]"+remainingCoin+ " Left[-]";
					}
					else
					{
						FirstMissionGamePauseLabel.text = "Collect 200 Candies. [b1d968]"+ 0 + " Left[-]";
					}
				}

				if(remainingSnake > 0 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					remainingSnake = 3 - ninjaJumpScriptReff.SnakeCount;
					SecondMissionGamePauseLabel.text = "Pass 3 single Snakes. [b1d968]"+remainingSnake+ " Left[-]";
				}
				
				if(remainingSpider > 0 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					remainingSpider = 5 - ninjaJumpScriptReff.SpiderCount;
					ThirdMissionGamePauseLabel.text = "Kill 5 Spiders. [b1d968]"+remainingSpider+ " Left[-]";
				}
				
				if(scoreManagerScriptReff.coins >= coinTarget&& PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);

					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Collect 200 Candies","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.SnakeCount >= 3 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Pass 3 single Snakes","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.SpiderCount >= 5 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);

					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Kill 5 Spider","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;
			
			case 2:
				if(remainingAnt > 0 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					remainingAnt = 5 - ninjaJumpScriptReff.KillAntCount;
					FirstMissionGamePauseLabel.text = "Kill 5 Ant.[b1d968]" + remainingAnt +" Left[-]";
				}
				
				if(remainingBrance > 0 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					remainingBrance = 5 - ninjaJumpScriptReff.BranchCount;
					SecondMissionGamePauseLabel.text = "Pass 5 single Spikey. [b1d968]" + remainingBrance +" Left[-]";
				}

				// Spend submissions get a fixed text with no count, because progress lives only in
				// the "SpendCoin" pref.
				if(PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					ThirdMissionGamePauseLabel.text = "Spend 500 Candies.";
				}
				
				if(ninjaJumpScriptReff.KillAntCount >= 5 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Kill 5 Ant","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.BranchCount >= 5 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Pass 5 single Spikey","TokenNotificationCompleted"));
				}

				// "SpendCoin" accumulates across the mission. AllSubmissionComplet resets it, and
				// each skip adds 2000 to it.
				if(PlayerPrefs.GetInt("ThirdSubMission") == 0 &&
				   PlayerPrefs.GetInt("SpendCoin") >= 500)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);

					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);

					StartCoroutine(TweenDownSubMissionThirdHUD("Spend 500 Candies","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;

			case 3:
				if(remainingAnt > 0 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					remainingAnt = 10 - ninjaJumpScriptReff.KillAntCount;
					FirstMissionGamePauseLabel.text = "Kill 10 Ant. [b1d968]" + remainingAnt +" Left[-]";

				}
				
				if(PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					remainingCoin = coinTarget - scoreManagerScriptReff.coins;

					if(remainingCoin > 0)
					{
						SecondMissionGamePauseLabel.text = "Collect 700 Candies. [b1d968]"+remainingCoin+ " Left[-]";
					}
					else
					{
						SecondMissionGamePauseLabel.text = "Collect 700 Candies. [b1d968]"+ 0 + " Left[-]";
					}
				}

				if(remainingDistance > 0 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					// The cast from float truncates toward zero. Example: scoreTarget 2500 with
					// score 1200.7 gives 1299. The display uses score, while the completion test
					// below uses ScoreOrignal.
					remainingDistance = (int)(scoreTarget - scoreManagerScriptReff.score);
					ThirdMissionGamePauseLabel.text = "Score 2000 distance. [b1d968]"+remainingDistance+ " Left[-]";
				}

				if(ninjaJumpScriptReff.KillAntCount >= 10 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Kill 10 Ant","TokenNotificationCompleted"));
				}
				
				if(scoreManagerScriptReff.coins >= coinTarget && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Collect 700 Candies","TokenNotificationCompleted"));
				}
				
				// The Update latch calls in every frame for this same test, so it usually fires as
				// soon as ScoreOrignal reaches the target.
				if(scoreManagerScriptReff.ScoreOrignal >= scoreTarget && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Score 2000 distance","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;

			case 4:
				Debug.Log("ThirdSubMission = " +PlayerPrefs.GetInt("ThirdSubMission"));
				if(PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					remainingCoin = coinTarget - scoreManagerScriptReff.coins;
					if(remainingCoin > 0)
					{
						FirstMissionGamePauseLabel.text = "Collect 1000 Candies. [b1d968]"+remainingCoin+ " Left[-]";
					}
					else
					{
						FirstMissionGamePauseLabel.text = "Collect 1000 Candies. [b1d968]"+ 0 + " Left[-]";
					}
				}
				if(PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					SecondMissionGamePauseLabel.text = "Complete Daily Challenge";
				}
				if(PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					ThirdMissionGamePauseLabel.text = "Beat Atleast one of Your Friend";
				}
				
				if(scoreManagerScriptReff.coins >= coinTarget && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					

					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("1000 Candies Collected","TokenNotificationCompleted"));
				}
				
				// A "DailyChallangeComplete" value of exactly 1 completes the submission; any
				// other value leaves it pending.
				if(PlayerPrefs.GetInt("DailyChallangeComplete") == 1 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Complete Daily Challenge","TokenNotificationCompleted"));
				}
				
				// Needs the value 2 written by CheckFriendPassScore. Setting the pref to 3
				// afterwards keeps the friend check from flipping it again until ManageMission
				// re-arms it.
				if(PlayerPrefs.GetInt("ThirdSubMission") == 0 && PlayerPrefs.GetInt("PassFriendScore") == 2)
				{
					Debug.Log("Third Mission");
					PlayerPrefs.SetInt("ThirdSubMission",1);


					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					PlayerPrefs.SetInt("PassFriendScore",3);
					StartCoroutine(TweenDownSubMissionThirdHUD("Beat Your Friend","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;
			
			case 5:

				if(remainingCrab > 0 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					remainingCrab = 5 - ninjaJumpScriptReff.KillCrabCount;
					FirstMissionGamePauseLabel.text = "Kill 5 Crab. [b1d968]" + remainingCrab +" Left[-]";
				}
				
				if(remainingStacy > 0 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					remainingStacy = 5 - ninjaJumpScriptReff.KillStacyCount;
					SecondMissionGamePauseLabel.text = "Kill 5 Stacy. [b1d968]" + remainingStacy +" Left[-]";
				}
				
				if(remainingSnake > 0 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					remainingSnake = 10 - ninjaJumpScriptReff.SnakeCount;
					ThirdMissionGamePauseLabel.text = "Pass 10 single Snakes. [b1d968]" + remainingSnake +" Left[-]";
				}
				
				if(ninjaJumpScriptReff.KillCrabCount >= 5 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Kill 5 Crab","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.KillStacyCount >= 5 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Kill 5 Stacy","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.SnakeCount >= 10 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);

					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Pass 10 single Snakes","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;
			
			case 6:
				
				if(remainingDistance > 0 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					remainingDistance = (int)(scoreTarget - scoreManagerScriptReff.score);
					FirstMissionGamePauseLabel.text = "Cover 3000 Distance. [b1d968]"+remainingDistance+ " Left[-]";
				}
				
				if(PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					remainingCoin = coinTarget - scoreManagerScriptReff.coins;
					
					if(remainingCoin > 0)
					{
						SecondMissionGamePauseLabel.text = "Collect 1200 Candies. [b1d968]"+remainingCoin+ " Left[-]";
					}
					else
					{
						SecondMissionGamePauseLabel.text = "Collect 1200 Candies. [b1d968]"+ 0 + " Left[-]";
					}
				}

				if(powerRemaining > 0 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					powerRemaining = 3 - ninjaJumpScriptReff.MagnetPowerCount;
					ThirdMissionGamePauseLabel.text = "Get 3 Magnet Powers. [b1d968]"+powerRemaining+ " Left[-]";
				}

				if(scoreManagerScriptReff.ScoreOrignal >= scoreTarget && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Cover 3000 Distance","TokenNotificationCompleted"));
				}
				
				if(scoreManagerScriptReff.coins >= coinTarget && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Collect 1200 Candies","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.MagnetPowerCount >= 3 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Get 3 Magnet Powers","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;
			
			case 7:

				if(powerRemaining > 0 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					powerRemaining = 5 - ninjaJumpScriptReff.ShildPowerCount;
					// There is no period before the color tag here, unlike the other progress
					// texts.
					FirstMissionGamePauseLabel.text = "Get 5 Shild Powers"+"[b1d968]"+powerRemaining+ " Left[-]";
				}
				
				if(PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					SecondMissionGamePauseLabel.text = "Complete Daily Challenge";
				}

				if(PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					ThirdMissionGamePauseLabel.text = "Spend 2000 Candies. ";
				}

				if(ninjaJumpScriptReff.ShildPowerCount >= 5 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Get 5 Shild Powers","TokenNotificationCompleted"));
				}
				
				if(PlayerPrefs.GetInt("DailyChallangeComplete") == 1 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Complete Daily Challenge","TokenNotificationCompleted"));
				}
				
				if(PlayerPrefs.GetInt("SpendCoin") >= 2000 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Spend 2000 Candies","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;
			
			case 8:

				if(PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					FirstMissionGamePauseLabel.text = "Spend 3000 Candies. ";
				}				
				if(PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					remainingCoin = coinTarget - scoreManagerScriptReff.coins;
					
					if(remainingCoin > 0)
					{
						SecondMissionGamePauseLabel.text = "Collect 2000 Candies. [b1d968]"+remainingCoin+ " Left[-]";
					}
					else
					{
						SecondMissionGamePauseLabel.text = "Collect 2000 Candies. [b1d968]"+ 0 + " Left[-]";
					}
				}
				
				if(powerRemaining > 0 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					powerRemaining = 5 - ninjaJumpScriptReff.MagnetPowerCount;
					ThirdMissionGamePauseLabel.text = "Get 5 Magnet Powers. [b1d968]"+powerRemaining+ " Left[-]";
				}
				
				// "SpendCoin" has to reach 3000 during this mission, because it was reset to 0
				// when the previous mission paid out.
				if(PlayerPrefs.GetInt("SpendCoin") >= 3000 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Spend 3000 Candies","TokenNotificationCompleted"));
				}
				
				if(scoreManagerScriptReff.coins >= coinTarget && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Collect 2000 Candies","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.MagnetPowerCount >= 5 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Get 5 Magnet Powers","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;
			
			case 9:
				if(powerRemaining > 0 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					// Example: RocketPowerCount 2 gives "3 Left". A count above 5 makes the value
					// negative, which ends updates through the guard above.
					powerRemaining = 5 - ninjaJumpScriptReff.RocketPowerCount;
					FirstMissionGamePauseLabel.text = "Get 5 Rocket Powers"+"[b1d968]"+powerRemaining+ " Left[-]";
				}
				
				if(remainingAnt > 0 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					remainingAnt = 20 - ninjaJumpScriptReff.KillAntCount;
					SecondMissionGamePauseLabel.text = "Kill 20 Ants. [b1d968]" + remainingAnt +" Left[-]";
				}
				
				if(remainingCrab > 0 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					remainingCrab = 15 - ninjaJumpScriptReff.KillCrabCount;
					ThirdMissionGamePauseLabel.text = "Kill 15 Crab. [b1d968]"+remainingCrab+ " Left[-]";
				}

				if(ninjaJumpScriptReff.RocketPowerCount >= 5 && PlayerPrefs.GetInt("FirstSubMission") == 0)
				{
					PlayerPrefs.SetInt("FirstSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionFirstHUD("Get 5 Rocket Powers","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.KillAntCount >= 20 && PlayerPrefs.GetInt("SecSubMission") == 0)
				{
					PlayerPrefs.SetInt("SecSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionSecondHUD("Kill 20 Ants","TokenNotificationCompleted"));
				}
				
				if(ninjaJumpScriptReff.KillCrabCount >= 15 && PlayerPrefs.GetInt("ThirdSubMission") == 0)
				{
					PlayerPrefs.SetInt("ThirdSubMission",1);
					
					int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
					PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
					
					StartCoroutine(TweenDownSubMissionThirdHUD("Pass 15 Crab","TokenNotificationCompleted"));
				}
				
				AllSubmissionComplet();
				break;
		}

	}

	/// <summary>
	/// WaitForSeconds(0) still waits one frame. The banner then tweens to the first position over
	/// 0.5 s, holds for the rest of 2 s, tweens to the second position, and is hidden 1 s later,
	/// about 3 s in all. WaitForSeconds uses scaled time, so the sequence stalls while timeScale is
	/// 0.
	/// </summary>
	IEnumerator TweenDownMissionHUD(string LevelText, string MissionspriteName)
	{
		yield return new WaitForSeconds (0);
		MissionTokenNotification.SetActive(true);
		MissionTokenLabel.text = LevelText;
		MissionTokenSprite.spriteName = MissionspriteName;
		
		TweenPosition.Begin(MissionTokenNotification.gameObject,0.5f,new Vector3(0,576.1823f,-47.87041f));
		yield return new WaitForSeconds (2);
		TweenPosition.Begin(MissionTokenNotification.gameObject,0.5f,new Vector3(0f,706.7902f,-47.87041f));
		yield return new WaitForSeconds (1);
		
		MissionTokenNotification.SetActive(false);
		
		
	}


	IEnumerator TweenDownSubMissionFirstHUD(string LevelText, string MissionspriteName)
	{
		// When the check fails, the coroutine ends without yielding, so the banner stays
		// untouched.
		if(PlayerPrefs.GetInt("SubMissionCount") < 3)
		{
			yield return new WaitForSeconds (0);
			FirstSubmissionTokenNotification.SetActive(true);
			FirstSubmissionTokenLabel.text = LevelText;
			FirstSubmissionTokenSprite.spriteName = MissionspriteName;

			TweenPosition.Begin(FirstSubmissionTokenNotification.gameObject,0.5f,new Vector3(0,576.1823f,-47.87041f));
			yield return new WaitForSeconds (2);
			TweenPosition.Begin(FirstSubmissionTokenNotification.gameObject,0.5f,new Vector3(0f,706.7902f,-47.87041f));
			yield return new WaitForSeconds (1);

			FirstSubmissionTokenNotification.SetActive(false);
		}
		
		
	}


	IEnumerator TweenDownSubMissionSecondHUD(string LevelText, string MissionspriteName)
	{
		if(PlayerPrefs.GetInt("SubMissionCount") < 3)
		{
			yield return new WaitForSeconds (0);
			SecondSubmissionTokenNotification.SetActive(true);
			SecondSubmissionTokenLabel.text = LevelText;
			SecondSubmissionTokenSprite.spriteName = MissionspriteName;

			TweenPosition.Begin(SecondSubmissionTokenNotification.gameObject,0.5f,new Vector3(0,576.1823f,-47.87041f));
			yield return new WaitForSeconds (2);
			TweenPosition.Begin(SecondSubmissionTokenNotification.gameObject,0.5f,new Vector3(0f,706.7902f,-47.87041f));
			yield return new WaitForSeconds (1);

			SecondSubmissionTokenNotification.SetActive(false);
		}
		
		
	}

	IEnumerator TweenDownSubMissionThirdHUD(string LevelText, string MissionspriteName)
	{
		if(PlayerPrefs.GetInt("SubMissionCount") < 3)
		{
			yield return new WaitForSeconds (0);
			ThirdSubmissionTokenNotification.SetActive(true);
			ThirdSubmissionTokenLabel.text = LevelText;
			ThirdSubmissionTokenSprite.spriteName = MissionspriteName;

			TweenPosition.Begin(ThirdSubmissionTokenNotification.gameObject,0.5f,new Vector3(0,576.1823f,-47.87041f));
			yield return new WaitForSeconds (2);
			TweenPosition.Begin(ThirdSubmissionTokenNotification.gameObject,0.5f,new Vector3(0f,706.7902f,-47.87041f));
			yield return new WaitForSeconds (1);

			ThirdSubmissionTokenNotification.SetActive(false);
		}
		
		
	}

	IEnumerator TweenDownNextMission(string LevelText, string MissionspriteName)
	{
		// Waits 5 s, longer than the roughly 3 s TweenDownMissionHUD needs on the same object, so
		// the "started" banner appears after the "completed" banner has finished.
		yield return new WaitForSeconds (5);
		MissionTokenNotification.SetActive(true);
		MissionTokenLabel.text = LevelText;
		MissionTokenSprite.spriteName = MissionspriteName;

		TweenPosition.Begin(MissionTokenNotification.gameObject,0.5f,new Vector3(0,576.1823f,-47.87041f));
		yield return new WaitForSeconds (2);
		TweenPosition.Begin(MissionTokenNotification.gameObject,0.5f,new Vector3(0f,706.7902f,-47.87041f));
		yield return new WaitForSeconds (1);

		MissionTokenNotification.SetActive(false);


	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when the key is missing, so a fresh install starts at mission
	/// 0.
	/// </summary>
	int ReturnLevelno()
	{
		return PlayerPrefs.GetInt("MissionJum");
	}

	/// <summary>
	/// The flags, the count and "SpendCoin" are reset before ProvideReward because the reward path
	/// re-enters ManageMission and then CheckMission. That nested call must see fresh flags, or it
	/// would pay the same mission again.
	/// </summary>
	private void AllSubmissionComplet()
	{
		if(PlayerPrefs.GetInt("FirstSubMission") == 1 &&
		   PlayerPrefs.GetInt("SecSubMission") == 1 &&
		   PlayerPrefs.GetInt("ThirdSubMission") == 1 )
		{
			PlayerPrefs.SetInt("FirstSubMission",0);
			PlayerPrefs.SetInt("SecSubMission",0);
			PlayerPrefs.SetInt("ThirdSubMission",0);
			PlayerPrefs.SetInt("SubMissionCount",0);
			PlayerPrefs.SetInt("SpendCoin",0);
			ProvideReward();
		}

	}

	/// <summary>
	/// Each paying case adds 500 coins through the score manager and sets "ScoreMultiPlyer" to the
	/// mission index plus 2; example: finishing index 3 sets 5. It then queues the completed and
	/// next-mission banners and advances through LevleComplete. Index 9 only sets the all-completed
	/// state.
	/// </summary>
	void ProvideReward()
	{
		switch (CurrentMission)
		{
		case 0:
			// Read-modify-write through GetCoins and SetCoins. coinTarget for the next mission is
			// taken after this, so the 500 reward does not count toward it.
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",2);
			StartCoroutine(TweenDownMissionHUD("Mission 1 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 2 is started","TokenNotificationNormal"));
			LevleComplete();
			break;

		case 1:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",3);
			StartCoroutine(TweenDownMissionHUD("Mission 2 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 3 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 2:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",4);
			StartCoroutine(TweenDownMissionHUD("Mission 3 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 4 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 3:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",5);
			StartCoroutine(TweenDownMissionHUD("Mission 4 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 5 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 4:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",6);
			StartCoroutine(TweenDownMissionHUD("Mission 5 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 6 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 5:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",7);
			StartCoroutine(TweenDownMissionHUD("Mission 6 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 7 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 6:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",8);
			StartCoroutine(TweenDownMissionHUD("Mission 7 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 8 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 7:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",9);
			StartCoroutine(TweenDownMissionHUD("Mission 8 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 9 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 8:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",10);
			StartCoroutine(TweenDownMissionHUD("Mission 9 is completed","TokenNotificationCompleted"));
			StartCoroutine(TweenDownNextMission("Mission 10 is started","TokenNotificationNormal"));
			LevleComplete();
			break;
		case 9:
			scoreManagerScriptReff.SetCoins(scoreManagerScriptReff.GetCoins()+500);
			PlayerPrefs.SetInt("ScoreMultiPlyer",11);
			StartCoroutine(TweenDownMissionHUD("Mission 10 is completed","TokenNotificationCompleted"));
			Debug.Log("<b>Mission 10 is completed...</b>");
			// Last mission: no next-mission banner and no LevleComplete call, so the mission index
			// stays at 9.
			IsAllMissionComplated = true;
            PlayerPrefs.SetInt("AllMissionCompleted", 1);
			break;
		}
	}

	/// <summary>
	/// Advances "MissionJum" by one and sets up the new mission straight away. The cap at 9 means
	/// this call does nothing once the final mission is active.
	/// </summary>
	void LevleComplete()
	{
		Debug.Log("<b>Mission Count = </b>"+PlayerPrefs.GetInt("MissionJum"));
		if(PlayerPrefs.GetInt("MissionJum") < 9)
		{
			PlayerPrefs.SetInt("MissionJum", PlayerPrefs.GetInt("MissionJum")+1);
			// Runs inside the current CheckMission call stack, so the new mission's first check
			// finishes before control returns to the finished mission's code.
			ManageMission();
		}
			
	}

	/// <summary>
	/// Marks the first submission done without testing its condition, shows its banner, adds 2000
	/// to "SpendCoin", and then runs CheckMission. If this was the last pending submission, that
	/// check pays out and advances.
	/// </summary>
	public void SkipSubMissionFirst()
	{
		PlayerPrefs.SetInt("FirstSubMission",1);

		int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
		PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
		
		StartCoroutine(TweenDownSubMissionFirstHUD("Your First SubMission is skiped","TokenNotificationCompleted"));
		// The added 2000 can also satisfy a spend submission in the same CheckMission call.
		// Example: in mission 2 with "SpendCoin" at 0, one skip makes it 2000, which meets the 500
		// goal.
		PlayerPrefs.SetInt("SpendCoin",PlayerPrefs.GetInt("SpendCoin")+2000);
		CheckMission();
	}

	public void SkipSubMissionSec()
	{
		PlayerPrefs.SetInt("SecSubMission",1);

		int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
		PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
		
		StartCoroutine(TweenDownSubMissionSecondHUD("Your Second SubMission is skiped","TokenNotificationCompleted"));
		PlayerPrefs.SetInt("SpendCoin",PlayerPrefs.GetInt("SpendCoin")+2000);
		CheckMission();
	}

	public void SkipSubMissionThird()
	{
		PlayerPrefs.SetInt("ThirdSubMission",1);

		int subMissionCount = PlayerPrefs.GetInt("SubMissionCount") + 1;
		PlayerPrefs.SetInt("SubMissionCount", subMissionCount);
		
		StartCoroutine(TweenDownSubMissionThirdHUD("Your Third SubMission is skiped","TokenNotificationCompleted"));
		PlayerPrefs.SetInt("SpendCoin",PlayerPrefs.GetInt("SpendCoin")+2000);
		CheckMission();
	}

	/// <summary>
	/// Abandons the current mission with no reward. It clears the three flags and the count but
	/// leaves "SpendCoin" as it is. At mission index 9, LevleComplete does nothing, so only the
	/// resets take effect.
	/// </summary>
	public void SkippedMission()
	{
		PlayerPrefs.SetInt("FirstSubMission",0);
		PlayerPrefs.SetInt("SecSubMission",0);
		PlayerPrefs.SetInt("ThirdSubMission",0);
		PlayerPrefs.SetInt("SubMissionCount",0);
		
		LevleComplete();
	}
}
