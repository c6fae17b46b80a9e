// Missions, skips, upgrades, the special power, the candy popups, like buttons and in-app purchases.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
    /// <summary>
    /// Drives the game through scripted sessions and checks the candy balance, spend counter and
    /// mission flags in PlayerPrefs, together with the panels and labels that show them. Helpers
    /// give each session a callback that seeds PlayerPrefs, then either start a run from the main
    /// menu or open the shop. The tests then click buttons by handler name, tap to jump and advance
    /// time with waits and frames before asserting. The unpaid-buy test leaves GoogleIAB.answerPaid
    /// unset, while the paid ones set it before clicking.
    /// </summary>
    public class EconomyTests
    {
        /// <summary>
        /// Marks the tutorial key done, then runs the caller's prepare step after it so that step
        /// can add or override keys; Play is clicked, one second passes, and collisions between
        /// layers 8 and 9 are ignored from then on.
        /// </summary>
        static Session Run(Action prepare = null)
        {
            var game = new Session(true, () => { PlayerPrefs.SetInt("TutorailCompleted", 1); if (prepare != null) prepare(); });
            game.Run("click Panel PlayButtonClickOnMainMenu", "wait 1");
            Physics.IgnoreLayerCollision(8, 9, true);
            return game;
        }

        /// <summary>
        /// Spaces the taps 0.4 seconds apart, so count taps give count jumps toward a jump
        /// sub-mission.
        /// </summary>
        static void Jumps(Session game, int count)
        {
            for (int i = 0; i < count; i++) game.Run("tap", "wait 0.4");
        }

        /// <summary>
        /// Seeds ProvideInstailKey and a balance of candies, opens the shop from the main menu and
        /// runs one frame before handing the session back.
        /// </summary>
        static Session Shop(int candies)
        {
            var game = new Session(true, () => { PlayerPrefs.SetInt("ProvideInstailKey", 1); PlayerPrefs.SetInt("TotalGameCoins", candies); });
            return game.Run("click Panel ShopButtonClickOnMainMenu", "frames 1");
        }

        [Fact]
        public void TheMissionsSubMissionsShowWithTheirProgressAndAFinishedOneIsAnnounced()
        {
            var game = Run();
            Assert.Equal("Collect 100 Candies", Session.Text(Ui + "MainMenu/Missions/FirstSubMission/Mission"));
            Assert.Equal("10 Jumps", Session.Text(Ui + "MainMenu/Missions/SecondSubMission/Mission"));
            Assert.Equal("Kill 3 Spiders", Session.Text(Ui + "MainMenu/Missions/ThirdSubMission/Mission"));
            // Two of the ten jumps leave 8, which the pause panel shows as colored text after the
            // goal.
            Jumps(game, 2);
            Assert.Equal("10 Jumps. [b1d968]8 Left[-]", Session.Text(Ui + "Pause/SecondSubMission/Mission"));
            Jumps(game, 8);
            // The tenth jump finishes the second sub-mission: its flag and the count of finished
            // sub-missions both become 1.
            Assert.Equal(1, PlayerPrefs.GetInt("SecSubMission"));
            Assert.Equal(1, PlayerPrefs.GetInt("SubMissionCount"));
            var token = Session.Find(Ui + "Notifications/SecondToken");
            Assert.True(token.activeSelf);
            Assert.Equal("10 Jumps", Session.Text(Ui + "Notifications/SecondToken/Label"));
            Assert.Equal("TokenNotificationCompleted", Session.Get<UISprite>(Ui + "Notifications/SecondToken/Sprite").spriteName);
            // The token slides: after 0.2 seconds its y is about 576.18, after 2.2 seconds about
            // 706.79, both compared to one decimal place, and by 3.2 seconds it is hidden.
            game.Run("wait 0.2");
            Assert.Equal(576.1823f, token.transform.localPosition.y, 1);
            game.Run("wait 2");
            Assert.Equal(706.7902f, token.transform.localPosition.y, 1);
            game.Run("wait 1");
            Assert.False(token.activeSelf);
        }

        [Fact]
        public void AllThreeGiveTheRewardTheNextMultiplierAndTheNextMission()
        {
            // With the first and third sub-missions already done, the ten jumps finish the last
            // one and with it the whole first mission.
            var game = Run(() =>
            {
                PlayerPrefs.SetInt("FirstSubMission", 1);
                PlayerPrefs.SetInt("ThirdSubMission", 1);
                PlayerPrefs.SetInt("SubMissionCount", 2);
            });
            Jumps(game, 10);
            // Completing mission index 0 leaves 5500 candies, raises the multiplier to 2, moves
            // MissionJum to 1 and clears SecSubMission for the next mission's goals.
            Assert.Equal(5500, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(2, PlayerPrefs.GetInt("ScoreMultiPlyer"));
            Assert.Equal(1, PlayerPrefs.GetInt("MissionJum"));
            Assert.Equal(0, PlayerPrefs.GetInt("SecSubMission"));
            Assert.Equal("Mission 1 is completed", Session.Text(Ui + "Notifications/MissionToken/Label"));
            Assert.Equal("Collect 200 Candies", Session.Text(Ui + "MainMenu/Missions/FirstSubMission/Mission"));
            Assert.Equal("Pass 3 single Snakes", Session.Text(Ui + "MainMenu/Missions/SecondSubMission/Mission"));
            // 5.2 seconds later the same token switches from the completed notice to the start of
            // the next mission, with the normal sprite.
            game.Run("wait 5.2");
            Assert.Equal("Mission 2 is started", Session.Text(Ui + "Notifications/MissionToken/Label"));
            Assert.Equal("TokenNotificationNormal", Session.Get<UISprite>(Ui + "Notifications/MissionToken/Sprite").spriteName);
        }

        [Fact]
        public void TheTenthMissionEndsThemAll()
        {
            // MissionJum 9 is the tenth mission; with the first two sub-missions done, only the
            // crab kill is left.
            var game = Run(() =>
            {
                PlayerPrefs.SetInt("MissionJum", 9);
                PlayerPrefs.SetInt("FirstSubMission", 1);
                PlayerPrefs.SetInt("SecSubMission", 1);
            });
            Assert.Equal("Kill 15 Crab", Session.Text(Ui + "MainMenu/Missions/ThirdSubMission/Mission"));
            // The kill count is set directly and CheckMission called by hand instead of playing
            // until fifteen crabs are killed.
            Ninja.KillCrabCount = 15;
            Session.Get<MissionManageMent>("GameManager").CheckMission();
            // After the last mission AllMissionCompleted is set and the multiplier reaches 11,
            // while MissionJum stays at 9 since no mission follows.
            Assert.Equal(1, PlayerPrefs.GetInt("AllMissionCompleted"));
            Assert.Equal(11, PlayerPrefs.GetInt("ScoreMultiPlyer"));
            Assert.Equal(9, PlayerPrefs.GetInt("MissionJum"));
        }

        [Theory]
        [InlineData("SkippedMission_FirstOnClick", "FirstSubMission", "SkipFirst")]
        [InlineData("SkippedMission_SecondOnClick", "SecSubMission", "SkipSecond")]
        [InlineData("SkippedMission_ThreeOnClick", "ThirdSubMission", "SkipThird")]
        public void ASkipCostsTwoThousandCandies(string skip, string key, string button)
        {
            // From 5000 candies a skip on the Extra tab leaves 3000 and records 2000 as spent.
            var game = Shop(5000).Run("click Shop ExtraButtonClickOnStoreShop", "click Shop " + skip);
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Equal(3000, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(2000, PlayerPrefs.GetInt("SpendCoin"));
            // The used skip button is hidden and the shop gives way to the main menu.
            Assert.False(Session.Find(Ui + "Shop/StoreGrid/ExtraShop/" + button).activeSelf);
            Assert.False(Shown("Shop"));
            Assert.True(Shown("MainMenu"));
        }

        [Theory]
        [InlineData("DeductCoinsForBoost", "Boost", "Boost")]
        [InlineData("DeductCoinsForCoindoubler", "CoinDoubler", "CoinDoubler")]
        [InlineData("DeductCoinsForMagnet", "Magnet", "MAGNET")]
        [InlineData("DeductCoinsForMultiplyer", "Multiplyer", "MULTIPLIER")]
        [InlineData("DeductCoinsForShield", "Shield", "SHIELD")]
        [InlineData("DeductCoinsForDadyCandy", "DaddyCandy", "Giantcandy")]
        public void AnUpgradeCostsFiveHundredALevelUpToSeven(string buy, string row, string key)
        {
            var game = Shop(20000);
            var path = Ui + "Shop/StoreGrid/BoostShop/" + row + "/";
            // The cost label is 500 times the next level: 500 before the first buy, 1000 after it.
            Assert.Equal("500", Session.Text(path + "Cost"));
            game.Run("click Shop " + buy);
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Equal(19500, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(500, PlayerPrefs.GetInt("SpendCoin"));
            // One level of seven fills the bar to .16, and exactly one of the five power timers
            // becomes 10.5 seconds; the giant candy row has no timer among the five, so for it
            // none does.
            Assert.Equal(.16f, Session.Get<UISlider>(path + "Progress").sliderValue);
            Assert.Equal("1000", Session.Text(path + "Cost"));
            Assert.Equal("19500", Session.Text(Ui + "Shop/TotalCandies"));
            var times = new[] { Main.powerTimeBoost, Main.powerTimeCoindubler, Main.powerTimeMag, Main.powerTimeMultiplyer, Main.powerTimeShild };
            Assert.Equal(key == "Giantcandy" ? 0 : 1, times.Count(t => t == 10.5f));
            // Levels 2 to 6 cost 1000 to 3000, so after six levels 10500 is spent and 9500 remain;
            // the seventh is priced at 3500.
            for (int level = 2; level <= 6; level++) game.Run("click Shop " + buy);
            Assert.Equal(6, PlayerPrefs.GetInt(key));
            Assert.Equal("3500", Session.Text(path + "Cost"));
            Assert.Equal(20000 - 500 * (1 + 2 + 3 + 4 + 5 + 6), PlayerPrefs.GetInt("TotalGameCoins"));
            // Level 7 is the top: the bar is full, the cost label keeps 3500, and a further click
            // changes neither the level nor the balance.
            game.Run("click Shop " + buy);
            Assert.Equal(7, PlayerPrefs.GetInt(key));
            Assert.Equal(1f, Session.Get<UISlider>(path + "Progress").sliderValue);
            Assert.Equal("3500", Session.Text(path + "Cost"));
            int left = PlayerPrefs.GetInt("TotalGameCoins");
            game.Run("click Shop " + buy);
            Assert.Equal(7, PlayerPrefs.GetInt(key));
            Assert.Equal(left, PlayerPrefs.GetInt("TotalGameCoins"));
        }

        [Theory]
        [InlineData("SkippedMission_FirstOnClick", 1999, "FirstSubMission")]
        [InlineData("DeductCoinsForMagnet", 400, "MAGNET")]
        public void ASkipOrUpgradeWithTooFewCandiesOpensTheNotEnoughPanel(string buy, int candies, string key)
        {
            // Both balances are below the price, 2000 for a skip and 500 for a first upgrade
            // level, so nothing is bought, the balance is unchanged and the shop gives way to the
            // not-enough panel.
            Shop(candies).Run("click Shop " + buy);
            Assert.Equal(0, PlayerPrefs.GetInt(key));
            Assert.Equal(candies, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.True(Shown("NotEnoughCandies"));
            Assert.False(Shown("Shop"));
        }

        [Fact]
        public void ASpecialPowerCostsAThousandCandies()
        {
            // 1500 buys one power for 1000; the 500 left is too little for a second, which opens
            // the not-enough panel and keeps the count at 1.
            var game = Shop(1500).Run("click Shop SpecialPowerupOnClick");
            Assert.Equal(1, PlayerPrefs.GetInt("SpecialPowerupCount"));
            Assert.Equal(500, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(1000, PlayerPrefs.GetInt("SpendCoin"));
            Assert.Equal("500", Session.Text(Ui + "Shop/TotalCandies"));
            game.Run("click Shop SpecialPowerupOnClick");
            Assert.Equal(1, PlayerPrefs.GetInt("SpecialPowerupCount"));
            Assert.True(Shown("NotEnoughCandies"));
        }

        [Fact]
        public void TheNotEnoughPanelsCancelReopensWhereTheBuyerCameFrom()
        {
            // Cancel has one handler per origin: the shop's cancel reopens the shop, and after
            // selecting the character from the gang with no candies, the gang's cancel reopens
            // OurGang/Gang.
            var game = Shop(0).Run("click Shop SpecialPowerupOnClick", "click NotEnoughCandies OnCancelButtonPressed");
            Assert.True(Shown("Shop"));
            Assert.False(Shown("NotEnoughCandies"));
            game.Run("click Shop HomeButtonClickOnStoreShop", "click Panel OurGangButtonClickOnMainMenu", "frames 1", "click Gang SelectOozieCharacter");
            Assert.True(Shown("NotEnoughCandies"));
            game.Run("click NotEnoughCandies OnCancelButtonPressedGang");
            Assert.True(Shown("OurGang/Gang"));
        }

        [Fact]
        public void TheNotEnoughPanelsBuyOpensTheStorePage()
        {
            // Buy shows the shop's BoostShop page, except while the BuyKeys object is active, when
            // it shows StoreShop instead.
            var game = Shop(0).Run("click Shop SpecialPowerupOnClick", "click NotEnoughCandies OnBuyButtonPressed");
            Assert.True(Shown("Shop"));
            Assert.True(Shown("Shop/StoreGrid/BoostShop"));
            Session.Find(Ui + "BuyKeys").SetActive(true);
            game.Run("click Shop SpecialPowerupOnClick", "click NotEnoughCandies OnBuyButtonPressed");
            Assert.False(Shown("Shop/StoreGrid/BoostShop"));
            Assert.True(Shown("Shop/StoreGrid/StoreShop"));
        }

        [Fact]
        public void BuyFromTheGangsNotEnoughPanelClosesTheGangAndOpensTheStorePage()
        {
            // Here the character selection also opens the not-enough panel, and Buy closes the
            // gang and opens the store page.
            var game = new Session().Run("click Panel OurGangButtonClickOnMainMenu", "frames 1", "click Gang SelectOozieCharacter", "click NotEnoughCandies OnBuyButtonPressed");
            Assert.False(Shown("OurGang"));
            Assert.False(Shown("Shop/StoreGrid/BoostShop"));
            Assert.True(Shown("Shop/StoreGrid/StoreShop"));
        }

        [Fact]
        public void ThePurchasePopupsSelectHidesItsPanelAndOpensTheStoreTab()
        {
            var game = new Session().Run("click Panel OurGangButtonClickOnMainMenu", "frames 1");
            // GetDeactiveHUD is given the gang panel, which Select then hides along with the popup
            // itself before the shop opens on its Store tab.
            Session.Get<PurchaseCoinsPanelScript>(Ui + "PurchaseCoins").GetDeactiveHUD(Session.Find(Ui + "OurGang"));
            Session.Find(Ui + "PurchaseCoins").SetActive(true);
            game.Run("frames 1", "click PurchaseCoins SelectButtonOnClick");
            Assert.False(Shown("PurchaseCoins"));
            Assert.False(Shown("OurGang"));
            Assert.True(Shown("Shop"));
            Assert.Equal("Store", Session.Text(Ui + "Shop/TopText"));
            Assert.True(Shown("Shop/StoreGrid/StoreShop"));
        }

        [Theory]
        [InlineData("FacebookLikeButtonOnClick", "FacebookLikeButton")]
        [InlineData("FacebookLikeOtherButtonOnClick", "FacebookLikeOtherButton")]
        [InlineData("twitter_LikeButtonClick", "TwitterLikeButton")]
        public void ALikeGivesAThousandCandiesOnce(string like, string key)
        {
            // The key FacebookLikeOtherButton belongs to the object FacebookOtherLikeButton; the
            // other two use the same name for key and object.
            var button = key == "FacebookLikeOtherButton" ? "FacebookOtherLikeButton" : key;
            var path = Ui + "Shop/StoreGrid/GetCandiesShop/" + button + "/";
            var game = Shop(5000).Run("click Shop GetCandiesButtonClickOnStoreShop", "click Shop " + like);
            // The first like adds 1000 to 5000, stores the key, opens one https link and marks the
            // button Liked; a second click adds nothing.
            Assert.Equal(6000, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Single(game.Lines, l => l.StartsWith("url: https://"));
            Assert.Equal("Liked", Session.Text(path + "Label"));
            Assert.Equal("like-button_Pressed", Session.Get<UISlicedSprite>(path + "Background").spriteName);
            game.Run("click Shop " + like);
            Assert.Equal(6000, PlayerPrefs.GetInt("TotalGameCoins"));

            // Reloading the scene and reopening the page shows Liked again, so the marking comes
            // from the stored key and not from the old panel.
            Engine.LoadScene("JumpingKid");
            game.Run("click Panel ShopButtonClickOnMainMenu", "frames 1", "click Shop GetCandiesButtonClickOnStoreShop");
            Assert.Equal("Liked", Session.Text(path + "Label"));
            Assert.Equal("like-button_Pressed", Session.Get<UISlicedSprite>(path + "Background").spriteName);
        }

        [Fact]
        public void PricesShowTheirDefaultsWhileNoneIsStored()
        {
            // With no stored prices the five store labels show defaults, the last two both 6.99$.
            var game = Shop(0).Run("click Shop StoreButtonClickOnStoreShop");
            var prices = Enumerable.Range(0, 5).Select(i => Session.Text(Ui + "Shop/StoreGrid/StoreShop/Price" + i)).ToArray();
            Assert.Equal(new[] { "0.99$", "1.99$", "3.99$", "6.99$", "6.99$" }, prices);
        }

        [Fact]
        public void ABuyIsAnsweredUnpaidTheLoadingEndsAndTheCandiesStay()
        {
            // The loading HUD flag is up as soon as Buy is clicked; one frame later the unpaid
            // answer arrives as an alert and clears the flag, and only on the following frame is
            // the Loading panel hidden.
            var game = Shop(100).Run("click Shop stackofcandies_BuyButtonOnClick");
            Assert.True(ClickManager.IsLoadingHudActive);
            game.Run("frames 1");
            Assert.Contains(game.Lines, l => l.StartsWith("alert: Purchase failed | The purchase of candies_10k was not paid"));
            Assert.False(ClickManager.IsLoadingHudActive);
            game.Run("frames 1");
            Assert.False(Shown("Loading"));
            Assert.Equal(100, PlayerPrefs.GetInt("TotalGameCoins"));
        }

        [Fact]
        public void WithoutInternetABuyOpensTheNoInternetPanel()
        {
            // With the network off the buy opens NoInternet, and no store alert is printed.
            var game = Shop(100).Run("network off", "click Shop plethoraofcandies_BuyButtonClick");
            Assert.True(Shown("NoInternet"));
            Assert.DoesNotContain(game.Lines, l => l.StartsWith("alert:"));
        }

        [Theory]
        [InlineData("stackofcandies_BuyButtonOnClick", 10000)]
        [InlineData("bunchofcandies_BuyButtonClick", 25000)]
        [InlineData("heapofcandies_BuyButtonClick", 50000)]
        [InlineData("plethoraofcandies_BuyButtonClick", 100000)]
        public void APaidPackAddsItsCandies(string buy, int candies)
        {
            var game = Shop(100);
            // Set after the shop opens and before the click, so this buy is answered as paid.
            GoogleIAB.answerPaid = true;
            game.Run("click Shop " + buy, "frames 1");
            Assert.Equal(100 + candies, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.DoesNotContain(game.Lines, l => l.StartsWith("alert:"));
        }

        [Fact]
        public void PaidRemoveAdsStopsInterstitialsAndBanners()
        {
            var game = Shop(100);
            GoogleIAB.answerPaid = true;
            game.Run("click Shop removeAds_BuyButtonOnClick", "frames 1");
            Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.KEY_ISREMOVEADSPURCHASED));
            Assert.False(ClickManager.IsLoadingHudActive);
            // Since collects only the lines printed while escape is pressed and a frame runs; with
            // ads removed none of them is an interstitial or AdMob banner line, and no banner is
            // showing.
            var lines = game.Since(() => game.Run("key escape", "frames 1"));
            Assert.DoesNotContain(lines, l => l.StartsWith("ad: interstitial") || l.StartsWith("ad: banner ADMOB"));
            Assert.False(AdMob.BannerShown);
        }
    }
}
