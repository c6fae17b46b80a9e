/*
 * Shows interstitial ads through the ad network unless remove-ads was bought. The first instance is
 * kept across scene loads; later ones remove themselves.
 */
using UnityEngine;

public class Ad_Manager : MonoBehaviour
{
	public static Ad_Manager instance;

	void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void showInterstitial()
	{
		if(PlayerPrefs.GetInt(GameConstants.KEY_ISREMOVEADSPURCHASED) != 1)
		{
			AdMob.ShowInterstitial(GameConstants.ADMOB_INTERSETITIAL_ID);
		}
	}
}
