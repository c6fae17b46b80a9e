using UnityEngine;

public class PowerDeactiveScript : MonoBehaviour {

   
    private PowerUpGenerationNew powerupgenerationScriptReff;
    private MainScript mainScriptReff;

    private bool enabled;
   
	public GameObject rocketBone;
	
    // Use this for initialization
    void Start()
    {
        powerupgenerationScriptReff = GameObject.Find("GameManager").GetComponent<PowerUpGenerationNew>();
        mainScriptReff = GameObject.Find("GameManager").GetComponent<MainScript>();
    }
    void OnEnable()
    {
        powerupgenerationScriptReff = GameObject.Find("GameManager").GetComponent<PowerUpGenerationNew>();
        mainScriptReff = GameObject.Find("GameManager").GetComponent<MainScript>();
        enabled = false;
    }
    void OnDisable()
    {
        enabled = false;
    }
    void OnBecameVisible()
    {
        enabled = true;
    }

    void OnBecameInvisible()
    {
        if (enabled)
        {
            if (mainScriptReff.gameState == GameState.GameRunning)
            {
                powerupgenerationScriptReff.NextPowerTiming = transform.parent.gameObject.name;
            }
            if (transform.parent.gameObject.active)
            {
                enabled = false;
                Invoke("DeactivatePower", 4);
            }
        }
    }
    void DeactivatePower()
    {
        transform.parent.gameObject.SetActiveRecursively(false);
    }
}
