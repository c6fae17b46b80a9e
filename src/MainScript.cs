/*
 * Runs the player's timed power-ups in two slots, playerState and playerState1. Each slot has a
 * countdown fraction, a repeater that fires once a second and a reset coroutine. SetPowerUp either
 * refreshes the slot that already holds the same power or fills the first free slot. callingPowers
 * or callingSecondPowers then applies the effect and starts PowerReset or PowerResetSEC, which
 * waits out the power's duration, undoes the effect and frees the slot. Durations come from store
 * upgrade counts in SetPowersTime, and the blink methods flip the player mesh texture until
 * StopBlinking ends it.
 */
using UnityEngine;
using System.Collections;

public class MainScript : MonoBehaviour
{
    public GameState gameState;
    private Transform player; // reference to the player

    /// <summary>
    /// Power-up slots, first and second; Ordinary means the slot is free, and SetPowerUp never puts
    /// the same power in both.
    /// </summary>
    public PlayerState playerState;
    public PlayerState playerState1;
    public PlayerAnimState playerAnimState;

    private StoreScript storeInformation;

    /// <summary>
    /// Seconds per duration step; set in Awake so that SetPowersTime in Start can use it.
    /// </summary>
    private float Startmultiplyer;

    private ScoreManagerScript scoreManagerScriptReff;
    public ClickManager ClickManagerRef;

    /// <summary>
    /// Durations in seconds; the 7 defaults equal SetPowersTime with a count of 0, and Start
    /// overwrites them.
    /// </summary>
    public float powerTimeMag = 7;
    public float powerTimeShild = 7;
    public float powerTimeMultiplyer = 7;
    public float powerTimeCoindubler = 7;
    public float powerTimeBoost = 7;

    /// <summary>
    /// Remaining fraction of the first slot's duration, counting from 1 toward 0 and shown on the
    /// first progress slider; _secondTim does the same for the second slot.
    /// </summary>
    private float tim;
    private float _secondTim;

    public GameObject RocketPuffGO;
	
	 GameObject MyPlyerMesh;
    GameObject RocketGo;
    public GameObject MyPlayerGo;
	GameObject PlayerRootGo;
	GameObject PlayerShildGO;
	public Texture[] defaultText;
	public Texture playrTranspaerntTexture;
	Texture playerDefaultTexture;
    private NinjaJumpScript ninjaJumpScriptReff;
    private PowerUpGenerationNew powerUpGenerationNewScriptReff;
	private ObstacleSpawnNew obstacleSpawnNewScriptReff;

    private CoinsSpawnScript coinsSpawnScriptReff;
    private ManageDailyMissions manageDailyMissionsScriptReff;

	public bool stopBlink;

    /// <summary>
    /// Set to this instance in Awake; another instance waking later would replace it.
    /// </summary>
    static public MainScript main;

	/// <summary>
	/// Local shield offset used when the saved PlayerTexture is 2; assigned in Start.
	/// </summary>
	Vector3 shildPosInBoogi;
  	
    /// <summary>
    /// Caches sibling components, so StoreScript, ScoreManagerScript, PowerUpGenerationNew,
    /// ObstacleSpawnNew, CoinsSpawnScript and ManageDailyMissions must sit on this GameObject.
    /// Start depends on storeInformation and Startmultiplyer being set here.
    /// </summary>
    void Awake()
    {
        main = this;
		stopBlink = true;
		EtceteraAndroid.initTTS();
        Startmultiplyer = 3.5f;
        storeInformation = gameObject.GetComponent<StoreScript>();
        scoreManagerScriptReff = gameObject.GetComponent<ScoreManagerScript>();
        powerUpGenerationNewScriptReff = gameObject.GetComponent<PowerUpGenerationNew>();
		obstacleSpawnNewScriptReff = gameObject.GetComponent<ObstacleSpawnNew>();
        coinsSpawnScriptReff = gameObject.GetComponent<CoinsSpawnScript>();
        manageDailyMissionsScriptReff = gameObject.GetComponent<ManageDailyMissions>();
    }
	void OnEnable()
	{
		// Values outside 0 to 2 leave playerDefaultTexture unchanged, which is null before any
		// assignment.
		switch(PlayerPrefs.GetInt("PlayerTexture"))
		{
		case 0:
			playerDefaultTexture = defaultText[0];
			break;
		case 1:
			playerDefaultTexture = defaultText[1];
			break;
		case 2:
			playerDefaultTexture = defaultText[2];
			break;
		}


	}

    void Start()
    {
        Application.targetFrameRate = 60;
        tim = 1;
        _secondTim = 1;
        Time.timeScale = 1.0f;
        MyPlayerGo = GameObject.FindGameObjectWithTag("KidPlayer");
		// The root carries MoveMentDefined and the PowerBoosterParent child that the rocket
		// teardown uses.
		PlayerRootGo = MyPlayerGo.transform.root.gameObject;
        player = MyPlayerGo.transform;
        gameState = GameState.None;
        playerState = PlayerState.Ordinary;
        playerState1 = PlayerState.Ordinary;
        SetPowersTime();

        ninjaJumpScriptReff = MyPlayerGo.GetComponent<NinjaJumpScript>();
		MyPlyerMesh = GameObject.FindGameObjectWithTag("PlayerMesh");
		// FindChild returns null when Shield_parent is absent, and reading .gameObject would then
		// throw.
		PlayerShildGO = MyPlayerGo.transform.FindChild("Shield_parent").gameObject;
		shildPosInBoogi = new Vector3(-0.7f,0,-1.88f);
    }

    /// <summary>
    /// Random.Range with ints excludes the max, so the daily text delay is 30 to 39 seconds and the
    /// diamond interval is 300 to 359 seconds.
    /// </summary>
    public void StartPowerOrObsatcleGeneratiopn()
    {
        powerUpGenerationNewScriptReff.StartPowerUpGenerationCoroutin();
		obstacleSpawnNewScriptReff.StartObstacleGenerationCoroutin();
        manageDailyMissionsScriptReff.DailyChallangeCoroutin(Random.Range(30, 40));
        coinsSpawnScriptReff.StartCoinGenerationCoroutin(6);


        manageDailyMissionsScriptReff.DiaMondAiCall(Random.Range(300, 360));
    }

    /// <summary>
    /// Only power-up and coin generation stop here; the obstacle, daily text and diamond coroutines
    /// keep running.
    /// </summary>
    public void StopPowerOrObsatcleGeneratiopn()
    {
        powerUpGenerationNewScriptReff.StopPowerUpGenerationCoroutin();
        coinsSpawnScriptReff.StopCoinGenerationCoroutin();
    }
	
	public void SetPowersTime() 
	{
		
		// Each duration is (count + 2) * 3.5 seconds: a count of 0 gives 7 and a count of 3 gives
		// 17.5.
		powerTimeCoindubler = (storeInformation.PowerCountCoinDubler + 2) * Startmultiplyer;
		powerTimeMag = ( storeInformation.PowerCountMagnet+ 2) * Startmultiplyer;
		powerTimeMultiplyer = (storeInformation.PowerCountDistanceDubler + 2) * Startmultiplyer;
		powerTimeShild = ( storeInformation.PowerCountShild+ 2) * Startmultiplyer;
		powerTimeBoost = (storeInformation.PowerCountBoost + 2) * Startmultiplyer;
	}


    //********************************Sething power up type**************************
    public void SetPowerUp(PlayerState values)
    {
        // Picking a power the first slot already holds stops its pending reset by name, restarts
        // the repeater and sets the fraction to 1. callingPowers then starts a new reset, so the
        // power runs a full duration again.
        if (playerState == values)
        {
            tim = 1;
            StopCoroutine("PowerReset");
            CancelInvoke("Repeate");
            InvokeRepeating("Repeate", 0.5f, 1.0f);
            callingPowers(values);
        }
        else if (playerState1 == values)
        {
            _secondTim = 1;
            StopCoroutine("PowerResetSEC");
            CancelInvoke("RepeateSecondPower");
            InvokeRepeating("RepeateSecondPower", 0.5f, 1.0f);
            callingSecondPowers(values);
        }
        // A new power takes the first slot if it is free and the second slot doesn't hold it,
        // otherwise the second slot under the mirror condition. After a refresh above both tests
        // fail. If the slots hold Magnet and Shield and Rocket is picked, nothing happens.
        if (playerState == PlayerState.Ordinary && playerState1 != values)
        {
            playerState = values;
            tim = 1;
            InvokeRepeating("Repeate", 0.5f, 1.0f);
            callingPowers(playerState);
        }
        else if (playerState1 == PlayerState.Ordinary && playerState != values)
        {
            playerState1 = values;
            _secondTim = 1;
            InvokeRepeating("RepeateSecondPower", 0.5f, 1.0f);
            callingSecondPowers(playerState1);
        }
    }

    /// <summary>
    /// Runs every second from 0.5 s after a power starts. Each tick subtracts 1/duration, so a 7 s
    /// power drops about 0.143 per tick and nears 0 after seven ticks. If the slot is Ordinary, the
    /// fraction stays as it is but is still sent to the slider.
    /// </summary>
    void Repeate()
    {
        if (playerState == PlayerState.CoinDubler)
        { 
            tim = tim - (1 / powerTimeCoindubler);
        }
        else if (playerState == PlayerState.Magnet)
        { 
            tim = tim - (1 / powerTimeMag);
        }
        else if (playerState == PlayerState.Shield)
        { 
            tim = tim - (1 / powerTimeShild);
        }
        else if (playerState == PlayerState.Distance)
        { 
            tim = tim - (1 / powerTimeMultiplyer);
        }
        else if (playerState == PlayerState.Rocket)
        {
            tim = tim - (1 / powerTimeBoost);
        }
        ClickManagerRef.FirstProgressSliderUpdate(tim);
    }



    /// <summary>
    /// The same countdown for the second slot, driving the second slider.
    /// </summary>
    void RepeateSecondPower()
    {


        if (playerState1 == PlayerState.CoinDubler)
        {
            _secondTim = _secondTim - (1 / powerTimeCoindubler);
        }
        else if (playerState1 == PlayerState.Magnet)
        {
            _secondTim = _secondTim - (1 / powerTimeMag);
        }
        else if (playerState1 == PlayerState.Shield)
        {
            _secondTim = _secondTim - (1 / powerTimeShild);
        }
        else if (playerState1 == PlayerState.Distance)
        {
            _secondTim = _secondTim - (1 / powerTimeMultiplyer);
        }
        else if (playerState1 == PlayerState.Rocket)
        {
            _secondTim = _secondTim - (1 / powerTimeBoost);
        }
        ClickManagerRef.SecondProgressSliderUpdate(_secondTim);
    }

    //********************************Reset PowerType Stuffs**************************
    IEnumerator PowerReset(float values)
    {
        yield return new WaitForSeconds(values);
        // Ending a rocket hides RocketMegGO, starts blinking and plays the death animation. It
        // swaps the fire effect for the end effect, puts the puff 0.1 in front of the rocket on z,
        // restores the upward speed saved in PlayeroldSpeed, returns the rocket to the power-up
        // pool and shows the mesh again.
        if (playerState == PlayerState.Rocket && playerState1 != PlayerState.Rocket)
        {
            powerUpGenerationNewScriptReff.RocketMegGO.active = false;
            // ActivePlayerCollider reads RocketGo, which is assigned below before the 2 s delay
            // runs out.
            Invoke("ActivePlayerCollider", 2f);
            Invoke("BlinkOn", 0f);
            RocketGo = PlayerRootGo.transform.FindChild("PowerBoosterParent").gameObject;
            RocketGo.transform.FindChild("PowerBooster").animation.Play("Rocket_Death");
            RocketGo.transform.FindChild("Rocket_PFX").transform.FindChild("Rocket_Fire").gameObject.active = false;
            RocketGo.transform.FindChild("Rocket_PFX").transform.FindChild("Rocket_End").gameObject.active = true;
            RocketPuffGO.active = true;
            RocketPuffGO.transform.position = new Vector3(RocketGo.transform.position.x, RocketGo.transform.position.y, RocketGo.transform.position.z - .1f);

            RocketPuffGO.GetComponent<PackedSprite>().PlayAnim(0);
			PlayerRootGo.GetComponent<MoveMentDefined>().speedupward = ninjaJumpScriptReff.PlayeroldSpeed;
            RocketGo.transform.parent = GameObject.FindGameObjectWithTag("powerUpPool").transform;
            MyPlayerGo.GetComponent<NinjaJumpScript>().setPower = false;
    	    MyPlayerGo.GetComponent<NinjaJumpScript>().ActiveRocket = false;
            MyPlyerMesh.active = true;
        }
        else if (playerState == PlayerState.Magnet)
        {
            ninjaJumpScriptReff.ActiveMegnet = false;
        }
        else if (playerState == PlayerState.Distance)
        {
        }
        else if (playerState == PlayerState.CoinDubler)
        {
            // Coin multiplier returns to 1.
            scoreManagerScriptReff.coinMultiplier = 1;
        }
        else if (playerState == PlayerState.Shield)
        {

            DeactiveShildGo();


        }
        playerState = PlayerState.Ordinary;
        tim = 1;

        CancelInvoke("Repeate");
        ClickManagerRef.DeactiveFirstProgressBar();
    }



    /// <summary>
    /// Mirrors PowerReset for the second slot; it also sets stopBlink to false when a rocket ends.
    /// </summary>
    IEnumerator PowerResetSEC(float values)
    {
        yield return new WaitForSeconds(values);
        if (playerState1 == PlayerState.Rocket && playerState != PlayerState.Rocket)
        {
            powerUpGenerationNewScriptReff.RocketMegGO.active = false;
            stopBlink = false;
            Invoke("ActivePlayerCollider", 2f);
            Invoke("BlinkOn", 0f);
            RocketGo = PlayerRootGo.transform.FindChild("PowerBoosterParent").gameObject;
            RocketGo.transform.FindChild("PowerBooster").animation.Play("Rocket_Death");
            RocketGo.transform.FindChild("Rocket_PFX").transform.FindChild("Rocket_Fire").gameObject.active = false;
            RocketGo.transform.FindChild("Rocket_PFX").transform.FindChild("Rocket_End").gameObject.active = true;
            RocketPuffGO.active = true;
            RocketPuffGO.transform.position = new Vector3(RocketGo.transform.position.x, RocketGo.transform.position.y, RocketGo.transform.position.z - .1f);

            RocketPuffGO.GetComponent<PackedSprite>().PlayAnim(0);
			PlayerRootGo.GetComponent<MoveMentDefined>().speedupward = ninjaJumpScriptReff.PlayeroldSpeed;
            RocketGo.transform.parent = GameObject.FindGameObjectWithTag("powerUpPool").transform;
            MyPlayerGo.GetComponent<NinjaJumpScript>().ActiveRocket = false;
           
            MyPlyerMesh.active = true;
        }
        else if (playerState1 == PlayerState.Magnet)
        {
            ninjaJumpScriptReff.ActiveMegnet = false;
        }
        else if (playerState1 == PlayerState.Distance)
        {
        }
        else if (playerState1 == PlayerState.CoinDubler)
        {
            scoreManagerScriptReff.coinMultiplier = 1;
        }
        else if (playerState1 == PlayerState.Shield)
        {


            DeactiveShildGo();


        }

        _secondTim = 1;

        CancelInvoke("RepeateSecondPower");
        playerState1 = PlayerState.Ordinary;
        ClickManagerRef.DeactiveSecondProgressBar();
    }

    //********************************Calling PowerType Stuffs**************************
    void callingPowers(PlayerState selectedPower)
    {
        if (selectedPower == PlayerState.Magnet)
        {
            ninjaJumpScriptReff.ActiveMegnet = true;
            ninjaJumpScriptReff.ActiveMegnetGO();
            
            StartCoroutine("PowerReset", powerTimeMag);
            ClickManagerRef.ShowFirstProgressPowerImage("MagnetProgressPowerup");
        }
        else if (selectedPower == PlayerState.Rocket)
        {

            StartCoroutine("PowerReset", powerTimeBoost);
            ClickManagerRef.ShowFirstProgressPowerImage("RocketProgressPowerup");

        }
        else if (selectedPower == PlayerState.Distance)
        {
            StartCoroutine("PowerReset", powerTimeMultiplyer);
            ClickManagerRef.ShowFirstProgressPowerImage("2xProgressPowerup");
        }
        else if (selectedPower == PlayerState.Shield)
        {
            StartCoroutine("PowerReset", powerTimeShild);
            PlayerShildGO.active = true;
            // A saved texture choice of 2 moves the shield to shildPosInBoogi.
            if(PlayerPrefs.GetInt("PlayerTexture") == 2)
			{
				PlayerShildGO.transform.localPosition = shildPosInBoogi;
			}
			ninjaJumpScriptReff.ActiveShild = true;
            ClickManagerRef.ShowFirstProgressPowerImage("SheildProgressPowerup");
        }
        else if (selectedPower == PlayerState.CoinDubler)
        {
            StartCoroutine("PowerReset", powerTimeCoindubler);
            ClickManagerRef.ShowFirstProgressPowerImage("x2ProgressPowerup");
        }
    }
    //********************************CallingSecond PowerType Stuffs**************************
    void callingSecondPowers(PlayerState selectedPower)
    {

        if (selectedPower == PlayerState.Magnet)
        {
            ninjaJumpScriptReff.ActiveMegnet = true;
            ninjaJumpScriptReff.ActiveMegnetGO();
            ClickManagerRef.ShowSecondProgressPowerImage("MagnetProgressPowerup");
            StartCoroutine("PowerResetSEC", powerTimeMag);
        }
        else if (selectedPower == PlayerState.Rocket)
        {
            ClickManagerRef.ShowSecondProgressPowerImage("RocketProgressPowerup");
            StartCoroutine("PowerResetSEC", powerTimeBoost);

        }
        else if (selectedPower == PlayerState.Distance)
        {
            ClickManagerRef.ShowSecondProgressPowerImage("2xProgressPowerup");
            StartCoroutine("PowerResetSEC", powerTimeMultiplyer);
        }
        else if (selectedPower == PlayerState.Shield)
        {
            ClickManagerRef.ShowSecondProgressPowerImage("SheildProgressPowerup");
            PlayerShildGO.active = true;
            if(PlayerPrefs.GetInt("PlayerTexture") == 2)
			{
				PlayerShildGO.transform.localPosition = shildPosInBoogi;
			}
            ninjaJumpScriptReff.ActiveShild = true;
            StartCoroutine("PowerResetSEC", powerTimeShild);
        }
        else if (selectedPower == PlayerState.CoinDubler)
        {
            ClickManagerRef.ShowSecondProgressPowerImage("x2ProgressPowerup");
            StartCoroutine("PowerResetSEC", powerTimeCoindubler);
        }
    }

    /// <summary>
    /// Invoked 2 s after a rocket ends; it stops blinking and turns the rocket's collider back on.
    /// </summary>
    void ActivePlayerCollider()
    {
        StopBlinking();
        RocketGo.collider.enabled = true;
    }

    /// <summary>
    /// BlinkOn and BlinkOff invoke each other with zero delay, flipping the mesh between normal and
    /// transparent textures about once a frame until StopBlinking cancels both.
    /// </summary>
    public void BlinkOn()
    {
        MyPlyerMesh.renderer.material.mainTexture = playerDefaultTexture;
        Invoke("BlinkOff", 0f);
    }

    public void BlinkOff()
    {
        MyPlyerMesh.renderer.material.mainTexture = playrTranspaerntTexture;
        Invoke("BlinkOn", 0f);

    }

    public void StopBlinking()
    {
        CancelInvoke("BlinkOn");
        CancelInvoke("BlinkOff");
        stopBlink = true;
        // Collisions between layers 8 and 9 are re-enabled only when neither shield nor rocket is
        // active; otherwise the layer setting is left as it is.
        if (!ninjaJumpScriptReff.ActiveShild && !ninjaJumpScriptReff.ActiveRocket)
        {
            Physics.IgnoreLayerCollision(8, 9, false);
        }

        // Ends on the normal texture, whichever half of the blink was showing last.
        MyPlyerMesh.renderer.material.mainTexture = playerDefaultTexture;
    }
	
	public void SaveMeEffect()
	{
        // Blinks for 2 s, then stops.
        BlinkOn();
        Invoke("StopBlinking", 2f);
	}

    void DeactiveShildGo()
    {
		// ActiveShild is cleared right away, so the StopBlinking call 2 s later no longer skips
		// restoring layer collisions on account of the shield.
		Invoke("StopBlinking", 2f);
		Invoke("BlinkOn", 0f);
		PlayerShildGO.active = false;
		ninjaJumpScriptReff.ActiveShild = false;
    }

    public int DiamondProb
    {
        get
        {
            // The int overload excludes the max, giving 0 to 3, so 0 comes up one time in four.
            return Random.Range(0, 4);
        }
    }

    public int DiamondActiveProb
    {
        get
        {
            // 0 or 1; DiamondPlaceAI needs both properties at 0, one chance in eight.
            return Random.Range(0, 2);
        }
    }
}
