/*
 * Talks to the analytics, banner, native alert and billing plugins. The first instance is kept across
 * scene loads and listens to the billing answers: a candy pack adds its candies, remove-ads is stored,
 * and either answer ends the loading HUD; a failure is shown in an alert.
 */
using UnityEngine;

public class InappPurchaseManager : MonoBehaviour
{
	public static InappPurchaseManager manager;

	void Awake()
	{
		if(manager != null)
		{
			Destroy(gameObject);
			return;
		}
		manager = this;
		DontDestroyOnLoad(gameObject);
		FlurryAgent.StartSession(GameConstants.FLURRY_ID);
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	public void AddFlurryLog(string log)
	{
		FlurryAgent.LogEvent(log);
	}

	public void ToggleBannerAd(bool show)
	{
		if(show && PlayerPrefs.GetInt(GameConstants.KEY_ISREMOVEADSPURCHASED) != 1)
		{
			AdMob.ShowBanner(GameConstants.ADMOB_BANNER_ID);
		}
		else
		{
			AdMob.HideBanner();
		}
	}

	public void ShowEtceteraMessage(string title, string message, string button)
	{
		EtceteraAndroid.showAlert(title, message, button);
	}

	public void FlurryEndsession()
	{
		FlurryAgent.EndSession();
		Application.Quit();
	}

	void purchaseSucceededEvent(string sku)
	{
		switch(sku)
		{
		case GameConstants.IAP_PACKOFCOINS_A:
			AddCandies(10000);
			break;
		case GameConstants.IAP_PACKOFCOINS_B:
			AddCandies(25000);
			break;
		case GameConstants.IAP_PACKOFCOINS_C:
			AddCandies(50000);
			break;
		case GameConstants.IAP_PACKOFCOINS_D:
			AddCandies(100000);
			break;
		case GameConstants.IAP_REMOVE_AD:
			PlayerPrefs.SetInt(GameConstants.KEY_ISREMOVEADSPURCHASED, 1);
			AdMob.HideBanner();
			break;
		}
		AddFlurryLog("Purchased " + sku);
		ClickManager.IsLoadingHudActive = false;
	}

	void purchaseFailedEvent(string error)
	{
		ClickManager.IsLoadingHudActive = false;
		ShowEtceteraMessage("Purchase failed", error, "OK");
	}

	void AddCandies(int candies)
	{
		PlayerPrefs.SetInt("TotalGameCoins", PlayerPrefs.GetInt("TotalGameCoins") + candies);
	}
}
