/*
 * Main menu controller. On first run it seeds the starting keys, coins and flags. While enabled it
 * listens for native alert taps, shows ads and shows the stored coin total. Escape opens a quit
 * prompt, and a Yes answer ends the analytics session. The rate and later buttons hide the rate
 * panel; rate also opens a web page and records the tap.
 */
using UnityEngine;

/// <summary>
/// Back handle script handle the back press event from both of PC and Mobile.
/// 
/// </summary>
public class backHandle : MonoBehaviour
{
	/// <summary>
	/// The total coins label to see the status of the coins.
	/// </summary>
	public UILabel TotalCoinsLabel;
	/// <summary>
	/// The arrow point reference to store the reference.
	/// </summary>
	public GameObject ArrowPointObject;
	/// <summary>
	/// The tutorial HU reference to store the reference of the gameobject.
	/// </summary>
	public GameObject TutorialHUD;
	private UILabel TutorialTaglineLabel;
	/// <summary>
	/// The rate this app panel is panel for rate the game.
	/// </summary>
	public GameObject RateThisAppHUD;
	
	#region "Awake,Start,Update"
	
	// Use this for initialization
	void Awake ()
	{
		// Runs only while the flag is zero, so the starting values are written once per install: 5
		// keys, 4 special powerups and 5000 coins.
		if (PlayerPrefs.GetInt ("ProvideInstailKey") == 0) {
			PlayerPrefs.SetInt("KeyReamining",5);
			PlayerPrefs.SetInt("RateAppDialog",1);
			PlayerPrefs.SetInt("SpecialPowerupCount",4);
			PlayerPrefs.SetInt("TotalGameCoins",5000);
			PlayerPrefs.SetInt ("ProvideInstailKey",1);
		}

		TutorialTaglineLabel=TutorialHUD.transform.FindChild ("TopAnchorObject").FindChild ("Label").GetComponent <UILabel>();
	}

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// The quit prompt appears only when the purchase manager exists.
			if(InappPurchaseManager.manager){
					EtceteraAndroid.showAlert ("Jungle Jumping Kid", "Do you want to quit the game?", "Yes", "No");
			}
			
			
		}


		
		
	}
	
	#endregion
	
	#region "Button Methods"

	void RateThisAppButtonClick()
	{
		RateThisAppHUD.SetActive (false);
		Application.OpenURL ("https://www.facebook.com/melrilin?ref=hl");
		PlayerPrefs.SetInt ("RateButtonClick",1);
	}
	void LaterButtonClick()
	{
		RateThisAppHUD.SetActive (false);
	}
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
		// An interstitial is shown on every enable unless the restart flag is 1.
		if (PlayerPrefs.GetInt ("GameRestart") != 1) {
			Ad_Manager.instance.showInterstitial();
		}
		TotalCoinsLabel.text = PlayerPrefs.GetInt ("TotalGameCoins").ToString ();
		if (InappPurchaseManager.manager) {
			InappPurchaseManager.manager.ToggleBannerAd(true);
		}

	}
	void  OnDisable()
	{
		// Unsubscribing here stops the static event from calling into a disabled object.
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
		if (InappPurchaseManager.manager) {
			InappPurchaseManager.manager.ToggleBannerAd(false);
		}

	}
	void alertButtonClickedEvent( string obj )
	{
		
		if (obj=="Yes") {
			InappPurchaseManager.manager.FlurryEndsession();
		}
		
	}

	#endregion


}
