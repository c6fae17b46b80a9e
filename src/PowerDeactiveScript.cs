/*
 * Schedules the next power-up and recycles this one after it has been on camera and then leaves
 * view. OnBecameVisible arms the wasVisible flag. OnBecameInvisible then hands the parent's name
 * to NextPowerTiming while the game runs, and deactivates the parent four seconds later. Enabling
 * or disabling clears the flag, so an object that was never seen does neither.
 */
using UnityEngine;

public class PowerDeactiveScript : MonoBehaviour {

   
    private PowerUpGenerationNew powerupgenerationScriptReff;
    private MainScript mainScriptReff;

    private bool wasVisible;
   
	public GameObject rocketBone;
	
    // Use this for initialization
    void Start()
    {
        powerupgenerationScriptReff = GameObject.Find("GameManager").GetComponent<PowerUpGenerationNew>();
        mainScriptReff = GameObject.Find("GameManager").GetComponent<MainScript>();
    }
    void OnEnable()
    {
        // Unity calls OnEnable before Start, so the references are looked up here as well.
        powerupgenerationScriptReff = GameObject.Find("GameManager").GetComponent<PowerUpGenerationNew>();
        mainScriptReff = GameObject.Find("GameManager").GetComponent<MainScript>();
        wasVisible = false;
    }
    void OnDisable()
    {
        wasVisible = false;
    }
    void OnBecameVisible()
    {
        wasVisible = true;
    }

    void OnBecameInvisible()
    {
        if (wasVisible)
        {
            if (mainScriptReff.gameState == GameState.GameRunning)
            {
                powerupgenerationScriptReff.NextPowerTiming = transform.parent.gameObject.name;
            }
            if (transform.parent.gameObject.active)
            {
                wasVisible = false;
                Invoke("DeactivatePower", 4);
            }
        }
    }
    void DeactivatePower()
    {
        transform.parent.gameObject.SetActiveRecursively(false);
    }
}
