/*
 * Runs the game-over screen. Each time it is enabled, it uses the stored login flag and the
 * network state to show either the login panel or a loading panel. In the second case it asks the
 * Facebook manager for score data, which comes back through SetFriendsData and is rebuilt into a
 * ranked grid whose rows load their pictures in coroutines. Awake caches the score-tab button
 * parts that DisplayGlobalScoreHUD later restyles. Update keeps the coin label in step with the
 * stored total every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverScript : MonoBehaviour {

    public GameObject ShopMenu;
    public GameObject Bg;
    public GameObject GlobalScoreHUD;
    public GameObject FaceBookScoreHUD;
    public GameObject FacebookScoreButton;
    public GameObject GlobalScoreButton;
    public GameObject _logInHUD;
    public GameObject _leaderBoardHUD;
    public GameObject trytoreconnect;
    public GameObject loginimage;
    UISlicedSprite FacebookScoreImage;
    UISlicedSprite GlobalScoreImage;
    UILabel FacebookButtonLabel;
    UILabel GlobalScoreLabel;
    public GameObject RootGrid;
    public GameObject prefab;
    public GameObject ShareScoreonFBBtn;
    public GameObject loadingHUD;
    public GameObject facebookShare;

    public GameObject getCoins;
    public GameObject getCoinsLabel;
    public GameObject candiesIcon;
    public static GameOverScript instance;
    public GameObject AreYouSurePopUp;

    public UILabel TotalCoinsLabel;
    /// <summary>
    /// Sets the static instance to this object and caches each button's "Background" sprite and
    /// "Label" text. Both buttons must have children with exactly those names, because FindChild
    /// would give null and the .gameObject access would then throw.
    /// </summary>
    void Awake()
    {
        instance = this;
        GlobalScoreImage = GlobalScoreButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        GlobalScoreLabel = GlobalScoreButton.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        FacebookScoreImage = FacebookScoreButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        FacebookButtonLabel = FacebookScoreButton.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
    }
    // Use this for initialization
	void OnEnable() {

        // A stored flag of 1 hides the get-coins offer. The leaderboard is then fetched only if
        // the network is reachable and the SDK session is still logged in; otherwise the login
        // panel is shown.
        if (PlayerPrefs.GetInt("IsFBLoggedIn") == 1)
        {
            getCoins.SetActive(false);
            candiesIcon.SetActive(false);
            getCoinsLabel.SetActive(false);
            if (IsConnected() && FB.IsLoggedIn) 
            {
                ManageFBHUD(false);
                FaceBookAPI.fbmanager.GetAlldata(SetFriendsData);
            }
            else
            {
                Debug.Log("Runs Here");
                ManageFBHUD(true);
            }
        }
        else
        {
            ManageFBHUD(true);
        }

      
	}
    /// <summary>
    /// The third test alone accepts both named network kinds, so this returns true for any
    /// reachability other than NotReachable. Only the NotReachable case shows the Android alert and
    /// returns false.
    /// </summary>
    bool IsConnected()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability != NetworkReachability.NotReachable
            )
        {
            return true;
        }
        else
        {
            EtceteraAndroid.showAlert("No Internet Connection", "Connect to internet to see leaderboard", "OK");
            return false;
        }
    }
	void OnDisable()
	{
	}
    /// <summary>
    /// Passing true shows the login panel and hides the share button and the loading panel; passing
    /// false does the reverse, leaving the loading panel up until SetFriendsData hides it.
    /// </summary>
    public void ManageFBHUD(bool flag)
    {
        Debug.Log("fdsfdsh");
        facebookShare.SetActive(!flag);
        _logInHUD.SetActive(flag);
        loadingHUD.SetActive(!flag);
    }
	void Start () {

        // Counts game-over screens in PlayerPrefs across sessions. Start runs once per object
        // lifetime, so re-enabling the screen does not count it again; the third, sixth, and later
        // multiples of three match the modulo test.
        int gameOverAd = PlayerPrefs.GetInt("gameoverAd") + 1;
        PlayerPrefs.SetInt("gameoverAd", gameOverAd);

        if ((PlayerPrefs.GetInt("gameoverAd") % 3) == 0)
        {
        }
	}
    /// <summary>
    /// Hands SetFriendsData to the manager as the callback, so a successful login fills the
    /// leaderboard the same way as OnEnable does.
    /// </summary>
    void OnFBLoginClicked()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (FaceBookAPI.fbmanager)
            {
                FaceBookAPI.fbmanager.OnFBLogin(SetFriendsData, false);
            }
        }

        else
        {
            EtceteraAndroid.showAlert("No Internet Connection", "Connect to internet to see leaderboard", "OK");
        }
    }

    /// <summary>
    /// The loading panel is hidden first, even for a null list; with null, the other panels stay as
    /// they were.
    /// </summary>
    void SetFriendsData(List<UserProperty> friendsdata)
    {
        loadingHUD.SetActive(false);

        if (friendsdata != null)
        {
            NGUIDebug.Log("set all data GameOver");

            facebookShare.SetActive(true);
            _logInHUD.SetActive(false);
            _leaderBoardHUD.SetActive(true);

            if (friendsdata.Count > 0)
                NGUIDebug.Log("Count" + friendsdata[0].name + string.Empty + friendsdata[0].score);
            // Children are destroyed from the last index down so the remaining indices stay valid
            // while rows are removed.
            for (int i = RootGrid.transform.childCount - 1; i >= 0; i--)
                NGUITools.Destroy(RootGrid.transform.GetChild(i).gameObject);

            GameObject child = null;
            // The row count comes from the manager's FriendScoreDataList, while names and scores
            // are read from friendsdata by the same index, so friendsdata needs at least that many
            // entries.
            for (int i = 0; i < FaceBookAPI.fbmanager.FriendScoreDataList.Count; i++)
            {
                // The prefab's children are used by position: 0 is the rank, 1 the name, 2 the
                // score and 3 the picture texture.
                child = NGUITools.AddChild(RootGrid, prefab);
                child.name = i.ToString();
                RootGrid.GetComponent<UIGrid>().Reposition();
                UILabel label = child.transform.GetChild(0).GetComponent<UILabel>();
                // Ranks are 1-based, so the first entry shows "1".
                label.text = (i + 1).ToString();
                UILabel name = child.transform.GetChild(1).GetComponent<UILabel>();
                NGUIDebug.Log(friendsdata[i].name.Substring(0, Mathf.Min(2, friendsdata[i].name.Length)));
                // Names of 14 or more characters are cut to their first 14. For example, a
                // 20-character name shows 14 characters, and a 10-character name is shown whole.
                if (friendsdata[i].name.Length >= 14)
                {
                    name.text = friendsdata[i].name.Substring(0, 14);
                }
                else
                {
                    name.text = friendsdata[i].name;
                }
                NGUIDebug.Log("Count" + name.text.Length);
                UILabel score = child.transform.GetChild(2).GetComponent<UILabel>();
                score.text = friendsdata[i].score.ToString();

                // Builds the Graph picture address from the user id and loads it asynchronously,
                // so each row's picture can appear after the grid is built.
                string str = "https://graph.facebook.com/" + friendsdata[i].userid + "/picture";
                StartCoroutine(SetFriendsPicture(child, str));
            }
        }
    }
    /// <summary>
    /// Waits for the WWW download, then gives the row's fourth child a new unlit transparent
    /// material holding the downloaded texture, so each row gets its own material.
    /// </summary>
    IEnumerator SetFriendsPicture(GameObject go, string picture)
    {
        WWW www = new WWW(picture);

        Debug.Log(www.progress + "  " + www.ToString());
        yield return www;
        Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
        mat.mainTexture = www.texture;
        go.transform.GetChild(3).GetComponent<UITexture>().material = mat;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("JumpingKid");
        }
        // Refreshed every frame from PlayerPrefs, so coin changes made elsewhere show up without
        // any event.
        TotalCoinsLabel.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
    }
    /// <summary>
    /// Stricter than IsConnected: only LAN or carrier data counts, and no alert is shown.
    /// </summary>
    public bool CheckInternet()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            )
            return true;
        else
            return false;
    }

    /// <summary>
    /// Enables the shop and its background, then disables this screen, which fires OnDisable.
    /// </summary>
    void PurchaseCoinButtonClickOnGameOver()
    {
        ShopMenu.SetActive(true);
        Bg.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks the global tab as pressed by swapping the two sprite names and recolouring both labels
    /// with NGUI colour tags.
    /// </summary>
    void DisplayGlobalScoreHUD()
    {
        GlobalScoreHUD.SetActive(true);
        FaceBookScoreHUD.SetActive(false);
        FacebookScoreImage.spriteName = "Facebook_Normal";
        GlobalScoreImage.spriteName = "Global_Pressed";
        GlobalScoreLabel.text = "[aa980a]Score[-]";
        FacebookButtonLabel.text = "[f3da0e]Score[-]";
    }

    void PostCallBack(FBResult response)
    {
    }

    /// <summary>
    /// The Facebook tab only opens the confirmation pop-up; it does not switch panels itself.
    /// </summary>
    void DisplayFacebookScoreHUD()
    {
        AreYouSurePopUp.SetActive(true);
    }
}
