/*
 * Handles the in-game HUD. Each special power-up button spends one stored power-up charge when
 * allowed, triggers the matching effect in PowerUpGenerationNew, and refreshes the count label.
 * Escape opens the pause screen through ClickManager only while the game is running and the pause
 * screen is not already shown. OnEnable must run before the power-up handlers, because it finds
 * the ObstacleSpawnNew reference they write to.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{
    public PowerUpGenerationNew PowerupGenerationScriptRef;
    public UILabel PowerupCountLabel;
    public NinjaJumpScript NinjaJumpScriptRef;
    public UILabel PowerupLabel;
    public ClickManager ClickManagerRef;
    public GameObject PauseHUD;
    ObstacleSpawnNew obstacleSpawnNewScripReff;
    public MainScript mainscriptRef;
    public GameObject[] rockets;
    // Use this for initialization
    void OnEnable()
    {
        if (InappPurchaseManager.manager)
        InappPurchaseManager.manager.ToggleBannerAd(false);
        PowerupCountLabel.text = PlayerPrefs.GetInt("SpecialPowerupCount").ToString();
        obstacleSpawnNewScripReff = GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !PauseHUD.activeSelf && mainscriptRef.gameState == GameState.GameRunning)
        {
            ClickManagerRef.PauseButtonClickOnGamePlay();
        }

    }
    void MagnetSpecialPowerup()
    {
        // Allowed only while the countdown flag is false, a charge remains, and the enable flag is
        // 1. The game then resumes at time scale 1, and the tutorial counter is set to 8.
        if (CountDownScript.IsCountdownCompleted == false && PlayerPrefs.GetInt("SpecialPowerupCount") > 0 && PlayerPrefs.GetInt("EnableSpacialPower") == 1)
        {
            Time.timeScale = 1;
            obstacleSpawnNewScripReff.TutorailHudCounter = 8;
            PowerupGenerationScriptRef.SpacialMagnetPower();

            // Decrements the stored count, then reads it back, so the label always shows the saved
            // value.
            int powerCount = PlayerPrefs.GetInt("SpecialPowerupCount") - 1;
            PlayerPrefs.SetInt("SpecialPowerupCount", powerCount);
            PowerupCountLabel.text = PlayerPrefs.GetInt("SpecialPowerupCount").ToString();
        }
    }
    void ShieldSpecialPowerup()
    {
        if (CountDownScript.IsCountdownCompleted == false && PlayerPrefs.GetInt("SpecialPowerupCount") > 0 && PlayerPrefs.GetInt("EnableSpacialPower") == 1)
        {
            Time.timeScale = 1;
            obstacleSpawnNewScripReff.TutorailHudCounter = 8;

            // Refused while a rocket is active; the message is cleared 2 seconds later through a
            // name-based Invoke, so renaming DisappearPowerup would silently stop that.
            if (!NinjaJumpScriptRef.ActiveRocket)
            {
                PowerupGenerationScriptRef.SpacialShieldPower();
                int powerCount = PlayerPrefs.GetInt("SpecialPowerupCount") - 1;
                PlayerPrefs.SetInt("SpecialPowerupCount", powerCount);
                PowerupCountLabel.text = PlayerPrefs.GetInt("SpecialPowerupCount").ToString();
            }
            else
            {
                PowerupLabel.text = "You can't use it\nwith Shield";
                Invoke("DisappearPowerup", 2);
            }

        }

    }
    void RocketSpecialPowerup()
    {
            // Any active rocket whose parent is named "MyPlayer" blocks this power-up, and the
            // scan stops at the first one found.
            bool isRocketWith = true;
            for (int i = 0; i < rockets.Length; i++)
            {

                if ((rockets[i].activeInHierarchy) && rockets[i].transform.parent.name == "MyPlayer")
                {
                    isRocketWith = false;
                    break;
                }
            }
            if (CountDownScript.IsCountdownCompleted == false && isRocketWith && PlayerPrefs.GetInt("SpecialPowerupCount") > 0 && PlayerPrefs.GetInt("EnableSpacialPower") == 1)
            {
            Time.timeScale = 1;
            obstacleSpawnNewScripReff.TutorailHudCounter = 8;
            // Refused while the shield is active, with the same 2-second message as the shield
            // case.
            if (!NinjaJumpScriptRef.ActiveShild)
            {
                PowerupGenerationScriptRef.SpacialBoostPower();
                int powerCount = PlayerPrefs.GetInt("SpecialPowerupCount") - 1;
                PlayerPrefs.SetInt("SpecialPowerupCount", powerCount);
                PowerupCountLabel.text = PlayerPrefs.GetInt("SpecialPowerupCount").ToString();
            }
            else
            {
                PowerupLabel.text = "You can't use it\nwith Rocket";
                Invoke("DisappearPowerup", 2);
            }
        }
    }
    /// <summary>
    /// Cleared by the delayed Invoke calls in the shield and rocket handlers.
    /// </summary>
    void DisappearPowerup()
    {
        PowerupLabel.text = string.Empty;
    }

}
