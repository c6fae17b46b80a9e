// The "JumpingKid" scene: services, camera, the kid, walls, spawn pools, prefabs, the game manager
// and every panel, in an order that lets each script find what it looks up when it wakes and starts.
using UnityEngine;
using static Example.Scenes;

namespace Example
{
    /// <summary>
    /// Builds the JumpingKid scene in one pass of Build. The fields carry objects from the step
    /// that makes them to the steps that wire them into scripts. A field read before its step has
    /// run is still null, and the wiring that uses it throws.
    /// </summary>
    class JumpingKidScene
    {
        /// <summary>
        /// panel, tutorialHud, saveMe and the other HUD fields are set in Ui and read by Manager,
        /// WireKid and WireUi; camera is set in MainCamera and read by Ui.
        /// </summary>
        GameObject camera, player, kid, gameManager, ui, panel, tutorialHud, tapToJumpHud, mainMenu, shop, ourGang;
        GameObject gamePlay, pause, gameOver, saveMe, afterSaveMe, buyKeys, settings, language, missionPanel, highScore;
        GameObject purchaseCoins, notEnough, loading, noInternet, bg, gangPanel;
        /// <summary>
        /// Pools filled by World and Prefabs: 14 power-ups, 8 tutorial obstacles, 6 bullets, 4
        /// candy patterns and 19 recycled obstacles. Manager hands each array to its spawner as it
        /// stands.
        /// </summary>
        GameObject[] powerUps, tutorialObstacles, bullets, coinPatterns, obstacles;
        /// <summary>
        /// Single objects from World and Prefabs: dailyText feeds WireKid's label lookup, diamond
        /// the daily missions, emptyCol the obstacle spawner, popup, stacyHit and cabyHit the kid,
        /// and friendRow both leaderboards.
        /// </summary>
        GameObject dailyText, diamond, emptyCol, popup, stacyHit, cabyHit, friendRow;
        GameObject obstacleLeft, obstacleRight;
        /// <summary>
        /// Ordered left, new left, right, new right; Manager assigns CreateScript's four wall
        /// fields by these indexes.
        /// </summary>
        GameObject[] walls;
        /// <summary>
        /// The main camera's AudioSource, which WireUi gives to both the pause and the settings
        /// scripts as maincameraaudioref.
        /// </summary>
        AudioSource music;

        /// <summary>
        /// Ui runs before Manager because Manager reads panel's ClickManager and tutorialHud.
        /// Manager runs before WireKid and WireUi because they read the components it adds to
        /// GameManager, such as the pause rows MissionManageMent holds.
        /// </summary>
        public void Build()
        {
            Services();
            MainCamera();
            Player();
            Walls();
            World();
            Prefabs();
            Ui();
            Manager();
            WireKid();
            WireUi();
            // The settings panel wakes with the scene (its Awake applies the stored sound setting);
            // ClickManager hides it at Start.
            settings.SetActive(true);
        }

        void Services()
        {
            var ads = Go("AdManager");
            ads.AddComponent<Ad_Manager>();
            ads.AddComponent<AdInitScript>();
            Go("InappPurchase").AddComponent<InappPurchaseManager>();
            Go("FaceBookAPI").AddComponent<FaceBookAPI>();
        }

        void MainCamera()
        {
            // The MainCamera tag is what Unity's Camera.main looks for.
            camera = Go("Main Camera", null, 0, 6, true, "MainCamera");
            camera.AddComponent<UnityEngine.Camera>().orthographicSize = 10;
            camera.AddComponent<CameraScript>();
            music = camera.AddComponent<AudioSource>();
            music.isPlaying = true;
            Go("SwitchUp", camera, 0, 24);
            Go("SwitchCenter", camera, 0, 0);
            Go("SwitchUpCoin", camera, 0, 12);
            Go("SwitchPowerUp", camera, 0, 11);
            Go("Switch", camera, 0, -11);
            Go("TextPos", camera, 0, 12);
            Go("PlayerFollowPosition", camera, 0, -4);
            Go("SwitchCamBottom", camera, 0, -12);
            Go("PlayerFocusPoint", null, 0, 0, true, "PlayerFocusPoint");
            var audio = Go("AudioManager", null, 0, 0, true, "AudioManager");
            audio.AddComponent<AudioSource>();
            // Fourteen clips named clip0 through clip13 by index, so MyAudioClip has an entry at
            // every index from 0 to 13.
            var clips = new AudioClip[14];
            for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip { name = "clip" + i };
            audio.AddComponent<AudiomanagerScript>().MyAudioClip = clips;
        }

        void Player()
        {
            player = Go("MyPlayer");
            player.AddComponent<MoveMentDefined>().speedupward = 8;
            Go("PlayerPosLeft", player, -3, 0);
            Go("PlayerPosRight", player, 3, 0);
            kid = Go("Kid", player, 0, 0, true, "KidPlayer");
            // The kid is on layer 8, the bullets and most Hazard colliders on layer 9, and the
            // enemy colliders on layer 0, so each group has its own layer.
            kid.layer = 8;
            kid.AddComponent<Rigidbody>();
            Box(kid, 1.2f, 2);
            kid.AddComponent<NinjaJumpScript>().speedSideWays = 40;
            Go("Shield_parent", kid, 0, 0, false);
            // Only the gameObject of Box's result is used, so the coinmagnet_collider tag lands on
            // MagnetReach itself. Its box arguments, 8 and 8, exceed the kid's 1.2 and 2.
            Box(Go("MagnetReach", kid), 8, 8).gameObject.tag = "coinmagnet_collider";
            // WireKid finds these models again by name and builds myPlayerAnimModalGO in this same
            // Ooga, Oozie, Boogy order. Renaming one here without changing WireKid makes its Find
            // return null.
            foreach (var model in new[] { "OogaModel", "OozieModel", "BoogyModel" })
            {
                var m = Go(model, kid);
                m.AddComponent<Animation>();
                Seen(Go("Mesh", m, 0, 0, true, "PlayerMesh"));
            }
            // Names MagnetInHand0 to MagnetInHand2; WireKid finds these three by the same names.
            for (int i = 0; i < 3; i++) Go("MagnetInHand" + i, kid, 0, 0, false);
        }

        void Walls()
        {
            // The tag sets each wall's side, wall1 for the left pair and wall2 for the right. The
            // loop below reads the tag to choose child names and the SpawnPoint sign.
            var left = Go("WallLeft", null, -4.75f, -20, true, "wall1");
            var newLeft = Go("NewWallLeft", null, -4.75f, 20, true, "wall1");
            var wallRight = Go("WallRight", null, 4.75f, -20, true, "wall2");
            var newRight = Go("NewWallRight", null, 4.75f, 20, true, "wall2");
            foreach (var wall in new[] { left, newLeft, wallRight, newRight })
            {
                Box(wall, 2.5f, 40, 0, 20);
                // A wall1 wall gets WallSpawnPoint and a SpawnPoint at +1.75; a wall2 wall gets
                // RightWallSpawnPoint and −1.75, so the two sides mirror each other.
                Go(wall.tag == "wall1" ? "WallSpawnPoint" : "RightWallSpawnPoint", wall, 0, 40);
                Go("SpawnPoint", wall, wall.tag == "wall1" ? 1.75f : -1.75f, 20);
            }
            // The left pair alone swaps the walls: both pairs pass the switch together, and a second
            // swap in the same frame would undo the first.
            left.AddComponent<CreateWallScript>();
            newLeft.AddComponent<CreateWallScript>();
            // Manager wires CreateScript from this order by index, so reordering it swaps the
            // walls CreateScript is given.
            walls = new[] { left, newLeft, wallRight, newRight };
            // The obstacle slots at −3 and 3; Manager passes them left first as obstaclePosArray.
            obstacleLeft = Go("ObstaclePosLeft", null, -3, 0);
            obstacleRight = Go("ObstaclePosRight", null, 3, 0);
        }

        void World()
        {
            // WireKid takes the first UILabel under DailyText with GetComponentInChildren, which
            // is this DailyTextLabel; the label's collider carries the DTextCol tag.
            dailyText = Go("DailyText", null, 0, 100);
            var letter = Label(dailyText, "DailyTextLabel");
            Box(letter.gameObject, 8, 2).gameObject.tag = "DTextCol";

            // The diamond is handed to ManageDailyMissions in Manager.
            diamond = Go("Diamond", null, 0, 0, false, "Diamond");
            diamond.AddComponent<DiamondDeactiveScript>();
            Seen(diamond);
            Box(diamond, 8, 1.5f);

            var tapTouch = Go("TapTouch", null, 0, 12, true, "TapTouch");
            tapTouch.AddComponent<DestTapTouchCol>();
            Box(tapTouch, 14, 1);

            var pool = Go("PowerUpPool", null, 0, 0, true, "powerUpPool");
            // Fourteen entries: the six kinds twice, then Giantcandy and PowerBoosterParent once
            // more. So Giantcandy sits at indexes 3, 9 and 12, and PowerBoosterParent at 5, 11 and
            // 13.
            var kinds = new[] { "PowerMagnet", "PowerMultiplier", "Shield_parent", "Giantcandy", "PowerCoinDubler", "PowerBoosterParent",
                "PowerMagnet", "PowerMultiplier", "Shield_parent", "Giantcandy", "PowerCoinDubler", "PowerBoosterParent", "Giantcandy", "PowerBoosterParent" };
            powerUps = new GameObject[kinds.Length];
            // Power-ups are built in kinds order, so powerUps[i] is always of the kind kinds[i].
            for (int i = 0; i < kinds.Length; i++) powerUps[i] = PowerUp(pool, kinds[i]);

            coinPatterns = new GameObject[4];
            // A pattern's candies take these five values in turn, with a second value stepping by
            // 1.5. Candy 0 gets −2.6 and 0, candy 2 gets 0 and 3, and candy 4 gets 2.6 and 6.
            var xs = new[] { -2.6f, -1.3f, 0f, 1.3f, 2.6f };
            for (int i = 0; i < coinPatterns.Length; i++)
            {
                var pattern = Go("CandyPattern" + i);
                // Each pattern root carries both ObjectsDeactivateScript and CandyPattrenScript;
                // the candies under it carry CoinMagnetScript and the Coins tag.
                pattern.AddComponent<ObjectsDeactivateScript>();
                pattern.AddComponent<CandyPattrenScript>();
                for (int c = 0; c < xs.Length; c++)
                {
                    var candy = Seen(Go("Candy", pattern, xs[c], c * 1.5f, true, "Coins"));
                    candy.AddComponent<CoinMagnetScript>();
                    Box(candy, 1, 1);
                }
                coinPatterns[i] = pattern;
            }

            // Six bullets, all on layer 9, become the spawner's BulletArray.
            bullets = new GameObject[6];
            for (int i = 0; i < bullets.Length; i++)
            {
                var bullet = Seen(Go("Bullet", null, 0, -1000, false, "Bullet"));
                bullet.layer = 9;
                bullet.AddComponent<BulletFireScript>();
                Box(bullet, 0.5f, 0.5f);
                bullets[i] = bullet;
            }

            // Eight tutorial obstacles in this order, with torch first and last. They are built
            // with recycled false, so none carries ObjectsDeactivateScript. Manager hands the
            // array to ObstacleSpawnNew as tutorailObstacle.
            var kinds8 = new[] { "torch", "kaka", "ant", "stone", "spider", "stacy", "crab", "torch" };
            tutorialObstacles = new GameObject[kinds8.Length];
            for (int i = 0; i < kinds8.Length; i++)
            {
                var t = Obstacle("Tutorial_" + kinds8[i], kinds8[i], false);
                t.AddComponent<TutorailObject>();
                Seen(Go("Arrow", t, 0, 1)).AddComponent<ArrowAutoDestruct>();
                // Each one is switched off only after TutorailObject and its arrow are in place.
                t.SetActive(false);
                tutorialObstacles[i] = t;
            }

            Seen(Go("Rays", null, 0, -200)).AddComponent<RayRotationScript>();
            Go("Meteor", null, 0, -200).AddComponent<RotateMetero>();
            Go("FlyingRocket", null, 0, -200).AddComponent<MyRocketScript>();
            Seen(Go("Tree", null, 0, -200)).AddComponent<TreeRandom_anim>().renederValue = 3000;
        }

        /// <summary>
        /// Every power-up is a powerups-tagged object with a box of 3 and 3 and a Deactivator
        /// child. Only PowerBoosterParent gets past the early return and gains the rocket
        /// hierarchy.
        /// </summary>
        GameObject PowerUp(GameObject pool, string kind)
        {
            var power = Seen(Go(kind, pool, 0, 0, false, "powerups"));
            Box(power, 3, 3);
            Seen(Go("Deactivator", power)).AddComponent<PowerDeactiveScript>();
            if (kind != "PowerBoosterParent") return power;
            var pfx = Go("Rocket_PFX", power);
            Go("Rocket_Fire", pfx, 0, -1, false);
            Go("Rocket_End", pfx, 0, -1, false).AddComponent<RocketEnd>();
            var booster = Go("PowerBooster", power);
            booster.AddComponent<Animation>();
            // Rocket_Bone001 sits inside Rocket_Master inside PowerBooster; the magnet model, the
            // blink sprite and Object002 all hang off that bone.
            var bone = Go("Rocket_Bone001", Go("Rocket_Master", booster));
            Go("Rocket_Magnet_FBX", bone, 0, 0, false);
            var blink = Go("PlayerInRocketBlink", bone, 0, 0, false);
            blink.AddComponent<PackedSprite>();
            blink.AddComponent<PlayerInRocket>();
            Go("Object002", bone);
            return power;
        }

        /// <summary>One obstacle of a kind: a root placed on a wall, with the colliders the kid answers.</summary>
        GameObject Obstacle(string name, string kind, bool recycled)
        {
            var root = Go(name);
            // Recycled obstacles get ObjectsDeactivateScript on the root, except the three ant
            // kinds, which get it on their PatrnObstcle end object instead. Tutorial obstacles get
            // it nowhere.
            if (recycled && kind != "ant2" && kind != "ant3" && kind != "ant") root.AddComponent<ObjectsDeactivateScript>();
            // A kind with no case leaves only the root; each kind that World and Prefabs pass has
            // a case.
            switch (kind)
            {
                case "torch": Hazard(root, "Torch", "FireTourch"); break;
                case "kaka": Hazard(root, "Kaka", "kaka_snake"); break;
                case "stone": Hazard(root, "Spikey", "stone_collider"); break;
                case "plant": Hazard(root, "EvilPlant", "EvilPlant"); break;
                case "lukka": Hazard(root, "Lukka", "Lukkacollider"); break;
                case "branch": Hazard(root, "Branch", "EnemyBranch"); break;
                case "enemy2": Hazard(root, "Enemy2", "Enemy2"); break;
                case "ant":
                case "ant2":
                case "ant3":
                    // ant and ant2 build one walker and an end object at 3. ant3 adds EnemyAnt2 at
                    // 4 and moves the end object to 7.
                    Ant(root, "EnemyAnt1", 0);
                    if (kind == "ant3") Ant(root, "EnemyAnt2", 4);
                    var end = Go("PatrnObstcle", root, 0, kind == "ant3" ? 7 : 3);
                    if (recycled) end.AddComponent<ObjectsDeactivateScript>();
                    break;
                case "spider":
                    root.AddComponent<Animation>();
                    var spider = Seen(Go("Spider", Go("SpiderThread", root)));
                    spider.AddComponent<PackedSprite>();
                    spider.AddComponent<Animation>();
                    spider.AddComponent<SipderAnimationScript>();
                    spider.AddComponent<SpiderAnimControll>().animSpeed = 1;
                    // The spider, Stacy and both crab colliders pass layer 0; every other Hazard
                    // call keeps the default 9.
                    Hazard(spider, "SpiderCol", "Spider", layer: 0);
                    Go("PlayerKill", spider);
                    var death = Go("SpiderDeath", spider);
                    death.AddComponent<PackedSprite>();
                    death.AddComponent<Animation>();
                    death.AddComponent<SpiderDeathScript>();
                    break;
                case "stacy":
                    root.AddComponent<Animation>();
                    var stacy = Seen(Go("Stacy", root));
                    stacy.AddComponent<Animation>();
                    stacy.AddComponent<StacyAnimSpeed>();
                    stacy.AddComponent<StacyAnimationScript>();
                    // StacyDeactivate goes on the StacyCol collider object that Hazard returns,
                    // not on Stacy.
                    Hazard(stacy, "StacyCol", "stacy_collider", layer: 0).AddComponent<StacyDeactivate>();
                    break;
                case "crab":
                    var crab = Seen(Go("Crab", root));
                    crab.AddComponent<Animation>();
                    crab.AddComponent<CrabAnimScript>();
                    // Two colliders with their own tags at −0.4 and 0.6, CabyHitPlayer and
                    // crabparent_colider, so the kid can answer the two parts of the crab
                    // differently.
                    Hazard(crab, "CrabHit", "CabyHitPlayer", -0.4f, layer: 0);
                    Hazard(crab, "CrabBody", "crabparent_colider", 0.6f, layer: 0);
                    break;
                case "shooter":
                    // The shooter's root gets ActiveBullet, a BulletSpwnPoint child and an
                    // Obstacle-tagged Hazard child.
                    Seen(root).AddComponent<ActiveBullet>();
                    Go("BulletSpwnPoint", root, 1, -1);
                    Hazard(root, "Shooter", "Obstacle");
                    break;
            }
            return root;
        }

        /// <summary>A collider the kid answers: hazards on layer 9, which a shield ignores; enemies on the default layer.</summary>
        static GameObject Hazard(GameObject parent, string name, string tag, float y = 0, int layer = 9)
        {
            var hazard = Go(name, parent, 0, y, true, tag);
            hazard.layer = layer;
            // Every hazard gets the same box of 1.4 and 1, whatever its tag or layer.
            Box(hazard, 1.4f, 1);
            return hazard;
        }

        static void Ant(GameObject root, string name, float y)
        {
            var walker = Go(name, root, 0, y);
            // EnemyMovementScript goes on the walker rather than on the ant, with Speed −1.5; the
            // ant model and its two colliders are built under the walker.
            walker.AddComponent<EnemyMovementScript>().Speed = -1.5f;
            var ant = Seen(Go("Ant", walker));
            ant.AddComponent<AntanimationScript>();
            var front = Go("FrontCollider", ant, 0, -0.5f, true, "AntFrontCollider");
            var back = Go("BackCollider", ant, 0, 0.5f, true, "AntBackCollider");
            // The front and back colliders share one box size and differ only by tag and offset,
            // −0.5 and 0.5.
            foreach (var c in new[] { front, back }) Box(c, 1.4f, 0.6f);
        }

        void Prefabs()
        {
            // kinds and names are parallel: entry i builds kinds[i] under names[i], so both arrays
            // must keep 19 entries in step. Index 3 is ant2 as AntPatrnTwo, and index 6 is ant3 as
            // AntPatrnThree.
            var kinds = new[] { "torch", "kaka", "stone", "ant2", "spider", "plant", "ant3", "stacy", "crab", "shooter",
                "lukka", "branch", "enemy2", "spider", "torch", "stone", "kaka", "crab", "stacy" };
            // The last six entries repeat spider, torch, stone, kaka, crab and stacy under their
            // earlier names, so the pool holds 13 distinct kinds, six of them twice.
            var names = new[] { "FireTourchObstacle", "KakaParent", "StoneObstacle", "AntPatrnTwo", "SpiderObstacle", "EvilPlantObstacle",
                "AntPatrnThree", "StacyObstacle", "CrabObstacle", "ShooterObstacle", "LukkaObstacle", "BranchObstacle", "Enemy2Obstacle",
                "SpiderObstacle", "FireTourchObstacle", "StoneObstacle", "KakaParent", "CrabObstacle", "StacyObstacle" };
            obstacles = new GameObject[kinds.Length];
            for (int i = 0; i < kinds.Length; i++)
            {
                obstacles[i] = Obstacle(names[i], kinds[i], true);
                // Each obstacle is switched off before MakePrefab; the five prefabs below are
                // passed to MakePrefab without that step.
                obstacles[i].SetActive(false);
                Engine.MakePrefab(obstacles[i]);
            }
            // EmptyCol's box of 14 and 1 matches TapTouch's box; Manager hands EmptyCol to
            // ObstacleSpawnNew.
            emptyCol = Go("EmptyCol", null, 0, 0, true, "EmptyCol");
            Box(emptyCol, 14, 1);
            popup = Go("ScorePopup");
            popup.AddComponent<UILabel>();
            popup.AddComponent<ScorePopupItem>();
            stacyHit = Go("StacyHitEffect");
            cabyHit = Go("CabyHitEffect");
            // FriendRow holds Rank, Name and Score labels and a Picture texture; GameOver and
            // HighScore both use it as their leaderboard row prefab.
            friendRow = Go("FriendRow");
            Label(friendRow, "Rank");
            Label(friendRow, "Name");
            Label(friendRow, "Score");
            Go("Picture", friendRow).AddComponent<UITexture>();
            // All five are passed to MakePrefab only after their children are added, so friendRow
            // is complete when it becomes a prefab.
            foreach (var prefab in new[] { emptyCol, popup, stacyHit, cabyHit, friendRow }) Engine.MakePrefab(prefab);
        }

        /// <summary>
        /// Needs World, Prefabs and Ui done first. It reads powerUps, tutorialObstacles, bullets,
        /// emptyCol, tutorialHud, panel's ClickManager, kid, diamond, obstacles and walls.
        /// </summary>
        void Manager()
        {
            gameManager = Go("GameManager");
            var main = gameManager.AddComponent<MainScript>();
            main.defaultText = Blanks("PlayerTexture", 3);
            main.playrTranspaerntTexture = Blank("Transparent");
            main.RocketPuffGO = Effect("RocketPuff").gameObject;
            main.ClickManagerRef = panel.GetComponent<ClickManager>();
            gameManager.AddComponent<StoreScript>();
            gameManager.AddComponent<ScoreManagerScript>();
            var powers = gameManager.AddComponent<PowerUpGenerationNew>();
            powers.powerUps = powerUps;
            // PowerPosLeft and PowerPosRight are made here, apart from the ObstaclePos pair, and
            // passed left first.
            powers.PowerPosArray = new[] { Go("PowerPosLeft", null, -3, 0).transform, Go("PowerPosRight", null, 3, 0).transform };
            var spawn = gameManager.AddComponent<ObstacleSpawnNew>();
            spawn.tutorailObstacle = tutorialObstacles;
            spawn.BulletArray = bullets;
            spawn.emptyCol = emptyCol;
            spawn.obstaclePosArray = new[] { obstacleLeft.transform, obstacleRight.transform };
            spawn.TutorialHUD = tutorialHud;
            spawn.RotationSpeed = 5;
            var coins = gameManager.AddComponent<CoinsSpawnScript>();
            coins._coinPatterns = coinPatterns;
            coins.coinTexture = Blanks("Candy", 10);
            coins.myPlyerGO = kid;
            var daily = gameManager.AddComponent<ManageDailyMissions>();
            // Four daily challenge words; ManageDailyMissions also gets the kid's transform and
            // the diamond.
            daily.dailyChalangeText = new[] { "JUMP", "CANDY", "JUNGLE", "SPIDER" };
            daily.myPlayerPos = kid.transform;
            daily.diamond = diamond;
            // Missions builds rows under panel, mainMenu and pause, which all come from Ui. It
            // fills the pause sub-mission fields that WireUi later copies to GamePauseScript.
            Missions(gameManager.AddComponent<MissionManageMent>());
            gameManager.AddComponent<SelectObstacleFromPool>().AllObstacle = obstacles;
            gameManager.AddComponent<PurchaseStoreScript>();
            var create = gameManager.AddComponent<CreateScript>();
            // walls[0] to walls[3] are left, new left, right and new right, as Walls stores them.
            create._wallLeft = walls[0];
            create._newwallLeft = walls[1];
            create._wallRight = walls[2];
            create._newwallRight = walls[3];
            var ants = gameManager.AddComponent<AnimarrayScript>();
            ants.textureAntRun = Blanks("AntRun", 11);
            ants.textureAntHappy = Blanks("AntHappy", 7);
            ants.textureAntHit = Blanks("AntHit", 1);
        }

        void WireKid()
        {
            // Runs after Manager and Ui: it reads panel's ClickManager and the HUDs from Ui, and
            // finds the models, player positions and magnets by the names Player gave them.
            var ninja = kid.GetComponent<NinjaJumpScript>();
            ninja.TapToJumpHUD = tapToJumpHud;
            ninja.ClickManagerRef = panel.GetComponent<ClickManager>();
            ninja.SaveMeHUD = saveMe;
            ninja.AfterSaveMeDialogHUD = afterSaveMe;
            ninja.BuyDiamondPanel = buyKeys;
            ninja.powerupGrabAnim = Effect("PowerupGrab").gameObject;
            ninja.JumboPowerGrab = Effect("JumboPowerGrab").gameObject;
            ninja.ObstacleHitPuff = Effect("ObstacleHitPuff").gameObject;
            ninja.spiderHitPuff = Effect("SpiderHitPuff").gameObject;
            ninja.playerMotionBlur = Effect("MotionBlur", false).gameObject;
            // The kid picks a free grab effect by chance and waits for one: enough of them for a
            // magnet's whole pattern of candies at once.
            ninja.candyGrabAnimGO = new GameObject[10];
            for (int i = 0; i < 10; i++) ninja.candyGrabAnimGO[i] = Effect("CandyGrab").gameObject;
            ninja.jumpPuffGO = Seen(Go("JumpPuff"));
            // AddComponent returns the new ParticleEmitter, so burnPfx holds the component, not
            // the BurnPfx object.
            ninja.burnPfx = Go("BurnPfx").AddComponent<ParticleEmitter>();
            ninja.stacyHitParticleEffect = stacyHit;
            ninja.cabyHitParticleEffect = cabyHit;
            ninja.textmest = popup;
            ninja.DailyTextLable = dailyText.GetComponentInChildren<UILabel>();
            // Transform.Find returns null for a missing child, so a renamed model makes the
            // .gameObject access throw here.
            ninja.myPlayerAnimModalGO = new[] { kid.transform.Find("OogaModel").gameObject, kid.transform.Find("OozieModel").gameObject, kid.transform.Find("BoogyModel").gameObject };
            // Left first, in the order Player builds the two positions.
            ninja.playerPosition = new[] { player.transform.Find("PlayerPosLeft"), player.transform.Find("PlayerPosRight") };
            ninja.TutorialHUD = tutorialHud;
            ninja.playerBurnTexture = Blanks("Burn", 3);
            ninja.MegnetInHand = new[] { kid.transform.Find("MagnetInHand0").gameObject, kid.transform.Find("MagnetInHand1").gameObject, kid.transform.Find("MagnetInHand2").gameObject };
            ninja.ParentPlayer = player;
        }

        // ---- the interface ----

        void Ui()
        {
            // Builds the HUD objects only; WireUi attaches and wires their scripts once Manager
            // has made GameManager's components.
            ui = Go("UI Root", null, 1000, 0);
            var uiCamera = Go("UICamera", ui);
            uiCamera.AddComponent<UnityEngine.Camera>();
            var viewport = uiCamera.AddComponent<UIViewport>();
            viewport.topLeft = Go("ViewTopLeft", camera, -6, 10).transform;
            viewport.bottomRight = Go("ViewBottomRight", camera, 6, -10).transform;
            // Panel carries the ClickManager that Manager, WireKid and WireUi all fetch from it.
            panel = Go("Panel", ui);
            panel.AddComponent<ClickManager>();
            bg = Go("Bg", panel, 0, 0, false);

            // WireStore later finds Tutorial's TopAnchorObject and its Label by exactly these
            // names.
            tutorialHud = Go("Tutorial", panel, 0, 0, false);
            Label(Go("TopAnchorObject", tutorialHud), "Label");
            Go("BottomAnchorPanel", tutorialHud, 0, 0, false);
            tapToJumpHud = Go("TapToJump", panel, 0, 0, false);
            Label(tapToJumpHud, "Hint", "Tap to jump");
            loading = Go("Loading", panel, 0, 0, false);
            Go("Spinner", loading).AddComponent<LoadingScreenRotation>();
            noInternet = Go("NoInternet", panel, 0, 0, false);
            Label(noInternet, "Message", "No Internet Connection");
            Activates(Go("OkButton", noInternet), noInternet, false);

            mainMenu = Go("MainMenu", panel);
            gamePlay = Go("GamePlay", panel, 0, 0, false);
            pause = Go("Pause", panel, 0, 0, false);
            gameOver = Go("GameOver", panel, 0, 0, false);
            saveMe = Go("SaveMe", panel, 0, 0, false);
            afterSaveMe = Go("AfterSaveMeDialog", panel, 0, 0, false);
            Label(afterSaveMe, "Message", "Not enough keys");
            buyKeys = Go("BuyKeys", panel, 0, 0, false);
            var buyKeysButton = Go("BuyKeysButton", afterSaveMe);
            Activates(buyKeysButton, buyKeys, true);
            Activates(buyKeysButton, afterSaveMe, false);
            settings = Go("Settings", panel, 0, 0, false);
            language = Go("Language", panel, 0, 0, false);
            missionPanel = Go("MissionPanel", panel, 0, 0, false);
            highScore = Go("HighScorePanel", panel, 0, 0, false);
            shop = Go("Shop", panel, 0, 0, false);
            purchaseCoins = Go("PurchaseCoins", panel, 0, 0, false);
            notEnough = Go("NotEnoughCandies", panel, 0, 0, false);
            ourGang = Go("OurGang", panel, 0, 0, false);
            // The gang scripts go on this Gang object, not on ourGang; OurGang reads gangPanel.
            gangPanel = Go("Gang", ourGang);
        }

        void WireUi()
        {
            // The ClickManager from Ui; WireUi and GameOver fill it with HUDs, labels and progress
            // bars.
            var click = panel.GetComponent<ClickManager>();
            click.MainMenuHUD = mainMenu;
            click.GamePlayHUD = gamePlay;
            click.PauseHUD = pause;
            click.GameOverHUD = gameOver;
            click.SettingHUD = settings;
            click.MissionHUD = missionPanel;
            click.HighScoreHUD = highScore;
            click.ShopHUD = shop;
            click.OurGangHUD = ourGang;
            click.Bg = bg;
            click.LoadingHUD = loading;
            click.TutorialHUD = tutorialHud;

            var menu = mainMenu.AddComponent<backHandle>();
            menu.TotalCoinsLabel = Label(mainMenu, "TotalCoins");
            // ArrowPoint must exist before Shop runs further down, because WireStore finds it
            // under mainMenu by this name.
            menu.ArrowPointObject = Go("ArrowPoint", mainMenu);
            menu.TutorialHUD = tutorialHud;
            menu.RateThisAppHUD = Go("RateThisApp", mainMenu);
            Label(menu.RateThisAppHUD, "Message", "Rate this app");

            var play = gamePlay.AddComponent<GamePlayScript>();
            play.PowerupGenerationScriptRef = gameManager.GetComponent<PowerUpGenerationNew>();
            play.PowerupCountLabel = Label(gamePlay, "PowerupCount");
            play.NinjaJumpScriptRef = kid.GetComponent<NinjaJumpScript>();
            play.PowerupLabel = Label(gamePlay, "PowerupMessage");
            play.ClickManagerRef = click;
            play.PauseHUD = pause;
            play.mainscriptRef = gameManager.GetComponent<MainScript>();
            // Indexes 5, 11 and 13 are the three PowerBoosterParent entries of World's power-up
            // list.
            play.rockets = new[] { powerUps[5], powerUps[11], powerUps[13] };
            var score = gameManager.GetComponent<ScoreManagerScript>();
            // The score field is wired to the label named Candies, and the coin field to the one
            // named Score.
            score.GamePlayScoreLabel = Label(gamePlay, "Candies");
            score.GamePlayCoinLabel = Label(gamePlay, "Score");
            score.ScoreMultiplierLabel = Label(gamePlay, "Multiplier");
            // Each bar's Image sprite is looked up from the bar's own object, so the bar field on
            // click must be set first.
            click.FirstProgressBar = Slider(gamePlay, "FirstProgressBar", false).gameObject;
            click.FirstProgressPowerImage = Sprite(click.FirstProgressBar, "Image");
            click.SecondProgressBar = Slider(gamePlay, "SecondProgressBar", false).gameObject;
            click.SecondProgressPowerImage = Sprite(click.SecondProgressBar, "Image");
            click.DailyTokenLabel = Label(gamePlay, "DailyToken");

            var paused = pause.AddComponent<GamePauseScript>();
            paused.DailyChallengeMissionLabel = Label(pause, "DailyChallenge");
            paused.NextChallengeTimeLabel = Label(pause, "NextChallenge");
            paused.MissionNoLabel = Label(pause, "MissionNo");
            paused.soundBtn = Button(pause, "SoundButton", "", "sound");
            paused.maincameraaudioref = music;
            // Missions made these pause rows during Manager, so here WireUi only copies the
            // references.
            var missions = gameManager.GetComponent<MissionManageMent>();
            paused.FirstSubMissionGamePauseObject = missions.FirstSubMissionGamePauseObject;
            paused.SecondSubMissionGamePauseObject = missions.SecondSubMissionGamePauseObject;
            paused.ThirdSubMissionGamePauseObject = missions.ThirdSubMissionGamePauseObject;

            // GameOver sets two label fields on click as well as building GameOverScript.
            GameOver(click);

            var save = saveMe.AddComponent<SaveMeScript>();
            save.TotalKeysLabel = Label(saveMe, "TotalKeys");
            save.ButtonFaceKeysLabel = Label(saveMe, "ButtonFaceKeys");
            save.NinjaJumpScriptRef = kid.GetComponent<NinjaJumpScript>();
            save.SaveMeProgressbar = Slider(saveMe, "SaveMeProgressbar").gameObject;
            buyKeys.AddComponent<TestBuyScript>().SaveMeHUD = saveMe;

            var setting = settings.AddComponent<SettingScript>();
            setting.MainMenu = mainMenu;
            setting.LanguageMenu = language;
            setting.StoreMenu = shop;
            setting.Bg = bg;
            setting.soundBtn = Button(settings, "SoundButton", "Sound On", "sound");
            setting.vibrateBtn = Button(settings, "VibrateButton", "Vibration On", "vibration");
            // These lookups need Button to give each button Background and Label children;
            // otherwise Transform.Find returns null and GetComponent on it throws.
            setting.SoundBg = setting.soundBtn.transform.Find("Background").GetComponent<UISlicedSprite>();
            setting.SoundLabel = setting.soundBtn.transform.Find("Label").GetComponent<UILabel>();
            setting.vibrateBg = setting.vibrateBtn.transform.Find("Background").GetComponent<UISlicedSprite>();
            setting.vibrateLabel = setting.vibrateBtn.transform.Find("Label").GetComponent<UILabel>();
            setting.maincameraaudioref = music;
            language.AddComponent<LanguageScript>().SettingMenu = settings;

            var mission = missionPanel.AddComponent<MissionScript>();
            mission.MainMenu = mainMenu;
            mission.StoreMenu = shop;
            mission.Bg = bg;
            mission.CenterObj = Go("Center", missionPanel);
            mission.MissionNoLabel = Label(mission.CenterObj, "MissionNo");
            mission.RewardCoinsLabel = Label(mission.CenterObj, "RewardCoins");
            mission.allmissionsdoneLabel = Label(missionPanel, "AllMissionsDone", "", false).gameObject;

            // HighScore and Shop come before the lines below, which find StoreGrid, StoreShop and
            // BoostShop under shop.
            HighScore();
            Shop();
            var purchase = purchaseCoins.AddComponent<PurchaseCoinsPanelScript>();
            purchase.ShopMenu = shop;
            var candies = notEnough.AddComponent<NotEnoughcandiesScript>();
            candies.Store_HUD = shop;
            candies.Our_gang_HUD = ourGang;
            candies.Buy_Diamond_HUD = buyKeys;
            candies.Store_Panel = shop.transform.Find("StoreGrid").Find("StoreShop").gameObject;
            candies.boost_Panel = shop.transform.Find("StoreGrid").Find("BoostShop").gameObject;
            candies.shopPanel = shop;
            candies.gangPanel = gangPanel;
            Label(notEnough, "Message", "Not enough candies");
            // OurGang comes last because it reads purchaseCoins, shop, mainMenu and notEnough
            // along with the ClickManager.
            OurGang(click);
        }

        void GameOver(ClickManager click)
        {
            // The score and candies labels go to the ClickManager; the other game-over widgets go
            // to GameOverScript.
            var over = gameOver.AddComponent<GameOverScript>();
            click.GameOverScoreLabel = Label(gameOver, "Score");
            click.GameOverCandiesLabel = Label(gameOver, "Candies");
            over.TotalCoinsLabel = Label(gameOver, "TotalCandies");
            over.ShopMenu = shop;
            over.Bg = bg;
            over.GlobalScoreHUD = Go("GlobalScoreHUD", gameOver);
            over.FaceBookScoreHUD = Go("FaceBookScoreHUD", gameOver, 0, 0, false);
            over.FacebookScoreButton = Button(gameOver, "FacebookScoreButton", "Score", "Facebook_Normal");
            over.GlobalScoreButton = Button(gameOver, "GlobalScoreButton", "Score", "Global_Pressed");
            over._logInHUD = Go("LogInHUD", gameOver, 0, 0, false);
            over._leaderBoardHUD = Go("LeaderBoardHUD", gameOver, 0, 0, false);
            over.RootGrid = Go("RootGrid", over._leaderBoardHUD);
            over.RootGrid.AddComponent<UIGrid>();
            over.prefab = friendRow;
            over.trytoreconnect = Go("TryToReconnect", gameOver, 0, 0, false);
            over.loginimage = Go("LoginImage", gameOver);
            over.ShareScoreonFBBtn = Go("ShareScoreButton", gameOver);
            over.loadingHUD = Go("Loading", gameOver, 0, 0, false);
            over.facebookShare = Go("FacebookShare", gameOver, 0, 0, false);
            over.getCoins = Go("GetCoins", gameOver);
            // getCoinsLabel keeps the label's object, not the UILabel itself.
            over.getCoinsLabel = Label(gameOver, "GetCoinsLabel", "Login to get 5000 candies").gameObject;
            over.candiesIcon = Go("CandiesIcon", gameOver);
            over.AreYouSurePopUp = Go("AreYouSure", gameOver, 0, 0, false);
            over.AreYouSurePopUp.AddComponent<AreYouSure>();
        }

        void HighScore()
        {
            var high = highScore.AddComponent<HighScoreScript>();
            high.MainMenu = mainMenu;
            high.StoreMenu = shop;
            high.Bg = bg;
            high.GlobalScoreHUD = Go("GlobalScoreHUD", highScore);
            high.FaceBookScoreHUD = Go("FaceBookScoreHUD", highScore, 0, 0, false);
            // The button texts use NGUI colour codes, [rrggbb] to start a colour and [-] to end
            // it, with a different colour on each button.
            high.FacebookScoreButton = Button(highScore, "FacebookScoreButton", "[f3da0e]Score[-]", "Facebook_Normal");
            high.GlobalScoreButton = Button(highScore, "GlobalScoreButton", "[aa980a]Score[-]", "Global_Pressed");
            high.FBLeaderBoardHUD = Go("FBLeaderBoardHUD", high.FaceBookScoreHUD, 0, 0, false);
            high.RootGrid = Go("RootGrid", high.FBLeaderBoardHUD);
            high.RootGrid.AddComponent<UIGrid>();
            high.prefab = friendRow;
            high.FBLoginHUD = Go("FBLoginHUD", high.FaceBookScoreHUD, 0, 0, false);
            Label(high.FBLoginHUD, "Message", "Login with Facebook");
            high.FBLoginButton = Go("FBLoginButton", high.FBLoginHUD);
            high.FBRetryButton = Go("FBRetryButton", highScore);
            high.userHighScore = Label(highScore, "UserHighScore");
            high.joinfriendsText = Label(highScore, "JoinFriends", "JoinFriends");
            high.loadingHUD = Go("Loading", highScore, 0, 0, false);
        }

        void Shop()
        {
            // Builds the tabbed shop. Both WireStore calls find the labels and grids made here by
            // name.
            var tabs = shop.AddComponent<ShopScript>();
            tabs.ShopMenu = shop;
            tabs.MainMenu = mainMenu;
            tabs.Bg = bg;
            tabs.Buy_Diamond_HUD = buyKeys;
            tabs.TopTextLabel = Label(shop, "TopText", "Power Ups");
            tabs.BoostButton = Button(shop, "BoostButton", "[aa980a]Power\nups[-]", "BoostPressed");
            tabs.GetCandiesButton = Button(shop, "GetCandiesButton", "[f3da0e]Free\nCandies[-]", "get-coin");
            tabs.StoreButton = Button(shop, "StoreButton", "[f3da0e]Store[-]", "store");
            // Each tab's UILabel is the Label child of its button.
            tabs.PowerupsLabel = tabs.BoostButton.transform.Find("Label").GetComponent<UILabel>();
            tabs.GetCandiesLabel = tabs.GetCandiesButton.transform.Find("Label").GetComponent<UILabel>();
            tabs.StoreLabel = tabs.StoreButton.transform.Find("Label").GetComponent<UILabel>();
            tabs.StoreGrid = Go("StoreGrid", shop);
            tabs.BoostShop = Go("BoostShop", tabs.StoreGrid);
            tabs.GetCandiesShop = Go("GetCandiesShop", tabs.StoreGrid, 0, 0, false);
            tabs.StoreShop = Go("StoreShop", tabs.StoreGrid, 0, 0, false);
            tabs.ExtraShop = Go("ExtraShop", tabs.StoreGrid, 0, 0, false);

            var likes = tabs.GetCandiesShop.AddComponent<FaceBookTwitterLikeButtonScript>();
            likes.FacebookLikeButton = Button(tabs.GetCandiesShop, "FacebookLikeButton", "Like", "like-button");
            likes.FacebookOtherLikeButton = Button(tabs.GetCandiesShop, "FacebookOtherLikeButton", "Like", "like-button");
            likes.TwitterLikeButton = Button(tabs.GetCandiesShop, "TwitterLikeButton", "Follow", "like-button");

            // WireStore finds these six row names again for cost labels and progress bars, so a
            // rename must be made in both places.
            string[] upgrades = { "Boost", "CoinDoubler", "Magnet", "Multiplyer", "Shield", "DaddyCandy" };
            foreach (var upgrade in upgrades)
            {
                var row = Go(upgrade, tabs.BoostShop);
                Label(row, "Cost");
                // Each row's slider starts at 0.
                Slider(row, "Progress").sliderValue = 0;
            }
            // Price0 to Price4 become dynamicCurrencyLabel[0] to [4] in WireStore.
            for (int i = 0; i < 5; i++) Label(tabs.StoreShop, "Price" + i);
            foreach (var skip in new[] { "SkipFirst", "SkipSecond", "SkipThird" }) Go(skip, tabs.ExtraShop);
            Go("SpecialPowers", tabs.ExtraShop).AddComponent<UIGrid>();
            Label(tabs.ExtraShop, "CurrentMission");
            Label(tabs.ExtraShop, "MissionCoins");
            Label(shop, "TotalCandies");
            // Both StoreScripts, the shop's and the game manager's (which MainScript reads for the
            // power times), work on the shop's widgets.
            WireStore(shop.AddComponent<StoreScript>());
            WireStore(gameManager.GetComponent<StoreScript>());
        }

        /// <summary>
        /// Called once for each StoreScript. Every lookup walks the tree already built under shop,
        /// mainMenu and tutorialHud, so both stores end up pointing at the same widgets.
        /// </summary>
        void WireStore(StoreScript store)
        {
            var grid = shop.transform.Find("StoreGrid");
            var boost = grid.Find("BoostShop");
            var likes = grid.Find("GetCandiesShop");
            var extra = grid.Find("ExtraShop");
            store.FacebookButton = likes.Find("FacebookLikeButton").gameObject;
            store.FacebookOtherButton = likes.Find("FacebookOtherLikeButton").gameObject;
            store.TwitterButton = likes.Find("TwitterLikeButton").gameObject;
            store.FacebookLabel = store.FacebookButton.transform.Find("Label").GetComponent<UILabel>();
            store.FacebookOtherLabel = store.FacebookOtherButton.transform.Find("Label").GetComponent<UILabel>();
            store.TwitterLabel = store.TwitterButton.transform.Find("Label").GetComponent<UILabel>();
            store.MissionManageScript = gameManager.GetComponent<MissionManageMent>();
            store.MainMenuHUD = mainMenu;
            store.ShopHUD = shop;
            store.PurchaseCoinsPanel = purchaseCoins;
            // Both purchase fields point to the same purchaseCoins panel.
            store.PurchaseCoinHUD = purchaseCoins;
            store.FirstSkipMission = extra.Find("SkipFirst").gameObject;
            store.SecondSkipMission = extra.Find("SkipSecond").gameObject;
            store.ThirdSkipMission = extra.Find("SkipThird").gameObject;
            store.SpecialPowerPanel = extra.Find("SpecialPowers").gameObject;
            store.TutorialHUD = tutorialHud;
            store.ArrowPointObject = mainMenu.transform.Find("ArrowPoint").gameObject;
            store.dynamicCurrencyLabel = new UILabel[5];
            for (int i = 0; i < 5; i++) store.dynamicCurrencyLabel[i] = grid.Find("StoreShop").Find("Price" + i).GetComponent<UILabel>();
            store.BoostScoreLabel = boost.Find("Boost").Find("Cost").GetComponent<UILabel>();
            store.CoinDoublerScoreLabel = boost.Find("CoinDoubler").Find("Cost").GetComponent<UILabel>();
            store.MagnetScoreLabel = boost.Find("Magnet").Find("Cost").GetComponent<UILabel>();
            store.MultiplyerScoreLabel = boost.Find("Multiplyer").Find("Cost").GetComponent<UILabel>();
            store.ShieldScoreLabel = boost.Find("Shield").Find("Cost").GetComponent<UILabel>();
            store.DaddyCandyScoreLabel = boost.Find("DaddyCandy").Find("Cost").GetComponent<UILabel>();
            store._progressbarBoost = boost.Find("Boost").Find("Progress").gameObject;
            store._progressbarCoindoubler = boost.Find("CoinDoubler").Find("Progress").gameObject;
            store._progressbarMagnet = boost.Find("Magnet").Find("Progress").gameObject;
            store._progressbarMultiplyer = boost.Find("Multiplyer").Find("Progress").gameObject;
            store._progressbarShield = boost.Find("Shield").Find("Progress").gameObject;
            store._progressbarDaddyCandy = boost.Find("DaddyCandy").Find("Progress").gameObject;
            store.TotalUserCoins = shop.transform.Find("TotalCandies").GetComponent<UILabel>();
            store.ShowMissionCoins = extra.Find("MissionCoins").GetComponent<UILabel>();
            store.CurrentMissionLabel = extra.Find("CurrentMission").GetComponent<UILabel>();
            store.GameManager = gameManager;
            store.TutorialTaglineLabel = tutorialHud.transform.Find("TopAnchorObject").Find("Label").GetComponent<UILabel>();
            store.NoInternetHUD = noInternet;
            store.LoadingHUD = loading;
            store.notenoughcandy = notEnough;
            // shop's ShopScript exists by now, since Shop adds it before calling WireStore.
            store.shopScriptReff = shop.GetComponent<ShopScript>();
        }

        void Missions(MissionManageMent missions)
        {
            // Four token objects, each with a Label and a Sprite, fill the three sub-mission slots
            // and the one mission slot.
            var notes = Go("Notifications", panel);
            GameObject token;
            missions.FirstSubmissionTokenNotification = token = Go("FirstToken", notes, 0, 706.7902f, false);
            missions.FirstSubmissionTokenLabel = Label(token, "Label");
            missions.FirstSubmissionTokenSprite = Sprite(token, "Sprite");
            missions.SecondSubmissionTokenNotification = token = Go("SecondToken", notes, 0, 706.7902f, false);
            missions.SecondSubmissionTokenLabel = Label(token, "Label");
            missions.SecondSubmissionTokenSprite = Sprite(token, "Sprite");
            missions.ThirdSubmissionTokenNotification = token = Go("ThirdToken", notes, 0, 706.7902f, false);
            missions.ThirdSubmissionTokenLabel = Label(token, "Label");
            missions.ThirdSubmissionTokenSprite = Sprite(token, "Sprite");
            missions.MissionTokenNotification = token = Go("MissionToken", notes, 0, 706.7902f, false);
            missions.MissionTokenLabel = Label(token, "Label");
            missions.MissionTokenSprite = Sprite(token, "Sprite");

            var onMenu = Go("Missions", mainMenu);
            missions.FirstSubMissionObject = SubMission(onMenu, "FirstSubMission", "Mission", "Number", "1");
            missions.SecondSubMissionObject = SubMission(onMenu, "SecondSubMission", "Mission", "Number", "2");
            missions.ThirdSubMissionObject = SubMission(onMenu, "ThirdSubMission", "Mission", "Number", "3");
            // Only this pause row passes Number before Mission, so its child 0 is the Number
            // label; in every other row child 0 is Mission.
            missions.FirstSubMissionGamePauseObject = SubMission(pause, "FirstSubMission", "Number", "Mission", "1");
            missions.SecondSubMissionGamePauseObject = SubMission(pause, "SecondSubMission", "Mission", "Number", "2");
            missions.ThirdSubMissionGamePauseObject = SubMission(pause, "ThirdSubMission", "Mission", "Number", "3");
        }

        /// <summary>Children 0 and 1 are labels in the given order, child 2 the number box sprite.</summary>
        static GameObject SubMission(GameObject parent, string name, string first, string second, string number)
        {
            var row = Go(name, parent);
            // Only the label named Number gets the number text: Mission, Number and 2 leave
            // Mission empty and set Number to 2.
            Label(row, first, first == "Number" ? number : "");
            Label(row, second, second == "Number" ? number : "");
            Sprite(row, "Box", "number-box--empty");
            return row;
        }

        void OurGang(ClickManager click)
        {
            // DetectCentralObject goes on gangPanel and receives all the gang widgets built here.
            var gang = gangPanel.AddComponent<DetectCentralObject>();
            gang.TotalCoinLabel = Label(gangPanel, "TotalCandies");
            // The checked images are made in Ooga, Oozie, Boogy order, while
            // CharacterSelectionArray below runs Ooga, Boogy, Oozie.
            gang.OogaBugaSelectedCheckedImage = Go("OogaChecked", gangPanel, 0, 0, false);
            gang.OozieSelectedCheckedImage = Go("OozieChecked", gangPanel, 0, 0, false);
            gang.BoogySelectedCheckedImage = Go("BoogyChecked", gangPanel, 0, 0, false);
            // The costs are label text: Boogy 20000, Oozie 30000.
            gang.BoogyCoinLabel = Label(gangPanel, "BoogyCost", "20000");
            gang.BoogyPurchaseButtonLabel = Label(gangPanel, "BoogyBuy", "Buy");
            gang.OozieCoinLabel = Label(gangPanel, "OozieCost", "30000");
            gang.OoziePurchaseButtonLabel = Label(gangPanel, "OozieBuy", "Buy");
            gang.BoogyCoinImg = Go("BoogyCoinIcon", gangPanel);
            gang.OozieCoinImg = Go("OozieCoinIcon", gangPanel);
            gang.PurchaseCoinsPanel = purchaseCoins;
            gang.OurGangHUD = ourGang;
            gang.StoreMenu = shop;
            gang.MainMenu = mainMenu;
            gang.MiddleYellowBar = Go("MiddleYellowBar", gangPanel);
            gang.SpringPanelObject = Go("SpringPanel", gangPanel);
            // The SpringPanel starts disabled; Host's Drag enables it after moving the panel, as a
            // lifted finger would.
            gang.SpringPanelObject.AddComponent<SpringPanel>().enabled = false;
            gang.CentralObjectPanel = Go("Characters", gang.SpringPanelObject);
            gang.CentralObjectPanel.AddComponent<UICenterOnChild>();
            gang.CharacterSelectionArray = new[] { Go("Ooga", gang.CentralObjectPanel, 0, 0), Go("Boogy", gang.CentralObjectPanel, 5, 0), Go("Oozie", gang.CentralObjectPanel, 10, 0) };
            gang.OogaBugaCharacter = Go("OogaCharacter", gangPanel);
            gang.BoggyCharacter = Go("BoogyCharacter", gangPanel, 0, 0, false);
            gang.OozieCharacter = Go("OozieCharacter", gangPanel, 0, 0, false);
            gang.clickManagerHUD = click;
            gang.NotEnough_Candies_HUD = notEnough;
        }
    }
}
