using UnityEngine;

/// <summary>
/// The script is used in the SelectChracter.cs for 
/// Detecting the central objects for character selection
/// </summary>
public class DetectCentralObject : MonoBehaviour
{

    [HideInInspector]
    public GameObject OogaBugaSelectedCheckedImage;		//Selected Checked image for OogaBugaCharacter
    [HideInInspector]
    public GameObject OozieSelectedCheckedImage;			//Selected Checked image for OozeCharacter
    [HideInInspector]
    public GameObject BoogySelectedCheckedImage;			//Selected Checked image for BoogyCharacter

    [HideInInspector]
    public UILabel TotalCoinLabel;					//For displaying total number of coins
    [HideInInspector]
    public UILabel BoogyCoinLabel;					//Display Cost for boogy characters
    [HideInInspector]
    public UILabel BoogyPurchaseButtonLabel;			//Display "BUY" for purchase of boogy
    [HideInInspector]
    public UILabel OozieCoinLabel;					//Display Cost for oozy characters
    [HideInInspector]
    public UILabel OoziePurchaseButtonLabel;			//Display "BUY" for purchase of oozy

    [HideInInspector]
    public GameObject BoogyCoinImg;					//Coin icon to be displayed on the boggy hut
    [HideInInspector]
    public GameObject OozieCoinImg;					//Coin icon to be displayed on the Oozie hut

    [HideInInspector]
    public GameObject
        PurchaseCoinsPanel;				//Equalto PurchasePopUpForCoins in UICenterMenu Hierarchy
    [HideInInspector]
    public GameObject OurGangHUD;						//Equalto Camera2 in UICenterMenu Hierarchy
    [HideInInspector]
    public GameObject StoreMenu;						//Equalto Camera3 in UICenterMenu Hierarchy
    [HideInInspector]
    public GameObject MainMenu;						//Equalto Camera1 in UICenterMenu Hierarchy

    PurchaseCoinsPanelScript purchaseScript;		//MonoBehaviour reference

    public GameObject
        SpringPanelObject;					//Equalto SpringPanel component attached in SpringPanelCameraStore gameobject
    SpringPanel SpringPanelPosition;				//SpriingPAnel Script MonoBehaviour

    [HideInInspector]
    public GameObject MiddleYellowBar;				//Equalto the YellowBar at the middle in OurGangHUD

    [HideInInspector]
    public GameObject[] CharacterSelectionArray;	//An array of the 3 character Panel objects arers

    [HideInInspector]
    public GameObject CentralObjectPanel;			//Gameobject containing the array of characters

    GameObject CenteredCharacter;					//Central object of the Character selection

    public GameObject OogaBugaCharacter;			//Model of the OogaBugaCharacter
    public GameObject BoggyCharacter;				//Model of the BoogyBear character
    public GameObject OozieCharacter;				//Model of the OozieCharacter

    MissionManageMent missionManagement;			//Reference of the MissionManageMent script

    public ClickManager clickManagerHUD;

    public GameObject NotEnough_Candies_HUD;		//Not_Enough_Candies HUD
    private int BoogyPrice = 20000;
    private int OozyPrice = 30000;
    void Start()
    {
        TotalCoinLabel.text = PlayerPrefs.GetInt("TotalGameCoins")
            .ToString (); //Displaying the total number of coins through the Label

        purchaseScript = PurchaseCoinsPanel.GetComponent<PurchaseCoinsPanelScript> ();

        SpringPanelPosition = SpringPanelObject.GetComponent<SpringPanel> ();

        if (PlayerPrefs.GetString ("purchaseBoogy").Equals ("purchased")) {
			BoogyCoinImg.SetActive (false);
			BoogyCoinLabel.text = string.Empty;
			BoogyPurchaseButtonLabel.text = "Select";
		}

		missionManagement = GameObject.Find ("GameManager").GetComponent<MissionManageMent> ();

		if (PlayerPrefs.GetString ("purchaseOozie").Equals ("purchased")) {
			OozieCoinImg.SetActive (false);
			OozieCoinLabel.text = string.Empty;
			OoziePurchaseButtonLabel.text = "Select";
		}

		if (PlayerPrefs.GetInt ("PlayerTexture") == 0) {
			OogaBugaSelectedCheckedImage.SetActive (true);
		} else if (PlayerPrefs.GetInt ("PlayerTexture") == 1) {
			OozieSelectedCheckedImage.SetActive (true);
		} else if (PlayerPrefs.GetInt ("PlayerTexture") == 2) {
			BoogySelectedCheckedImage.SetActive (true);
		}
    }

    void AddFlurryLog(string log)
    {
        if (InappPurchaseManager.manager)
            InappPurchaseManager.manager.AddFlurryLog(log);
    }

    void Update()
    {
        if (SpringPanelPosition.enabled == true)		//If the characters are on move
        {
			CenteredCharacter = CentralObjectPanel.GetComponent<UICenterOnChild> ().centeredObject;
			if (CenteredCharacter.Equals (CharacterSelectionArray [0])) {				//If the OogaBuga character comes to the center, activate corresponding model
				OogaBugaCharacter.SetActive (true);
				BoggyCharacter.SetActive (false);
				OozieCharacter.SetActive (false);
			} else if (CenteredCharacter.Equals (CharacterSelectionArray [1])) {		//If the OoogieBoogy character comes to the center, activate corresponding model
				OogaBugaCharacter.SetActive (false);
				BoggyCharacter.SetActive (true);
				OozieCharacter.SetActive (false);
			} else if (CenteredCharacter.Equals (CharacterSelectionArray [2])) {		//If the Oozie character comes to the center, activate corresponding model
				OogaBugaCharacter.SetActive (false);
				BoggyCharacter.SetActive (false);
				OozieCharacter.SetActive (true);
			}
			MiddleYellowBar.SetActive (false);

		} else if (SpringPanelPosition.enabled == false) {								//When the characters have stopped moving, enable yellow bar again
			MiddleYellowBar.SetActive (true);
		}

		if (Input.GetKeyDown ("escape") && !PurchaseCoinsPanel.activeSelf) {				// Back key to shop menu
			Application.LoadLevel ("JumpingKid");
		}
 	
	}

    public void SelectOogaBugaCharacter()				//When BTN Player1 is clicked
    {
		PlayerPrefs.SetInt ("PlayerTexture", 0);
        AddFlurryLog("Ooga Character Purcahsed");
		OogaBugaSelectedCheckedImage.SetActive (true);
		OozieSelectedCheckedImage.SetActive (false);
		BoogySelectedCheckedImage.SetActive (false);
	}

									//When BTN Player3 is clicked
    public void SelectBoogyCharacter()
    {
        if (PlayerPrefs.GetInt("TotalGameCoins") >= BoogyPrice  &&
			PlayerPrefs.GetString ("purchaseBoogy").Equals (string.Empty)) {				//If BoogyCharacter is not purchased
            AddFlurryLog("Boogy Character Purcahsed");
			int TotalCoinCount = PlayerPrefs.GetInt ("TotalGameCoins") - BoogyPrice;
			PlayerPrefs.SetInt ("SpendCoin", PlayerPrefs.GetInt ("SpendCoin") + BoogyPrice);

			missionManagement.CheckMission ();

			PlayerPrefs.SetInt ("TotalGameCoins", TotalCoinCount);
			PlayerPrefs.SetInt ("PlayerTexture", 2);
			TotalCoinLabel.text = TotalCoinCount.ToString ();

			BoogySelectedCheckedImage.SetActive (true);
			OogaBugaSelectedCheckedImage.SetActive (false);
			OozieSelectedCheckedImage.SetActive (false);

			BoogyCoinImg.SetActive (false);
			BoogyCoinLabel.text = " ";
			BoogyPurchaseButtonLabel.text = "Select";
			PlayerPrefs.SetString ("purchaseBoogy", "purchased");
		} else if (PlayerPrefs.GetString ("purchaseBoogy").Equals ("purchased")) {		//If BoogyCharacter is purchased
			PlayerPrefs.SetInt ("PlayerTexture", 2);
            AddFlurryLog("Boogy Character Selected");
			BoogySelectedCheckedImage.SetActive (true);
			OogaBugaSelectedCheckedImage.SetActive (false);
			OozieSelectedCheckedImage.SetActive (false);
		} else {																		//If not enough coins for purchase
            AddFlurryLog("Not Enough Candies for Boogy Character");
			NotEnough_Candies_HUD.SetActive (true);
			gameObject.SetActive (false);
		}
	}

									//When BTN Player3 is clicked
	public void SelectOozieCharacter(){
        if (PlayerPrefs.GetInt("TotalGameCoins") >= OozyPrice &&
			PlayerPrefs.GetString ("purchaseOozie").Equals (string.Empty)) {				//If OozieCharacter is not purchased
			int TotalCoinCount = PlayerPrefs.GetInt ("TotalGameCoins") - OozyPrice;
			PlayerPrefs.SetInt ("SpendCoin", PlayerPrefs.GetInt ("SpendCoin") + OozyPrice);

			missionManagement.CheckMission ();
            AddFlurryLog("Oozie Character Purchased");
			PlayerPrefs.SetInt ("TotalGameCoins", TotalCoinCount);
			PlayerPrefs.SetInt ("PlayerTexture", 1);
			TotalCoinLabel.text = TotalCoinCount.ToString ();

			OozieSelectedCheckedImage.SetActive (true);
			OogaBugaSelectedCheckedImage.SetActive (false);
			BoogySelectedCheckedImage.SetActive (false);

			OozieCoinImg.SetActive (false);
			OozieCoinLabel.text = " ";
			OoziePurchaseButtonLabel.text = "Select";
			PlayerPrefs.SetString ("purchaseOozie", "purchased");
		} else if (PlayerPrefs.GetString ("purchaseOozie").Equals ("purchased")) {		//If OozieCharacter is purchased
			PlayerPrefs.SetInt ("PlayerTexture", 1);
            AddFlurryLog("Oozie Character Selected");
			BoogySelectedCheckedImage.SetActive (false);
			OogaBugaSelectedCheckedImage.SetActive (false);
			OozieSelectedCheckedImage.SetActive (true);
		} else {																		//If not enough coins for purchase
            AddFlurryLog("Not Enough Candies for OOzie Character");
			NotEnough_Candies_HUD.SetActive (true);
			gameObject.SetActive (false);
		}
	}

    void HomeButton()
    {
        Application.LoadLevel(1);
    }
}
