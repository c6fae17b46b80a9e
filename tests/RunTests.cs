// A run: play, tutorial, jumping, climbing and score, spawners, candies, power-ups, enemies, daily
// word, pause, save me, game over.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RunTests
    {
        const string Ui = "UI Root/Panel/";

        static GameObject Kid { get { return Session.Find("MyPlayer/Kid"); } }
        static MainScript Main { get { return Session.Get<MainScript>("GameManager"); } }
        static ScoreManagerScript Score { get { return Session.Get<ScoreManagerScript>("GameManager"); } }
        static NinjaJumpScript Ninja { get { return Kid.GetComponent<NinjaJumpScript>(); } }
        static bool Shown(string path) { return Session.Find(Ui + path).activeInHierarchy; }

        /// <summary>A run after the tutorial, the kid on the left wall.</summary>
        static Session Play(Action prepare = null)
        {
            var game = new Session(true, () => { PlayerPrefs.SetInt("TutorailCompleted", 1); if (prepare != null) prepare(); });
            return game.Run("click Panel PlayButtonClickOnMainMenu", "wait 1");
        }

        /// <summary>One of the game's own pooled pieces, placed as its spawner would, relative to the kid.</summary>
        static GameObject Place(string name, float x, float above)
        {
            var piece = Engine.SceneObjects(false).First(g => g.name == name && !g.activeSelf);
            piece.SetActiveRecursively(true);
            piece.transform.position = new Vector3(x, Kid.transform.position.y + above, 0);
            return piece;
        }

        [Fact]
        public void TheFirstPlayTeachesStepByStepThenASpecialPowerStartsTheSpawners()
        {
            var game = new Session().Run("click Panel PlayButtonClickOnMainMenu");
            Assert.False(Shown("MainMenu"));
            Assert.True(Shown("GamePlay"));
            Assert.Equal(GameState.GameRunning, Main.gameState);
            Assert.Equal(1, PlayerPrefs.GetInt("ButtonFaceKeys"));
            game.Run("tap", "wait 2");
            Assert.Equal("Avoid the flaming\ntorch", Session.Text(Ui + "Tutorial/TopAnchorObject/Label"));
            Assert.True(Shown("TapToJump"));
            var taglines = new[] { "Don't try to smash\nCrazy KAKA,just\navoid it", "Jump on ant to\nSmash it", "Watch out for\nSpikey",
                "Jump on Spider to\nkill", "Jump on Stacy to\nkill", "Jump on Crab to\nkill", "Click below to activate\nspecial power" };
            foreach (var tagline in taglines)
            {
                for (int i = 0; i < 60 * 15 && !(Shown("Tutorial") && Session.Text(Ui + "Tutorial/TopAnchorObject/Label") == tagline); i++) game.Run("frames 1");
                Assert.Equal(tagline, Session.Text(Ui + "Tutorial/TopAnchorObject/Label"));
            }
            Assert.True(Shown("Tutorial/BottomAnchorPanel"));
            Assert.Equal(0, PlayerPrefs.GetInt("TutorailCompleted"));
            game.Run("click GamePlay MagnetSpecialPowerup");
            Assert.Equal(1, PlayerPrefs.GetInt("TutorailCompleted"));
            Assert.False(Shown("Tutorial"));
            Assert.Equal(3, PlayerPrefs.GetInt("SpecialPowerupCount"));
            game.Run("wait 6.5");
            Assert.Contains(Engine.ActiveObjects(), g => g.name.EndsWith("(Clone)") && g.transform.parent == null);
            Assert.DoesNotContain(game.Errors, e => !e.Contains("'StartPowerGeneration'"));
        }

        [Fact]
        public void LaterRunsStartTheSpawnersAtOnce()
        {
            var game = Play().Run("wait 6");
            Assert.Contains(Engine.ActiveObjects(), g => g.name.StartsWith("CandyPattern"));
            Assert.Contains(Engine.ActiveObjects(), g => g.name.EndsWith("(Clone)") && g.transform.parent == null);
            Assert.False(Shown("Tutorial"));
        }

        [Fact]
        public void ATapOnAWallJumpsToTheOtherWallAndATapInTheAirDoesNothing()
        {
            var game = Play();
            Assert.Equal(-3f, Kid.transform.position.x, 1);
            var sounds = Session.Get<AudioSource>("AudioManager").oneShots;
            game.Run("tap", "frames 2");
            Assert.Equal(1, Ninja.PlayerJumpCount);
            Assert.True(Ninja.IsInAir);
            Assert.True(Session.Get<Animation>("MyPlayer/Kid/OogaModel").IsPlaying("JumpRefineNew"));
            Assert.Equal(sounds + 1, Session.Get<AudioSource>("AudioManager").oneShots);
            game.Run("tap", "wait 0.5");
            Assert.Equal(1, Ninja.PlayerJumpCount);
            Assert.Equal(3f, Kid.transform.position.x, 1);
            Assert.False(Ninja.IsInAir);
            Assert.True(Session.Get<Animation>("MyPlayer/Kid/OogaModel").IsPlaying("RunRefine"));
        }

        [Fact]
        public void TheKidClimbsTheCameraFollowsAndTheScoreGrows()
        {
            var game = Play();
            var camera = Session.Find("Main Camera").transform;
            Assert.Same(Session.Find("MyPlayer").transform, camera.parent);
            Assert.True(ScoreManagerScript.startScore);
            float y = Kid.transform.position.y, score = Score.ScoreOrignal;
            game.Run("wait 2");
            Assert.Equal(16f, Kid.transform.position.y - y, 1);
            Assert.Equal(20f, Score.ScoreOrignal - score, 0);
            Assert.Equal(((int)Score.ScoreOrignal).ToString(), Session.Text(Ui + "GamePlay/Score"));
            Assert.Equal("1x", Session.Text(Ui + "GamePlay/Multiplier"));

            PlayerPrefs.SetInt("ScoreMultiPlyer", 3);
            Main.SetPowerUp(PlayerState.Distance);
            score = Score.ScoreOrignal;
            game.Run("wait 1");
            Assert.Equal(60f, Score.ScoreOrignal - score, 0);
            Assert.Equal("4x", Session.Text(Ui + "GamePlay/Multiplier"));

            game.Run("wait 3");
            Assert.True(Session.Find("WallLeft").transform.position.y > Kid.transform.position.y);
        }

        [Fact]
        public void ScoreWaitsHalfASecondAfterTheCameraStartsFollowing()
        {
            var game = new Session(true, () => PlayerPrefs.SetInt("TutorailCompleted", 1)).Run("click Panel PlayButtonClickOnMainMenu", "frames 12");
            Assert.False(ScoreManagerScript.startScore);
            Assert.Equal(0f, Score.ScoreOrignal);
            game.Run("wait 0.7");
            Assert.True(ScoreManagerScript.startScore);
        }
    }
}
