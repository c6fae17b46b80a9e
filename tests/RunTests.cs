// A run: play, tutorial, jumping, climbing and score, spawners, candies, power-ups, enemies, daily
// word, pause, save me, game over.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
    /// <summary>
    /// Plays runs of the game through the Session driver and checks the kid's movement, scoring,
    /// the obstacle, candy and power-up spawners, enemies, the daily word, pause, the save-me offer
    /// and game over. Most tests start with Play, which skips the tutorial and lets the run go for
    /// a second. They then use Place or PowerUp to put one of the game's own pooled pieces in the
    /// kid's way instead of waiting for a spawner. Untouchable and direct IgnoreLayerCollision
    /// calls keep the kid alive when a test only watches spawning. Results are read from
    /// PlayerPrefs, the GameManager's scripts, the Ninja and Main objects and the visible UI.
    /// </summary>
    public class RunTests
    {
        /// <summary>
        /// Both properties are looked up on every access and never cached, so they return whatever
        /// the lookup finds at that moment.
        /// </summary>
        static GameObject Kid { get { return Session.Find("MyPlayer/Kid"); } }
        static ScoreManagerScript Score { get { return Session.Get<ScoreManagerScript>("GameManager"); } }

        /// <summary>A run after the tutorial, the kid on the left wall.</summary>
        static Session Play(Action prepare = null)
        {
            // The two flags are set before prepare, so prepare can override them;
            // TutorailCompleted keeps the tutorial from starting.
            var game = new Session(true, () =>
            {
                PlayerPrefs.SetInt("TutorailCompleted", 1);
                PlayerPrefs.SetInt("EnableSpacialPower", 1);
                if (prepare != null) prepare();
            });
            // A second of play lets the run start; the kid is then on the left wall at x -3, as
            // the jumping test checks.
            return game.Run("click Panel PlayButtonClickOnMainMenu", "wait 1");
        }

        /// <summary>The kid meets nothing: neither hazards (layer 9) nor enemies and pick-ups (the default layer).</summary>
        static void Untouchable()
        {
            // IgnoreLayerCollision changes Unity's global collision matrix rather than a single
            // object, so it applies to every object on these layers until it is switched back.
            Physics.IgnoreLayerCollision(8, 9, true);
            Physics.IgnoreLayerCollision(8, 0, true);
        }

        /// <summary>One of the game's own pooled pieces, placed as its spawner would, relative to the kid.</summary>
        static GameObject Place(string name, float x, float above)
        {
            // Searches inactive objects too and takes the first idle copy with that exact name;
            // LINQ's First throws if no idle copy is left.
            var piece = Engine.SceneObjects(false).First(g => g.name == name && !g.activeSelf);
            // Activates the children as well, so a piece whose parts were switched off, such as a
            // killed enemy, comes back whole.
            piece.SetActiveRecursively(true);
            // x is absolute, -3 for the left wall and 3 for the right, while y is measured from
            // the kid, so a negative value puts the piece below it.
            piece.transform.position = new Vector3(x, Kid.transform.position.y + above, 0);
            return piece;
        }

        [Fact]
        public void TheFirstPlayTeachesStepByStepThenASpecialPowerStartsTheSpawners()
        {
            // The first play runs with the tutorial: ButtonFaceKeys starts at 1, and a tap
            // followed by two seconds brings the first tagline with its tap hint.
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
                // Each tagline is polled for up to 900 frames, in the order listed, so a skipped
                // or reordered step fails on its assert.
                for (int i = 0; i < 60 * 15 && !(Shown("Tutorial") && Session.Text(Ui + "Tutorial/TopAnchorObject/Label") == tagline); i++) game.Run("frames 1");
                Assert.Equal(tagline, Session.Text(Ui + "Tutorial/TopAnchorObject/Label"));
            }
            Assert.True(Shown("Tutorial/BottomAnchorPanel"));
            // TutorailCompleted stays 0 through every step. It is written only when the special
            // power is used at the end, which also closes the tutorial and leaves 3 special
            // powers.
            Assert.Equal(0, PlayerPrefs.GetInt("TutorailCompleted"));
            game.Run("click GamePlay MagnetSpecialPowerup");
            Assert.Equal(1, PlayerPrefs.GetInt("TutorailCompleted"));
            Assert.False(Shown("Tutorial"));
            Assert.Equal(3, PlayerPrefs.GetInt("SpecialPowerupCount"));
            // About six and a half seconds later a top-level clone exists, which shows that the
            // spawners started after the tutorial.
            game.Run("wait 6.5");
            Assert.Contains(Engine.ActiveObjects(), g => g.name.EndsWith("(Clone)") && g.transform.parent == null);
            // Only errors that name 'StartPowerGeneration' are allowed.
            Assert.DoesNotContain(game.Errors, e => !e.Contains("'StartPowerGeneration'"));
        }

        [Fact]
        public void LaterRunsStartTheSpawnersAtOnce()
        {
            // Without the tutorial, six seconds are enough for a candy pattern and a spawned
            // obstacle to appear.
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
            // The jump must raise the audio manager's oneShots count by exactly one.
            var sounds = Session.Get<AudioSource>("AudioManager").oneShots;
            // A tap on the wall starts one jump, sets the in-air flag and plays the jump
            // animation.
            game.Run("tap", "frames 2");
            Assert.Equal(1, Ninja.PlayerJumpCount);
            Assert.True(Ninja.IsInAir);
            Assert.True(Session.Get<Animation>("MyPlayer/Kid/OogaModel").IsPlaying("JumpRefineNew"));
            Assert.Equal(sounds + 1, Session.Get<AudioSource>("AudioManager").oneShots);
            // A tap in the air is ignored: the count stays 1, and half a second later the kid has
            // landed on the right wall at x 3 and is running again.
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
            // The camera is a child of MyPlayer, so it climbs with the kid; scoring has already
            // started after Play's second.
            Assert.Same(Session.Find("MyPlayer").transform, camera.parent);
            Assert.True(ScoreManagerScript.startScore);
            float y = Kid.transform.position.y, score = Score.ScoreOrignal;
            game.Run("wait 2");
            // Two seconds give 16 units of climb and 20 points, which is about 8 units and 10
            // points a second at 1x; the score label shows the integer part.
            Assert.Equal(16f, Kid.transform.position.y - y, 1);
            Assert.Equal(20f, Score.ScoreOrignal - score, 0);
            Assert.Equal(((int)Score.ScoreOrignal).ToString(), Session.Text(Ui + "GamePlay/Score"));
            Assert.Equal("1x", Session.Text(Ui + "GamePlay/Multiplier"));

            // A stored multiplier of 3 together with the Distance power shows 4x, and one second
            // then adds 60 points, against 10 a second before.
            PlayerPrefs.SetInt("ScoreMultiPlyer", 3);
            Main.SetPowerUp(PlayerState.Distance);
            score = Score.ScoreOrignal;
            game.Run("wait 1");
            Assert.Equal(60f, Score.ScoreOrignal - score, 0);
            Assert.Equal("4x", Session.Text(Ui + "GamePlay/Multiplier"));

            // Three seconds later the left wall has been moved above the kid, so the climb never
            // runs out of wall.
            game.Run("wait 3");
            Assert.True(Session.Find("WallLeft").transform.position.y > Kid.transform.position.y);
        }

        [Fact]
        public void ScoreWaitsHalfASecondAfterTheCameraStartsFollowing()
        {
            // Twelve frames after play starts, scoring has not begun and the score is still 0; 0.7
            // s later it has begun.
            var game = new Session(true, () => PlayerPrefs.SetInt("TutorailCompleted", 1)).Run("click Panel PlayButtonClickOnMainMenu", "frames 12");
            Assert.False(ScoreManagerScript.startScore);
            Assert.Equal(0f, Score.ScoreOrignal);
            game.Run("wait 0.7");
            Assert.True(ScoreManagerScript.startScore);
        }
    

        [Fact]
        public void ObstacleSetsChangeWithTheScoreAndOldSetsAreTornDown()
        {
            var game = Play();
            var spawn = Session.Get<ObstacleSpawnNew>("GameManager");
            var pool = Session.Get<SelectObstacleFromPool>("GameManager");
            // Counts top-level clones, active or not, and leaves out those whose names start with
            // Score, such as score popups.
            Func<int> clones = () => Engine.SceneObjects(false).Count(g => g.transform.parent == null && g.name.EndsWith("(Clone)") && !g.name.StartsWith("Score"));
            // The first set has 10 pieces and places one every 2 seconds.
            Assert.Equal(10, clones());
            Assert.Equal(2f, spawn.GetObstaclePlaceTime);
            // Score thresholds drive the sets. At 1600 the placing interval drops to 1.7 s and a
            // new set is created beside the old one, 10 + 15 = 25 clones; at 1750 the old set is
            // destroyed, leaving the new set's 15.
            Score.score = 1600;
            game.Run("wait 2.6");
            Assert.Equal(1.7f, spawn.GetObstaclePlaceTime, 3);
            Assert.Equal(25, clones());
            Score.score = 1750;
            game.Run("frames 2");
            Assert.Equal(15, clones());
            // The same happens at 2600 and 2750, with an interval of 1.4 s and a set of 17 pieces.
            Score.score = 2600;
            game.Run("wait 2.6");
            Assert.Equal(1.4f, spawn.GetObstaclePlaceTime, 3);
            Score.score = 2750;
            game.Run("frames 2");
            Assert.Equal(17, clones());
            // At 3600 the interval is 1.2 s and StopPoolGO becomes 1; after 3750, 16 pieces
            // remain.
            Score.score = 3600;
            game.Run("wait 2.6");
            Assert.Equal(1.2f, spawn.GetObstaclePlaceTime, 3);
            Assert.Equal(1, PlayerPrefs.GetInt("StopPoolGO"));
            Score.score = 3750;
            game.Run("frames 2");
            Assert.Equal(16, clones());
        }

        [Fact]
        public void ObstaclesAppearAboveOnEitherWallMirroredOnTheRight()
        {
            var game = Play();
            Untouchable();
            var seen = new System.Collections.Generic.HashSet<float>();
            // Over 1200 frames, each top-level clone with a collider that sits on a wall (|x|
            // above 2.9) more than 10 units above the kid is recorded by side. Pieces on the right
            // wall must be mirrored with a negative x scale, and pieces on the left must not.
            for (int i = 0; i < 60 * 20; i++)
            {
                game.Run("frames 1");
                foreach (var o in Engine.ActiveObjects().Where(g => g.transform.parent == null && g.name.EndsWith("(Clone)") && g.GetComponentInChildren<Collider>() != null))
                {
                    float x = o.transform.position.x;
                    if (Math.Abs(x) > 2.9f && o.transform.position.y > Kid.transform.position.y + 10) { seen.Add(Math.Sign(x)); Assert.Equal(x > 0, o.transform.localScale.x < 0); }
                }
            }
            // Both walls must have been used.
            Assert.Equal(2, seen.Count);
        }

        [Fact]
        public void AnObstacleSwitchedOffMirroredFacesItsNewWall()
        {
            Play();
            // After AiSec a crab clone exists; it is mirrored by hand before SetOrientation runs.
            Session.Get<SelectObstacleFromPool>("GameManager").AiSec();
            var crab = Engine.SceneObjects(false).First(g => g.name == "CrabObstacle(Clone)");
            crab.transform.localScale = new Vector3(-1, 1, 1);
            // SendMessage calls SetOrientation at once, and the crab's scale must again match its
            // wall: negative on the right and positive on the left.
            Session.Find("GameManager").SendMessage("SetOrientation", crab);
            Assert.Equal(crab.transform.position.x > 0, crab.transform.localScale.x < 0);
        }

        [Fact]
        public void WhatFallsBelowTheCameraIsPutBackAndPassesAreCounted()
        {
            var game = Play();
            Session.Get<SelectObstacleFromPool>("GameManager").AiSec();
            // The pieces 20 and 30 units below the kid are out of view; the snake is mirrored and
            // one ant is lifted to (0, 9, 0) so that the resets can be seen.
            var snake = Place("KakaParent(Clone)", 3, -20);
            snake.transform.localScale = new Vector3(-1, 1, 1);
            var stone = Place("StoneObstacle(Clone)", -3, -20);
            var ants = Place("AntPatrnThree(Clone)", 3, -30);
            ants.transform.Find("EnemyAnt1").localPosition = new Vector3(0, 9, 0);
            // Within two frames each piece is deactivated, the snake is moved back to the origin
            // and unmirrored, SnakeCount and BranchCount each reach 1, and the ant returns to its
            // local (0, 1, 0).
            game.Run("frames 2");
            Assert.False(snake.activeSelf);
            Assert.Equal(Vector3.zero, snake.transform.position);
            Assert.Equal(1f, snake.transform.localScale.x);
            Assert.Equal(1, Ninja.SnakeCount);
            Assert.Equal(1, Ninja.BranchCount);
            Assert.False(stone.activeSelf);
            Assert.False(ants.activeSelf);
            Assert.Equal(new Vector3(0, 1, 0), ants.transform.Find("EnemyAnt1").localPosition);
        }

        [Fact]
        public void TouchingAnObstacleAfterTheTutorialPausesForSaveMe()
        {
            var game = Play();
            // A torch 1.2 above the kid on its own wall is hit within three frames. The game
            // pauses at once, but SaveMe appears only after about a second, offering a save for 1
            // of the 5 keys held.
            Place("FireTourchObstacle(Clone)", -3, 1.2f);
            game.Run("frames 3");
            Assert.Equal(GameState.GamePause, Main.gameState);
            Assert.False(Shown("SaveMe"));
            game.Run("wait 1");
            Assert.True(Shown("SaveMe"));
            Assert.Equal("5", Session.Text(Ui + "SaveMe/TotalKeys"));
            Assert.Equal("1", Session.Text(Ui + "SaveMe/ButtonFaceKeys"));
        }

        [Theory]
        [InlineData("SpiderObstacle(Clone)", 2.6f)]
        [InlineData("StacyObstacle(Clone)", 1.2f)]
        [InlineData("CrabObstacle(Clone)", 1.2f)]
        [InlineData("AntPatrnTwo(Clone)", 1.2f)]
        public void AJumpOntoAnEnemyKillsItForFiftyAndAPopup(string enemy, float above)
        {
            var game = Play();
            Session.Get<SelectObstacleFromPool>("GameManager").AiSec();
            // Each enemy waits on the right wall, at the height where the jump from the left wall
            // meets it.
            var piece = Place(enemy, 3, above);
            // The kill adds 50 candies and 50 to 60 points, the bonus plus about 3 points for 0.3
            // s of climbing; it also shows a +50 popup, and the game keeps running.
            float score = Score.ScoreOrignal;
            int candies = Score.coins;
            int kills = Ninja.SpiderCount + Ninja.KillStacyCount + Ninja.KillCrabCount + Ninja.KillAntCount;
            game.Run("tap", "wait 0.3");
            Assert.Equal(GameState.GameRunning, Main.gameState);
            Assert.Equal(candies + 50, Score.coins);
            Assert.InRange(Score.ScoreOrignal - score, 50, 60);
            Assert.Contains(Engine.ActiveObjects(), g => g.name == "ScorePopup(Clone)" && g.GetComponent<UILabel>().text == "+50");
            // The crab's kill is not checked through the four counters; the crab only has to
            // disappear.
            if (enemy != "CrabObstacle(Clone)") Assert.Equal(kills + 1, Ninja.SpiderCount + Ninja.KillStacyCount + Ninja.KillCrabCount + Ninja.KillAntCount);
            if (enemy == "SpiderObstacle(Clone)")
            {
                Assert.False(piece.transform.Find("SpiderThread/Spider/PlayerKill").gameObject.activeSelf);
                Assert.True(piece.GetComponent<Animation>().IsPlaying("SpiderDeath"));
                // Killing one spider updates the pause panel's spider mission to 2 left out of 3.
                Assert.Equal("Kill 3 Spiders. [b1d968]2 Left[-]", Session.Text(Ui + "Pause/ThirdSubMission/Mission"));
            }
            if (enemy == "CrabObstacle(Clone)") Assert.False(piece.activeSelf);
            if (enemy == "AntPatrnTwo(Clone)")
            {
                // A hit ant stops at once, and one frame later it shows its first hit frame.
                Assert.Equal(0f, piece.GetComponentInChildren<EnemyMovementScript>().Speed);
                game.Run("frames 1");
                Assert.Equal("AntHit0", piece.GetComponentInChildren<AntanimationScript>().renderer.material.mainTexture.name);
            }
            // The popup is gone after a further 1.5 s.
            game.Run("wait 1.5");
            Assert.DoesNotContain(Engine.ActiveObjects(), g => g.name == "ScorePopup(Clone)");
        }

        [Fact]
        public void AKilledAntsPatternWalksAgainWhenItIsReused()
        {
            var game = Play();
            Session.Get<SelectObstacleFromPool>("GameManager").AiSec();
            var ants = Place("AntPatrnTwo(Clone)", 3, 1.2f);
            // After the kill the pattern is moved 40 units down, so it leaves view and is put away
            // within two frames; reactivating it restores the walking speed of -1.5 that the kill
            // had set to 0.
            game.Run("tap", "wait 0.3");
            ants.transform.position += new Vector3(0, -40, 0);
            game.Run("frames 2");
            Assert.False(ants.activeSelf);
            ants.SetActiveRecursively(true);
            Assert.Equal(-1.5f, ants.GetComponentInChildren<EnemyMovementScript>().Speed);
        }

        [Fact]
        public void AntsWalkDownWithTheRunFramesAndKillAKidRunningIntoThem()
        {
            var game = Play();
            Session.Get<SelectObstacleFromPool>("GameManager").AiSec();
            // Ants on the kid's own wall, 3 above, walk down using their run frames and are met
            // within half a second, which pauses the game and switches off their back collider.
            var ants = Place("AntPatrnTwo(Clone)", -3, 3);
            float y = ants.transform.Find("EnemyAnt1").position.y;
            game.Run("frames 6");
            Assert.True(ants.transform.Find("EnemyAnt1").position.y < y);
            Assert.StartsWith("AntRun", ants.GetComponentInChildren<AntanimationScript>().renderer.material.mainTexture.name);
            game.Run("wait 0.5");
            Assert.Equal(GameState.GamePause, Main.gameState);
            Assert.False(ants.transform.Find("EnemyAnt1/Ant/BackCollider").gameObject.activeSelf);
        }

        /// <summary>The bullet that a shooter of the second set, placed above the kid, fires as it comes into view.</summary>
        static GameObject Shot(Session game)
        {
            // Uses the second set, places a shooter 12 above on the kid's wall and expects exactly
            // one active bullet two frames later; Single throws on none or several.
            Session.Get<SelectObstacleFromPool>("GameManager").AiSec();
            Place("ShooterObstacle(Clone)", -3, 12);
            game.Run("frames 2");
            return Engine.ActiveObjects().Single(g => g.name == "Bullet");
        }

        [Fact]
        public void AShooterFiresABulletWhenItComesIntoView()
        {
            var game = Play();
            var bullet = Shot(game);
            // Fired from the left wall, the bullet travels right: bulletDir is 1, it covers more
            // than 2 units in ten frames, and it is switched off within a second.
            Assert.Equal(1, bullet.GetComponent<BulletFireScript>().bulletDir);
            float x = bullet.transform.position.x;
            game.Run("frames 10");
            Assert.True(bullet.transform.position.x > x + 2);
            game.Run("wait 1");
            Assert.False(bullet.activeSelf);
        }

        [Fact]
        public void ABulletHittingTheRunningKidPausesForSaveMe()
        {
            var game = Play();
            // Moving the bullet onto the kid pauses the game at once, and SaveMe follows after
            // about a second while the game stays paused.
            Shot(game).transform.position = Kid.transform.position;
            game.Run("frames 2");
            Assert.Equal(GameState.GamePause, Main.gameState);
            game.Run("wait 1");
            Assert.True(Shown("SaveMe"));
            Assert.Equal(GameState.GamePause, Main.gameState);
        }
    
        static System.Collections.Generic.List<GameObject> Pool()
        {
            // Children of PowerUpPool in hierarchy order; the list is built anew on each call.
            var pool = Session.Find("PowerUpPool").transform;
            return Enumerable.Range(0, pool.childCount).Select(i => pool.GetChild(i).gameObject).ToList();
        }

        /// <summary>A power-up of that kind as the generator places it, then moved onto the kid's way.</summary>
        static GameObject PowerUp(string name)
        {
            var manager = Session.Find("GameManager");
            // Sends StartPowerGeneration up to 100 times, each time after switching off every
            // placed power-up, until it places the wanted kind. The choice is left to the
            // generator, and the test fails with InvalidOperationException if that kind never
            // comes.
            for (int i = 0; i < 100; i++)
            {
                foreach (var placed in Pool().Where(g => g.activeSelf)) placed.SetActiveRecursively(false);
                manager.SendMessage("StartPowerGeneration");
                var power = Pool().FirstOrDefault(g => g.activeSelf && g.name == name);
                if (power == null) continue;
                // Placed one unit above the kid, so the climb reaches it within the next frames.
                power.transform.position = Kid.transform.position + new Vector3(0, 1, 0);
                return power;
            }
            throw new InvalidOperationException(name + " was never placed");
        }

        [Fact]
        public void CandyPatternsComeEveryThreeAndAHalfSecondsAfterTheFirst()
        {
            var game = Play();
            Untouchable();
            var times = new System.Collections.Generic.List<float>();
            var patterns = Enumerable.Range(0, 4).Select(i => Session.Find("CandyPattern" + i)).ToArray();
            var was = new bool[4];
            // Over 840 frames, each time one of CandyPattern0 to 3 switches from inactive to
            // active, the time is recorded, and every pattern must appear centred at x 0.
            for (int f = 0; f < 60 * 14; f++)
            {
                game.Run("frames 1");
                for (int i = 0; i < 4; i++)
                {
                    if (patterns[i].activeSelf && !was[i]) { times.Add(Time.timeSinceLevelLoad); Assert.Equal(0f, patterns[i].transform.position.x); }
                    was[i] = patterns[i].activeSelf;
                }
            }
            // At least three appearances are needed, spaced 3.5 s apart when rounded to one
            // decimal.
            Assert.True(times.Count >= 3);
            Assert.Equal(3.5f, times[1] - times[0], 1);
            Assert.Equal(3.5f, times[2] - times[1], 1);
        }

        [Fact]
        public void ACandyTouchedCountsWithTheDoublerAndTheMagnetDrawsNearOnesIn()
        {
            var game = Play();
            var sound = Session.Get<AudioSource>("AudioManager").oneShots;
            // A pattern placed at the kid's height and x 0 is touched within two frames. Only its
            // first candy is taken, adding 1, while the next candy is still there; one sound plays
            // and a grab effect shows.
            var pattern = Place("CandyPattern0", 0, 0);
            game.Run("frames 2");
            Assert.Equal(1, Score.coins);
            Assert.False(pattern.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(pattern.transform.GetChild(1).gameObject.activeSelf);
            Assert.Equal(sound + 1, Session.Get<AudioSource>("AudioManager").oneShots);
            Assert.Contains(Engine.ActiveObjects(), g => g.name == "CandyGrab");

            // With a coin multiplier of 2 and the magnet on, a fresh copy adds 4 within three
            // frames, so the total of 5 means two candies at 2 each. The second candy has been
            // collected and the fifth is still active.
            pattern.SetActiveRecursively(false);
            Score.coinMultiplier = 2;
            Main.SetPowerUp(PlayerState.Magnet);
            pattern = Place("CandyPattern0", 0, 0);
            game.Run("frames 3");
            Assert.Equal(5, Score.coins);
            Assert.False(pattern.transform.GetChild(1).gameObject.activeSelf);
            Assert.True(pattern.transform.GetChild(4).gameObject.activeSelf);
        }

        [Fact]
        public void ACandyTouchedWhileEveryGrabEffectPlaysReusesOne()
        {
            var game = Play();
            // With every grab effect already playing, the touch must still complete. Running the
            // frames on a task with a 10 second limit turns a hang into a failure, and the candy
            // still counts once.
            foreach (var effect in Ninja.candyGrabAnimGO) effect.SetActive(true);
            Place("CandyPattern0", 0, 0);
            Assert.True(System.Threading.Tasks.Task.Run(() => game.Run("frames 2")).Wait(10000));
            Assert.Equal(1, Score.coins);
        }

        [Theory]
        [InlineData("PowerMagnet", PlayerState.Magnet, "MagnetProgressPowerup")]
        [InlineData("Shield_parent", PlayerState.Shield, "SheildProgressPowerup")]
        [InlineData("PowerMultiplier", PlayerState.Distance, "2xProgressPowerup")]
        [InlineData("PowerCoinDubler", PlayerState.CoinDubler, "x2ProgressPowerup")]
        [InlineData("PowerBoosterParent", PlayerState.Rocket, "RocketProgressPowerup")]
        public void APowerUpPickedRunsForItsTimeWithItsBarThenResets(string name, PlayerState state, string image)
        {
            var game = Play();
            // Generation is stopped so that only the requested power-up is picked up.
            Session.Get<PowerUpGenerationNew>("GameManager").StopPowerUpGenerationCoroutin();
            // Two frames after the pickup, the power's state, the first progress bar and its
            // sprite are set, along with that kind's own effect: the magnet in hand, the shield, a
            // coin multiplier of 2, or a rocket climbing at 30.
            PowerUp(name);
            game.Run("frames 2");
            Assert.Equal(state, Main.playerState);
            Assert.True(Shown("GamePlay/FirstProgressBar"));
            Assert.Equal(image, Session.Get<UISprite>(Ui + "GamePlay/FirstProgressBar/Image").spriteName);
            var mover = Session.Get<MoveMentDefined>("MyPlayer");
            if (state == PlayerState.Magnet) Assert.True(Session.Find("MyPlayer/Kid/MagnetInHand0").activeSelf);
            if (state == PlayerState.Shield) Assert.True(Session.Find("MyPlayer/Kid/Shield_parent").activeSelf);
            if (state == PlayerState.CoinDubler) Assert.Equal(2, Score.coinMultiplier);
            if (state == PlayerState.Rocket) { Assert.Equal(30f, mover.speedupward); Assert.True(Ninja.ActiveRocket); }
            // At 3.5 s the bar is roughly half drained. By 7.1 s everything is back to ordinary:
            // the bar is hidden, the magnet and shield are gone, the multiplier is 1 and the
            // climbing speed is 8.
            game.Run("wait 3.5");
            Assert.InRange(Session.Get<UISlider>(Ui + "GamePlay/FirstProgressBar").sliderValue, 0.4f, 0.65f);
            game.Run("wait 3.6");
            Assert.Equal(PlayerState.Ordinary, Main.playerState);
            Assert.False(Shown("GamePlay/FirstProgressBar"));
            Assert.False(Session.Find("MyPlayer/Kid/MagnetInHand0").activeSelf);
            Assert.False(Session.Find("MyPlayer/Kid/Shield_parent").activeSelf);
            Assert.Equal(1, Score.coinMultiplier);
            Assert.Equal(8f, mover.speedupward);
        }

        [Fact]
        public void APowersTimeFollowsItsLevelAndTwoRunAtOnce()
        {
            // MAGNET at level 2 lengthens the magnet; the coin doubler, started second, goes to
            // the second slot and shows the second bar.
            var game = Play(() => PlayerPrefs.SetInt("MAGNET", 2));
            Main.SetPowerUp(PlayerState.Magnet);
            Main.SetPowerUp(PlayerState.CoinDubler);
            Assert.Equal(PlayerState.CoinDubler, Main.playerState1);
            Assert.True(Shown("GamePlay/SecondProgressBar"));
            // The doubler ends within 7.2 s as usual, while the magnet is still on at 13.8 s and
            // off by 14.2 s, about twice the usual time.
            game.Run("wait 7.2");
            Assert.Equal(PlayerState.Magnet, Main.playerState);
            Assert.Equal(PlayerState.Ordinary, Main.playerState1);
            Assert.False(Shown("GamePlay/SecondProgressBar"));
            game.Run("wait 6.6");
            Assert.Equal(PlayerState.Magnet, Main.playerState);
            game.Run("wait 0.4");
            Assert.Equal(PlayerState.Ordinary, Main.playerState);
        }

        [Fact]
        public void AGiantCandyGivesTwentyCandies()
        {
            var game = Play();
            // A giant candy adds 20 at once, disappears and starts no power.
            var power = PowerUp("Giantcandy");
            game.Run("frames 2");
            Assert.Equal(20, Score.coins);
            Assert.False(power.activeSelf);
            Assert.Equal(PlayerState.Ordinary, Main.playerState);
        }

        [Fact]
        public void TheNextPowerUpComesOnTheTimingOfTheOneThatLeftView()
        {
            var game = Play();
            Untouchable();
            var pool = Pool();
            GameObject first = null;
            // Waits up to 480 frames for the first power-up, then for its Deactivator to come into
            // view and leave it again.
            for (int f = 0; f < 60 * 8 && first == null; f++) { game.Run("frames 1"); first = pool.FirstOrDefault(g => g.activeSelf); }
            Assert.NotNull(first);
            var look = first.transform.Find("Deactivator").GetComponent<Renderer>();
            for (int f = 0; f < 60 * 6 && !look.isVisible; f++) game.Run("frames 1");
            for (int f = 0; f < 60 * 6 && look.isVisible; f++) game.Run("frames 1");
            float left = Time.time;
            // Only pool items that are idle at this moment count as the next one; it must appear
            // between 6 and 10 seconds after the first left view, with 0.1 s of slack.
            var waiting = pool.Where(g => !g.activeSelf).ToList();
            GameObject next = null;
            for (int f = 0; f < 60 * 12 && next == null; f++) { game.Run("frames 1"); next = waiting.FirstOrDefault(g => g.activeSelf); }
            Assert.NotNull(next);
            Assert.InRange(Time.time - left, 6f - 0.1f, 10f + 0.1f);
        }

        [Fact]
        public void SpecialPowersSpendOneAndBlockEachOther()
        {
            var game = Play();
            // Each accepted special power spends one: 3 remain after the magnet and 2 after the
            // rocket, which goes to the second slot.
            game.Run("click GamePlay MagnetSpecialPowerup");
            Assert.Equal(3, PlayerPrefs.GetInt("SpecialPowerupCount"));
            Assert.Equal("3", Session.Text(Ui + "GamePlay/PowerupCount"));
            Assert.Equal(PlayerState.Magnet, Main.playerState);
            game.Run("click GamePlay RocketSpecialPowerup");
            Assert.Equal(2, PlayerPrefs.GetInt("SpecialPowerupCount"));
            Assert.True(Ninja.ActiveRocket);
            Assert.Equal(PlayerState.Rocket, Main.playerState1);
            // With both slots busy, the shield is refused, nothing is spent, and a message is
            // shown that clears after about two seconds.
            game.Run("click GamePlay ShieldSpecialPowerup");
            Assert.Equal(2, PlayerPrefs.GetInt("SpecialPowerupCount"));
            Assert.Equal("You can't use it\nwith Shield", Session.Text(Ui + "GamePlay/PowerupMessage"));
            game.Run("wait 2.1");
            Assert.Equal("", Session.Text(Ui + "GamePlay/PowerupMessage"));

            // A new run with a single special power and ProvideInstailKey set: the shield spends
            // the last one, and the magnet then changes neither slot.
            game = Play(() => { PlayerPrefs.SetInt("ProvideInstailKey", 1); PlayerPrefs.SetInt("SpecialPowerupCount", 1); });
            game.Run("click GamePlay ShieldSpecialPowerup");
            Assert.True(Ninja.ActiveShild);
            Assert.Equal(0, PlayerPrefs.GetInt("SpecialPowerupCount"));
            game.Run("click GamePlay MagnetSpecialPowerup");
            Assert.Equal(PlayerState.Shield, Main.playerState);
            Assert.Equal(PlayerState.Ordinary, Main.playerState1);
        }

        [Fact]
        public void AShieldedKidKillsASpiderItMeets()
        {
            // A spider on the kid's own wall, 2.6 above, is met within half a second; the shield
            // turns the hit into a kill worth 50 to 60 points, and the run goes on.
            var game = Play().Run("click GamePlay ShieldSpecialPowerup");
            Session.Get<SelectObstacleFromPool>("GameManager").AiSec();
            var spider = Place("SpiderObstacle(Clone)", -3, 2.6f);
            float score = Score.ScoreOrignal;
            game.Run("wait 0.5");
            Assert.Equal(GameState.GameRunning, Main.gameState);
            Assert.False(spider.transform.Find("SpiderThread/Spider/PlayerKill").gameObject.activeSelf);
            Assert.InRange(Score.ScoreOrignal - score, 50, 60);
        }

        [Fact]
        public void RocketIsRefusedUnderTheShield()
        {
            var game = Play();
            // Under the shield the rocket is refused with its message and nothing more is spent,
            // leaving the 3 that remain after the shield.
            game.Run("click GamePlay ShieldSpecialPowerup", "click GamePlay RocketSpecialPowerup");
            Assert.Equal("You can't use it\nwith Rocket", Session.Text(Ui + "GamePlay/PowerupMessage"));
            Assert.False(Ninja.ActiveRocket);
            Assert.Equal(3, PlayerPrefs.GetInt("SpecialPowerupCount"));
        }
    
        /// <summary>Today's word set to JUMP with some letters taken; its next letter waits 12 units up.</summary>
        static Action Word(int taken)
        {
            return () =>
            {
                // Today's date is stored so that the game keeps this word instead of choosing a
                // new one, as TheDaysWordIsChosenOnceADay shows for a past date.
                PlayerPrefs.SetString("date", DateTime.Now.Date.ToString());
                PlayerPrefs.SetString("ChalangeString", "JUMP");
                PlayerPrefs.SetInt("DailyIndexVal", taken);
                PlayerPrefs.SetInt("InitDailyMission", 1);
                // DailyMissionPosY places the next letter; 12 units up is reached within a second
                // of climbing.
                PlayerPrefs.SetFloat("DailyMissionPosY", 12);
            };
        }

        [Fact]
        public void TheDaysWordIsChosenOnceADay()
        {
            // A fresh session picks one of four words and shows its first letter in the in-world
            // label.
            var game = new Session();
            var word = PlayerPrefs.GetString("ChalangeString");
            Assert.Contains(word, new[] { "JUMP", "CANDY", "JUNGLE", "SPIDER" });
            Assert.Equal(word.Substring(0, 1), Session.Text("DailyText/DailyTextLabel"));
            // A reload on the same day keeps both the word and the index set here.
            PlayerPrefs.SetInt("DailyIndexVal", 2);
            Engine.LoadScene("JumpingKid");
            Assert.Equal(word, PlayerPrefs.GetString("ChalangeString"));
            Assert.Equal(2, PlayerPrefs.GetInt("DailyIndexVal"));
            // Dating the word to yesterday makes the next load start a new day: the index and the
            // completion flag go back to 0.
            PlayerPrefs.SetString("date", DateTime.Now.Date.AddDays(-1).ToString());
            PlayerPrefs.SetInt("DailyChallangeComplete", 1);
            Engine.LoadScene("JumpingKid");
            Assert.Equal(0, PlayerPrefs.GetInt("DailyIndexVal"));
            Assert.Equal(0, PlayerPrefs.GetInt("DailyChallangeComplete"));
        }

        [Fact]
        public void ALetterTouchedCountsShowsTheProgressAndTheNextLetterWaitsHigher()
        {
            var game = Play(Word(1));
            // With one letter taken, U is the letter waiting on the climb.
            Assert.Equal("U", Session.Text("DailyText/DailyTextLabel"));
            // Only hazards are ignored, so the kid still touches the letter.
            Physics.IgnoreLayerCollision(8, 9, true);
            // Within a second the letter is taken: the index becomes 2, the token shows JU, the
            // next letter M is placed between 512 and 713 units up, and the word is not yet
            // complete.
            game.Run("wait 1");
            Assert.Equal(2, PlayerPrefs.GetInt("DailyIndexVal"));
            Assert.Equal("JU", Session.Text(Ui + "GamePlay/DailyToken"));
            Assert.Equal("M", Session.Text("DailyText/DailyTextLabel"));
            Assert.InRange(Session.Find("DailyText").transform.position.y, 512, 713);
            Assert.Equal(0, PlayerPrefs.GetInt("DailyChallangeComplete"));
        }

        [Fact]
        public void TheLastLetterCompletesTheWordWithFiveHundredCandiesAndTheWeekdaysFlag()
        {
            // With three letters taken, P is the last one. The word completes, adding 500 to the
            // default 5000 for 5500, setting the flag named after today's weekday and storing the
            // weekday's number in dailyReward.
            var game = Play(Word(3));
            Physics.IgnoreLayerCollision(8, 9, true);
            game.Run("wait 1");
            Assert.Equal(1, PlayerPrefs.GetInt("DailyChallangeComplete"));
            Assert.Equal(5500, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(1, PlayerPrefs.GetInt(DateTime.Now.DayOfWeek.ToString()));
            Assert.Equal((int)DateTime.Now.DayOfWeek, PlayerPrefs.GetInt("dailyReward"));
            Assert.Equal("JUMP", Session.Text(Ui + "GamePlay/DailyToken"));
            // After a reload, the completed word's letter is no longer shown.
            Engine.LoadScene("JumpingKid");
            game.Run("frames 1");
            Assert.False(Session.Find("DailyText").activeSelf);
        }

        [Fact]
        public void ADiamondGivesAKey()
        {
            var game = Play();
            // A diamond next to the kid's path raises the 5 keys to 6 and disappears.
            var diamond = Session.Find("Diamond");
            diamond.SetActive(true);
            diamond.transform.position = Kid.transform.position + new Vector3(3, 1, 0);
            game.Run("frames 2");
            Assert.Equal(6, PlayerPrefs.GetInt("KeyReamining"));
            Assert.False(diamond.activeSelf);
        }

        [Fact]
        public void PauseStopsTimeAndShowsTheMissionsAndTheWordUntilResume()
        {
            // Pausing with two letters taken stops time completely and fills the pause panel with
            // mission 1, the taken part of the word in a colour tag, the countdown to the next
            // word, the first sub-mission and the sound state.
            var game = Play(Word(2)).Run("key escape", "frames 1");
            Assert.True(Shown("Pause"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("- 1", Session.Text(Ui + "Pause/MissionNo"));
            Assert.Equal("[f3da0e]JU[-]MP", Session.Text(Ui + "Pause/DailyChallenge"));
            Assert.StartsWith("Next Challenge in\nTime : [f3da0e]", Session.Text(Ui + "Pause/NextChallenge"));
            Assert.StartsWith("Collect 100 Candies", Session.Text(Ui + "Pause/FirstSubMission/Mission"));
            Assert.Equal("1", Session.Text(Ui + "Pause/FirstSubMission/Number"));
            Assert.Equal("sound", Session.Get<UISlicedSprite>(Ui + "Pause/SoundButton/Background").spriteName);
            // With timeScale at 0 the kid does not move for a second; the sound toggle still works
            // while paused.
            float y = Kid.transform.position.y;
            game.Run("wait 1");
            Assert.Equal(y, Kid.transform.position.y);
            game.Run("click Pause SoundButton");
            Assert.Equal("off", PlayerPrefs.GetString("setting_sound"));
            Assert.False(Session.Get<AudioSource>("Main Camera").isPlaying);
            // After resuming, half a second of climbing moves the kid more than 3 units.
            game.Run("click Panel ResumeButtonClickOnGamePause", "wait 0.5");
            Assert.False(Shown("Pause"));
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Kid.transform.position.y > y + 3);
            game.Run("click Panel PauseButtonClickOnGamePlay");
            Assert.True(Shown("Pause"));
            // Home from the pause reloads the scene and must put timeScale back to 1.
            Assert.Contains("scene: JumpingKid", game.Since(() => game.Run("click Panel HomeButtonClickOnGamePause")));
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Shown("MainMenu"));
        }

        [Fact]
        public void ASecondBackKeyInOneRunPausesAgain()
        {
            // After one pause and resume, a second escape pauses again instead of reloading.
            var game = Play().Run("key escape", "click Panel ResumeButtonClickOnGamePause", "wait 1");
            Assert.DoesNotContain("scene: JumpingKid", game.Since(() => game.Run("key escape", "frames 1")));
            Assert.True(Shown("Pause"));
        }

        [Fact]
        public void RestartReloadsWithoutAnInterstitialAndRunsAtOnce()
        {
            var game = Play().Run("key escape");
            // Restart reloads without showing an interstitial, resets GameRestart to 0 and starts
            // the new run directly in gameplay.
            var lines = game.Since(() => game.Run("click Panel RestartButtonClickOnGamePause", "frames 2"));
            Assert.Contains("scene: JumpingKid", lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("ad: interstitial"));
            Assert.Equal(0, PlayerPrefs.GetInt("GameRestart"));
            Assert.Equal(GameState.GameRunning, Main.gameState);
            Assert.True(Shown("GamePlay"));
            Assert.False(Shown("MainMenu"));
        }

        static Session HitAndWaitForSaveMe(Action prepare = null)
        {
            var game = Play(prepare);
            // The same torch hit as in the save-me pause test; 1.1 s is just past the second
            // before SaveMe shows.
            Place("FireTourchObstacle(Clone)", -3, 1.2f);
            return game.Run("wait 1.1");
        }

        [Fact]
        public void SaveMeDrainsInAboutSixSecondsThenTheRunEnds()
        {
            var game = HitAndWaitForSaveMe();
            Assert.True(Shown("SaveMe"));
            // The save bar is about half empty after 3 s; at 5.8 s the game is still paused, and
            // by 6.3 s the run is over and SaveMe is hidden.
            game.Run("wait 3");
            Assert.InRange(Session.Get<UISlider>(Ui + "SaveMe/SaveMeProgressbar").sliderValue, 0.4f, 0.6f);
            game.Run("wait 2.8");
            Assert.Equal(GameState.GamePause, Main.gameState);
            game.Run("wait 0.5");
            Assert.Equal(GameState.GameOver, Main.gameState);
            Assert.False(Shown("SaveMe"));
        }

        [Fact]
        public void SaveSpendsTheCostDoublesItAndTheKidGoesOnBlinking()
        {
            // Saving spends the current cost of 1 key, taking 5 to 4, doubles the cost to 2 and
            // resumes the run.
            var game = HitAndWaitForSaveMe().Run("click Kid SaveMeButtonClickOnSaveMeHUD");
            Assert.Equal(GameState.GameRunning, Main.gameState);
            Assert.Equal(4, PlayerPrefs.GetInt("KeyReamining"));
            Assert.Equal(2, PlayerPrefs.GetInt("ButtonFaceKeys"));
            Assert.False(Shown("SaveMe"));
            var mesh = Session.Get<Renderer>("MyPlayer/Kid/OogaModel/Mesh");
            // Over four frames the mesh alternates between the transparent texture and the kid's
            // own; 2.1 s later it stays on its own, and the kid climbs again.
            var looks = Enumerable.Range(0, 4).Select(i => { game.Run("frames 1"); return mesh.material.mainTexture.name; }).ToList();
            Assert.Contains("Transparent", looks);
            Assert.Contains("PlayerTexture0", looks);
            game.Run("wait 2.1");
            Assert.Equal("PlayerTexture0", mesh.material.mainTexture.name);
            float y = Kid.transform.position.y;
            game.Run("wait 0.5");
            Assert.True(Kid.transform.position.y > y + 3);
        }

        [Fact]
        public void TooFewKeysOpenTheDialogWhoseCancelEndsTheRun()
        {
            // ProvideInstailKey set with 0 keys leaves nothing to pay with, so the save button
            // opens the dialog instead.
            var game = HitAndWaitForSaveMe(() => { PlayerPrefs.SetInt("ProvideInstailKey", 1); PlayerPrefs.SetInt("KeyReamining", 0); });
            game.Run("click Kid SaveMeButtonClickOnSaveMeHUD");
            Assert.True(Shown("AfterSaveMeDialog"));
            Assert.False(Shown("SaveMe"));
            game.Run("click Kid CancelButtonOnAfterSaveMe");
            Assert.Equal(GameState.GameOver, Main.gameState);
            Assert.False(Shown("AfterSaveMeDialog"));
        }

        static Session KeysPanelFromTheDialog()
        {
            var game = HitAndWaitForSaveMe(() => { PlayerPrefs.SetInt("ProvideInstailKey", 1); PlayerPrefs.SetInt("KeyReamining", 0); });
            // From the dialog, the buy-keys button opens the keys panel used by the two tests
            // below.
            return game.Run("click Kid SaveMeButtonClickOnSaveMeHUD", "click BuyKeysButton OnClick");
        }

        [Fact]
        public void TheDialogOpensTheKeysPanelWhoseOkAddsTwentyFiveKeysAndReturnsToSaveMe()
        {
            var game = KeysPanelFromTheDialog();
            Assert.True(Shown("BuyKeys"));
            Assert.False(Shown("AfterSaveMeDialog"));
            // OK adds 25 keys to the 0 held and returns to SaveMe with the new total.
            game.Run("click BuyKeys OkButton");
            Assert.Equal(25, PlayerPrefs.GetInt("KeyReamining"));
            Assert.False(Shown("BuyKeys"));
            Assert.True(Shown("SaveMe"));
            Assert.Equal("25", Session.Text(Ui + "SaveMe/TotalKeys"));
        }

        [Fact]
        public void TheKeysPanelsCrossEndsTheRun()
        {
            // The panel's cross ends the run, and game over shows within 2.2 s.
            var game = KeysPanelFromTheDialog().Run("click Kid CrossButtonOnBuyDiamondPanel", "wait 2.2");
            Assert.False(Shown("BuyKeys"));
            Assert.True(Shown("GameOver"));
        }

        [Fact]
        public void GameOverKeepsTheScoreAddsTheRunsCandiesAndShowsThem()
        {
            var game = Play(() => { PlayerPrefs.SetInt("ProvideInstailKey", 1); PlayerPrefs.SetInt("TotalGameCoins", 100); PlayerPrefs.SetInt("SCORE", 1); });
            // Seven candies this run and 100 held before. Death logs a vibrate line and frees the
            // rigidbody, so the kid falls more than 2 units in a second, and game over shows about
            // 2.1 s after the death.
            Score.coins = 7;
            Ninja.PlayPlayerDeathAnim();
            game.Run("frames 1");
            Assert.Contains("vibrate", game.Lines);
            Assert.False(Kid.GetComponent<Rigidbody>().isKinematic);
            float y = Kid.transform.position.y;
            game.Run("wait 1");
            Assert.True(Kid.transform.position.y < y - 2);
            Assert.False(Shown("GameOver"));
            game.Run("wait 1.1");
            // The run's score beats the stored 1 and becomes the new SCORE, also kept as a float
            // in MyGameScore. The candies give 100 + 7 = 107, and escape reloads from game over.
            int score = (int)Score.ScoreOrignal;
            Assert.True(Shown("GameOver"));
            Assert.False(Shown("GamePlay"));
            Assert.Equal(score, (int)PlayerPrefs.GetFloat("MyGameScore"));
            Assert.Equal(score, PlayerPrefs.GetInt("SCORE"));
            Assert.Equal(107, PlayerPrefs.GetInt("TotalGameCoins"));
            Assert.Equal(score.ToString(), Session.Text(Ui + "GameOver/Score"));
            Assert.Equal("7", Session.Text(Ui + "GameOver/Candies"));
            Assert.Equal("107", Session.Text(Ui + "GameOver/TotalCandies"));
            Assert.Contains("scene: JumpingKid", game.Since(() => game.Run("key escape")));
        }

        [Fact]
        public void ALowerScoreLeavesTheBestScore()
        {
            // A stored best of 100000 is kept, while MyGameScore still records this run's score.
            var game = Play(() => PlayerPrefs.SetInt("SCORE", 100000));
            Ninja.PlayPlayerDeathAnim();
            game.Run("wait 2.2");
            Assert.Equal(100000, PlayerPrefs.GetInt("SCORE"));
            Assert.True(PlayerPrefs.GetFloat("MyGameScore") > 0);
        }

        [Fact]
        public void TheSmallSceneScriptsRunWithoutError()
        {
            var game = Play();
            Physics.IgnoreLayerCollision(8, 9, true);
            // With hazards ignored, five enemies of the set chosen by AiFifth wait on the right
            // wall and a rocket carries the kid past them for 20 s; only errors that name
            // 'StartPowerGeneration' are allowed.
            Session.Get<SelectObstacleFromPool>("GameManager").AiFifth();
            foreach (var name in new[] { "SpiderObstacle(Clone)", "StacyObstacle(Clone)", "CrabObstacle(Clone)", "ShooterObstacle(Clone)", "AntPatrnTwo(Clone)" })
                Place(name, 3, 8);
            game.Run("click GamePlay RocketSpecialPowerup", "wait 20");
            Assert.DoesNotContain(game.Errors, e => !e.Contains("'StartPowerGeneration'"));
        }
    }
}
