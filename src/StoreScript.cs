/*
 * Runs the shop screen. It shows each power's upgrade price and progress bar, charges coins for
 * upgrades, mission skips and a special power, grants one-time coins for social likes, and starts
 * in-app purchases through GoogleIAB. OnEnable caches the GameManager components and refills the
 * price labels, coin total and store prices. Unity runs OnEnable before Start on first activation,
 * so purchaseValue is set before Start reads the levels for the sliders. Each upgrade button
 * compares its price label with TotalGameCoins, then either opens the not-enough screen or buys
 * through PurchaseStoreScript and redraws the slider, price and total.
 */
using UnityEngine;

public class StoreScript : MonoBehaviour 
{
    /// <summary>
    /// These labels and the button sprites switch to a liked state after their one-time reward is
    /// paid.
    /// </summary>
    public UILabel FacebookOtherLabel;
    public UILabel TwitterLabel;
    public UILabel FacebookLabel;
    /// <summary>
    /// Performs the mission skips; a separate MissionManageMent lookup in Start serves the special
    /// power's mission check.
    /// </summary>
    public MissionManageMent MissionManageScript;

    public GameObject MainMenuHUD;

    public GameObject ShopHUD;

    public GameObject PurchaseCoinsPanel;

    /// <summary>
    /// Each skip button is hidden once its mission has been paid for.
    /// </summary>
    public GameObject FirstSkipMission;
    public GameObject SecondSkipMission;
    public GameObject ThirdSkipMission;

	public GameObject SpecialPowerPanel;
    public GameObject TutorialHUD;
    public GameObject ArrowPointObject;

    // InApp purchase Price label
    public UILabel[] dynamicCurrencyLabel;

    /// <summary>
    /// One price label per power. The Deduct handlers parse their text as the price, so they must
    /// hold plain digits.
    /// </summary>
    public UILabel BoostScoreLabel;
    public UILabel CoinDoublerScoreLabel;
    public UILabel MagnetScoreLabel;
    public UILabel MultiplyerScoreLabel;
    public UILabel ShieldScoreLabel;
    public UILabel DaddyCandyScoreLabel;

    /// <summary>
    /// Shows the balance; ShowTotalCoins refreshes it, and so do the coin-spending and reward
    /// handlers directly.
    /// </summary>
    public UILabel TotalUserCoins;
    public UILabel ShowMissionCoins;

    public UILabel CurrentMissionLabel;

    /// <summary>
    /// Supplies MainScript, ScoreManagerScript and PurchaseStoreScript, which OnEnable fetches.
    /// </summary>
    public GameObject GameManager;
    public GameObject PurchaseCoinHUD;


    /// <summary>
    /// Level store for all six powers; set in OnEnable and used by every price, slider and Deduct
    /// method.
    /// </summary>
    PurchaseStoreScript purchaseValue;
    ScoreManagerScript scoreScript;

    /// <summary>
    /// Progress bar objects; Start takes the UISlider from each one and caches it in the matching
    /// slider field.
    /// </summary>
    public GameObject _progressbarMagnet;
    public GameObject _progressbarBoost;
    public GameObject _progressbarCoindoubler;
    public GameObject _progressbarMultiplyer;
    public GameObject _progressbarShield;
    public GameObject _progressbarDaddyCandy;

    public GameObject FacebookButton;
	public GameObject FacebookOtherButton;
    public GameObject TwitterButton;

    /// <summary>
    /// Background sprites of the social buttons, found by child name in Start and swapped to the
    /// pressed look once liked.
    /// </summary>
    UISlicedSprite FacebookImage;
	UISlicedSprite FacebookOtherImage;
    UISlicedSprite TwitterImage;

    UISlider sliderMagnet;
    UISlider sliderBoost;
    UISlider sliderCoindoubler;
    UISlider sliderMultiplyer;
    UISlider sliderShield;
    UISlider sliderDaddyCandy;

    /// <summary>
    /// Set in OnEnable; Start and ShowTotalCoins call SetPowersTime on it.
    /// </summary>
    MainScript MainScriptScriptReff;

    private int magnetCount;
    private int shildCount;
    private int dublejumpCount;
    private int coindublerCount;
    private int distancedublerCount;
    private int boostCount;
    private int powerJumboCount;
    /// <summary>
    /// Value picked by GetjamboTime from powerJumboCount.
    /// </summary>
    private int powerJumboCountNew;
    /// <summary>
    /// Found by name in Start; only SpecialPowerupOnClick uses it, for the mission check.
    /// </summary>
    MissionManageMent missionManagement;
    public UILabel TutorialTaglineLabel;
    /// <summary>
    /// Base price step, set to 500 in OnEnable: a power at level n costs n × 500 + 500.
    /// </summary>
    int intialScoreValue;

    /// <summary>
    /// Shown instead of starting a store purchase when CheckInternet reports no connection.
    /// </summary>
    public GameObject NoInternetHUD;
	public GameObject LoadingHUD;
    /// <summary>
    /// Not-enough-coins popup, opened by ShowBuyCoinScreen.
    /// </summary>
    public GameObject notenoughcandy;
    public ShopScript shopScriptReff;
     
    void Awake()
    {

    }

    // Use this for initialization
    void Start () 
    {
        // Found by name, so the scene must hold an object called GameManager that carries a
        // MissionManageMent.
        missionManagement = GameObject.Find("GameManager").GetComponent<MissionManageMent>();
		
        sliderMagnet = _progressbarMagnet.GetComponent<UISlider>();
        sliderBoost = _progressbarBoost.GetComponent<UISlider>();
        sliderCoindoubler = _progressbarCoindoubler.GetComponent<UISlider>();
        sliderMultiplyer = _progressbarMultiplyer.GetComponent<UISlider>();
        sliderShield = _progressbarShield.GetComponent<UISlider>();
        sliderDaddyCandy = _progressbarDaddyCandy.GetComponent<UISlider>();

        // Relies on OnEnable having already set purchaseValue. A stored level of 0 matches no
        // slider case, so those bars keep the value set in the scene.
        MagnetProgressSliderUpdate(purchaseValue.GetMagnetTimeLevel());
        BoostProgressSliderUpdate(purchaseValue.GetBoostTimeLevel());
        CoinDoublerProgressSliderUpdate(purchaseValue.GetCoinDoubleTimeLevel());
        MultiplyerProgressSliderUpdate(purchaseValue.GetScoreMultiplierTimeLevel());
        ShieldProgressSliderUpdate(purchaseValue.GetShieldTimeLevel());
        DaddyCandySliderUpdate(purchaseValue.GetScoreJumbopowerLevel());

        // Each button needs a child named Background that carries a UISlicedSprite.
        FacebookImage = FacebookButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		FacebookOtherImage = FacebookOtherButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        TwitterImage = TwitterButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();

        // MainScriptScriptReff is also set in OnEnable, which has already run by this point.
        MainScriptScriptReff.SetPowersTime();
	}
    /// <summary>
    /// Fills the five store price labels from PlayerPrefs strings under the SKU_ keys. When a key
    /// is absent or holds no text, a fixed dollar text is used instead. Index order is 10k, 25k,
    /// 50k and 100k candies, then ad removal, so the array needs at least five labels.
    /// </summary>
    void UpdateCurrencValues()   
    {
        NGUIDebug.Log("currency" + PlayerPrefs.GetString("SKU_candies_100k"));
        if (PlayerPrefs.GetString("SKU_candies_10k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[0].text = "0.99$";
        }
        else
        {
            dynamicCurrencyLabel[0].text = PlayerPrefs.GetString("SKU_candies_10k");
        }

        if (PlayerPrefs.GetString("SKU_candies_25k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[1].text = "1.99$";
        }
        else
        {
            dynamicCurrencyLabel[1].text = PlayerPrefs.GetString("SKU_candies_25k");
        }

        if (PlayerPrefs.GetString("SKU_candies_50k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[2].text = "3.99$";
        }
        else
        {
            dynamicCurrencyLabel[2].text = PlayerPrefs.GetString("SKU_candies_50k");
        }

        if (PlayerPrefs.GetString("SKU_candies_100k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[3].text = "6.99$";
        }
        else
        {
            dynamicCurrencyLabel[3].text = PlayerPrefs.GetString("SKU_candies_100k");
        }

        // The ad removal falls back to the same text as the largest candy pack.
        if (PlayerPrefs.GetString("SKU_no_adverts", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[4].text = "6.99$";
        }
        else
        {
            dynamicCurrencyLabel[4].text = PlayerPrefs.GetString("SKU_no_adverts");
        }
    }

    void OnEnable()
    {
        // Set on each activation, before the price labels below use it.
        intialScoreValue = 500;
        shopScriptReff = ShopHUD.GetComponent<ShopScript>();
        MainScriptScriptReff = GameManager.GetComponent<MainScript>();
        scoreScript = GameManager.GetComponent<ScoreManagerScript>();
        purchaseValue = GameManager.GetComponent<PurchaseStoreScript>();
        // Runs on every activation, including after ShowBuyCoinScreen or a skip has closed the
        // shop, so the labels match the stored levels and balance each time the shop opens.
        ShowTotalCoins();
        ShowRequiredCoinsForBoost();
        ShowRequiredCoinsForCoindoubler();
        ShowRequiredCoinsForMagnet();
        ShowRequiredCoinsForMultiplyer();
        ShowRequiredCoinsForShield();
        ShowRequiredCoinsForDadyCandy();
        UpdateCurrencValues();
    }
	
	// Update is called once per frame
	void Update () 
    {

    }


    #region ShowLabelOfRequiredCoins
        public void ShowRequiredCoinsForBoost()
        {
            // Price from the level: level 0 gives 500, level 6 gives 3500 and level 7 gives 4000.
            int _val = purchaseValue.GetBoostTimeLevel() * intialScoreValue + intialScoreValue;
            // A value of 4000 or more means level 7 or above; the label then shows 3500.
            if (_val >= 4000)
            {
                BoostScoreLabel.text = "3500";
            }
            else
            {
                BoostScoreLabel.text = _val.ToString();
            }
        }

        /// <summary>
        /// Compares the price shown on the label with TotalGameCoins. Example at level 2: the label
        /// reads 1500. With 1400 coins the not-enough screen opens. With 2000 coins
        /// PurchaseStoreScript charges 1500, the level becomes 3, the bar moves to .43 and the
        /// label changes to 2000.
        /// </summary>
        public void DeductCoinsForBoost()
        {
            if (int.Parse(BoostScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
            {
                ShowBuyCoinScreen();
            }
            else
            {
                // The price is recomputed from the level rather than parsed from the label. The
                // two differ only at level 7 and above, where the label shows 3500.
                purchaseValue.DeductCoinsBoost(purchaseValue.GetBoostTimeLevel() * intialScoreValue + intialScoreValue);
                BoostProgressSliderUpdate(purchaseValue.GetBoostTimeLevel());
                ShowRequiredCoinsForBoost();
            }

            // Runs whether or not the purchase went through.
            ShowTotalCoins();
        }

        /// <summary>
        /// Same price rule and 3500 display cap as the boost label.
        /// </summary>
        public void ShowRequiredCoinsForCoindoubler()
        {
            int _val = purchaseValue.GetCoinDoubleTimeLevel() * intialScoreValue + intialScoreValue;

            if (_val >= 4000)
            {
                CoinDoublerScoreLabel.text = "3500";
            }

            else
            {
                CoinDoublerScoreLabel.text = (purchaseValue.GetCoinDoubleTimeLevel() * intialScoreValue + intialScoreValue).ToString();
            }
        }

        /// <summary>
        /// Follows the DeductCoinsForBoost sequence for the coin doubler.
        /// </summary>
        public void DeductCoinsForCoindoubler()
        {
            if (int.Parse(CoinDoublerScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
            {
                ShowBuyCoinScreen();
            }
            else
            {
                purchaseValue.DeductCoinDoubler(purchaseValue.GetCoinDoubleTimeLevel() * intialScoreValue + intialScoreValue);
                CoinDoublerProgressSliderUpdate(purchaseValue.GetCoinDoubleTimeLevel());
                ShowRequiredCoinsForCoindoubler();
            }

            ShowTotalCoins();
        }
        public void ShowRequiredCoinsForMagnet()
        {
            int _val = purchaseValue.GetMagnetTimeLevel() * intialScoreValue + intialScoreValue;
            if (_val >= 4000)
            {
                MagnetScoreLabel.text = "3500";
            }
            else
            {
                MagnetScoreLabel.text = _val.ToString();
            }
        }

        public void DeductCoinsForMagnet()
        {
            if (int.Parse(MagnetScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
            {
                ShowBuyCoinScreen();
            }
            else
            {
                purchaseValue.DeductCoinsMagnet(purchaseValue.GetMagnetTimeLevel() * intialScoreValue + intialScoreValue);
                MagnetProgressSliderUpdate(purchaseValue.GetMagnetTimeLevel());
                ShowRequiredCoinsForMagnet();
                // Logged only on the affordable branch, after the purchase call returns.
                AddFlurryLog("DeductCoinsForMagnet");
            }

            ShowTotalCoins();
        }

        public void ShowRequiredCoinsForMultiplyer()
        {
            int _val = purchaseValue.GetScoreMultiplierTimeLevel() * intialScoreValue + intialScoreValue;
            if (_val >= 4000)
            {
                MultiplyerScoreLabel.text = "3500";
            }
            else
            {
                MultiplyerScoreLabel.text = _val.ToString();
            }
        }

        /// <summary>
        /// Multiplier upgrade; here the log entry is written before the purchase call.
        /// </summary>
        public void DeductCoinsForMultiplyer()
        {
            if (int.Parse(MultiplyerScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
            {
                ShowBuyCoinScreen();
            }
            else
            {
                AddFlurryLog("DeductCoinsForMultiplyer");
                purchaseValue.DeductCoinsScoreMultiplier(purchaseValue.GetScoreMultiplierTimeLevel() * intialScoreValue + intialScoreValue);
                MultiplyerProgressSliderUpdate(purchaseValue.GetScoreMultiplierTimeLevel());
                ShowRequiredCoinsForMultiplyer();
            }

            ShowTotalCoins();
        }

        public void ShowRequiredCoinsForShield()
        {
            int _val = purchaseValue.GetShieldTimeLevel() * intialScoreValue + intialScoreValue;
            if (_val >= 4000)
            {
                ShieldScoreLabel.text = "3500";
            }
            else
            {
                ShieldScoreLabel.text = _val.ToString();
            }
            
        }

        /// <summary>
        /// Shield upgrade, following the same sequence; its level is stored under the SHIELD key.
        /// </summary>
        public void DeductCoinsForShield()
        {
            if (int.Parse(ShieldScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
            {
                ShowBuyCoinScreen();
            }
            else
            {
                AddFlurryLog("DeductCoinsForShield");
                purchaseValue.DeductCoinsShield(purchaseValue.GetShieldTimeLevel() * intialScoreValue + intialScoreValue);
                ShieldProgressSliderUpdate(purchaseValue.GetShieldTimeLevel());
                ShowRequiredCoinsForShield();
            }

            ShowTotalCoins();
        }

        /// <summary>
        /// Price label for the power stored under the Giantcandy key, using the same rule as the
        /// others.
        /// </summary>
        public void ShowRequiredCoinsForDadyCandy()
        {
            int _val = purchaseValue.GetScoreJumbopowerLevel() * intialScoreValue + intialScoreValue;
            if (_val >= 4000)
            {
                DaddyCandyScoreLabel.text = "3500";
            }
            else
            {
                DaddyCandyScoreLabel.text = _val.ToString();
            }
        }

        /// <summary>
        /// Opens the not-enough popup and hides this store object. Reopening the store reruns
        /// OnEnable, which refreshes every label.
        /// </summary>
        void ShowBuyCoinScreen()
        {
            notenoughcandy.SetActive(true);
            gameObject.SetActive(false);
            Debug.Log("Open coin Buy screen");
        }

        /// <summary>
        /// Buys a Giantcandy level through DeductCoinsJumbopower, then redraws its bar, its price
        /// and the total.
        /// </summary>
        public void DeductCoinsForDadyCandy()
        {
            if (int.Parse(DaddyCandyScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
            {
                ShowBuyCoinScreen();
            }
            else
            {
                AddFlurryLog("DeductCoinsForDadyCandy");
                purchaseValue.DeductCoinsJumbopower(purchaseValue.GetScoreJumbopowerLevel() * intialScoreValue + intialScoreValue);
                DaddyCandySliderUpdate(purchaseValue.GetScoreJumbopowerLevel());
                ShowRequiredCoinsForDadyCandy();
            }

            ShowTotalCoins();
        }
            
        /// <summary>
        /// Reads the balance from ScoreManagerScript and calls SetPowersTime on MainScript on every
        /// refresh. A refresh happens after every upgrade attempt and on each activation.
        /// </summary>
        public void ShowTotalCoins()
        {
            int _val = scoreScript.GetCoins();
            TotalUserCoins.text = _val.ToString();
            MainScriptScriptReff.SetPowersTime();
        }
    #endregion
    #region Special powerup task SpecialPowerupOnClick
        /// <summary>
        /// Charges a flat 1000 coins for one special power. The count is raised, and the SpendCoin
        /// total and mission check are updated, before the balance is reduced; all of this goes
        /// through PlayerPrefs.
        /// </summary>
        void SpecialPowerupOnClick()
        {
            // The balance is read straight from PlayerPrefs; exactly 1000 coins is enough and
            // leaves 0.
            if (PlayerPrefs.GetInt("TotalGameCoins") >= 1000)
            {
                AddFlurryLog("SpecialPowerupOnClick");    
                int _val = PlayerPrefs.GetInt("SpecialPowerupCount") + 1;
                PlayerPrefs.SetInt("SpecialPowerupCount", _val);
                PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + 1000);
                missionManagement.CheckMission();
                // Writes TotalGameCoins directly rather than through ScoreManagerScript; for
                // example, 1200 coins leave 200.
                int _val1 = PlayerPrefs.GetInt("TotalGameCoins") - 1000;
                PlayerPrefs.SetInt("TotalGameCoins", _val1);
                TotalUserCoins.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
             }
            else
            {
                ShowBuyCoinScreen();
            }
        }
    #endregion
    #region Skipped missions task -  SkippedMission_ThreeOnClick, SkippedMission_FirstOnClick, SkippedMission_SecondOnClick
        /// <summary>
        /// Each skip costs a flat 2000 coins. The log entry is written before the balance check, so
        /// it is recorded even when the player cannot pay.
        /// </summary>
        public void SkippedMission_ThreeOnClick()
        {
            AddFlurryLog("SkippedMission_ThreeOnClick");
            if (PlayerPrefs.GetInt("TotalGameCoins") >= 2000)
            {
                // The skip is applied before coins are taken, and the label is set from the
                // computed value rather than re-read.
                MissionManageScript.SkipSubMissionThird();
                int _val = PlayerPrefs.GetInt("TotalGameCoins") - 2000;
                PlayerPrefs.SetInt("TotalGameCoins", _val);
                TotalUserCoins.text = _val.ToString();
                ThirdSkipMission.SetActive(false);
                // The store closes and the main menu returns. repositionNow asks the UIGrid on
                // SpecialPowerPanel to lay out its children again.
                gameObject.SetActive(false);
                MainMenuHUD.SetActive(true);
                SpecialPowerPanel.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                ShowBuyCoinScreen();
            }
        }

        /// <summary>
        /// Same as the third skip, for the first mission slot.
        /// </summary>
        public void SkippedMission_FirstOnClick()
        {
            AddFlurryLog("SkippedMission_FirstOnClick");
            if (PlayerPrefs.GetInt("TotalGameCoins") >= 2000)
            {
                MissionManageScript.SkipSubMissionFirst();
                int _val = PlayerPrefs.GetInt("TotalGameCoins") - 2000;
                PlayerPrefs.SetInt("TotalGameCoins", _val);
                TotalUserCoins.text = _val.ToString();
                FirstSkipMission.SetActive(false);
                gameObject.SetActive(false);
                MainMenuHUD.SetActive(true);
                SpecialPowerPanel.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                ShowBuyCoinScreen();
            }
        }

        /// <summary>
        /// Same as the third skip, for the second mission slot.
        /// </summary>
        public void SkippedMission_SecondOnClick()
        {
            AddFlurryLog("SkippedMission_SecondOnClick");
            if (PlayerPrefs.GetInt("TotalGameCoins") >= 2000)
            {
                MissionManageScript.SkipSubMissionSec();
                int _val = PlayerPrefs.GetInt("TotalGameCoins") - 2000;
                PlayerPrefs.SetInt("TotalGameCoins", _val);
                TotalUserCoins.text = _val.ToString();
                SecondSkipMission.SetActive(false);
                gameObject.SetActive(false);
                MainMenuHUD.SetActive(true);
                SpecialPowerPanel.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                ShowBuyCoinScreen();
            }
        }
    #endregion
    #region Facebook and twitter related functions - FacebookLikeButtonOnClick, FacebookLikeOtherButtonOnClick, twitter_LikeButtonClick
        /// <summary>
        /// Grants 1000 coins once: the FacebookLikeButton flag reads 0 until set, and once set it
        /// blocks every later click.
        /// </summary>
        void FacebookLikeButtonOnClick()
        {
            if (PlayerPrefs.GetInt("FacebookLikeButton") != 1)
            {
                int _val = PlayerPrefs.GetInt("TotalGameCoins") + 1000;
                PlayerPrefs.SetInt("TotalGameCoins", _val);

                AddFlurryLog("FacebookLikeButtonOnClick");

                // The flag is written after the page is opened; the label and sprite then switch
                // to the liked state.
                Application.OpenURL("https://www.facebook.com/examplegamepage");
                PlayerPrefs.SetInt("FacebookLikeButton", 1);

                TotalUserCoins.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
                FacebookLabel.text = "Liked";
                FacebookImage.spriteName = "like-button_Pressed";
            }
        }
        /// <summary>
        /// Same once-only reward, guarded by its own FacebookLikeOtherButton flag, so the two
        /// Facebook buttons pay out separately.
        /// </summary>
        void FacebookLikeOtherButtonOnClick()
        {
            if (PlayerPrefs.GetInt("FacebookLikeOtherButton") != 1)
            {
                int _val = PlayerPrefs.GetInt("TotalGameCoins") + 1000;
                PlayerPrefs.SetInt("TotalGameCoins", _val);

                AddFlurryLog("FacebookLikeOtherButtonOnClick");

                Application.OpenURL("https://www.facebook.com/examplegamepage");
                PlayerPrefs.SetInt("FacebookLikeOtherButton", 1);

                TotalUserCoins.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
                FacebookOtherLabel.text = "Liked";
                FacebookOtherImage.spriteName = "like-button_Pressed";
            }
        }

        /// <summary>
        /// Twitter version with the same 1000-coin reward and a TwitterLikeButton flag; here the
        /// label and sprite change before the new balance is saved.
        /// </summary>
        void twitter_LikeButtonClick()
        {
            if (PlayerPrefs.GetInt("TwitterLikeButton") != 1)
            {
                AddFlurryLog("twitter_LikeButtonClick");

                int _val = PlayerPrefs.GetInt("TotalGameCoins") + 1000;
                TwitterLabel.text = "Liked";
                TwitterImage.spriteName = "like-button_Pressed";
                PlayerPrefs.SetInt("TotalGameCoins", _val);
                Application.OpenURL("https://twitter.com/examplegamepage");

                PlayerPrefs.SetInt("TwitterLikeButton", 1);

                TotalUserCoins.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
            }
        }
    #endregion
    #region Update sliders respectively to the powers -  MagnetProgressSliderUpdate, BoostProgressSliderUpdate, MultiplyerProgressSliderUpdate, CoinDoublerProgressSliderUpdate, ShieldProgressSliderUpdate, DaddyCandySliderUpdate
        /// <summary>
        /// Maps levels 1 to 7 to bar fill, in steps of roughly one seventh from .16 up to 1. Level
        /// 0, or any value outside 1 to 7, leaves the slider as it was.
        /// </summary>
        public void MagnetProgressSliderUpdate(int barLevel)
        { 
            switch (barLevel)
            {
                case 1:
                    sliderMagnet.sliderValue = .16f;
                    break;
                case 2:
                    sliderMagnet.sliderValue = .3f;
                    break;
                case 3:
                    sliderMagnet.sliderValue = .43f;
                    break;
                case 4:
                    sliderMagnet.sliderValue = .57f;
                    break;
                case 5:
                    sliderMagnet.sliderValue = .7f;
                    break;
                case 6:
                    sliderMagnet.sliderValue = .85f;
                    break;
                case 7:
                    sliderMagnet.sliderValue = 1f;
                    break;
            }
        }
        
        /// <summary>
        /// Same table for the boost bar.
        /// </summary>
        public void BoostProgressSliderUpdate(int barLevel)
        { 
            switch (barLevel)
            {
                case 1:
                    sliderBoost.sliderValue = .16f;
                    break;
                case 2:
                    sliderBoost.sliderValue = .3f;
                    break;
                case 3:
                    sliderBoost.sliderValue = .43f;
                    break;
                case 4:
                    sliderBoost.sliderValue = .57f;
                    break;
                case 5:
                    sliderBoost.sliderValue = .7f;
                    break;
                case 6:
                    sliderBoost.sliderValue = .85f;
                    break;
                case 7:
                    sliderBoost.sliderValue = 1f;
                    break;
            }
        }
         
        /// <summary>
        /// Same table for the multiplier bar.
        /// </summary>
        public void MultiplyerProgressSliderUpdate(int barLevel)
        { 
            switch (barLevel)
            {
                case 1:
                    sliderMultiplyer.sliderValue = .16f;
                    break;
                case 2:
                    sliderMultiplyer.sliderValue = .3f;
                    break;
                case 3:
                    sliderMultiplyer.sliderValue = .43f;
                    break;
                case 4:
                    sliderMultiplyer.sliderValue = .57f;
                    break;
                case 5:
                    sliderMultiplyer.sliderValue = .7f;
                    break;
                case 6:
                    sliderMultiplyer.sliderValue = .85f;
                    break;
                case 7:
                    sliderMultiplyer.sliderValue = 1f;
                    break;
            }
        }

        /// <summary>
        /// Same table for the coin doubler bar.
        /// </summary>
        public void CoinDoublerProgressSliderUpdate(int barLevel)
        { 
            switch (barLevel)
            {
                case 1:
                    sliderCoindoubler.sliderValue = .16f;
                    break;
                case 2:
                    sliderCoindoubler.sliderValue = .3f;
                    break;
                case 3:
                    sliderCoindoubler.sliderValue = .43f;
                    break;
                case 4:
                    sliderCoindoubler.sliderValue = .57f;
                    break;
                case 5:
                    sliderCoindoubler.sliderValue = .7f;
                    break;
                case 6:
                    sliderCoindoubler.sliderValue = .85f;
                    break;
                case 7:
                    sliderCoindoubler.sliderValue = 1f;
                    break;
            }
        }

        /// <summary>
        /// Same table for the shield bar.
        /// </summary>
        public void ShieldProgressSliderUpdate(int barLevel)
        { 
            switch (barLevel)
            {
                case 1:
                    sliderShield.sliderValue = .16f;
                    break;
                case 2:
                    sliderShield.sliderValue = .3f;
                    break;
                case 3:
                    sliderShield.sliderValue = .43f;
                    break;
                case 4:
                    sliderShield.sliderValue = .57f;
                    break;
                case 5:
                    sliderShield.sliderValue = .7f;
                    break;
                case 6:
                    sliderShield.sliderValue = .85f;
                    break;
                case 7:
                    sliderShield.sliderValue = 1f;
                    break;
            }
        }

        /// <summary>
        /// Same table for the Giantcandy bar. A change to the level cap needs a matching case here
        /// and in the five other tables.
        /// </summary>
        public void DaddyCandySliderUpdate(int barLevel)
        {
            switch (barLevel)
            {
                case 1:
                    sliderDaddyCandy.sliderValue = .16f;
                    break;
                case 2:
                    sliderDaddyCandy.sliderValue = .3f;
                    break;
                case 3:
                    sliderDaddyCandy.sliderValue = .43f;
                    break;
                case 4:
                    sliderDaddyCandy.sliderValue = .57f;
                    break;
                case 5:
                    sliderDaddyCandy.sliderValue = .7f;
                    break;
                case 6:
                    sliderDaddyCandy.sliderValue = .85f;
                    break;
                case 7:
                    sliderDaddyCandy.sliderValue = 1f;
                    break;
            }
        }
    #endregion
    #region Time give to many times the jamlo pickup candy by player purchase  - GetjamboTime
        /// <summary>
        /// Picks a value for powerJumboCount from 1 to 7, doubling from 30 at level 1 to 1920 at
        /// level 7; for example, level 3 gives 120. Any other count leaves powerJumboCountNew
        /// unchanged.
        /// </summary>
        public void GetjamboTime()
        {
            switch (powerJumboCount)
            {
                case 1:
                    powerJumboCountNew = 30;
                    break;
                case 2:
                    powerJumboCountNew = 60;
                    break;
                case 3:
                    powerJumboCountNew = 120;
                    break;
                case 4:
                    powerJumboCountNew = 240;
                    break;
                case 5:
                    powerJumboCountNew = 480;
                    break;
                case 6:
                    powerJumboCountNew = 960;
                    break;
                case 7:
                    powerJumboCountNew = 1920;
                    break;
            }
        }
    #endregion
    #region Getter - many variable as count of power count - PowerCountMagnet, PowerCountShild, PowerCountBoost, PowerCountCoinDubler,  PowerCountDistanceDubler, PowerJumboCount 
        /// <summary>
        /// Read-only views of the same PlayerPrefs keys the PurchaseStoreScript getters use; each
        /// returns 0 until its power is first bought.
        /// </summary>
        public int PowerCountMagnet
        {
            get 
            {
                return PlayerPrefs.GetInt("MAGNET");
            }
        }
        
        public int PowerCountShild
        {
            get 
            {
                return PlayerPrefs.GetInt("SHIELD");
            }
        }
        
        public int PowerCountBoost
        {
            get 
            {
                return PlayerPrefs.GetInt("Boost");
            }
        }
        
        public int PowerCountCoinDubler
        {
            get 
            {
                return PlayerPrefs.GetInt("CoinDoubler");
            }
        }
        
        /// <summary>
        /// Reads the MULTIPLIER key, which holds the multiplier power's level.
        /// </summary>
        public int PowerCountDistanceDubler
        {
            get 
            {
                return PlayerPrefs.GetInt("MULTIPLIER");
            }
        }

        /// <summary>
        /// Reads the Giantcandy key used by the jumbo power methods.
        /// </summary>
        public int PowerJumboCount
        {
            get 
            {
                return PlayerPrefs.GetInt("Giantcandy");
            }
        }
    #endregion
    #region Selling inApp Purchase related functions -  removeAds_BuyButtonOnClick,  stackofcandies_BuyButtonClick, bunchofcandies_BuyButtonClick, heapofcandies_BuyButtonClick, plethoraofcandies_BuyButtonClick
        /// <summary>
        /// Starts a GoogleIAB purchase of the no_adverts product only when CheckInternet passes;
        /// the outcome is not handled here.
        /// </summary>
        void removeAds_BuyButtonOnClick()
        {
            if (CheckInternet())
            {
                AddFlurryLog("removeAds_BuyButtonOnClick");
                GoogleIAB.purchaseProduct("no_adverts");
                // Sets ClickManager's loading HUD flag once the request has been made.
                ClickManager.IsLoadingHudActive = true;
            }
            else
            {
                NoInternetHUD.SetActive(true);
            }

        }
    
        /// <summary>
        /// Same check for the candies_10k product, and this one also sets the loading HUD flag.
        /// </summary>
        void stackofcandies_BuyButtonOnClick()
        {
            if (CheckInternet())
            {
                AddFlurryLog("stackofcandies_BuyButtonOnClick");
                GoogleIAB.purchaseProduct("candies_10k");
                 ClickManager.IsLoadingHudActive = true;
            }
            else
            {
                NoInternetHUD.SetActive(true);
            }
        }
    
        /// <summary>
        /// The 25k, 50k and 100k handlers follow the same online check and purchase call, each with
        /// its own product id.
        /// </summary>
        void bunchofcandies_BuyButtonClick()
        {
            if (CheckInternet())
            {
                AddFlurryLog("bunchofcandies_BuyButtonClick");
                GoogleIAB.purchaseProduct("candies_25k");
            }
            else
            {
                NoInternetHUD.SetActive(true);
            }
        }
    
        void heapofcandies_BuyButtonClick()
        {
            if (CheckInternet())
            {
                AddFlurryLog("heapofcandies_BuyButtonClick");
                GoogleIAB.purchaseProduct("candies_50k");
            }
            else
            {
                NoInternetHUD.SetActive(true);
            }
        }
    
        void plethoraofcandies_BuyButtonClick()
        {
            if (CheckInternet())
            {
                AddFlurryLog("plethoraofcandies_BuyButtonClick");
                GoogleIAB.purchaseProduct("candies_100k");
            }
            else
            {
                NoInternetHUD.SetActive(true);
            }
        }
    #endregion

        #region Tutorial related Popup functions -  DeactiveTutorialHUD
        void DeactiveTutorialHUD()
        {
        }
        #endregion   

    #region AddFlurryLog
    /// <summary>
    /// Forwards log entries only when InappPurchaseManager.manager exists; otherwise logging is
    /// skipped without error.
    /// </summary>
    public void AddFlurryLog(string log)
    {
        if (InappPurchaseManager.manager)
        {
            InappPurchaseManager.manager.AddFlurryLog(log);
        }
    }
    #endregion

    /// <summary>
    /// Returns true only for carrier data or local network reachability; NotReachable returns
    /// false.
    /// </summary>
    public bool CheckInternet()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        return false;
    }
}
