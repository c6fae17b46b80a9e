/*
 * Runs Facebook sign-in, profile loading, score posting and friend-score loading through one
 * instance that persists across scenes. Init leads to OnInitComplete, which opens the login dialog
 * if no earlier sign-in is saved. LoginCallBack grants the first-login bonus and calls GetAlldata.
 * Otherwise OnInitComplete goes straight to WaitAndCall. WaitAndCall asks for the profile, its
 * callback stores the fields in GameConstants, posts the score, then asks for friends' scores, and
 * the final callback hands that list to the stored caller handler once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;


public class FaceBookAPI : MonoBehaviour
{
    /// <summary>
    /// Every instance's Start adds SetUserView here, once, before the singleton check, and
    /// GetUserFBDataCallBack invokes it once profile fields are stored.
    /// </summary>
    public static FacebookMyData OnDataRecieved;

    public static FaceBookAPI fbmanager;
    
    public static List<UserProperty> UserList = null;
    /// <summary>
    /// Set by OnFBLogin or GetAlldata, then cleared after one call in GetFbFriendsCallBack, so each
    /// request's handler fires at most once.
    /// </summary>
    private Action<List<UserProperty>> callback;
    public static bool IsFbInitDone, confirm;
    public bool checkdata;
    public static bool isFBDataCollected = false;
    public static string[] fids;
    public static fbjson _js;
    public List<UserProperty> FriendScoreDataList;
     
    // Use this for initialization
    void Start()
    {
        OnDataRecieved -= SetUserView;
        OnDataRecieved += SetUserView;
        // Only the first instance becomes fbmanager and survives scene loads; later ones never
        // initialise the SDK.
        if (fbmanager == null)
        {
            fbmanager = this;
            DontDestroyOnLoad (gameObject);
			// LoginCallBack sets this flag to 1, so a returning player skips the login dialog and
			// data is fetched at launch.
			if(PlayerPrefs.GetInt("IsFBLoggedIn")==1)
			{
					Debug.Log("data initialized");
                if(Application.internetReachability!=NetworkReachability.NotReachable)
                 {InitializeFB ();}
			}
        }
    }
    
    /// <summary>
    /// The handler receives the friend score list only after init, login, profile and friends
    /// requests have all finished.
    /// </summary>
    public void OnFBLogin(Action<List<UserProperty>> callback, bool check)
    {
        checkdata = check;
        this.callback = callback;
        InitializeFB();
    }

    public void InitializeFB()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
            FB.Init(this.OnInitComplete, this.OnHideUnity);
    }
    private void OnInitComplete()
    {
        Debug.Log("OnInitCompleteinside"+PlayerPrefs.GetInt("IsFBLoggedIn"));
        IsFbInitDone = true;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install always gets the login
        // dialog.
        if (PlayerPrefs.GetInt("IsFBLoggedIn")==0)
        {
            FB.Login("email,public_profile,user_friends,publish_actions", LoginCallBack);
        }
        else
        {
            StartCoroutine(WaitAndCall());
        }
        Debug.Log("OnInitCompleteOutside");
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("OnHideUnity");
        // Pauses the game while the SDK's UI covers it and resumes at normal speed afterwards.
        if (!isGameShown)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
    }

    void LoginCallBack(FBResult result)
    {
        // On cancel or failure no flag changes and the callback is never called.
        if (FB.IsLoggedIn)
        {
            // FirstLogin makes the bonus one-time, e.g. 1200 coins becomes 6200 on the first
            // sign-in, and later sign-ins skip this block.
            if (PlayerPrefs.GetInt("FirstLogin") == 0)
            {
                int get_coins = PlayerPrefs.GetInt("TotalGameCoins") + 5000;
                PlayerPrefs.SetInt("TotalGameCoins", get_coins);
                PlayerPrefs.SetInt("FirstLogin", 1);
                EtceteraAndroid.showToast("You have recieved 5000 coins", true);
            }
            PlayerPrefs.SetInt("IsFBLoggedIn", 1);
            GetAlldata(callback);
        }
    }
    // GET ALL FB DATA 
    public void GetAlldata(Action<List<UserProperty>> callback = null)
    {
        // Returns before storing the new callback, so an earlier pending handler is kept and the
        // login HUDs are shown again.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            EtceteraAndroid.showAlert("No Internet Connection", "Connect to internet to see leaderboard", "OK");
            if (HighScoreScript.high != null)
            {
                HighScoreScript.high.FBLoginHUD.SetActive(true);
            }

            if (GameOverScript.instance != null)
            {
                GameOverScript.instance.ManageFBHUD(true);
            }

            return;
        }

        this.callback = callback;
        // The coroutine runs up to its first yield at once, so the profile request is sent before
        // the loading HUDs appear.
        StartCoroutine(WaitAndCall());


        if (HighScoreScript.high != null)
        {
            HighScoreScript.high.loadingHUD.SetActive(true);
        }

        if (GameOverScript.instance != null)
        {
            GameOverScript.instance.loadingHUD.SetActive(true);
        }
    }
    IEnumerator WaitAndCall()
    {
        PlayerPrefs.SetString("PlayerFBId", FB.UserId);
        Debug.Log("WaitAndCall");
        DownloadUserFBData();
        yield return null;
    }
    public void DownloadUserFBData()
    {
        Debug.Log("DownloadUserFBData");
        // Asks for a 500x500 picture; the response URL is read from picture.data.url below.
        FB.API("me?fields=id,first_name,picture.width(500).height(500),email", HttpMethod.GET, this.GetUserFBDataCallBack);

    }

    private void GetUserFBDataCallBack(FBResult result)
    {
        Debug.Log("Result"+result+",text"+ result.Text);
        // On an empty reply the loading HUD is hidden and the chain stops, so the friends request
        // is never made and the callback stays pending.
        if (result.Text == null || result.Text == string.Empty)
        {
            Debug.Log("dfhfdwshsdhdshj");
            if (HighScoreScript.high != null)
            {
                HighScoreScript.high.ManageLoadingHUD(false);
            }

            if (GameOverScript.instance != null)
            {
                GameOverScript.instance.ManageFBHUD(true);
            }

            return;
        }

        // MiniJSON turns a JSON object into Dictionary<string, object>, which is why nested fields
        // are cast the same way.
        Dictionary<string, object> mdict = Json.Deserialize(result.Text) as Dictionary<string, object>;
        foreach (var key in mdict.Keys)
        {


            if (key.Equals("first_name"))
            {
                // Each of these assignments goes through a GameConstants setter that also writes
                // and saves PlayerPrefs.
                GameConstants.Name = (string)mdict[key];
            }
            if(key.Equals("id"))
            {
                GameConstants.Fb_id = (string)mdict[key];
            }
            if (key.Equals("email"))
            {
                GameConstants.Email = (string)mdict[key];
            }
            if (key.Equals("picture"))
            {
                Dictionary<string, object> pdata = mdict[key] as Dictionary<string, object>;
                Dictionary<string, object> data = pdata["data"] as Dictionary<string,object>;
                foreach (var dkey in data.Keys)
                {
                    if (dkey.Equals("url"))
                    {
                        GameConstants.Picture = data[dkey].ToString();
                        Debug.Log("url "+data[dkey].ToString());
                    }
                }
            }

        }
        // Fired after all fields are stored, so subscribers such as SetUserView read complete
        // data.
        OnDataRecieved();
       //The Score Needs to be Updated
        if (FB.IsLoggedIn)
        {
            // The saved "SCORE" value is sent as a string parameter, and the response is only
            // logged.
            var scoreParams = new Dictionary<string, string>
			{
				{ "score", PlayerPrefs.GetInt("SCORE").ToString() }
			};

            FB.API(
                "/me/scores",
                Facebook.HttpMethod.POST,
                delegate (FBResult r)
                {
                    Debug.Log("Result: " + r.Text);
                },
                scoreParams
            );
            PlayerPrefs.SetInt("IsLoggedIn",1);
        }

        // Runs whether or not the player is still logged in.
        GetUserFriendsFBData();
    }

    public void UserLogout()
    {
      FB.Logout();
    }

    static void SetUserView()
    {
        // DontRequireReceiver means no error if the panel has no SetUserData method, and nothing
        // is sent when the panel is absent.
        if (GameObject.Find("HighScorePanel") != null)
            GameObject.Find("HighScorePanel").SendMessage("SetUserData", SendMessageOptions.DontRequireReceiver);
    }

    public void GetUserFriendsFBData()
    {
        // Requests each friend with only their score field.
        FB.API("me/friends?fields=scores{score}", HttpMethod.GET, this.GetFbFriendsCallBack);

    }

    private void GetFbFriendsCallBack(FBResult result)
    {

        try
        {
            _js = new fbjson(result.Text, () => {
            });


            // The list is kept in FriendScoreDataList so the error path below can still pass the
            // last good list.
            FriendScoreDataList = _js.getUserPropertyListById("FACEBOOK_APP_ID");
            if (MissionManageMent.Instance != null)
                MissionManageMent.Instance.FriendList = FriendScoreDataList;
            if (callback != null)
            {
                callback(FriendScoreDataList);
                callback = null;
            }
        }
        catch (Exception e)
        {
            Debug.Log("GetFbFriendsCallBack");

            if (callback != null)
            {
                callback(FriendScoreDataList);
                callback = null;
            }
        }
    }


    void Update()
    {
    }
}
