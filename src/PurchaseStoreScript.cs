/*
 * Keeps six power-up levels in PlayerPrefs and sells them one level at a time for coins. Every
 * power has a private setter, a public getter, a Save method that adds to the stored level while
 * it is below 7, and a Deduct method. The Deduct method charges the price through
 * ScoreManagerScript, updates SpendCoin, runs the mission check and calls Save with 1. The helper
 * components are fetched in Start, so the Deduct methods rely on Start having run.
 */
using UnityEngine;

public class PurchaseStoreScript : MonoBehaviour
{
    /// <summary>
    /// Source of the coin balance that every Deduct method reads and overwrites.
    /// </summary>
    private ScoreManagerScript scoreManager;
    private MissionManageMent missionManagement;

	// Use this for initialization
	void Awake ()
    {
    }

	void Start ()
    {
        // Both lookups use this GameObject, so ScoreManagerScript and MissionManageMent must be
        // attached beside this component or the fields stay null.
        scoreManager = gameObject.GetComponent<ScoreManagerScript>();
        missionManagement = gameObject.GetComponent<MissionManageMent>();
	}

    /// <summary>
    /// MAGNET
    /// </summary>
    void SetMagnetTimeLevel(int level)
    {
        PlayerPrefs.SetInt("MAGNET", level);
    }

    public int GetMagnetTimeLevel()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never written, so a new player starts
        // every power at level 0.
        return PlayerPrefs.GetInt("MAGNET");
    }

    public void SaveMagnetLevel(int level)
    {
        // Only the stored level is checked against the cap, and the check happens before the step
        // is added. From 6, a step of 1 stores 7, and from then on every call returns without
        // writing.
        if (level >= 0 && GetMagnetTimeLevel() < 7)
        {
            level = level + GetMagnetTimeLevel();
            SetMagnetTimeLevel(level);
        }
    }

    /// <summary>
    /// _coins arrives as the price; StoreScript passes the current level times 500 plus 500.
    /// </summary>
    public void DeductCoinsMagnet(int _coins)
    {
        if (scoreManager.GetCoins() > 2)
        {
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + _coins);
            missionManagement.CheckMission();

            // _coins is reused for the balance after paying. With 1200 coins and a price of 1000
            // the result is 200, which is stored below; a price of 1500 gives -300 and nothing is
            // charged.
            _coins = (scoreManager.GetCoins() - _coins);
            
            // The level is checked here as well, so a power already at 7 takes no coins.
            if (_coins >= 0 && GetMagnetTimeLevel() < 7)
            {
                scoreManager.SetCoins(_coins);
                SaveMagnetLevel(1);
            }
        }
    }

    /// <summary>
    /// SHIELD
    /// </summary>
    void SetShieldTimeLevel(int level)
    {
        // Same layout as the magnet members, stored under the SHIELD key.
        PlayerPrefs.SetInt("SHIELD", level);
    }

    public int GetShieldTimeLevel()
    {
        return PlayerPrefs.GetInt("SHIELD");
    }

    public void SaveShieldLevel(int level)
    {
        if (level >= 0 && GetShieldTimeLevel() < 7)
        {
            level = level + GetShieldTimeLevel();
            SetShieldTimeLevel(level);
        }
    }

    public void DeductCoinsShield(int _coins)
    {
        if (scoreManager.GetCoins() > 2)
        {
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + _coins);
            missionManagement.CheckMission();

            _coins = (scoreManager.GetCoins() - _coins);

            if (_coins >= 0 && GetShieldTimeLevel() < 7)
            {
                scoreManager.SetCoins(_coins);
                SaveShieldLevel(1);
            }
        }
    }

    /// <summary>
    /// COIN DOUBLER
    /// </summary>
    void SetCoinDoubleTimeLevel(int level)
    {
        PlayerPrefs.SetInt("CoinDoubler", level);
    }

    public int GetCoinDoubleTimeLevel()
    {
        return PlayerPrefs.GetInt("CoinDoubler");
    }

    public void SaveCoinDoubleLevel(int level)
    {
        if (level >= 0 && GetCoinDoubleTimeLevel() < 7)
        {
            level = level + GetCoinDoubleTimeLevel();
            SetCoinDoubleTimeLevel(level);
        }
    }

    public void DeductCoinDoubler(int _coins)
    {
        if (scoreManager.GetCoins() > 2)
        {
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + _coins);
            missionManagement.CheckMission();

            _coins = (scoreManager.GetCoins() - _coins);

            if (_coins >= 0 && GetCoinDoubleTimeLevel() < 7)
            {
                scoreManager.SetCoins(_coins);
                SaveCoinDoubleLevel(1);
            }
        }
    }

    /// <summary>
    /// Boost
    /// </summary>
    void SetBoostTimeLevel(int level)
    {
        // The boost level lives under the Boost key, which StoreScript's PowerCountBoost also
        // reads.
        PlayerPrefs.SetInt("Boost", level);
    }

    public int GetBoostTimeLevel()
    {
        return PlayerPrefs.GetInt("Boost");
    }

    public void SaveBoostLevel(int level)
    {
        if (level >= 0 && GetBoostTimeLevel() < 7)
        {
            level = level + GetBoostTimeLevel();
            SetBoostTimeLevel(level);
        }
    }

    public void DeductCoinsBoost(int _coins)
    {
        if (scoreManager.GetCoins() > 2)
        {
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + _coins);
            missionManagement.CheckMission();

            _coins = (scoreManager.GetCoins() - _coins);

            if (_coins >= 0 && GetBoostTimeLevel() < 7)
            {
                scoreManager.SetCoins(_coins);
                SaveBoostLevel(1);
            }
        }
    }

    /// <summary>
    /// MULTIPLIER
    /// </summary>
    void SetScoreMultiplierTimeLevel(int level)
    {
        // The multiplier level is stored under the MULTIPLIER key; StoreScript exposes it as
        // PowerCountDistanceDubler.
        PlayerPrefs.SetInt("MULTIPLIER", level);
    }

    public int GetScoreMultiplierTimeLevel()
    {
        return PlayerPrefs.GetInt("MULTIPLIER");
    }

    public void SaveScoreMultiplierLevel(int level)
    {
        if (level >= 0 && GetScoreMultiplierTimeLevel() < 7)
        {
            level = level + GetScoreMultiplierTimeLevel();
            SetScoreMultiplierTimeLevel(level);
        }
    }


    public void DeductCoinsScoreMultiplier(int _coins)
    {
        if (scoreManager.GetCoins() > 2)
        {
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + _coins);
            missionManagement.CheckMission();

            _coins = (scoreManager.GetCoins() - _coins);

            // Example: level 2 gives a price of 1500. With 1500 coins the balance becomes 0, which
            // passes the >= 0 test, and the level becomes 3.
            if (_coins >= 0 && GetScoreMultiplierTimeLevel() < 7)
            {
                scoreManager.SetCoins(_coins);
                SaveScoreMultiplierLevel(1);
            }
        }
    }

    /// <summary>
    /// Jumbo
    /// </summary>
    void SetScoreJumbopowerLevel(int level)
    {
        // The jumbo power is stored under the Giantcandy key, the same key StoreScript's
        // PowerJumboCount reads.
        PlayerPrefs.SetInt("Giantcandy", level);
    }

    public int GetScoreJumbopowerLevel()
    {
        return PlayerPrefs.GetInt("Giantcandy");
    }

    public void SaveScoreJumbopowerLevel(int level)
    {
        if (level >= 0 && GetScoreJumbopowerLevel() < 7)
        {
            level = level + GetScoreJumbopowerLevel();
            SetScoreJumbopowerLevel(level);
        }
    }

    public void DeductCoinsJumbopower(int _coins)
    {
        if (scoreManager.GetCoins() > 2)
        {
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + _coins);
            missionManagement.CheckMission();

            _coins = (scoreManager.GetCoins() - _coins);

            // Changes to pricing or to the cap of 7 must be repeated in all six Deduct methods.
            if (_coins >= 0 && GetScoreJumbopowerLevel() < 7)
            {
                scoreManager.SetCoins(_coins);
                SaveScoreJumbopowerLevel(1);
            }
        }
    }
}
