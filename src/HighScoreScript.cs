/*
 * Drives the friends leaderboard screen. Awake caches the tab button sprites and labels. Each
 * enable then shows either the login panel, or the loading panel plus a request for all friends
 * data, which comes back through SetFriendsData. That callback replaces the rows under RootGrid
 * with one row per friend and starts a picture download for each row. The static high field
 * points at the last instance that woke.
 */
using UnityEngine;
using System.Collections;
using System.Net.Mail;
using System.Collections.Generic;

/// <summary>
/// High score script controll's the High score menu functionality.
/// </summary>
public class HighScoreScript : MonoBehaviour
{

	/// <summary>
	/// The play reference to store the gameobejct
	/// </summary>
	public GameObject MainMenu;
	/// <summary>
	/// The store menu reference to store the gameobejct
	/// </summary>
	public GameObject StoreMenu;
	/// <summary>
	/// The background reference to store the gameobejct
	/// </summary>
	public GameObject Bg;
	/// <summary>
	/// Global and social score panels and their tab buttons; each button needs children named
	/// "Background" and "Label", which Awake looks up.
	/// </summary>
	public GameObject GlobalScoreHUD;
	public GameObject FaceBookScoreHUD;
	public GameObject FacebookScoreButton;
	public GameObject GlobalScoreButton;
	UISlicedSprite FacebookScoreImage;
	UISlicedSprite GlobalScoreImage;
	UILabel FacebookButtonLabel;
	UILabel GlobalScoreLabel;

	/// <summary>
	/// Leaderboard panel, the grid that gets one prefab row per friend, and the login, retry and
	/// loading panels that are switched as the login state changes.
	/// </summary>
	public GameObject FBLeaderBoardHUD;
	public GameObject RootGrid;
	public GameObject prefab;
	public GameObject FBLoginHUD;
	public GameObject FBLoginButton;
	public GameObject FBRetryButton;
	public UILabel userHighScore;
	public UILabel joinfriendsText;
	public GameObject loadingHUD;

	public static HighScoreScript high;
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() 
	{
		Debug.Log ("hskhksdh");
		high = this;

		FacebookScoreImage = FacebookScoreButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();
		GlobalScoreImage = GlobalScoreButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();
		FacebookButtonLabel = FacebookScoreButton.transform.FindChild ("Label").gameObject.GetComponent <UILabel> ();
		GlobalScoreLabel = GlobalScoreButton.transform.FindChild ("Label").gameObject.GetComponent <UILabel> ();

    }

	/// <summary>
	/// Carrier data and local network count as online; a native alert is shown only when nothing is
	/// reachable.
	/// </summary>
	bool IsConnected()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			return true;
		} else if (Application.internetReachability == NetworkReachability.NotReachable) {
			EtceteraAndroid.showAlert ("No Internet Connection", "Connect to internet to see leaderboard", "OK");
			return false;
		} else
			return true;
	}
    /// <summary>
    /// Raises the enable event.
    /// </summary>
	void OnEnable()
	{
		// The stored flag alone is not enough: the live login and the network are checked too, and
		// failing either falls back to the login panel through ManageLoadingHUD(false).
		if (PlayerPrefs.GetInt ("IsFBLoggedIn") == 1) {
			if (IsConnected () && FB.IsLoggedIn) {
				SetUserData ();
				FaceBookAPI.fbmanager.GetAlldata (SetFriendsData);
				loadingHUD.SetActive(true);
			} else {
				NGUIDebug.Log ("Net is not available = " + PlayerPrefs.GetInt ("SCORE"));
				ManageLoadingHUD (false);
			}
		} else { 
			FBLoginHUD.SetActive (true);
		}

	}

	/// <summary>
	/// True shows loading and hides login, false does the reverse; the header text is reset either
	/// way.
	/// </summary>
	public void ManageLoadingHUD(bool flag)
	{
		loadingHUD.SetActive (flag);
		FBLoginHUD.SetActive (!flag);
		joinfriendsText.text="JoinFriends";
	}


	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("JumpingKid");
			//Go to Previous Menu.
		}
	}
	/// <summary>
	/// Home button play menu click on high score menu.
	/// </summary>

	void HomeButtonClickOnHighScoreMenu()
	{
    Application.LoadLevel("JumpingKid");
    }
	/// <summary>
	/// Store button click on high score menu.
	/// </summary>
	void StoreButtonClickOnHighScoreMenu()
	{
			
		StoreMenu.SetActive (true);
		this.gameObject.SetActive (false);



	}
	void DisplayGlobalScoreHUD()
	{
		GlobalScoreHUD.SetActive (true);

		FaceBookScoreHUD.SetActive (false);

		// The pressed sprite and one color tag mark the selected tab, and the other tab gets the
		// normal ones; sprite names must match the atlas.
		FacebookScoreImage.spriteName = "Facebook_Normal";
		GlobalScoreImage.spriteName = "Global_Pressed";
		GlobalScoreLabel.text = "[aa980a]Score[-]";
		FacebookButtonLabel.text = "[f3da0e]Score[-]";

	}
	void DisplayFacebookScoreHUD()
	{
		GlobalScoreHUD.SetActive (false);

		FaceBookScoreHUD.SetActive (true);

		FacebookScoreImage.spriteName = "Facebook_Pressed";
		GlobalScoreImage.spriteName = "Global_Normal";
		FacebookButtonLabel.text = "[aa980a]Score[-]";
		GlobalScoreLabel.text = "[f3da0e]Score[-]";

	}
	 void AddFlurryLog(string log)
	{
		if (InappPurchaseManager.manager) 
		{
			InappPurchaseManager.manager.AddFlurryLog (log);
			

		}
	}

	void OnFBLoginClicked()
	{
		if (IsConnected ()) {
			// With no stored login the tap starts a login whose result feeds SetFriendsData; with
			// one, RetryData re-initializes and fetches again.
			if (PlayerPrefs.GetInt ("IsFBLoggedIn") == 0) {
				Debug.Log ("GetData");
				AddFlurryLog ("FBLoginClicked_GameOver");
				FaceBookAPI.fbmanager.OnFBLogin (SetFriendsData, true);
			} else {
				Debug.Log ("Retry");
				RetryData ();
			}
		} else {
			InappPurchaseManager.manager.ShowEtceteraMessage ("Not Connected", "Network not available!", "OK");
		}
	}
	void RetryData()
	{
		FaceBookAPI.fbmanager.InitializeFB();
		FaceBookAPI.fbmanager.GetAlldata (SetFriendsData);
	}

	void SetUserData()
	{
		joinfriendsText.text = "Leaderboard";
		FBLoginHUD.SetActive (false);
	}

	/// <summary>
	/// Rows are read by child index: 0 rank, 1 name, 2 score, 3 picture texture, so reordering the
	/// prefab's children breaks this. The grid is repositioned after each row is added.
	/// </summary>
	void SetFriendsData(List<UserProperty> friendsdata)
	{
		FBLeaderBoardHUD.SetActive (true);
		loadingHUD.SetActive (false);
		FBLoginHUD.SetActive (false);
		if (friendsdata.Count > 0)
			Debug.Log ("Count" + friendsdata[0].name + string.Empty + friendsdata[0].score);
		for (int i = RootGrid.transform.childCount - 1; i >= 0; i--)
			NGUITools.Destroy (RootGrid.transform.GetChild (i).gameObject);
		GameObject child = null;
		for (int i = 0; i < FaceBookAPI.fbmanager.FriendScoreDataList.Count; i++) {
			child = NGUITools.AddChild (RootGrid, prefab);
			child.name = i.ToString ();
			RootGrid.GetComponent<UIGrid> ().Reposition ();
			UILabel rank = child.transform.GetChild (0).GetComponent<UILabel> ();
			// Rank is list position plus one, so the third entry shows 3 and the list must already
			// be in score order.
			rank.text = (i + 1).ToString ();
			UILabel name = child.transform.GetChild (1).GetComponent<UILabel> ();
			NGUIDebug.Log (friendsdata[i].name.Substring (0, Mathf.Min (2, friendsdata[i].name.Length)));
			// Names are cut to 14 characters; a 20-character name shows only its first 14.
			if (friendsdata[i].name.Length >= 14) {
				name.text = friendsdata [i].name.Substring (0, 14);
			} else {
				name.text = friendsdata [i].name;
			}
			NGUIDebug.Log ("Count" + name.text.Length);
			UILabel score = child.transform.GetChild (2).GetComponent<UILabel> ();
			score.text = friendsdata [i].score.ToString ();
			string picture = "https://graph.facebook.com/" + friendsdata[i].userid + "/picture";
			StartCoroutine (SetFriendsPicture (child, picture));

		}
	}

	/// <summary>
	/// Waits for the download, then puts the texture on a new unlit transparent material on the
	/// row's fourth child; each call makes its own material.
	/// </summary>
	IEnumerator SetFriendsPicture(GameObject go,string picture)
	{
		WWW www = new WWW(picture);
		Debug.Log (www.progress +"  "+ www.ToString());
		yield return www;
		Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
		mat.mainTexture = www.texture;
	go.transform.GetChild(3).GetComponent<UITexture>().material = mat;

	}







}
