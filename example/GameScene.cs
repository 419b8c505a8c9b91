/*
 * Builds the whole play scene in code: a camera, the player with its worn items and its generation
 * and destroy points, a floor generator wired to tile, coin, gem, obstacle and split-path prefabs,
 * and a canvas holding the HUD, the power-up panel, the results and the menu. Build is the one
 * public entry. Each private helper creates one part and stores references straight into the
 * public fields of the game's scripts. The steps inside Build run in a fixed order because later
 * parts take references to objects made earlier. Several string arrays fix environment order, and
 * each array's order must match the indexes its consumer uses.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace MustDash
{
    // Scene 2, "random scene": the menu and the run in one scene, as the scripts expect.
    public static class GameScene
    {
        // In the order of FloorGenerator_TORRILIN.Environments.
        static readonly string[] environments = { "Mountain", "Sand", "Grass", "Snow" };

        /// <summary>
        /// Every call creates a fresh set of objects, so a second call leaves two objects with each
        /// name, and lookups by name then find only one of them.
        /// </summary>
        public static void Build()
        {
            // The camera is a root object at (-20, 10, 0) tagged MainCamera, with no rotation set.
            Make.Object("Main Camera", null, new Vector3(-20f, 10f, 0f), "MainCamera").AddComponent<Camera>();
            // EnvObjects is an empty root that the floor generator receives as its parent object.
            Transform envObjects = Make.Object("EnvObjects", null).transform;
            Transform canvas = Make.Ui("Canvas", null).transform;
            // Menu is a RectTransform child of the canvas. The controls, play button, totals,
            // dropdowns, shop, missions and globe all go under it, and LevelSelect keeps it in its
            // menu field.
            Transform menu = Make.Ui("Menu", canvas).transform;

            // The controls come first, so that the player reads the stored sensitivity, and the
            // floor generator next, so that the player reads the environment and the stored levels.
            UI_TiltSettings_AT controls = Controls(menu);
            // The generator is created here but filled in only after Player(), because its fields
            // need the player's GenerationPoint child and destroy point.
            FloorGenerator_TORRILIN generator = Make.Object("FloorGenerator", null, new Vector3(150f, 0f, 0f), "FloorGenerator").AddComponent<FloorGenerator_TORRILIN>();
            PlayerMove_TORRILIN player = Player();
            FloorGenerator(generator, player, envObjects);

            // The magnet is a separate root object placed at the player's starting position (0, 2,
            // 0), not a child of the player. Its isMagnet flag is set only here; the copies of
            // PwrUp_magnetScript_AT that Coin adds to coin prefabs do not set it.
            PwrUp_magnetScript_AT magnet = Make.Object("Magnet", null, player.transform.position).AddComponent<PwrUp_magnetScript_AT>();
            magnet.isMagnet = true;
            // The trigger box is 30 by 4 by 30, much wider than the 12-unit floor.
            Make.Trigger(magnet.gameObject).size = new Vector3(30f, 4f, 30f);

            // The HUD, power-up and results helpers write into the player's fields. Results also
            // binds its buttons to the magnet, so it must come after both.
            Hud(canvas, player);
            PowerUp(canvas, player);
            Results(canvas, player, magnet);

            // LevelSelect is a sibling of Menu under the canvas. It must exist before Dropdowns,
            // Shop and Missions, which each store a reference to it.
            LevelSelect_AT_DL_CL levelSelect = Make.Ui("LevelSelect", canvas).AddComponent<LevelSelect_AT_DL_CL>();
            levelSelect.menu = menu.gameObject;
            Make.Button("Play", menu, levelSelect.PlayGame);
            levelSelect.totalCoinsTxt = Make.Text("TotalCoins", menu, "0");
            levelSelect.totalGemsTxt = Make.Text("TotalGems", menu, "0");
            Dropdowns(menu, levelSelect);
            Shop(menu, levelSelect);
            Missions(menu, levelSelect);
            Globe(menu);
        }

        static Texture[] Textures(string kind)
        {
            // One texture per environment, named environment plus kind, in the order of
            // environments: with "Texture" this gives MountainTexture, SandTexture, GrassTexture
            // and SnowTexture.
            return Array.ConvertAll(environments, e => Make.Art<Texture>(e + kind));
        }

        // ---- The player ----

        static PlayerMove_TORRILIN Player()
        {
            // The player starts at (0, 2, 0) tagged Player. The 90-degree turn about Y makes its
            // local forward axis point along world +x.
            GameObject go = Make.Object("Player", null, new Vector3(0f, 2f, 0f), "Player");
            go.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            go.AddComponent<Rigidbody>();
            go.AddComponent<BoxCollider>();
            // The same AudioSource is stored below as player.AS.
            AudioSource music = go.AddComponent<AudioSource>();
            music.Play();
            ParticleEffect_CL particles = go.AddComponent<ParticleEffect_CL>();
            // The snow particle system lives on a child object of the player, not on the player
            // itself.
            particles.SnowSystem_Easy = Make.Object("SnowParticles", go.transform).AddComponent<ParticleSystem>();

            PlayerMove_TORRILIN player = go.AddComponent<PlayerMove_TORRILIN>();
            player.AS = music;
            player.jumpHeight = 15f;
            player.CoinAndGemPickUpSFX = Make.Art<AudioClip>("CoinPickUp");
            // Both arrays get five null slots, the same count as the five L and R waypoints each
            // split path receives.
            player.LeftCurvePoints = new Transform[5];
            player.RightCurvePoints = new Transform[5];
            // Outfits, hats and moustaches are all parented under PlayerModel, which also carries
            // an Animation.
            player.PlayerModel = Make.Object("PlayerModel", go.transform);
            player.PlayerModel.AddComponent<Animation>();

            // Outfits and hats: a group for each environment, in the order the script indexes them.
            string[] wornOrder = { "Forest", "Snow", "Beach", "Mountain" };
            // Each group object is named like PlayerSnowOutfits, and group index e follows
            // wornOrder.
            player.PlayerOutfits = Array.ConvertAll(wornOrder, e => Make.Object("Player" + e + "Outfits", player.PlayerModel.transform));
            player.PlayerHats = Array.ConvertAll(wornOrder, e => Make.Object("Player" + e + "Hats", player.PlayerModel.transform));
            GameObject[][] outfits = new GameObject[4][], hats = new GameObject[4][];
            // Four items per group, numbered from 1: e = 1 gives PlayerSnowOutfit1 to
            // PlayerSnowOutfit4 under PlayerSnowOutfits.
            for (int e = 0; e < 4; e++)
            {
                outfits[e] = Worn("Player" + wornOrder[e] + "Outfit", 4, player.PlayerOutfits[e].transform);
                hats[e] = Worn("Player" + wornOrder[e] + "Hat", 4, player.PlayerHats[e].transform);
            }
            // The fixed indexes 0 to 3 must match wornOrder, so outfits[1] is Snow and outfits[2]
            // is Beach.
            player.ForestOutfits = outfits[0];
            player.SnowOutfits = outfits[1];
            player.BeachOutfits = outfits[2];
            player.MountainOutfits = outfits[3];
            player.ForestHats = hats[0];
            player.SnowHats = hats[1];
            player.BeachHats = hats[2];
            player.MountainHats = hats[3];
            // Eighteen moustaches, PlayerMoustache1 to PlayerMoustache18, sit directly under
            // PlayerModel. The count matches the 18 Tash items in the shop.
            player.Moustaches = Worn("PlayerMoustache", 18, player.PlayerModel.transform);
            foreach (GameObject tash in player.Moustaches)
                Make.Renderer(tash, new Material("Moustache"));

            // Because of the player's rotation, local (0, 0, 200) lands at world (200, 2, 0).
            // FloorGenerator later finds this child by the exact name GenerationPoint.
            Make.Object("GenerationPoint", go.transform, new Vector3(0f, 0f, 200f));
            // Likewise local z -60 puts the destroy point at world (-60, 2, 0), behind the player.
            // It is tagged, carries DestroyPoint_AT and a 10 by 10 by 2 trigger, and the player
            // and the generator share it.
            GameObject destroyPoint = Make.Object("PlatformDestroyPoint", go.transform, new Vector3(0f, 0f, -60f), "PlatformDestroyPoint");
            destroyPoint.AddComponent<DestroyPoint_AT>();
            Make.Trigger(destroyPoint).size = new Vector3(10f, 10f, 2f);
            player.PlatformDes = destroyPoint;
            return player;
        }

        /// <summary>
        /// Names are numbered from 1: Worn("X", 4, p) gives X1 to X4 under p.
        /// </summary>
        static GameObject[] Worn(string name, int count, Transform parent)
        {
            var worn = new GameObject[count];
            for (int i = 0; i < count; i++)
                worn[i] = Make.Object(name + (i + 1), parent);
            return worn;
        }

        // ---- The floor generator and its prefabs ----

        static void FloorGenerator(FloorGenerator_TORRILIN generator, PlayerMove_TORRILIN player, Transform envObjects)
        {
            generator.Player = player.transform;
            // transform.Find searches direct children by name and returns null if nothing matches,
            // so renaming or reparenting GenerationPoint leaves this field null.
            generator.GenerationPoint = player.transform.Find("GenerationPoint");
            generator.PlatformDestroyPoint = player.PlatformDes;
            generator.parent = envObjects.gameObject;
            // The textures come in the order of environments, not floorOrder.
            generator.textures = Textures("Texture");

            // The bronze material is rendered first, and all three materials are handed to each
            // coin's Coins_Rotation_TORRILIN.
            Material[] coinMaterials = { new Material("CoinBronze"), new Material("CoinSilver"), new Material("CoinGold") };
            GameObject coin = Coin("Coin", coinMaterials);
            // Coin and CoinOver are built by the same helper and differ only in their names.
            GameObject coinOver = Coin("CoinOver", coinMaterials);
            GameObject gem = Engine.Prefab("Gem");
            gem.tag = "Gems";
            // The gem is a trigger tagged Gems with its own material; it gets no rotation or
            // magnet script.
            Make.Trigger(gem);
            Make.Renderer(gem, new Material("Gem"));
            GameObject pickUp = PickUp();

            // Every tile shares the same coin, gem and pick-up prefabs. tiles("Snow", 3) gives
            // SnowTile1 to SnowTile3, each tagged SnowTile.
            Func<string, string, GameObject> tile = (name, env) => Tile(name, env + "Tile", coin, coinOver, gem, pickUp);
            Func<string, int, GameObject[]> tiles = (env, count) => Enumerable.Range(1, count).Select(i => tile(env + "Tile" + i, env)).ToArray();
            generator.ForestTiles = tiles("Forest", 3);
            generator.SnowTiles = tiles("Snow", 3);
            generator.BeachTiles = tiles("Beach", 3);
            // The mountain gets nine tiles; the other environments get three each.
            generator.MountainTiles = tiles("Mountain", 9);
            // Starting floors, obstacles and split paths go in the order Grass, Snow, Mountain, Sand.
            string[] floorOrder = { "Forest", "Snow", "Mountain", "Beach" };
            // The starting floors are plain floors named like ForestStart, tagged with their
            // environment's tile tag, but without a FloorScript_TORRILIN, lanes or scenery.
            generator.StartingFloors = Array.ConvertAll(floorOrder, env => Floor(env + "Start", env + "Tile"));

            // Four of each environment; in each, the kinds that FloorScript_TORRILIN spawns: cube, tube, duck and long.
            Texture[] obstacleTextures = Textures("Obstacle");
            string[] kinds = { "Cube", "Tube", "Duck", "Long" };
            // Index i chooses environment floorOrder[i / 4] and kind kinds[i % 4]: i = 9 gives 9 /
            // 4 = 2 and 9 % 4 = 1, so MountainTube.
            generator.ObstacleModels = new GameObject[16];
            for (int i = 0; i < 16; i++)
                generator.ObstacleModels[i] = Obstacle(floorOrder[i / 4] + kinds[i % 4], i % 4, obstacleTextures);
            // One split path per environment, in floorOrder: ForestSplitPath, SnowSplitPath,
            // MountainSplitPath, BeachSplitPath.
            generator.splitPathsTile = Array.ConvertAll(floorOrder, e => SplitPath(e + "SplitPath"));
        }

        static GameObject Coin(string name, Material[] materials)
        {
            GameObject coin = Engine.Prefab(name);
            coin.tag = "Coins";
            Make.Trigger(coin);
            // The coin shows materials[0] at first, while its rotation script keeps the whole
            // array.
            Make.Renderer(coin, materials[0]);
            coin.AddComponent<Coins_Rotation_TORRILIN>().difTex = materials;
            // Each coin carries a PwrUp_magnetScript_AT with isMagnet left unset.
            coin.AddComponent<PwrUp_magnetScript_AT>();
            return coin;
        }

        static GameObject PickUp()
        {
            GameObject pickUp = Engine.Prefab("PickUp");
            pickUp.tag = "PickUp";
            Make.Trigger(pickUp);
            // The spinner gets two child transforms, MustacheRing and QuestionMark, and a
            // SpinSpeed of 90.
            PowerUpRot_CL spin = pickUp.AddComponent<PowerUpRot_CL>();
            spin.MustacheRing = Make.Object("MustacheRing", pickUp.transform).transform;
            spin.QuestionMark = Make.Object("QuestionMark", pickUp.transform).transform;
            spin.SpinSpeed = 90f;
            return pickUp;
        }

        // A plain floor, as the run starts on.
        static GameObject Floor(string name, string tag)
        {
            // The prefab root carries the given tag. The child Floor, tagged floor, holds the
            // material, Env_ColourSelect_AT and the only solid box, 12 wide, 1 high and 30 long.
            GameObject tile = Engine.Prefab(name);
            tile.tag = tag;
            GameObject floor = Make.Object("Floor", tile.transform, default, "floor");
            Make.Renderer(floor, new Material("Ground"));
            floor.AddComponent<BoxCollider>().size = new Vector3(12f, 1f, 30f);
            floor.AddComponent<Env_ColourSelect_AT>();
            return tile;
        }

        // A tile: its floor with three lanes, and scenery beside it.
        static GameObject Tile(string name, string tag, GameObject coin, GameObject coinOver, GameObject gem, GameObject pickUp)
        {
            GameObject tile = Floor(name, tag);
            // The child is looked up by the name Floor that the Floor helper gives it, so both
            // names must change together.
            GameObject floor = tile.transform.Find("Floor").gameObject;
            FloorScript_TORRILIN script = floor.AddComponent<FloorScript_TORRILIN>();
            script.teleportArray = new Transform[3];
            // Lanes sit at x = 4 * (lane - 1), which is -4, 0 and 4, one unit above the floor.
            for (int lane = 0; lane < 3; lane++)
                script.teleportArray[lane] = Make.Object("Lane" + (lane + 1), floor.transform, new Vector3(4f * (lane - 1), 1f, 0f)).transform;
            // The prefab array starts with four null slots.
            script.prefab = new GameObject[4];
            script.coinPrefab = coin;
            script.coinPrefabOver = coinOver;
            script.gemPrefab = gem;
            script.pwrUpPrefab = pickUp;

            // The scenery sits at x = 12, alongside the 12-wide floor. Its collider is a trigger,
            // and it carries colour and destroy scripts.
            GameObject scenery = Make.Object("Scenery", tile.transform, new Vector3(12f, 0f, 0f));
            Make.Renderer(scenery, new Material("Scenery"));
            Make.Trigger(scenery);
            scenery.AddComponent<Env_ColourSelect_AT>();
            scenery.AddComponent<EnvObj_Destroy_AT>();
            return tile;
        }

        static GameObject Obstacle(string name, int kind, Texture[] textures)
        {
            // Every obstacle is tagged enemy and carries a trigger and an Env_ColourSelect_AT
            // holding the per-environment obstacle textures.
            GameObject obstacle = Engine.Prefab(name);
            obstacle.tag = "enemy";
            Make.Trigger(obstacle);
            Make.Renderer(obstacle, new Material(name));
            Env_ColourSelect_AT colour = obstacle.AddComponent<Env_ColourSelect_AT>();
            colour.objText = textures;
            // Kind 0 is Cube; kind comes from i % 4 in FloorGenerator, in the order of kinds.
            colour.isCube = kind == 0;
            // The Model child uses a second material with the same name as the obstacle.
            Make.Renderer(Make.Object("Model", obstacle.transform), new Material(name));
            // Kind 2, Duck, gets a Duck_end trigger 3 units behind and 2 below, plus a
            // DuckDetector trigger with DuckDetection_CL. Every other kind gets a Jump_end trigger
            // 3 units behind at the obstacle's height.
            if (kind == 2)
            {
                Make.Trigger(Make.Object("DuckEnd", obstacle.transform, new Vector3(0f, -2f, -3f), "Duck_end"));
                GameObject detector = Make.Object("DuckDetector", obstacle.transform, new Vector3(0f, -2f, 0f));
                Make.Trigger(detector);
                detector.AddComponent<DuckDetection_CL>();
            }
            else
                Make.Trigger(Make.Object("JumpEnd", obstacle.transform, new Vector3(0f, 0f, -3f), "Jump_end"));
            return obstacle;
        }

        // A split path: entered ahead, a curve to either side with its turn trigger and points,
        // an exit at the end of each curve, the point where the outfit changes, and signs.
        static GameObject SplitPath(string name)
        {
            GameObject path = Engine.Prefab(name);
            path.tag = "SplitPath";
            Make.Renderer(path, new Material("Ground"));
            // The root has two boxes: this trigger and, next, a solid one.
            Make.Trigger(path);
            path.AddComponent<BoxCollider>();
            Env_ColourSelect_AT signs = path.AddComponent<Env_ColourSelect_AT>();
            signs.splitPath = true;
            // Each side gets one sign per environment, in the order of environments, all at the
            // same spot, (-6, 3, 5) or (6, 3, 5).
            signs.leftSign = Array.ConvertAll(environments, e => Make.Object("LeftSign" + e, path.transform, new Vector3(-6f, 3f, 5f)));
            signs.rightSign = Array.ConvertAll(environments, e => Make.Object("RightSign" + e, path.transform, new Vector3(6f, 3f, 5f)));

            // The curve is written for the right side. The left side mirrors x, so the third point
            // becomes (-12, 1.5, 27) on the left.
            Vector3[] curve = { new Vector3(0f, 1.5f, 10f), new Vector3(4f, 1.5f, 20f), new Vector3(12f, 1.5f, 27f), new Vector3(22f, 1.5f, 30f), new Vector3(32f, 1.5f, 30f) };
            foreach (string side in new[] { "L", "R" })
            {
                float x = side == "L" ? -1f : 1f;
                string turn = side == "L" ? "LeftTurnTrigger" : "RightTurnTrigger";
                // The turn triggers sit at (-3, 1, 8) and (3, 1, 8), each tagged with its own
                // name.
                Make.Trigger(Make.Object(turn, path.transform, new Vector3(3f * x, 1f, 8f), turn));
                for (int i = 0; i < curve.Length; i++)
                    Make.Object(side + "W" + (i + 1), path.transform, new Vector3(curve[i].x * x, curve[i].y, curve[i].z), side + "W" + (i + 1));
                // Each exit sits at x = 36 on its side, 4 units past the last waypoint at x 32, at
                // the curve's end depth z = 30.
                GameObject exit = Make.Object("ExitTrigger" + side, path.transform, new Vector3(36f * x, 1f, 30f), "ExitTrigger" + side);
                Make.Trigger(exit);
                exit.AddComponent<ExitCurvePath_TORRILIN>();
            }
            // ChangePoint sits at the centre, (0, 1, 30), level with the curve ends.
            Make.Trigger(Make.Object("ChangePoint", path.transform, new Vector3(0f, 1f, 30f), "ChangePoint"));
            return path;
        }

        // ---- The interface ----

        static UI_TiltSettings_AT Controls(Transform menu)
        {
            UI_TiltSettings_AT controls = Make.Ui("Controls", menu).AddComponent<UI_TiltSettings_AT>();
            controls.tiltIcon = Make.Ui("TiltIcon", controls.transform);
            controls.tiltIcon.AddComponent<Image>();
            controls.sliderSens = Make.Ui("Sensitivity", controls.transform).AddComponent<Slider>();
            // The listener ignores the slider value and calls onSliderChanged with no argument.
            controls.sliderSens.onValueChanged.AddListener(value => controls.onSliderChanged());
            // The tilt and touch buttons both call the same toggleControls method.
            controls.tiltBtn = Make.Button("TiltButton", controls.transform, controls.toggleControls);
            controls.touchBtn = Make.Button("TouchButton", controls.transform, controls.toggleControls);
            return controls;
        }

        static void Hud(Transform canvas, PlayerMove_TORRILIN player)
        {
            Transform hud = Make.Ui("HUD", canvas).transform;
            // The time text is nested one level deeper than the other HUD texts, under Timer, and
            // starts at 00:00.
            player.countText = Make.Text("Time", Make.Ui("Timer", hud).transform, "00:00");
            player.symbol = Make.Text("CoinSymbol", hud, "$");
            player.curCoinsTxt = Make.Text("CoinsCollected", hud, "0");
            player.curGemsCol = Make.Text("GemsCollected", hud, "0");
            player.envTypeTxt = Make.Text("Environment", hud, "");
            player.curEnvLvl = Make.Text("Level", hud, "");
            // The four environment checks start empty.
            player.ForestCheck = Make.Text("ForestCheck", hud, "");
            player.SnowCheck = Make.Text("SnowCheck", hud, "");
            player.MountainCheck = Make.Text("MountainCheck", hud, "");
            player.BeachCheck = Make.Text("BeachCheck", hud, "");
        }

        static void PowerUp(Transform canvas, PlayerMove_TORRILIN player)
        {
            GameObject power = Make.Ui("PowerUp", canvas);
            // The panel root is tagged power.
            power.tag = "power";
            UI_powerUpScript_AT script = power.AddComponent<UI_powerUpScript_AT>();
            Make.Button("PowerUpButton", power.transform, script.powerUpPress);
            script.x2Text = Make.Text("X2Text", power.transform, "x2").gameObject;
            // The sprites are in the order invincible, magnet, multiplier, slow motion.
            script.PowerUpImgs = new[] { Make.Art<Sprite>("Invincible"), Make.Art<Sprite>("Magnet"), Make.Art<Sprite>("Multiplier"), Make.Art<Sprite>("SlowMo") };
            script.Golden = new Material("Golden");
            script.cycleSpeed = 0.05f;
            script.endCycle = 0.5f;
            script.pwrUpActive = 10f;
            player.pwrUI = power;
            // player.pw stays unset, as its guard allows: a split path then pauses the power-up, and the exit resumes it.
        }

        static void Results(Transform canvas, PlayerMove_TORRILIN player, PwrUp_magnetScript_AT magnet)
        {
            // The Game Over text is the root of the results group, and every result text and both
            // buttons are its children.
            player.dectext = Make.Text("Results", canvas, "Game Over");
            Transform results = player.dectext.transform;
            player.curRun = Make.Text("RunTime", results, "");
            player.topRun = Make.Text("BestTime", results, "");
            player.curC = Make.Text("RunCoins", results, "");
            player.curG = Make.Text("RunGems", results, "");
            player.curTotMoney = Make.Text("ResultTotalCoins", results, "");
            player.curTotGems = Make.Text("ResultTotalGems", results, "");
            // Home and Replay are handled by the magnet object, not by the player.
            Make.Button("Home", results, magnet.OnHome);
            Make.Button("Replay", results, magnet.OnReplay);
        }

        static void Dropdowns(Transform menu, LevelSelect_AT_DL_CL levelSelect)
        {
            // The dropdowns are Sand, Grass, Snow and Rock; Rock is not one of the environments
            // names, and Select sends it to the last branch.
            foreach (string env in new[] { "Sand", "Grass", "Snow", "Rock" })
            {
                GameObject go = Make.Ui(env + "Dropdown", menu);
                Dropdown_MW dropdown = go.AddComponent<Dropdown_MW>();
                dropdown.LevelSelect_TORRILIN_DL = levelSelect;
                dropdown.TextField = Make.Text(env + "Label", go.transform, "Easy");
                go.AddComponent<Image>();
                Button open = go.AddComponent<Button>();
                // The open button passes itself to OpenDropDown.
                open.onClick.AddListener(() => dropdown.OpenDropDown(open));
                Transform container = Make.Ui("Container", go.transform).transform;
                string[] levels = { "Easy", "Norm", "Hard" };
                for (int id = 1; id <= 3; id++)
                {
                    // The loop variable is copied because a for-loop variable is shared by all the
                    // lambdas; without the copy, every option would pass 4.
                    int level = id;
                    Button option = Make.Button(env + levels[id - 1], container, () => Select(dropdown, env, level));
                    Make.Text(env + levels[id - 1] + "Text", option.transform, levels[id - 1]);
                    // Each option has two listeners that run in the order added: Select first,
                    // then updateText with the option's own button.
                    option.onClick.AddListener(() => dropdown.updateText(option));
                }
            }
        }

        static void Select(Dropdown_MW dropdown, string env, int id)
        {
            // Any name other than Sand, Grass or Snow falls through to the Rock handler.
            if (env == "Sand")
                dropdown.DifficultySelectedSand(id);
            else if (env == "Grass")
                dropdown.DifficultySelectedGrass(id);
            else if (env == "Snow")
                dropdown.DifficultySelectedSnow(id);
            else
                dropdown.DifficultySelectedRock(id);
        }

        static void Shop(Transform menu, LevelSelect_AT_DL_CL levelSelect)
        {
            UI_charCustom_AT_CL shop = Make.Ui("Shop", menu).AddComponent<UI_charCustom_AT_CL>();
            shop.levelSel = levelSelect;
            // The arguments are the row name, count, price text, row index and selection handler:
            // 18 Tash at 200, outfits at 50 and hats at 25.
            shop.allMustDashes = Items(shop.transform, "Tash", 18, "200", 0f, shop.selectTash);
            shop.mountOutfit = Items(shop.transform, "MountOutfit", 4, "50", 1f, shop.selectMO);
            shop.mountHats = Items(shop.transform, "MountHat", 4, "25", 2f, shop.selectMH);
            shop.snowOutfit = Items(shop.transform, "SnowOutfit", 4, "50", 3f, shop.selectSO);
            shop.snowHats = Items(shop.transform, "SnowHat", 4, "25", 4f, shop.selectSH);
            shop.forrOutfit = Items(shop.transform, "ForestOutfit", 4, "50", 5f, shop.selectFO);
            shop.forrHats = Items(shop.transform, "ForestHat", 4, "25", 6f, shop.selectFH);
            shop.beachOutfit = Items(shop.transform, "BeachOutfit", 4, "50", 7f, shop.selectBO);
            shop.beachHats = Items(shop.transform, "BeachHat", 4, "25", 8f, shop.selectBH);
            // Each row also gets a separate marker object for its selected item.
            shop.tashActive = Make.Ui("TashSelected", shop.transform);
            shop.mountOutAct = Make.Ui("MountOutfitSelected", shop.transform);
            shop.mountHatAct = Make.Ui("MountHatSelected", shop.transform);
            shop.snoOutAct = Make.Ui("SnowOutfitSelected", shop.transform);
            shop.snoHatAct = Make.Ui("SnowHatSelected", shop.transform);
            shop.forOutAct = Make.Ui("ForestOutfitSelected", shop.transform);
            shop.forHatAct = Make.Ui("ForestHatSelected", shop.transform);
            shop.sanOutAct = Make.Ui("BeachOutfitSelected", shop.transform);
            shop.sanHatAct = Make.Ui("BeachHatSelected", shop.transform);
        }

        // A row of shop items: each a button with its price and a lock.
        static GameObject[] Items(Transform shop, string name, int count, string price, float row, Action<int> select)
        {
            var items = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                int id = i;
                // Item i sits at (100 * i, -100 * row). Names are numbered from 1 but the handler
                // receives an index from 0: SnowHat3 is at (200, -400) and calls selectSH(2).
                Button item = Make.Button(name + (i + 1), shop, () => select(id), new Vector3(100f * i, -100f * row, 0f));
                Make.Text(name + (i + 1) + "Price", item.transform, price);
                // Each item gets a price text and a lock image as children.
                Make.Ui(name + (i + 1) + "Lock", item.transform).AddComponent<Image>();
                items[i] = item.gameObject;
            }
            return items;
        }

        static void Missions(Transform menu, LevelSelect_AT_DL_CL levelSelect)
        {
            GameObject go = Make.Ui("Missions", menu);
            UI_Missions_AT missions = go.AddComponent<UI_Missions_AT>();
            missions.levelSel = levelSelect;
            missions.missionObjText = new Text[3];
            missions.rewardText = new Text[3];
            missions.ClaimBTN = new Button[3];
            for (int i = 0; i < 3; i++)
            {
                // The text arrays are indexed from 0, but claimReward receives 1 to 3; the copy
                // gives each lambda its own number.
                int number = i + 1;
                missions.missionObjText[i] = Make.Text("Mission" + number, go.transform, "");
                missions.rewardText[i] = Make.Text("Reward" + number, go.transform, "");
                missions.ClaimBTN[i] = Make.Button("Claim" + number, go.transform, () => missions.claimReward(number));
            }
            // The reroll button calls rerollMissions.
            missions.rerollBtn = Make.Button("Reroll", go.transform, missions.rerollMissions);
        }

        static void Globe(Transform menu)
        {
            UI_WorldMove_AT worldMove = Make.Ui("Globe", menu).AddComponent<UI_WorldMove_AT>();
            // The globe object, Planet2, has its own box and four child boxes named by
            // environment.
            GameObject planet = Make.Object("Planet2", worldMove.transform);
            planet.AddComponent<BoxCollider>();
            foreach (string part in new[] { "ForestCollider", "BeachCollider", "SnowCollider", "MountainCollider" })
                Make.Object(part, planet.transform).AddComponent<BoxCollider>();
            worldMove.globe = planet;
        }
    }
}
