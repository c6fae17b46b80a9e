using UnityEngine;
using System.Collections.Generic;

public class AreYouSure : MonoBehaviour
{
    void Start()
    {
    }

	void Update () 
	{
	
	}

    void OnOkButton()
    {
        // Sharing needs both the saved login flag set to 1 and a live SDK session; if either is
        // missing, the player gets a login prompt instead.
        if (PlayerPrefs.GetInt("IsFBLoggedIn") == 1 && FB.IsLoggedIn)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // The stored score is built into the text, so a saved 42 gives "My Best Score Is 42 in
            // ...".
            parameters.Add("message", "My Best Score Is " + PlayerPrefs.GetInt("SCORE") + " in Jungle Jumping Kid! Beat that if you can.");
            parameters.Add("link", "https://play.google.com/store/apps/details?id=com.melrilin.jjk");
            // The post runs asynchronously, and the dialog stays open until the callback fires.
            FB.API("me/feed", Facebook.HttpMethod.POST,
                       new Facebook.FacebookDelegate(PostCallBack), parameters);
            
        }
        else
        {
            EtceteraAndroid.showAlert("Login to fb", "Please login from fb to share your score", "OK");
        }
    }
    private void PostCallBack(FBResult response)
    {
        // Runs when the feed request returns, and hides this dialog before showing the
        // confirmation.
        gameObject.SetActive(false);
        EtceteraAndroid.showAlert("Score Posted", "Score successfully submitted on FB", "OK");
    }

    void OnClickCancelButton()
    {
        // Cancel only hides the dialog, and nothing is posted.
        gameObject.SetActive(false);
    }

	
}
