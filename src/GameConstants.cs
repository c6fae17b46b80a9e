/*
 * Holds shared identifiers for store items, PlayerPrefs keys, leaderboard, ads and analytics, plus
 * the signed-in player's profile values. Each profile setter stores the value in a private static
 * field, then writes it to PlayerPrefs and saves at once. Getters read only the field, so after a
 * restart they return null or 0 until FaceBookAPI sets them again.
 */
using UnityEngine;

public static class GameConstants {

	public const string APNSID = "71";
	public const string AppleId = "APPLE_APP_ID";
	public const string PNS_MODE = "sandbox";
	public const string ActiveVersion = "1.0";//Should be updated when ever updating the game

	public const string IAP_PACKOFCOINS_A = "candies_10k";
	public const string IAP_PACKOFCOINS_B = "candies_25k";
	public const string IAP_PACKOFCOINS_C = "candies_50k";
	public const string IAP_PACKOFCOINS_D = "candies_100k";
	public const string IAP_SPECIAL_POWERUP = "special_powerup";
	public const string IAP_REMOVE_AD = "no_adverts";

    /// <summary>
    /// The keys the profile setters below write.
    /// </summary>
    public static class PlayerPrefsKeys{
        public const string PLAYER_ID = "PLAYER_ID";
        public const string NAME = "NAME";
        public const string  EMAIL = "EMAIL";
        public const string  PICTURE = "PICTURE";
        public const string  FB_ID = "FB_ID";
    }
	
	public static string KEY_ISLEVELUNLOCKED = "islevelunlocked_";
	public static string KEY_LEVELSCORE = "levelscore_";
	public static string KEY_LEVELSTARS = "levelstars_";
	
	public static string KEY_ISREMOVEADSPURCHASED = "ISREMOVEADSPURCHASED";
	public static string KEY_ISSOUNDENABLED = "ISSOUNDENABLED";

	/// <summary>
	/// Plain static flag: it is not persisted and resets on every launch.
	/// </summary>
	public static bool isURLOpened = false;

	public static string GAMECENTER_LEADERBOARD_ID = "PF001";

	
	public static string FLURRY_ID = "FLURRY_API_KEY";
	
	public static string ADMOB_BANNER_ID = "ADMOB_BANNER_UNIT_ID";
	public static string ADMOB_INTERSETITIAL_ID = "ADMOB_INTERSTITIAL_UNIT_ID";
	public static string  ADMOB_VIDEO_ID = "ADMOB_INTERSTITIAL_UNIT_ID";
    
    private static string email;
    /// <summary>
    /// Saving on every set means the count survives a crash right after the change.
    /// </summary>
    public static int Gamecount
    {
        get { return GameConstants.gamecount; }
        set { gamecount = value;
                PlayerPrefs.SetInt("GAMECOUNT", value);
                PlayerPrefs.Save();
            }
    }


    public static string Picture
    {
        get { return GameConstants.picture; }
        set
        {
            picture = value;
            PlayerPrefs.SetString(PlayerPrefsKeys.PICTURE, value);
            PlayerPrefs.Save();
        }
    }

    public static string Email
    {
        get { return GameConstants.email; }
        set { email = value;
                PlayerPrefs.SetString(PlayerPrefsKeys.EMAIL, value);
                PlayerPrefs.Save();
            }
    }

    public static string Fb_id
    {
        get { return GameConstants.fb_id; }
        // A null value sets the field, then throws at value.ToString() before anything is written
        // to PlayerPrefs.
        set { fb_id = value;
                PlayerPrefs.SetString(PlayerPrefsKeys.FB_ID, value.ToString());
                PlayerPrefs.Save();
            }
    }
    public static string Name
    {
        get { return GameConstants.name; }
        // As with Fb_id, a null value updates the field and then throws before the save.
        set { name = value; PlayerPrefs.SetString(PlayerPrefsKeys.NAME,value.ToString());PlayerPrefs.Save(); }
    }

    /// <summary>
    /// Backing fields start null or 0 each launch and are never loaded back from PlayerPrefs.
    /// </summary>
    private static string picture;
    private static string name;
    private static string fb_id;

    private static int gamecount;

}
