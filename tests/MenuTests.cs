// The main menu's panels: quit prompt, settings, language, missions, high score, shop tabs, characters.
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
    /// <summary>
    /// Exercises the main menu and the panels reached from it by clicking panel methods through a
    /// fresh Session in each test, then checks which panels are shown, the texts and sprites of
    /// their buttons, and the PlayerPrefs they write. Some actions reload the JumpingKid scene
    /// instead of switching panels. Those are told apart by looking for "scene: JumpingKid" among
    /// the lines that game.Since captures while the action runs. Prefs written after the Session is
    /// created but before a panel opens are the ones that panel reads when it opens.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void EscapeAsksToQuitAndOnlyYesEndsTheSessionAndQuits()
        {
            // Escape opens the quit alert; answering No leaves the analytics session open and
            // keeps the main menu in place.
            var game = new Session().Run("key escape");
            Assert.Contains("alert: Jungle Jumping Kid | Do you want to quit the game? | Yes / No", game.Lines);
            game.Run("alert No");
            Assert.False(Engine.QuitRequested);
            Assert.True(FlurryAgent.SessionOpen);
            Assert.True(Shown("MainMenu"));
            // Only Yes closes the analytics session and requests the quit, and the quit is the
            // last thing logged.
            game.Run("key escape", "alert Yes");
            Assert.False(FlurryAgent.SessionOpen);
            Assert.True(Engine.QuitRequested);
            Assert.Equal("quit", game.Lines.Last());
        }

        /// <summary>
        /// Settings, missions and the shop each hide the main menu when opened, and their Home
        /// button brings it back.
        /// </summary>
        [Theory]
        [InlineData("SettingButtonClickOnMainMenu", "Settings", "HomeButtonClickOnSettingMenu")]
        [InlineData("MissionButtonClickOnMainMenu", "MissionPanel", "HomeButtonClickOnMissionMenu")]
        [InlineData("ShopButtonClickOnMainMenu", "Shop", "HomeButtonClickOnStoreShop")]
        public void MainMenuButtonsOpenPanelsWhoseHomeLeadsBack(string open, string panel, string home)
        {
            var game = new Session().Run("click Panel " + open);
            Assert.True(Shown(panel));
            Assert.False(Shown("MainMenu"));
            game.Run("click " + panel + " " + home);
            Assert.False(Shown(panel));
            Assert.True(Shown("MainMenu"));
        }

        /// <summary>
        /// Store buttons on three different panels all lead to the shop, and escape from the shop
        /// reloads the scene rather than returning to the panel it came from.
        /// </summary>
        [Theory]
        [InlineData("SettingButtonClickOnMainMenu", "Settings StoreButtonClickOnSettingMenu")]
        [InlineData("MissionButtonClickOnMainMenu", "MissionPanel StoreButtonClickOnMissionMenu")]
        [InlineData("HighScoreButtonClickOnMainMenu", "HighScorePanel StoreButtonClickOnHighScoreMenu")]
        public void StoreButtonsOpenTheShopAndEscapeReloads(string open, string store)
        {
            var game = new Session().Run("click Panel " + open, "click " + store);
            Assert.True(Shown("Shop"));
            // Since returns only the lines logged during the given action, so an earlier reload
            // cannot satisfy the check.
            var lines = game.Since(() => game.Run("key escape"));
            Assert.Contains("scene: JumpingKid", lines);
            Assert.True(Shown("MainMenu"));
        }

        [Fact]
        public void HomeOnTheHighScoreAndCharacterPanelsReloads()
        {
            // Unlike settings, missions and the shop, the high score and character panels reload
            // the scene when their Home button is pressed.
            var game = new Session().Run("click Panel HighScoreButtonClickOnMainMenu");
            Assert.Contains("scene: JumpingKid", game.Since(() => game.Run("click HighScorePanel HomeButtonClickOnHighScoreMenu")));
            game.Run("click Panel OurGangButtonClickOnMainMenu");
            Assert.Contains("scene: JumpingKid", game.Since(() => game.Run("click Gang HomeButton")));
        }

        [Fact]
        public void SoundOffMutesEverySourceStopsTheMusicAndHoldsAfterAReload()
        {
            // Turning sound off updates the button's label and sprite, stores "off" in
            // setting_sound, mutes every AudioSource in the scene and stops the camera's music.
            var game = new Session().Run("click Panel SettingButtonClickOnMainMenu", "click Settings SoundButton");
            Assert.Equal("Sound Off", Session.Text(Ui + "Settings/SoundButton/Label"));
            Assert.Equal("sound_off", Session.Get<UISlicedSprite>(Ui + "Settings/SoundButton/Background").spriteName);
            Assert.Equal("off", PlayerPrefs.GetString("setting_sound"));
            Assert.All(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), a => Assert.True(a.mute));
            Assert.False(Session.Get<AudioSource>("Main Camera").isPlaying);

            // Escape reloads the scene; one frame later the new scene's sources are muted and the
            // music is silent again, so the setting comes from the pref and not from the earlier
            // objects.
            game.Run("key escape", "frames 1");
            Assert.All(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), a => Assert.True(a.mute));
            Assert.False(Session.Get<AudioSource>("Main Camera").isPlaying);

            // The same button toggles back: the label reads Sound On, every source is unmuted and
            // the music plays.
            game.Run("click Panel SettingButtonClickOnMainMenu", "click Settings SoundButton");
            Assert.Equal("Sound On", Session.Text(Ui + "Settings/SoundButton/Label"));
            Assert.All(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), a => Assert.False(a.mute));
            Assert.True(Session.Get<AudioSource>("Main Camera").isPlaying);
        }

        [Fact]
        public void VibrationTogglesItsSettingAndOffKeepsTheDeviceStillWhenTheKidDies()
        {
            // Vibration is stored in the vibrate pref as "off" or "on", and the button's label and
            // sprite follow it.
            var game = new Session().Run("click Panel SettingButtonClickOnMainMenu", "click Settings VibrateButton");
            Assert.Equal("off", PlayerPrefs.GetString("vibrate"));
            Assert.Equal("Vibration Off", Session.Text(Ui + "Settings/VibrateButton/Label"));
            Assert.Equal("vibration_Off", Session.Get<UISlicedSprite>(Ui + "Settings/VibrateButton/Background").spriteName);
            // The first tutorial torch stands on the kid's wall: without a tap the kid dies on it.
            game.Run("click Settings HomeButtonClickOnSettingMenu", "click Panel PlayButtonClickOnMainMenu", "wait 12");
            // With vibration off, the kid's death logs no vibrate line.
            Assert.Equal(GameState.GameOver, Session.Get<MainScript>("GameManager").gameState);
            Assert.DoesNotContain("vibrate", game.Lines);

            // Writing the pref directly and replaying makes the vibrate line appear on death, so
            // the stored value is honoured without touching the button.
            PlayerPrefs.SetString("vibrate", "on");
            game.Run("key escape", "click Panel PlayButtonClickOnMainMenu", "wait 12");
            Assert.Contains("vibrate", game.Lines);

            // Two presses starting from on return to on, with the label and sprite restored.
            game.Run("key escape", "click Panel SettingButtonClickOnMainMenu", "click Settings VibrateButton", "click Settings VibrateButton");
            Assert.Equal("on", PlayerPrefs.GetString("vibrate"));
            Assert.Equal("Vibration On", Session.Text(Ui + "Settings/VibrateButton/Label"));
            Assert.Equal("vibration", Session.Get<UISlicedSprite>(Ui + "Settings/VibrateButton/Background").spriteName);
        }

        [Fact]
        public void LanguagePanelOpensFromSettingsAndItsCrossReturns()
        {
            // The language panel replaces settings, and its cross brings settings back instead of
            // going to the main menu.
            var game = new Session().Run("click Panel SettingButtonClickOnMainMenu", "click Settings LanguageButtonClickOnSettingMenu");
            Assert.True(Shown("Language"));
            Assert.False(Shown("Settings"));
            game.Run("click Language CrossButtonClickOnLanguageMenu");
            Assert.True(Shown("Settings"));
            Assert.False(Shown("Language"));
        }

        [Fact]
        public void MissionsPanelShowsTheCurrentMissionOrTheEndOfThemAll()
        {
            var game = new Session();
            // Set after the session starts but before the panel opens: the stored index 2 shows as
            // mission number 3, with a reward of 500.
            PlayerPrefs.SetInt("MissionJum", 2);
            game.Run("click Panel MissionButtonClickOnMainMenu");
            Assert.Equal("- 3", Session.Text(Ui + "MissionPanel/Center/MissionNo"));
            Assert.Equal("500", Session.Text(Ui + "MissionPanel/Center/RewardCoins"));

            // With AllMissionCompleted set, reopening the panel hides the mission details and
            // shows the completion message instead.
            PlayerPrefs.SetInt("AllMissionCompleted", 1);
            game.Run("click MissionPanel HomeButtonClickOnMissionMenu", "click Panel MissionButtonClickOnMainMenu");
            Assert.False(Shown("MissionPanel/Center"));
            Assert.Equal("Congratulations!! \n All Missions completed.", Session.Text(Ui + "MissionPanel/AllMissionsDone"));
        }

        [Fact]
        public void HighScoreWithoutSignInShowsTheLoginAndSwapsItsTabs()
        {
            // The high score panel opens on its global tab, so the Facebook login HUD stays hidden
            // until the Facebook tab is chosen.
            var game = new Session().Run("click Panel HighScoreButtonClickOnMainMenu");
            Assert.False(Shown("HighScorePanel/FaceBookScoreHUD/FBLoginHUD"));
            game.Run("click HighScorePanel DisplayFacebookScoreHUD");
            Assert.True(Shown("HighScorePanel/FaceBookScoreHUD/FBLoginHUD"));
            Assert.False(Shown("HighScorePanel/GlobalScoreHUD"));
            // The selected tab gets its Pressed sprite and the other tab its Normal one; the
            // labels' colour tags swap with the selection.
            Assert.Equal("Facebook_Pressed", Session.Get<UISlicedSprite>(Ui + "HighScorePanel/FacebookScoreButton/Background").spriteName);
            Assert.Equal("Global_Normal", Session.Get<UISlicedSprite>(Ui + "HighScorePanel/GlobalScoreButton/Background").spriteName);
            Assert.Equal("[aa980a]Score[-]", Session.Text(Ui + "HighScorePanel/FacebookScoreButton/Label"));
            game.Run("click HighScorePanel DisplayGlobalScoreHUD");
            Assert.True(Shown("HighScorePanel/GlobalScoreHUD"));
            Assert.False(Shown("HighScorePanel/FaceBookScoreHUD"));
            Assert.Equal("Global_Pressed", Session.Get<UISlicedSprite>(Ui + "HighScorePanel/GlobalScoreButton/Background").spriteName);
            Assert.Equal("[f3da0e]Score[-]", Session.Text(Ui + "HighScorePanel/FacebookScoreButton/Label"));
        }

        /// <summary>
        /// Each shop tab, including Extra, which has no sprite to check, must reset the scrolled
        /// grid and show only its own page.
        /// </summary>
        [Theory]
        [InlineData("BoostButtonClickOnStoreShop", "BoostShop", "Power Ups", "BoostPressed")]
        [InlineData("GetCandiesButtonClickOnStoreShop", "GetCandiesShop", "Get Candies", "CandiesPressed")]
        [InlineData("StoreButtonClickOnStoreShop", "StoreShop", "Store", "StorePressed")]
        [InlineData("ExtraButtonClickOnStoreShop", "ExtraShop", "Extra", null)]
        public void ShopTabsShowTheirPageOnlyFromTheGridsStart(string tab, string page, string top, string pressed)
        {
            var game = new Session().Run("click Panel ShopButtonClickOnMainMenu", "frames 1");
            var grid = Session.Find(Ui + "Shop/StoreGrid");
            var start = grid.transform.localPosition;
            // The grid is moved away first, so the check below proves that the tab click returns
            // it to where it was when the shop opened.
            grid.transform.localPosition = new Vector3(0, 300, 0);
            game.Run("click Shop " + tab);
            Assert.Equal(start, grid.transform.localPosition);
            // Of the four pages, exactly the chosen one is shown and every other page is hidden.
            foreach (var p in new[] { "BoostShop", "GetCandiesShop", "StoreShop", "ExtraShop" })
                Assert.Equal(p == page, Shown("Shop/StoreGrid/" + p));
            Assert.Equal(top, Session.Text(Ui + "Shop/TopText"));
            var sprites = new[] { "BoostButton", "GetCandiesButton", "StoreButton" }
                .Select(b => Session.Get<UISlicedSprite>(Ui + "Shop/" + b + "/Background").spriteName).ToList();
            // The Extra tab has no entry among these three buttons, so its null skips this check;
            // otherwise exactly one of the three sprites must be the expected pressed one.
            if (pressed != null) Assert.Single(sprites, s => s.EndsWith("Pressed") && s == pressed);
        }

        [Fact]
        public void EscapeClosesTheShopOverTheKeysPanelAndReloadsOtherwise()
        {
            var game = new Session().Run("click Panel ShopButtonClickOnMainMenu");
            // With the keys panel active over the shop, escape closes the shop and its background
            // without logging a reload.
            Session.Find(Ui + "BuyKeys").SetActive(true);
            var lines = game.Since(() => game.Run("key escape"));
            Assert.DoesNotContain("scene: JumpingKid", lines);
            Assert.False(Shown("Shop"));
            Assert.False(Shown("Bg"));
        }

        [Fact]
        public void CharactersAreBoughtWithEnoughCandiesThenSelected()
        {
            var game = new Session();
            // The 25000 candies, set before the character panel opens, are what its counter shows.
            PlayerPrefs.SetInt("TotalGameCoins", 25000);
            game.Run("click Panel OurGangButtonClickOnMainMenu", "frames 1");
            Assert.Equal("25000", Session.Text(Ui + "OurGang/Gang/TotalCandies"));
            // Boogy costs 20000: the total drops to 5000, SpendCoin records 20000, the purchase is
            // stored and texture index 2 is selected, and the buy button now reads Select.
            game.Run("click Gang SelectBoogyCharacter");
            Assert.Equal(5000, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(20000, PlayerPrefs.GetInt("SpendCoin"));
            Assert.Equal("purchased", PlayerPrefs.GetString("purchaseBoogy"));
            Assert.Equal(2, PlayerPrefs.GetInt("PlayerTexture"));
            Assert.Equal("Select", Session.Text(Ui + "OurGang/Gang/BoogyBuy"));
            Assert.True(Shown("OurGang/Gang/BoogyChecked"));

            // Ooga needs no purchase and selects texture 0; selecting the bought Boogy again costs
            // nothing and leaves 5000.
            game.Run("click Gang SelectOogaBugaCharacter");
            Assert.Equal(0, PlayerPrefs.GetInt("PlayerTexture"));
            Assert.True(Shown("OurGang/Gang/OogaChecked"));
            Assert.False(Shown("OurGang/Gang/BoogyChecked"));
            game.Run("click Gang SelectBoogyCharacter");
            Assert.Equal(2, PlayerPrefs.GetInt("PlayerTexture"));
            Assert.Equal(5000, PlayerPrefs.GetInt("TotalGameCoins"));

            // Oozie is refused with 5000 left: the not-enough-candies panel replaces the gang
            // panel, the selected texture stays 2 and no purchase is stored, so its pref reads as
            // the empty default.
            game.Run("click Gang SelectOozieCharacter");
            Assert.True(Shown("NotEnoughCandies"));
            Assert.False(Shown("OurGang/Gang"));
            Assert.Equal(2, PlayerPrefs.GetInt("PlayerTexture"));
            Assert.Equal("", PlayerPrefs.GetString("purchaseOozie"));
        }

        [Fact]
        public void DraggingTheCarouselShowsTheCentredCharactersModelUntilItStops()
        {
            // A drag of -4 on the spring panel centres the next character, Boogy after Ooga. While
            // the carousel moves, the middle bar is hidden; it returns once the movement stops,
            // within a second.
            var game = new Session().Run("click Panel OurGangButtonClickOnMainMenu", "drag SpringPanel -4");
            Assert.True(Shown("OurGang/Gang/BoogyCharacter"));
            Assert.False(Shown("OurGang/Gang/OogaCharacter"));
            Assert.False(Shown("OurGang/Gang/MiddleYellowBar"));
            game.Run("wait 1");
            Assert.True(Shown("OurGang/Gang/MiddleYellowBar"));
            // A further drag of the same size moves on to Oozie.
            game.Run("drag SpringPanel -4");
            Assert.True(Shown("OurGang/Gang/OozieCharacter"));
            Assert.False(Shown("OurGang/Gang/BoogyCharacter"));
        }

        [Fact]
        public void TheChosenCharacterPicksTheKidsModelAndTextureInTheNextRun()
        {
            var game = new Session();
            // Texture index 1 is written before the reload, so the new scene activates the Oozie
            // model and deactivates the Ooga one.
            PlayerPrefs.SetInt("PlayerTexture", 1);
            Engine.LoadScene("JumpingKid");
            game.Run("frames 1");
            Assert.True(Session.Find("MyPlayer/Kid/OozieModel").activeSelf);
            Assert.False(Session.Find("MyPlayer/Kid/OogaModel").activeSelf);
            game.Run("click Panel PlayButtonClickOnMainMenu");
            var main = Session.Get<MainScript>("GameManager");
            // After BlinkOn during the run, the Oozie mesh carries the texture named after index
            // 1.
            main.BlinkOn();
            Assert.Equal("PlayerTexture1", Session.Get<Renderer>("MyPlayer/Kid/OozieModel/Mesh").material.mainTexture.name);
        }
    }
}
