// Scene 2 "Game": the saved character with its weapons, the HUD, the tutorial on first play, then the robot waves.
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Everything is built in one static Build call that wires components by direct field
    /// assignment. The enemies come from Enemies as prefabs, which this code never places in the
    /// scene.
    /// </summary>
    public static class GameScene
    {
        /// <summary>
        /// Order of steps: controller, camera and light, FreeLook with input, ground, HUD,
        /// settings, pickups, enemy prefabs, waves, tutorial, mode manager, then scenery. Each
        /// object must exist before the field that takes it is set, such as the HUD parts before
        /// the tutorial steps.
        /// </summary>
        public static void Build()
        {
            // Created first: its Awake spawns the player and switches the tutorial or the waves on.
            var gc = Kit.Obj("GameController", tag: "GameController").Add<GameController>();
            // One fresh CharacterStatus instance is shared by the items, the aiming component and
            // the settings loader, so all three read the same object.
            var status = Kit.Asset<CharacterStatus>("CharacterStatus");
            gc.ItemInGameScene = Players.Items(status);

            // The camera's forward ray (x 1, y 1.6) passes beside the player at the origin and meets the robots ahead.
            var cam = Kit.Obj("Main Camera", position: new Vector3(1, 1.6f, -3), tag: "MainCamera");
            gc.mainCamera = cam.Add<Camera>();
            // What the guns' shot points and the aiming character look at: ahead of the camera.
            gc.targetLook = Kit.Obj("TargetLook", cam, new Vector3(0, 0, 20)).transform;
            cam.Add<AspectSet>();
            cam.Add<SaveScreenshot>();
            var sun = Kit.Obj("Directional Light", position: new Vector3(0, 20, 0));
            // Pitched 50° down and turned −30° about y; a directional light's position does not
            // change its lighting.
            sun.transform.rotation = Quaternion.Euler(50, -30, 0);
            gc.directionLight = sun.Add<Light>();

            // Starts at the main camera's position. The input manager and the aiming component
            // both get this same FreeLook.
            var freeLook = Kit.Obj("CM FreeLook", position: new Vector3(1, 1.6f, -3)).Add<CinemachineFreeLook>();
            var input = Kit.Obj("InputManager").Add<InputManager>();
            input.cmFreeLook = freeLook;
            gc.inputManager = input;
            var aiming = freeLook.gameObject.Add<CMAiming>();
            aiming.cmNormal = freeLook;
            aiming.inputManager = input;
            aiming.characterStatus = status;

            // Ground (Dirt) with its top at y 0; an iron wall behind the spawn points stops the camera ray.
            Kit.Obj("Ground", tag: "Dirt").Box(new Vector3(200, 1, 200), new Vector3(0, -0.5f, 0));
            // The wall spans x −15 to 15, y 0 to 8 and z 39.5 to 40.5, behind the spawn points at
            // z 15 to 20.
            Kit.Obj("IronWall", position: new Vector3(0, 0, 40), tag: "IronGround").Box(new Vector3(30, 8, 1), new Vector3(0, 4, 0));

            // HUD: the parts the tutorial reveals one by one start hidden.
            var hudObj = Kit.Obj("HUD");
            var hud = hudObj.Add<HUD>();
            hudObj.Add<Animation>();
            hudObj.Add<AudioSource>();
            var pause = hudObj.Add<PuseMenu>();
            hud.gameController = gc;
            gc.hud = hud;
            // A local helper: parent defaults to the HUD object and active to false, so each part
            // starts hidden unless active: true is passed.
            GameObject Part(string name, GameObject parent = null, bool active = false) => Kit.Obj(name, parent ?? hudObj, active: active);
            // Persian labels get ConvertUIText; English ones stay plain Text.
            Text Label(string name, GameObject parent, string text, bool fa = false)
            {
                var label = Kit.UIText(name, parent, text);
                if (fa) label.gameObject.Add<ConvertUIText>();
                return label;
            }

            var trackPad = Part("TrackPadRight");
            var zoomButton = Part("ZoomButton");
            var reloadButton = Part("ReloadButton");
            var ammoPanel = Part("AmmoPanel");
            hud.ammoPanel_Obj = ammoPanel;
            hud.currentAmmo_Text = Kit.UIText("CurrentAmmoText", ammoPanel);
            hud.totalAmmo_Text = Kit.UIText("TotalAmmoText", ammoPanel);
            var shieldButton = Part("ShieldButton");
            var healthBar = Part("HealthBar");
            hud.currentHealth_Image = Kit.UIImage("CurrentHealthImage", healthBar);
            hud.hitRang_Image = Kit.UIImage("HitRangeImage", healthBar);
            hud.currentStamina_Image = Kit.UIImage("CurrentStaminaImage", healthBar);
            var inventoryButton = Part("InventoryButton");
            hud.activeWeapon_ButtonImage = Kit.UIImage("ActiveWeaponButtonImage", inventoryButton);
            var jumpButton = Part("JumpButton");
            var attackButton = Part("AttackButton");
            var joystick = Part("Joystick");
            var dashButton = Part("DashButton");
            // Unlike the parts the tutorial reveals, the pause button is built visible.
            var pauseButton = Part("PauseButton", active: true);
            var miniMap = Part("MiniMap");
            // The eleven parts built hidden above. The pause button and the mini map are left out,
            // and this list goes to the mode manager as allHUD_Obj.
            var tutorialParts = new[] { trackPad, zoomButton, reloadButton, ammoPanel, shieldButton, healthBar, inventoryButton, jumpButton, attackButton, joystick, dashButton };

            var inventory = Part("Inventory", active: true);
            hud.BackgroundInventory = Kit.UIImage("BackgroundInventory", inventory);
            hud.activeWeapon_Image = Kit.UIImage("ActiveWeaponImage", inventory);
            hud.selectedWeapon_Obj = new[] { Part("SelectedRifle", inventory), Part("SelectedPistal", inventory), Part("SelectedSword", inventory) };
            // One image per selected-weapon object, in the same rifle, pistol, sword order, named
            // after its parent, for example SelectedRifleImage.
            hud.selectedWeapon_Image = System.Array.ConvertAll(hud.selectedWeapon_Obj, o => Kit.UIImage(o.name + "Image", o));
            // Same index order as selectedWeapon_Obj: rifle, pistol, sword.
            hud.allWeaponInventory = new[] { Kit.UIImage("RifleInventory", inventory), Kit.UIImage("PistalInventory", inventory), Kit.UIImage("SwordInventory", inventory) };
            hud.line_Image = new[] { Kit.UIImage("LineA", inventory), Kit.UIImage("LineB", inventory) };

            var waveHud = Part("WaveHUD", active: true);
            hud.waveAnimation = waveHud.Add<Animation>();
            hud.waveHUDParent_canvasGroup = waveHud.Add<CanvasGroup>();
            var waveCounter = Kit.UIText("WaveCounterText", waveHud);
            var addScore = Kit.UIText("AddScoreText", hudObj).gameObject;
            addScore.Add<Animation>();
            hud.addScoreText_Obj = addScore;
            // Built inactive, with its text already set.
            hud.gameOverText_Obj = Kit.UIText("GameOverText", hudObj, "Game Over", false).gameObject;
            hud.limitLowHealthPanel_Obj = Part("LimitLowHealthPanel");
            // Fifteen entries: the eleven tutorial parts plus the pause button, inventory, wave
            // HUD and mini map.
            hud.allHud_Obj = new[] { trackPad, zoomButton, reloadButton, ammoPanel, shieldButton, healthBar, inventoryButton, jumpButton, attackButton, joystick, dashButton, pauseButton, inventory, waveHud, miniMap };
            // Hidden, and handed to the ammo box below as its pickup button.
            var pickupButton = Part("PickupAmmoButton");

            var pauseMenu = Part("PauseMenu");
            pause.pauseMenuParent_Obj = pauseMenu;
            pause.allGold_Text = Kit.UIText("AllGoldText", pauseMenu);
            // The same list without the mini map: fourteen entries.
            pause.allGameObjectHUD = new[] { trackPad, zoomButton, reloadButton, ammoPanel, shieldButton, healthBar, inventoryButton, jumpButton, attackButton, joystick, dashButton, pauseButton, inventory, waveHud };

            var crosshairObj = Part("Crosshair", active: true);
            var crosshair = crosshairObj.Add<Crosshair>();
            // Both crosshair images start hidden; index 0 is the rifle's and index 1 the bow's.
            crosshair.crosshairImage = new[] { Kit.UIImage("RifleCrosshair", crosshairObj, false).gameObject, Kit.UIImage("BowCrosshair", crosshairObj, false).gameObject };
            gc.crosshairScript = crosshair;

            var settings = Kit.Obj("LoadSettingsData").Add<LoadSettingsDataInGameScene>();
            settings.cmFreeLook = freeLook;
            settings.characterStatus = status;
            settings.directionalLight = gc.directionLight;
            settings.miniMap_Obj = miniMap;
            // The FA and EN arrays pair by index. Index 0 is the wave label under the wave HUD,
            // and index 1 is the gold label in the pause menu.
            settings.allFAText_Obj = new[] { Label("WaveLabelFA", waveHud, "موج", true).gameObject, Label("GoldLabelFA", pauseMenu, "طلا", true).gameObject };
            settings.allENText_Obj = new[] { Label("WaveLabelEN", waveHud, "Wave").gameObject, Label("GoldLabelEN", pauseMenu, "Gold").gameObject };

            // Ammo box zone and the lethal dead zone (triggers the player's CharacterController enters).
            var ammoBox = Kit.Obj("AmmoBox", position: new Vector3(6, 0, 0));
            // A 2 m trigger cube at (6, 0, 0), centred 1 m up, so it covers x 5 to 7, y 0 to 2 and
            // z −1 to 1.
            ammoBox.Box(new Vector3(2, 2, 2), new Vector3(0, 1, 0), true);
            var reloadBox = ammoBox.Add<ReloadBoxes>();
            reloadBox.pickupButton_Obj = pickupButton;
            reloadBox.audioSource = ammoBox.Add<AudioSource>();
            reloadBox.pickupAmmoSound = Kit.Clip("PickupAmmo");
            // The controller's list holds this single box.
            gc.reloadBoxes = new[] { reloadBox };
            var deadZone = Kit.Obj("DeadZone", position: new Vector3(-20, 0, 0));
            // A 4 m trigger cube centred 2 m up at x −20, covering x −22 to −18 and y 0 to 4.
            deadZone.Box(new Vector3(4, 4, 4), new Vector3(0, 2, 0), true);
            deadZone.Add<DeadTrigger>();

            // Robots: the tutorial's targets and the waves share the prefabs.
            var sword = Enemies.SwordRobot();
            var rifle = Enemies.RifleRobot();
            var drone = Enemies.Drone();
            var boss = Enemies.RobotBoss();

            var waveObj = Kit.Obj("WaveManager", active: false);
            var waves = waveObj.Add<WaveManager>();
            waves.gameController = gc;
            waves.hudScript = hud;
            waves.waveCounter_Text = waveCounter;
            // Three waves: two sword robots, two rifle robots, then one drone. The boss is in no
            // wave, but it is in allEnemy at index 3.
            waves.waves = new[]
            {
                new WaveManager.Wave { name = "Wave 1", enemy = sword.transform, count = 2, rate = 1 },
                new WaveManager.Wave { name = "Wave 2", enemy = rifle.transform, count = 2, rate = 2 },
                new WaveManager.Wave { name = "Wave 3", enemy = drone.transform, count = 1, rate = 1 },
            };
            waves.allEnemy = new[] { sword, rifle, drone, boss };
            // Children of the wave manager, 15 to 20 m ahead of the player at the origin and
            // facing back toward it.
            waves.spawnPoints = new[] { Spawn("SpawnPointA", waveObj, 1, 15), Spawn("SpawnPointB", waveObj, -4, 18), Spawn("SpawnPointC", waveObj, 5, 20) };
            waves.timeBetweenWaves = 3;
            waves.spawnCounterForRandomEnemy = 2;

            // Tutorial: its description panel, and the steps with short timers (each timed step 1 s + 2 s).
            var tutorialHud = Kit.Obj("TutorialModHUD", hudObj, active: false);
            // Starts empty and carries ConvertUIText, like the Persian labels.
            var description = Label("DescriptionText", tutorialHud, "", true);
            // Both panels are children of the hidden tutorial HUD and are also built inactive
            // themselves.
            var touchPanel = Kit.Obj("TouchRightSidePanel", tutorialHud, active: false);
            var joystickPanel = Kit.Obj("JoystickPanel", tutorialHud, active: false);
            // Inactive like the wave manager; the mode manager and the end step both hold this
            // object.
            var tutorialObj = Kit.Obj("TutorialModManager", active: false);
            var t = tutorialObj.Add<TutorialModManager>();
            t.loadSettingScript = settings;
            t.tutorialHUDAnim = tutorialHud.Add<Animation>();
            t.description_Text = description;
            t.tutorialModHUD_Obj = tutorialHud;
            t.pauseButton_Obj = pauseButton;
            t.touchRightSideScreenForMoveCamera = new TouchRightSideScreenForMoveCamera { description_StringFA = "برای چرخاندن دوربین سمت راست صفحه را لمس کنید", description_StringEN = "Touch the right side of the screen to turn the camera", timerForBegin = 1, timerForEnd = 2, trackPadRight_Obj = trackPad, touchRightSideScreenPanel_Obj = touchPanel };
            // Uses the sword robot prefab at (1, 0, 8) under the tutorial manager; this step sets
            // timerForBegin but no timerForEnd.
            t.aimToEnemy = new AimToEnemy { description_StringFA = "نشانه بگیرید و به ربات شلیک کنید", description_StringEN = "Aim and shoot the robot", timerForBegin = 1, enemy_Obj = sword, spawnPos = Spawn("AimEnemySpawn", tutorialObj, 1, 8), zoomButton_Obj = zoomButton };
            t.reloadWeapon = new ReloadWeapon { description_StringFA = "برای پر کردن خشاب دکمه بارگذاری را بزنید", description_StringEN = "Press reload to refill the magazine", timerForBegin = 1, timerForEnd = 2, reloadButton_Obj = reloadButton };
            t.showAmmoHUD = new ShowAmmoHUD { description_StringFA = "گلوله های شما اینجا نمایش داده می شود", description_StringEN = "Your ammo is shown here", timerForBegin = 1, timerForEnd = 2, ammoHUD_Obj = ammoPanel };
            // Uses the rifle robot prefab at (1, 0, 12); like the aim step, it sets only
            // timerForBegin.
            t.guard = new Guard { description_StringFA = "با سپر از خود محافظت کنید و ربات را نابود کنید", description_StringEN = "Guard with the shield, then destroy the robot", timerForBegin = 1, enemy_Obj = rifle, spawnPos = Spawn("GuardEnemySpawn", tutorialObj, 1, 12), guardButton_Obj = shieldButton };
            t.healthBarHud = new HealthBarHUD { description_StringFA = "نوار سلامتی و انرژی شما اینجاست", description_StringEN = "This is your health and stamina", timerForBegin = 1, timerForEnd = 2, healthBarHUD_Obj = healthBar };
            t.inventoryButton = new InventoryButton { description_StringFA = "با کوله پشتی سلاح خود را عوض کنید", description_StringEN = "Open the inventory to switch weapons", timerForBegin = 1, timerForEnd = 2, openInventoryButton_Obj = inventoryButton };
            t.jumpButton = new JumpButton { description_StringFA = "برای پریدن دکمه پرش را بزنید", description_StringEN = "Press jump to jump", timerForBegin = 1, timerForEnd = 2, jumpButton_Obj = jumpButton };
            t.attackButtonClass = new AttackButtonClass { description_StringFA = "با دکمه حمله شلیک کنید یا شمشیر بزنید", description_StringEN = "Press attack to fire or strike", timerForBegin = 1, timerForEnd = 2, attackButton_Obj = attackButton };
            t.joystickMovment = new JoystickMovment { description_StringFA = "با جوی استیک حرکت کنید", description_StringEN = "Move with the joystick", timerForBegin = 1, timerForEnd = 2, joystickMovment_Obj = joystick, joystickPanel_Obj = joystickPanel };
            t.dashButtonClass = new DashButtonClass { description_StringFA = "برای حرکت سریع دکمه دش را بزنید", description_StringEN = "Press dash to rush ahead", timerForBegin = 1, timerForEnd = 2, dashkButton_Obj = dashButton };
            t.miniMapClass = new MiniMapClass { description_StringFA = "نقشه کوچک جای شما را نشان می دهد", description_StringEN = "The mini map shows where you are", timerForBegin = 1, timerForEnd = 2, miniMapHUD_Obj = miniMap };
            // The only timed step with no HUD object of its own.
            t.pauseMenuClass = new PauseMenuClass { description_StringFA = "با دکمه برگشت بازی را نگه دارید", description_StringEN = "Press back to pause the game", timerForBegin = 1, timerForEnd = 2 };
            // Holds both waveObj and tutorialObj.
            t.endTutorialModClass = new EndTutorialModClass { description_StringFA = "آموزش تمام شد، آماده باشید", description_StringEN = "Tutorial complete, get ready", timerForBegin = 1, timerForEnd = 2, waveManager_Obj = waveObj, tutorialModManager_Obj = tutorialObj };
            pause.tutorialModManager = t;

            var modes = Kit.Obj("TutorialModAndWaveManager").Add<TutorialModAndWaveManager>();
            modes.waveManager_Obj = waveObj;
            modes.tutorialModManager_Obj = tutorialObj;
            // The mode manager's HUD list is the eleven-part tutorial list, not allHud_Obj.
            modes.allHUD_Obj = tutorialParts;
            gc.tutorialModAndWaveManager = modes;
            gc.waveManager = waves;

            // Scenery: the turbine and shield ring turn, the shell and the sign face the main camera.
            Kit.Obj("WindTurbine", position: new Vector3(-15, 0, 30)).Add<WindTurbineRotation>();
            Kit.Obj("ShieldRing", position: new Vector3(12, 2, 25)).Add<RotatShield>();
            Kit.Obj("Shell", position: new Vector3(-6, 0.1f, 12)).Add<ShellLookRotate>();
            Kit.Obj("LookAtSign", position: new Vector3(8, 2, 20)).Add<LookAt>();
        }

        /// <summary>A spawn point facing the player (toward −z).</summary>
        static Transform Spawn(string name, GameObject parent, float x, float z)
        {
            var point = Kit.Obj(name, parent, new Vector3(x, 0, z)).transform;
            // rotation is in world space, so the point faces −z whatever its parent's rotation.
            point.rotation = Quaternion.Euler(0, 180, 0);
            return point;
        }
    }
}
