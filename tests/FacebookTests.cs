// Facebook: sign-in, profile, score, friends' leaderboards, share, offline paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
    /// <summary>
    /// Drives the game's Facebook flows through scripted Session commands and checks the results in
    /// PlayerPrefs, the visible panels, the session's logged Lines and Errors, and the FB object.
    /// xUnit builds a new instance for each test, so the constructor points FACEBOOK_GRAPH_FILE at
    /// the shared graph data before every test and Dispose clears it afterwards. Tests that clear
    /// or repoint the variable themselves do so before they create their Session. Leaderboard grids
    /// are flattened by Rows and compared with Ranked, the three friends' rows expected from that
    /// data.
    /// </summary>
    public class FacebookTests : IDisposable
    {
        /// <summary>
        /// Resolved under the test binaries' base directory, so the data folder must sit beside
        /// them; AnEmptyFriendsListShowsAnEmptyLeaderboard also reads it as the template for its
        /// own graph.
        /// </summary>
        static readonly string Graph = Path.Combine(AppContext.BaseDirectory, "data", "graph.json");

        public FacebookTests() { Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_FILE", Graph); }
        public void Dispose() { Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_FILE", null); }

        /// <summary>
        /// Reads each child of the grid as one row, in child order, and joins the texts of that
        /// row's first three children's labels with single spaces; for example, labels 3, Bob and
        /// 900 give "3 Bob 900". An empty grid gives an empty array.
        /// </summary>
        static string[] Rows(string grid)
        {
            var t = Session.Find(Ui + grid).transform;
            return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i))
                .Select(r => r.GetChild(0).GetComponent<UILabel>().text + " " + r.GetChild(1).GetComponent<UILabel>().text + " " + r.GetChild(2).GetComponent<UILabel>().text).ToArray();
        }

        /// <summary>
        /// Rank, name and score for each row, highest score first: 4200, then 1500, then 900.
        /// </summary>
        static readonly string[] Ranked = { "1 Christopher Co 4200", "2 D 1500", "3 Bob 900" };

        [Fact]
        public void SigningInFromTheHighScorePanelStoresTheProfilePostsTheScoreAndListsFriends()
        {
            // The SCORE of 321 set while preparing is the value that the sign-in is expected to
            // post.
            var game = new Session(true, () => PlayerPrefs.SetInt("SCORE", 321));
            game.Run("click Panel HighScoreButtonClickOnMainMenu", "click HighScorePanel DisplayFacebookScoreHUD", "click HighScorePanel OnFBLoginClicked", "frames 3");
            // The first sign-in pays 5000 coins, so the total goes from the default 5000 (see
            // ACancelledSignInChangesNothing) to 10000.
            Assert.Contains("toast: You have recieved 5000 coins", game.Lines);
            Assert.Equal(10000, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(1, PlayerPrefs.GetInt("IsFBLoggedIn"));
            // Three frames in, the panel is still loading; the profile fields appear one frame
            // later, and the rows one frame after that.
            Assert.True(Shown("HighScorePanel/Loading"));
            game.Run("frames 1");
            Assert.Equal("Ann", PlayerPrefs.GetString("NAME"));
            Assert.Equal("1001", PlayerPrefs.GetString("FB_ID"));
            Assert.Equal("ann@example.com", GameConstants.Email);
            Assert.Equal("https://example.com/ann.png", PlayerPrefs.GetString("PICTURE"));
            Assert.Equal("Leaderboard", Session.Text(Ui + "HighScorePanel/JoinFriends"));
            Assert.Equal(321, FB.PostedScore);
            game.Run("frames 1");
            Assert.False(Shown("HighScorePanel/Loading"));
            Assert.True(Shown("HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD"));
            Assert.Equal(Ranked, Rows("HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD/RootGrid"));
            // The first row's picture needs two more frames before its texture is set.
            game.Run("frames 2");
            Assert.NotNull(Session.Get<UITexture>(Ui + "HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD/RootGrid/0/Picture").material.mainTexture);

            // Signing out, reloading and signing in again must not pay the reward twice: the total
            // stays at 10000 and the log holds only the first toast.
            FB.Logout();
            Engine.LoadScene("JumpingKid");
            game.Run("click Panel HighScoreButtonClickOnMainMenu", "click HighScorePanel DisplayFacebookScoreHUD", "click HighScorePanel OnFBLoginClicked", "frames 6");
            Assert.Equal(10000, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Single(game.Lines, l => l.StartsWith("toast:"));
        }

        [Fact]
        public void SigningInFromTheGameOverHudListsFriendsThereAndItsTabsWork()
        {
            // TutorailCompleted skips the tutorial, so a death after a second of running reaches
            // the game over screen, where a signed-out player sees the login HUD.
            var game = new Session(true, () => PlayerPrefs.SetInt("TutorailCompleted", 1));
            game.Run("click Panel PlayButtonClickOnMainMenu", "wait 1");
            Ninja.PlayPlayerDeathAnim();
            game.Run("wait 2.2");
            Assert.True(Shown("GameOver/LogInHUD"));
            game.Run("click GameOver OnFBLoginClicked", "frames 6");
            Assert.Equal(Ranked, Rows("GameOver/LeaderBoardHUD/RootGrid"));
            // A second login click while signed in fetches again but must not duplicate rows: the
            // grid still holds exactly the three ranked rows, and the share button replaces the
            // login HUD.
            game.Run("click GameOver OnFBLoginClicked", "frames 6");
            Assert.Equal(Ranked, Rows("GameOver/LeaderBoardHUD/RootGrid"));
            Assert.True(Shown("GameOver/FacebookShare"));
            Assert.False(Shown("GameOver/LogInHUD"));
            // Selecting the global tab swaps the tab styling: the Facebook button goes back to its
            // normal sprite, and the two labels carry different colour tags.
            game.Run("click GameOver DisplayGlobalScoreHUD");
            Assert.Equal("Facebook_Normal", Session.Get<UISlicedSprite>(Ui + "GameOver/FacebookScoreButton/Background").spriteName);
            Assert.Equal("[f3da0e]Score[-]", Session.Text(Ui + "GameOver/FacebookScoreButton/Label"));
            Assert.Equal("[aa980a]Score[-]", Session.Text(Ui + "GameOver/GlobalScoreButton/Label"));
            // Errors that mention 'StartPowerGeneration' are tolerated here; any other error fails
            // the test.
            Assert.DoesNotContain(game.Errors, e => !e.Contains("'StartPowerGeneration'"));
        }

        [Fact]
        public void AReturningPlayerIsSignedInAtStartAndThePanelsFetchAgain()
        {
            // IsFBLoggedIn left at 1 marks a returning player: within four frames, with no click,
            // the session is signed in and the stored SCORE of 77 has been posted.
            var game = new Session(true, () => { PlayerPrefs.SetInt("IsFBLoggedIn", 1); PlayerPrefs.SetInt("SCORE", 77); });
            game.Run("frames 4");
            Assert.True(FB.IsLoggedIn);
            Assert.Equal(77, FB.PostedScore);
            // Opening the panel while signed in starts a fresh fetch, so the loading indicator
            // shows again until the rows arrive.
            game.Run("click Panel HighScoreButtonClickOnMainMenu");
            Assert.True(Shown("HighScorePanel/Loading"));
            Assert.Equal("Leaderboard", Session.Text(Ui + "HighScorePanel/JoinFriends"));
            game.Run("frames 4");
            Assert.Equal(Ranked, Rows("HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD/RootGrid"));
            // A login click while already signed in fetches again and still leaves exactly three
            // rows.
            game.Run("click HighScorePanel OnFBLoginClicked", "frames 6");
            Assert.Equal(Ranked, Rows("HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD/RootGrid"));
        }

        [Fact]
        public void OfflineThePanelsAlertAndShowTheLogin()
        {
            // The session signs in during the first four frames, and only then is the network cut,
            // so the failure comes from the panel's own fetch.
            var game = new Session(true, () => PlayerPrefs.SetInt("IsFBLoggedIn", 1)).Run("frames 4", "network off");
            game.Run("click Panel HighScoreButtonClickOnMainMenu", "click HighScorePanel DisplayFacebookScoreHUD");
            // Alerts are logged as title, message and button, separated by vertical bars.
            Assert.Contains("alert: No Internet Connection | Connect to internet to see leaderboard | OK", game.Lines);
            Assert.True(Shown("HighScorePanel/FaceBookScoreHUD/FBLoginHUD"));
            Assert.False(Shown("HighScorePanel/Loading"));
        }

        /// <summary>
        /// Offline, the game over screen alerts once; online with the graph file cleared, it shows
        /// the login without any alert.
        /// </summary>
        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 0)]
        public void TheGameOverHudShowsTheLoginOfflineOrSignedOutAndAlertsOnlyOffline(bool online, int alerts)
        {
            // Cleared before the Session is built, so the online case has no graph data to sign in
            // with.
            Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_FILE", null);
            var game = new Session(true, () => { PlayerPrefs.SetInt("TutorailCompleted", 1); PlayerPrefs.SetInt("IsFBLoggedIn", 1); });
            game.Run("click Panel PlayButtonClickOnMainMenu", "wait 1", online ? "network on" : "network off");
            Ninja.PlayPlayerDeathAnim();
            game.Run("wait 2.2");
            Assert.True(Shown("GameOver/LogInHUD"));
            Assert.Equal(alerts, game.Lines.Count(l => l.StartsWith("alert: No Internet Connection")));
        }

        [Fact]
        public void AnEmptyFriendsListShowsAnEmptyLeaderboard()
        {
            // Keeps everything before the first "friends" key of the real data and appends an
            // empty friends array and a closing brace, so the result is valid JSON only while
            // friends is the last key of graph.json's top-level object.
            string graph = Path.Combine(Path.GetTempPath(), "empty-friends.json");
            File.WriteAllText(graph, File.ReadAllText(Graph).Split("\"friends\"")[0] + "\"friends\": [] }");
            Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_FILE", graph);
            var game = new Session().Run("click Panel HighScoreButtonClickOnMainMenu", "click HighScorePanel DisplayFacebookScoreHUD", "click HighScorePanel OnFBLoginClicked", "frames 6");
            Assert.True(Shown("HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD"));
            Assert.Empty(Rows("HighScorePanel/FaceBookScoreHUD/FBLeaderBoardHUD/RootGrid"));
            // An empty friends list must give an empty grid without logging any error.
            Assert.Empty(game.Errors);
        }

        [Fact]
        public void OfflineGetAllDataKeepsTheEarlierHandler()
        {
            // Signed in during the first four frames; GetAlldata is then called twice, once online
            // and once after reachability is set to NotReachable.
            var game = new Session(true, () => PlayerPrefs.SetInt("IsFBLoggedIn", 1)).Run("frames 4");
            List<UserProperty> first = null, second = null;
            FaceBookAPI.fbmanager.GetAlldata(list => first = list);
            Application.internetReachability = NetworkReachability.NotReachable;
            // The offline call alerts without taking over the pending request: after four frames
            // the first handler holds the three friends, and the second is still null.
            FaceBookAPI.fbmanager.GetAlldata(list => second = list);
            Assert.Contains(game.Lines, l => l.StartsWith("alert: No Internet Connection"));
            game.Run("frames 4");
            Assert.Equal(3, first.Count);
            Assert.Null(second);
        }

        [Fact]
        public void ACancelledSignInChangesNothing()
        {
            // With the graph file cleared the sign-in cannot complete, and nothing may change: the
            // player is not signed in, the coins stay at the default 5000, the login HUD is still
            // shown and there is no reward toast.
            Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_FILE", null);
            var game = new Session().Run("click Panel HighScoreButtonClickOnMainMenu", "click HighScorePanel DisplayFacebookScoreHUD", "click HighScorePanel OnFBLoginClicked", "frames 6");
            Assert.Equal(0, PlayerPrefs.GetInt("IsFBLoggedIn"));
            Assert.Equal(5000, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.True(Shown("HighScorePanel/FaceBookScoreHUD/FBLoginHUD"));
            Assert.DoesNotContain(game.Lines, l => l.StartsWith("toast:"));
        }

        [Fact]
        public void SharingPostsTheBestScoreWhenSignedInAndAsksForASignInOtherwise()
        {
            var game = new Session(true, () => { PlayerPrefs.SetInt("TutorailCompleted", 1); PlayerPrefs.SetInt("SCORE", 1234); });
            game.Run("click Panel PlayButtonClickOnMainMenu", "wait 1");
            Ninja.PlayPlayerDeathAnim();
            // Before sign-in, confirming a share asks the player to sign in and posts nothing;
            // cancelling the prompt closes it.
            game.Run("wait 2.2", "click GameOver DisplayFacebookScoreHUD", "click AreYouSure OnOkButton");
            Assert.Contains(game.Lines, l => l.StartsWith("alert: Login to fb"));
            Assert.Empty(FB.Feed);
            game.Run("click AreYouSure OnClickCancelButton");
            Assert.False(Shown("GameOver/AreYouSure"));

            // After signing in on the game over screen, the same confirm posts one feed entry with
            // the stored best of 1234, closes the prompt and alerts that the score was posted.
            game.Run("click GameOver OnFBLoginClicked", "frames 6", "click GameOver DisplayFacebookScoreHUD", "click AreYouSure OnOkButton", "frames 1");
            Assert.StartsWith("My Best Score Is 1234 in ", FB.Feed.Single());
            Assert.False(Shown("GameOver/AreYouSure"));
            Assert.Contains(game.Lines, l => l.StartsWith("alert: Score Posted"));
        }

        [Fact]
        public void FriendsScoresReachTheMissionsOfTheSceneAfterAReload()
        {
            // MissionJum is 4, the player is signed in and the best score is 1000. Visiting the
            // high score panel fetches the friends, its Home button reloads the scene, and the
            // reloaded scene marks ThirdSubMission as done, since 1000 beats Bob's 900.
            var game = new Session(true, () =>
            {
                PlayerPrefs.SetInt("MissionJum", 4);
                PlayerPrefs.SetInt("SCORE", 1000);
                PlayerPrefs.SetInt("IsFBLoggedIn", 1);
            });
            game.Run("frames 4", "click Panel HighScoreButtonClickOnMainMenu", "click HighScorePanel HomeButtonClickOnHighScoreMenu", "frames 2");
            Assert.Equal(1, PlayerPrefs.GetInt("ThirdSubMission"));
        }

        [Theory]
        [InlineData(1000, 1)]
        [InlineData(100, 0)]
        public void MissionFiveIsDoneByABestScoreAboveAFriends(int best, int done)
        {
            // The mission is checked during a run: a best of 1000 beats Bob's 900 and completes
            // it, while 100 is below every friend's score and leaves it at 0.
            var game = new Session(true, () =>
            {
                PlayerPrefs.SetInt("TutorailCompleted", 1);
                PlayerPrefs.SetInt("MissionJum", 4);
                PlayerPrefs.SetInt("SCORE", best);
                PlayerPrefs.SetInt("IsFBLoggedIn", 1);
            });
            // The main menu shows this mission's text as soon as the session starts, before any
            // frame runs.
            Assert.Equal("Beat Atleast one of Your Friend", Session.Text(Ui + "MainMenu/Missions/ThirdSubMission/Mission"));
            game.Run("frames 4", "click Panel PlayButtonClickOnMainMenu", "wait 1", "tap", "frames 1");
            Assert.Equal(done, PlayerPrefs.GetInt("ThirdSubMission"));
        }
    }
}
