/*
 * The screen flow on the object "Panel": the main menu's buttons (Play and the panels it opens), the
 * gameplay HUD's pause, resume, home and restart, the power-up progress bars, the tutorial HUD, the
 * daily word token and the game over HUD. Its Update shows the loading HUD while IsLoadingHudActive.
 */
using UnityEngine;

public class ClickManager : MonoBehaviour
{
	public static bool IsLoadingHudActive;

	public GameObject MainMenuHUD;
	public GameObject GamePlayHUD;
	public GameObject PauseHUD;
	public GameObject GameOverHUD;
	public GameObject SettingHUD;
	public GameObject MissionHUD;
	public GameObject HighScoreHUD;
	public GameObject ShopHUD;
	public GameObject OurGangHUD;
	public GameObject Bg;
	public GameObject LoadingHUD;
	public GameObject TutorialHUD;

	public GameObject FirstProgressBar;
	public GameObject SecondProgressBar;
	public UISprite FirstProgressPowerImage;
	public UISprite SecondProgressPowerImage;

	public UILabel GameOverScoreLabel;
	public UILabel GameOverCandiesLabel;
	public UILabel DailyTokenLabel;

	MainScript mainScript;
	ObstacleSpawnNew obstacleSpawnNewScriptReff;

	void Start()
	{
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
		obstacleSpawnNewScriptReff = GameObject.Find("GameManager").GetComponent<ObstacleSpawnNew>();
		// The settings panel wakes with the scene, so that the stored sound setting applies at once;
		// the flow itself starts on the main menu.
		SettingHUD.SetActive(false);
		// A restart reloads the scene with this flag set: the run starts at once, after every Start.
		if(PlayerPrefs.GetInt("GameRestart") == 1)
		{
			PlayerPrefs.SetInt("GameRestart", 0);
			Invoke("PlayButtonClickOnMainMenu", 0f);
		}
	}

	void Update()
	{
		if(LoadingHUD.activeSelf != IsLoadingHudActive)
		{
			LoadingHUD.SetActive(IsLoadingHudActive);
		}
	}

	void PlayButtonClickOnMainMenu()
	{
		MainMenuHUD.SetActive(false);
		Bg.SetActive(false);
		GamePlayHUD.SetActive(true);
		PlayerPrefs.SetInt("ButtonFaceKeys", 1);
		mainScript.gameState = GameState.GameRunning;
		if(PlayerPrefs.GetInt("TutorailCompleted") == 0)
		{
			obstacleSpawnNewScriptReff.StartTutorailGo(0);
		}
		else
		{
			mainScript.StartPowerOrObsatcleGeneratiopn();
		}
	}

	void SettingButtonClickOnMainMenu()
	{
		OpenFromMainMenu(SettingHUD);
	}

	void MissionButtonClickOnMainMenu()
	{
		OpenFromMainMenu(MissionHUD);
	}

	void HighScoreButtonClickOnMainMenu()
	{
		OpenFromMainMenu(HighScoreHUD);
	}

	void ShopButtonClickOnMainMenu()
	{
		OpenFromMainMenu(ShopHUD);
	}

	void OurGangButtonClickOnMainMenu()
	{
		OpenFromMainMenu(OurGangHUD);
	}

	void OpenFromMainMenu(GameObject hud)
	{
		MainMenuHUD.SetActive(false);
		Bg.SetActive(true);
		hud.SetActive(true);
	}

	public void PauseButtonClickOnGamePlay()
	{
		PauseHUD.SetActive(true);
		Time.timeScale = 0;
	}

	void ResumeButtonClickOnGamePause()
	{
		PauseHUD.SetActive(false);
		Time.timeScale = 1;
	}

	void HomeButtonClickOnGamePause()
	{
		Time.timeScale = 1;
		Application.LoadLevel("JumpingKid");
	}

	void RestartButtonClickOnGamePause()
	{
		PlayerPrefs.SetInt("GameRestart", 1);
		Time.timeScale = 1;
		Application.LoadLevel("JumpingKid");
	}

	public void DeactiveTutorialHUD()
	{
		TutorialHUD.SetActive(false);
	}

	public void ShowFirstProgressPowerImage(string spriteName)
	{
		ShowProgressBar(FirstProgressBar, FirstProgressPowerImage, spriteName);
	}

	public void ShowSecondProgressPowerImage(string spriteName)
	{
		ShowProgressBar(SecondProgressBar, SecondProgressPowerImage, spriteName);
	}

	void ShowProgressBar(GameObject bar, UISprite image, string spriteName)
	{
		bar.SetActive(true);
		image.spriteName = spriteName;
		bar.GetComponent<UISlider>().sliderValue = 1f;
	}

	public void FirstProgressSliderUpdate(float value)
	{
		FirstProgressBar.GetComponent<UISlider>().sliderValue = value;
	}

	public void SecondProgressSliderUpdate(float value)
	{
		SecondProgressBar.GetComponent<UISlider>().sliderValue = value;
	}

	public void DeactiveFirstProgressBar()
	{
		FirstProgressBar.SetActive(false);
	}

	public void DeactiveSecondProgressBar()
	{
		SecondProgressBar.SetActive(false);
	}

	public void ActiveGameOverHUD(int score, int coins)
	{
		GamePlayHUD.SetActive(false);
		GameOverHUD.SetActive(true);
		GameOverScoreLabel.text = score.ToString();
		GameOverCandiesLabel.text = coins.ToString();
	}

	/// <summary>
	/// Shows the letters of the day's word collected so far.
	/// </summary>
	public void MangeDailyMissionToken()
	{
		string word = PlayerPrefs.GetString("ChalangeString");
		int collected = System.Math.Min(PlayerPrefs.GetInt("DailyIndexVal"), word.Length);
		DailyTokenLabel.text = word.Substring(0, collected);
	}
}
