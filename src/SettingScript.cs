/*
 * Settings panel. Awake collects every audio source present at that moment and applies the stored
 * sound setting. The sound and vibrate buttons flip the sprite, the label and the stored string
 * together. The current sprite name decides which way the next toggle goes. Home, Store and
 * Language swap panels, and Escape reloads the main scene.
 */
using UnityEngine;
/// <summary>
/// Setting script controll the setting menu flow.
/// </summary>
public class SettingScript :
 MonoBehaviour 
{
	
	/// <summary>
	/// The play reference to store the gameobejct
	/// </summary>
	public GameObject MainMenu;
	/// <summary>
	/// The language menu reference to store the gameobejct
	/// </summary>
	public GameObject LanguageMenu;
	/// <summary>
	/// The store menu reference to store the gameobejct.
	/// </summary>
	public GameObject StoreMenu;
	/// <summary>
	/// The background reference to store the gameobejct
	/// </summary>
	public GameObject Bg;
	/// <summary>
	/// The sound button reference ti store the sound button gameobject.
	/// </summary>
	public GameObject soundBtn;
	/// <summary>
	/// Vibration toggle visuals; its setting is stored under the "vibrate" key as "on" or "off".
	/// </summary>
	public GameObject vibrateBtn;
	public UISlicedSprite SoundBg;
	public UISlicedSprite vibrateBg;
	public UILabel SoundLabel;
	public UILabel vibrateLabel;
	/// <summary>
	/// A snapshot taken in Awake; audio sources created later are not muted or unmuted by the
	/// toggle.
	/// </summary>
	AudioSource[] audioSources;
	/// <summary>
	/// Music source that is stopped and restarted, not just muted, when sound changes.
	/// </summary>
	public AudioSource  maincameraaudioref;

	bool startTimer;
	float timer;
	float timeVal=0.5f;
	void Awake()
	{ 
		audioSources = GameObject.FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
		// Any stored value other than "off", including none on first run, turns sound on.
		if (PlayerPrefs.GetString ("setting_sound").Equals ("off")) {
			SoundBg.spriteName="sound_off";
			SoundLabel.text="Sound Off";
			StopSound();
		} 
		else {
			SoundBg.spriteName="sound";
			SoundLabel.text="Sound On";
			StartSound();
		}
	}



	
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("setting_sound="+PlayerPrefs.GetString ("setting_sound"));
		
	}
	
	void OnEnable()
	{

	}
	// Update is called once per frame
	void Update () 
	{
		if (timer > 0) {
			timer -= Time.unscaledDeltaTime;
		} else {
			if(startTimer)
			{
				startTimer=false;


				
			}
			
		}
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
      Application.LoadLevel("JumpingKid");
			//Go to Previous Menu.
		}

	}
	/// <summary>
	/// Home button play menu click on setting menu.
	/// </summary>
	void HomeButtonClickOnSettingMenu()
	{
		
		MainMenu.SetActive (true);
		this.gameObject.SetActive (false);
		Bg.SetActive (false);
		
	}
	/// <summary>
	/// Store button click on setting menu.
	/// </summary>
	void StoreButtonClickOnSettingMenu()
	{
		
		StoreMenu.SetActive (true);
		this.gameObject.SetActive (false);
		
		
		
	}
	/// <summary>
	/// Languages the button click on setting menu.
	/// </summary>
	void LanguageButtonClickOnSettingMenu()
	{
		LanguageMenu.SetActive (true);
		this.gameObject.SetActive (false);
		
		
		
	}
	/// <summary>
	/// Sound button.
	/// </summary>
	void SoundButton()
	{
		// "sound" means on, so it switches to off; any other sprite name is treated as off and
		// switches to on.
		if (SoundBg.spriteName == "sound") {
			PlayerPrefs.SetString ("setting_sound","off");
			SoundBg.spriteName="sound_off";
			SoundLabel.text="Sound Off";
			StopSound();
		} 
		else {
			PlayerPrefs.SetString ("setting_sound","on");
			SoundBg.spriteName="sound";
			SoundLabel.text="Sound On";
			StartSound();
				}


		// Every toggle sets the timer and flag, and Update clears the flag once the timer is no
		// longer positive.
		timer = timeVal;
		startTimer=true;
	}

	/// <summary>
	/// Vibrate button.
	/// </summary>
	public void VibrateButton()
	{
		// Same pattern as sound; note the off sprite is "vibration_Off" with a capital O.
		if (vibrateBg.spriteName == "vibration") {
			PlayerPrefs.SetString ("vibrate","off");
			vibrateBg.spriteName="vibration_Off";
			vibrateLabel.text="Vibration Off";
		} 
		else {
			PlayerPrefs.SetString ("vibrate","on");
			vibrateBg.spriteName="vibration";
			vibrateLabel.text="Vibration On";
		}
		timer = timeVal;
		startTimer=true;
		
		
		
	}



	void StartSound()
	{
		foreach (AudioSource a in audioSources) {
			a.mute=false;
			Debug.Log(a.mute +PlayerPrefs.GetString ("setting_sound")); 
		}
		maincameraaudioref.Play ();
	}
	void StopSound()
	{
		foreach (AudioSource a in audioSources) {
			a.mute=true;
			Debug.Log(a.mute+PlayerPrefs.GetString ("setting_sound")); 

		}
		maincameraaudioref.Stop ();
	}
}
