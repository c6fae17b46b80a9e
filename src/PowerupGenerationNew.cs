/*
 * Places power-ups and applies the special powers. StartPowerUpGenerationCoroutin schedules
 * StartPowerGeneration after powerTimeHold seconds; that picks a power with PlacePower and
 * positions it above the "SwitchPowerUp" marker. When a power leaves view, PowerDeactiveScript
 * sets NextPowerTiming, which maps the name to a MainScript duration and schedules the next
 * placement. The special power methods cancel pending placements, reschedule through
 * NextPowerTiming, apply the power and hide off-screen powers.
 */
using UnityEngine;

public class PowerUpGenerationNew : MonoBehaviour {

    public GameObject[] powerUps;

   
    private Transform switchPowerUp;
    private MainScript mainScript;
    private GameObject selectedPower;
    private int randomVal;
    private float minPowerRange;
    private float MaxpowerRange;
    private string powerName;
    private bool gameOverBool;
    private NinjaJumpScript ninjaJumpScriptReff;
    private GameObject MyPlayer;
    public Transform[] PowerPosArray;
    public float wallLeft_X;
    public float wallRight_X;
    private int oldPowerIndex;
    private int selectPowerIndex;
    private bool SpacialPowerclick;
    private GameObject rocketFireSpriteGo;
    private GameObject rocketPFXGO;
    private GameObject playerinRocketGo;
    private GameObject rocketMesh;
    private GameObject rocketMegGo;
	
    private float powerTimeHold = 7f;
    private int oldPowerCount = 1;
    // Use this for initialization
    void Start()
    {
        gameOverBool = false;
        mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();

        switchPowerUp = Camera.main.transform.FindChild("SwitchPowerUp").transform;
        MyPlayer = GameObject.FindGameObjectWithTag("KidPlayer");
        ninjaJumpScriptReff = MyPlayer.GetComponent<NinjaJumpScript>();
        wallLeft_X = PowerPosArray[0].localPosition.x;
        wallRight_X = PowerPosArray[1].localPosition.x;
    }

    void StartPowerGeneration()
    {
        selectedPower = PlacePower();

        SetOrientation(selectedPower);
    }
	public void StartPowerUpGenerationCoroutin()
	{
		StartCoroutine("StartPowerGeneration", powerTimeHold);
		Invoke("StartPowerGeneration", powerTimeHold);
	}
	public void StopPowerUpGenerationCoroutin()
	{
		StopCoroutine("StartPowerGeneration");
		CancelInvoke("StartPowerGeneration");
	}

    void SetOrientation(GameObject selectedPowerGo)
    {
		// x is the midpoint of the two wall x values plus an integer offset from -2 to 2; walls at
		// -3 and 5 give x between -1 and 3. y sits 3 above the marker.
		selectedPowerGo.transform.position = new Vector3(((wallLeft_X + wallRight_X)/2) + (UnityEngine.Random.Range(-2, 3)), switchPowerUp.position.y + 3, PowerPosArray[0].position.z);
        selectedPowerGo.SetActiveRecursively(true);
        if (selectedPowerGo.name.Equals("PowerBoosterParent"))
        {
            DeactivateBoostChildGo(selectedPowerGo);
        }
    }

    //call once power object is created
    void DeactivateBoostChildGo(GameObject RocketPower) //deactivate end and fire
    {
        // The child references are cached in fields that SpacialBoostPower and RocketMegGO read
        // afterwards, so this must run on the rocket first.
        rocketPFXGO = RocketPower.transform.FindChild("Rocket_PFX").gameObject;
        rocketMesh = RocketPower.transform.FindChild("PowerBooster").gameObject;
        rocketMesh.transform.localPosition = Vector3.zero;
        rocketMesh.transform.localScale = Vector3.one;
        playerinRocketGo = rocketMesh.transform.FindChild("Rocket_Master").FindChild("Rocket_Bone001").gameObject;
        rocketMegGo = playerinRocketGo.transform.FindChild("Rocket_Magnet_FBX").gameObject;

        // The magnet model inside the rocket stays visible only while the player's magnet is
        // active.
        if (!ninjaJumpScriptReff.ActiveMegnet)
            rocketMegGo.active = false;

        rocketPFXGO.transform.FindChild("Rocket_End").gameObject.active = false;
        rocketPFXGO.transform.FindChild("Rocket_Fire").gameObject.active = false;
        playerinRocketGo.transform.FindChild("PlayerInRocketBlink").gameObject.active = false;
    }
    GameObject PlacePower()
    {
        do
        {
            oldPowerIndex = selectPowerIndex;
            // Integer Random.Range excludes its upper bound, so indices run from 0 to Length-2 and
            // the last entry is never placed here.
            selectPowerIndex = Random.Range(0, powerUps.Length - 1);
            if (selectPowerIndex == oldPowerIndex && powerUps[selectPowerIndex].name.Equals("PowerBoosterParent"))
            {
                // Random.Range(6, 7) always returns 6, so a booster drawn twice in a row is
                // swapped for entry 6.
                selectPowerIndex = Random.Range(6, 7);
            }
            // oldPowerCount counts consecutive picks with the same name, and the loop redraws
            // while it exceeds 2. Example: the same power drawn a third time gives a count of 3
            // and another draw.
            if (powerUps[selectPowerIndex].name.Equals(powerUps[oldPowerIndex].name))
            {
                oldPowerCount++;
            }
            else if (selectPowerIndex != oldPowerIndex)
            {
				// A shield followed by a booster, or a booster followed by a shield, is also
				// replaced by entry 6.
				if(powerUps[oldPowerIndex].name.Equals("Shield_parent") && powerUps[selectPowerIndex].name.Equals("PowerBoosterParent") || 
					powerUps[oldPowerIndex].name.Equals("PowerBoosterParent") && powerUps[selectPowerIndex].name.Equals("Shield_parent"))
                {
                    selectPowerIndex = Random.Range(6, 7);
                }
                oldPowerCount = 1;
            }

        } while (oldPowerCount > 2);

        return powerUps[selectPowerIndex];
    }
	
    public string NextPowerTiming
    {
        get { return powerName; }
        set
        {
            powerName = value;
            // Names not listed only update powerName and schedule nothing. "Giantcandy" reuses the
            // multiplier duration.
            switch (powerName)
            {
                case "PowerMagnet":
                    NextPowerRange(mainScript.powerTimeMag);
                    break;
                case "PowerMultiplier":
                    NextPowerRange(mainScript.powerTimeMultiplyer);
                    break;
                case "Shield_parent":
                    NextPowerRange(mainScript.powerTimeShild);
                    break;
                case "Giantcandy":
                    NextPowerRange(mainScript.powerTimeMultiplyer);
                    break;
                case "PowerCoinDubler":
                    NextPowerRange(mainScript.powerTimeCoindubler);
                    break;
                case "PowerBoosterParent":
                    NextPowerRange(mainScript.powerTimeBoost);
                    break;
            }
        }
    }

    void NextPowerRange(float setRange)
    {
        // Skips scheduling while a placement is already pending, so several powers leaving view do
        // not stack calls.
        if (!IsInvoking("StartPowerGeneration"))
        {
            minPowerRange = setRange - 1;
            // Float Random.Range includes both ends, so a duration of 10 gives a delay between 9
            // and 13 seconds.
            MaxpowerRange = setRange + 3f;
            Invoke("StartPowerGeneration", UnityEngine.Random.Range(minPowerRange, MaxpowerRange));
        }
    }
    public void SpacialShieldPower()
    {
        if (!ninjaJumpScriptReff.ActiveRocket)
        {
            // Cancelling first matters: NextPowerRange schedules nothing while a call is pending.
            StopPowerUpGenerationCoroutin();
            NextPowerTiming = "Shield_parent";
            // Turns off collisions between layers 8 and 9 for the shield.
            Physics.IgnoreLayerCollision(8, 9, true);
            mainScript.SetPowerUp(PlayerState.Shield);
            DeactivateGeneratedPower();
        }
    }
    public void SpacialMagnetPower()
    {
        StopPowerUpGenerationCoroutin();
        NextPowerTiming = "PowerMagnet";
        mainScript.SetPowerUp(PlayerState.Magnet);
        DeactivateGeneratedPower();
    }
    
    public void SpacialBoostPower()
    {
        if (!ninjaJumpScriptReff.ActiveRocket && !ninjaJumpScriptReff.ActiveShild)
        {
            StopPowerUpGenerationCoroutin();
            NextPowerTiming = "PowerBoosterParent";
            ninjaJumpScriptReff.ActiveBoostPower();
            DeactivateGeneratedPower();
            // The rocket object at index 13 is reparented under the player's root with its
            // collider off, then lined up with the player's y and z.
            GameObject rocketObject = powerUps[13].gameObject;
            rocketObject.GetComponent<Collider>().enabled = false;
            rocketObject.transform.parent = MyPlayer.transform.root;
            rocketObject.transform.position = new Vector3(rocketObject.transform.position.x, MyPlayer.transform.position.y, MyPlayer.transform.position.z);
            rocketObject.SetActiveRecursively(true);
            // This hides the fire effect, so it is switched back on after the cached bone and mesh
            // are passed to the player.
            DeactivateBoostChildGo(rocketObject);
            ninjaJumpScriptReff.ActiveRocketPlayer(playerinRocketGo, rocketMesh);

            //activating rocket fire
            rocketPFXGO.transform.FindChild("Rocket_Fire").gameObject.active = true;
        }
        else if (!ninjaJumpScriptReff.ActiveShild)
        {
            mainScript.SetPowerUp(PlayerState.Rocket);
        }
    }

    public bool SpacilPowerClick
    {
        get { return SpacialPowerclick; }
        set { SpacialPowerclick = value; }
    }

    void DeactivateGeneratedPower()
    {
        // Skips the last entry, as PlacePower does. Active powers that no camera sees are hidden;
        // SpacilPowerClick ends with the result of the last active power checked.
        for (int i = 0; i < powerUps.Length - 1; i++)
        {
            if (powerUps[i].active)
            {
                if (!powerUps[i].renderer.isVisible)
                {
                    powerUps[i].SetActiveRecursively(false);
                    SpacilPowerClick = false;
                }
                else
                    SpacilPowerClick = true;
            }
        }
    }

    public GameObject RocketMegGO
    {
        get { return rocketMegGo; }
    }
}
