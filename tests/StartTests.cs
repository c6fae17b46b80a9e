// The start: the splash, the main menu's first launch, the rate-this-app panel.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashLoadsTheGameAfterFourSecondsAndFlagsTheDailyGift()
        {
            // Waiting 3.9 and then 0.2 more seconds of simulated time brackets the four-second
            // splash delay, and the gift flag is already set before the scene changes.
            var game = new Session(toMainMenu: false).Run("wait 3.9");
            Assert.Equal("Splash", Engine.SceneName);
            Assert.Equal(1, PlayerPrefs.GetInt("GiftAccordingToDate"));
            game.Run("wait 0.2");
            Assert.Equal("JumpingKid", Engine.SceneName);
            Assert.Contains("scene: JumpingKid", game.Lines);
            Assert.True(Session.Find("UI Root/Panel/MainMenu").activeInHierarchy);
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void SplashLeavesTheGiftWhenTheDailyDateIsToday()
        {
            // The session is created without running, so DailyDate is stored before any simulated
            // time passes.
            var game = new Session(toMainMenu: false);
            PlayerPrefs.SetString("DailyDate", DateTime.Now.Date.ToShortDateString());
            game.Run("wait 1");
            Assert.False(PlayerPrefs.HasKey("GiftAccordingToDate"));
        }

        [Fact]
        public void FirstLaunchSeedsTheStoreOnceShowsCandiesAndAds()
        {
            var game = new Session();
            // A first launch seeds 5 keys, 4 special powerups and 5000 coins, and sets the rate
            // dialog flag to 1.
            Assert.Equal(5, PlayerPrefs.GetInt("KeyReamining"));
            Assert.Equal(4, PlayerPrefs.GetInt("SpecialPowerupCount"));
            Assert.Equal(1, PlayerPrefs.GetInt("RateAppDialog"));
            Assert.Equal("5000", Session.Text("UI Root/Panel/MainMenu/TotalCoins"));
            Assert.Contains("ad: interstitial " + GameConstants.ADMOB_INTERSETITIAL_ID, game.Lines);
            Assert.True(AdMob.BannerShown);

            // Changing the stored coins and keys before reloading shows that the first-launch
            // values are written only once, while the interstitial still appears on this second
            // load.
            PlayerPrefs.SetInt("TotalGameCoins", 1200);
            PlayerPrefs.SetInt("KeyReamining", 2);
            var later = game.Since(() => Engine.LoadScene("JumpingKid"));
            Assert.Equal("1200", Session.Text("UI Root/Panel/MainMenu/TotalCoins"));
            Assert.Equal(2, PlayerPrefs.GetInt("KeyReamining"));
            Assert.Contains(later, l => l.StartsWith("ad: interstitial"));

            // Opening settings from the main menu hides the banner.
            game.Run("click Panel SettingButtonClickOnMainMenu");
            Assert.False(AdMob.BannerShown);
        }

        [Fact]
        public void ARestartSkipsTheInterstitial()
        {
            var game = new Session();
            // With GameRestart at 1, loading the game scene shows no interstitial.
            PlayerPrefs.SetInt("GameRestart", 1);
            var lines = game.Since(() => Engine.LoadScene("JumpingKid"));
            Assert.DoesNotContain(lines, l => l.StartsWith("ad: interstitial"));
        }

        [Fact]
        public void RateOpensItsPageAndLaterOnlyCloses()
        {
            // Later hides the panel but leaves RateButtonClick unset and opens no URL.
            var game = new Session().Run("click MainMenu LaterButtonClick");
            Assert.False(Session.Find("UI Root/Panel/MainMenu/RateThisApp").activeSelf);
            Assert.False(PlayerPrefs.HasKey("RateButtonClick"));
            Assert.DoesNotContain(game.Lines, l => l.StartsWith("url:"));

            // The scene is loaded again before the Rate click, so that click is tested on a new
            // load.
            Engine.LoadScene("JumpingKid");
            game.Run("click MainMenu RateThisAppButtonClick");
            Assert.False(Session.Find("UI Root/Panel/MainMenu/RateThisApp").activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("RateButtonClick"));
            // Exactly one https URL line is logged, which comes from the Rate click because Later
            // logged none.
            Assert.Single(game.Lines, l => l.StartsWith("url: https://"));
        }
    }
}
