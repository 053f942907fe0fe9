/*
 * Checks what starting a game sets up and how play goes from there: the spawned character and
 * weapons, menu settings carried into the game, the tutorial steps, and the wave cycle with its
 * saved progress. Until steps one frame at a time and returns the frame count at which a text was
 * printed, so the InRange checks measure timing in frames. StartGame uses Until to wait for the
 * Game scene, then runs two more frames. ShootAt aims at a robot at height 1.3 and fires while
 * holding Mouse1, which switches the camera to the zoom sensitivities. Preferences set before
 * StartGame decide whether the tutorial or the waves run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GameStartTests
    {
        /// <summary>
        /// These HUD controls are expected to be off while the tutorial starts and on once it ends.
        /// The completed-key test checks the same list plus the minimap.
        /// </summary>
        static readonly string[] TutorialParts = { "TrackPadRight", "ZoomButton", "ReloadButton", "AmmoPanel", "ShieldButton", "HealthBar", "InventoryButton", "JumpButton", "AttackButton", "Joystick", "DashButton" };

        static Play Menu()
        {
            return new Play("frames 400");
        }

        /// <summary>Runs frames until the output since the call holds the text; returns the frames run.</summary>
        static int Until(Play play, string text)
        {
            // The 3600-frame cap turns a text that never arrives into a test failure instead of an
            // endless loop.
            for (int n = 1; n <= 3600; n++)
                if (play.Run("frames 1").Contains(text)) return n;
            throw new Xunit.Sdk.XunitException(text + " never came");
        }

        static void StartGame(Play play)
        {
            play.Run("click MenuManager.StartGame_Button");
            Until(play, "scene Game");
            play.Run("frames 2");
        }

        static void ShootAt(Play play, string robot)
        {
            var p = GameObject.Find(robot).transform.position;
            // Invariant formatting keeps a decimal point in the command text under any locale. The
            // robot's own y is replaced by 1.3. Three seconds of held fire must be enough to kill
            // it, as the callers then check isDead.
            play.Run(System.FormattableString.Invariant($"look Main Camera {p.x} 1.3 {p.z}"), "hold Mouse1", "hold Mouse0", "seconds 3", "release Mouse0", "release Mouse1");
        }

        [Fact]
        public void GameStartSpawnsTheSavedMaleWithItsWeaponsAndSettings()
        {
            var play = Menu();
            // Every setting is changed in the menu and read back in the game. Language 1 gives the
            // EN wave label, and the shadow toggle off gives None on the light. Auto fire false
            // still reads True because the tutorial runs. The camera speeds use the normal
            // sensitivities at rest and the zoom ones while Mouse1 is held.
            play.Run("click Setting.ChangeLanguage 1", "click Setting.ChangeShadowToggle false", "click Setting.ChangeَAutoFireToggle false",
                "click Setting.NormalSensitivityX 2", "click Setting.NormalSensitivityY 0.5", "click Setting.ZoomSensitivityX 4", "click Setting.ZoomSensitivityY 3");
            StartGame(play);

            var items = GameObject.Find("GameController").GetComponent<GameController>().ItemInGameScene;
            // The male is placed at the first character item's game-scene position from
            // GameController's list.
            Assert.Equal(items.characterItemsGameScene[0].posInGameScene, GameObject.Find("MaleCharacter(Clone)").transform.position);
            Assert.Equal("AssaultRifle(Clone)", play.Value("CharacterInvectory.rifleWeaponObj"));
            Assert.Equal("RifleParent", play.Value("AssaultRifle(Clone).transform.parent"));
            // Each gun rests at a position from its weapon properties: the rifle at idleWeapon_pos
            // and the pistol at DefultWeapon_pos.
            Assert.Equal(play.Value("AssaultRifle(Clone).Weapon._properties.idleWeapon_pos"), play.Value("AssaultRifle(Clone).transform.localPosition"));
            Assert.Equal("Pistal(Clone)", play.Value("CharacterInvectory.pistalWeaponObj"));
            Assert.Equal("PistalParent", play.Value("Pistal(Clone).transform.parent"));
            Assert.Equal(play.Value("Pistal(Clone).Weapon._properties.DefultWeapon_pos"), play.Value("Pistal(Clone).transform.localPosition"));
            Assert.Equal("Katana(Clone)", play.Value("CharacterInvectory.swordWeaponObj"));
            Assert.Equal("SwordParent", play.Value("Katana(Clone).transform.parent"));
            foreach (var gun in new[] { "AssaultRifle(Clone)", "Pistal(Clone)" })
            {
                // Both guns must use the same bullet hole sets that the scene's reference object
                // holds.
                Assert.Equal(play.Value("RefrenceToBulletHolse.groundBulletHolse"), play.Value(gun + ".Weapon.bulletHolesClass.groundBulletHoles"));
                Assert.Equal(play.Value("RefrenceToBulletHolse.ironBulletHolse"), play.Value(gun + ".Weapon.bulletHolesClass.ironBulletHoles"));
                Assert.Equal("ImpactDirt", play.Value(gun + ".Weapon.bulletHolesClass.impackDirt"));
            }
            // The ammo texts show the rifle's counts, and the ammo box holds the pistol's total.
            Assert.Equal(play.Value("AssaultRifle(Clone).Weapon.currentAmmo"), play.Value("CurrentAmmoText.text"));
            Assert.Equal(play.Value("AssaultRifle(Clone).Weapon.totalAmmo"), play.Value("TotalAmmoText.text"));
            Assert.Equal(play.Value("Pistal(Clone).Weapon.totalAmmo"), play.Value("AmmoBox.ReloadBoxes.weaponPistalTutoalAmmo"));
            Assert.Contains("PickupAmmoButton inactive", play.Run("show PickupAmmoButton"));

            // The tutorial runs: the map stays off (its key is on) and auto fire is on (its key is off).
            Assert.Contains("MiniMap inactive", play.Run("show MiniMap"));
            Assert.Equal("True", play.Value("CharacterAutoFire.autoFire"));
            Assert.Contains("WaveLabelEN active", play.Run("show WaveLabelEN"));
            Assert.Contains("WaveLabelFA inactive", play.Run("show WaveLabelFA"));
            Assert.Equal("None", play.Value("Directional Light.Light.shadows"));
            Assert.Equal("2", play.Value("CinemachineFreeLook.m_XAxis.m_MaxSpeed"));
            Assert.Equal("0.5", play.Value("CinemachineFreeLook.m_YAxis.m_MaxSpeed"));
            play.Run("hold Mouse1", "frames 3");
            Assert.Equal("4", play.Value("CinemachineFreeLook.m_XAxis.m_MaxSpeed"));
            Assert.Equal("3", play.Value("CinemachineFreeLook.m_YAxis.m_MaxSpeed"));
            play.Run("release Mouse1", "seconds 1");
            // One second after the release, the description shows the first step's English text,
            // which matches the language chosen in the menu.
            Assert.Equal(play.Value("TutorialModManager.touchRightSideScreenForMoveCamera.description_StringEN"), play.Value("DescriptionText.text"));
        }

        [Fact]
        public void FemaleStartsWithTheTwinUziAndSwords()
        {
            var play = Menu();
            // With character key 2 the female spawns and the male does not. Her right Uzi fills
            // both the rifle and pistol slots, and the left Uzi is referenced by the left-hand
            // holder.
            PlayerPrefs.SetInt("CharacterKey", 2);
            StartGame(play);

            Assert.Contains("FemaleCharacter(Clone) active", play.Run("show FemaleCharacter(Clone)"));
            Assert.Contains("MaleCharacter(Clone) not found", play.Run("show MaleCharacter(Clone)"));
            Assert.Equal("RightUzi", play.Value("CharacterInvectory.rifleWeaponObj"));
            Assert.Equal("RightUzi", play.Value("CharacterInvectory.pistalWeaponObj"));
            Assert.Equal("RifleParent", play.Value("RightUzi.transform.parent"));
            Assert.Equal(play.Value("RightUzi.Weapon._properties.idleWeapon_pos"), play.Value("RightUzi.transform.localPosition"));
            Assert.Equal("LeftUzi", play.Value("FemaleWeaponPosLeftHand.activeTwoUzi_Obj"));
            Assert.Equal("[MuzzleFlash0, FireParticle]", play.Value("RightUzi.Weapon.muzzleFlash"));
            Assert.Equal(play.Value("RefrenceToBulletHolse.groundBulletHolse"), play.Value("RightUzi.Weapon.bulletHolesClass.groundBulletHoles"));
            Assert.Equal("RightSword", play.Value("CharacterInvectory.swordWeaponObj"));
            Assert.Equal("SwordParent", play.Value("RightSword.transform.parent"));
            Assert.Equal("SwordParent", play.Value("LeftSword.transform.parent"));
            Assert.Contains("TwinUzi(Clone) not found", play.Run("show TwinUzi(Clone)"));
            Assert.Contains("TwinBlades(Clone) not found", play.Run("show TwinBlades(Clone)"));
            Assert.Equal(play.Value("RightUzi.Weapon.currentAmmo"), play.Value("CurrentAmmoText.text"));
        }

        [Fact]
        public void TutorialRunsItsStepsThenStartsTheWaves()
        {
            var play = Menu();
            StartGame(play);
            var t = GameObject.Find("TutorialModManager").GetComponent<TutorialModManager>();
            // Lists the fourteen steps' FA descriptions in the order the tutorial is expected to
            // show them, each passed through faConvert.
            var expected = new[] { t.touchRightSideScreenForMoveCamera.description_StringFA, t.aimToEnemy.description_StringFA, t.reloadWeapon.description_StringFA,
                t.showAmmoHUD.description_StringFA, t.guard.description_StringFA, t.healthBarHud.description_StringFA, t.inventoryButton.description_StringFA,
                t.jumpButton.description_StringFA, t.attackButtonClass.description_StringFA, t.joystickMovment.description_StringFA, t.dashButtonClass.description_StringFA,
                t.miniMapClass.description_StringFA, t.pauseMenuClass.description_StringFA, t.endTutorialModClass.description_StringFA }.Select(System.Collections.Fa.faConvert);
            var seen = new List<string>();
            // Samples the description every quarter second, seconds * 4 times, so Watch(4.5) takes
            // 18 samples. A text is recorded only when it is non-empty and differs from the last
            // one recorded, so each step lands in seen once, even across blanks.
            void Watch(double seconds)
            {
                for (int i = 0; i < seconds * 4; i++)
                {
                    play.Run("seconds 0.25");
                    string text = t.description_Text.text; // show can't print an empty value
                    if (text != "" && seen.LastOrDefault() != text) seen.Add(text);
                }
            }
            Assert.Contains("WaveManager inactive", play.Run("show WaveManager"));
            Assert.All(TutorialParts, part => Assert.Contains(part + " inactive", play.Run("show " + part)));

            Watch(4.5);
            // During the aim step the sword robot holds its position for two seconds and the
            // player stays at 100 health.
            var robot = play.Value("SwordRobot(Clone).transform.position");
            play.Run("seconds 2");
            Assert.Equal(robot, play.Value("SwordRobot(Clone).transform.position"));
            Assert.Equal("100", play.Value("CharacterHealth.currentHealth"));
            ShootAt(play, "SwordRobot(Clone)");
            Assert.Equal("True", play.Value("SwordRobot(Clone).AIHealthEnemy.isDead"));
            // Firing spent rifle ammo, so the current count no longer equals the total.
            Assert.NotEqual(play.Value("AssaultRifle(Clone).Weapon.totalAmmo"), play.Value("AssaultRifle(Clone).Weapon.currentAmmo"));

            Watch(7.5);
            play.Run("seconds 3");
            // The rifle robot's bullet power is 0. Health therefore stays at 100 even after it has
            // emptied its magazine.
            Assert.Equal("0", play.Value("RifleRobot(Clone).AIAttackEnemyRifle.bullet_Obj.Bullet.powerHit"));
            Assert.Equal("0", play.Value("RifleRobot(Clone).AIEnemyRifleReload.currentAmmo")); // its magazine fired at the player
            Assert.Equal("100", play.Value("CharacterHealth.currentHealth"));
            ShootAt(play, "RifleRobot(Clone)");
            Assert.Equal("True", play.Value("RifleRobot(Clone).AIHealthEnemy.isDead"));

            // After 28 more seconds the steps seen must match the expected fourteen exactly, in
            // order and with nothing extra.
            Watch(28);
            Assert.Equal(expected, seen);
            Assert.Equal("28", play.Value("TutorialModHUD.Animation.playCount"));
            Assert.Equal("CloseTutorialModDescription", play.Value("TutorialModHUD.Animation.clipName"));
            Assert.Contains("Complete Tutorial Mod", play.All);
            // Finishing writes TutorialModCompleteKey as 1, the value the other tests set to skip
            // the tutorial.
            Assert.Equal("1", play.Value("TutorialModCompleteKey"));
            play.Run("seconds 1");
            Assert.Contains("TutorialModHUD inactive", play.Run("show TutorialModHUD"));
            Assert.Contains("TutorialModManager inactive", play.Run("show TutorialModManager"));
            Assert.Contains("WaveManager active", play.Run("show WaveManager"));
            // One second later the tutorial objects are off, the waves are on, and every tutorial
            // part plus the minimap is active.
            Assert.All(TutorialParts.Append("MiniMap"), part => Assert.Contains(part + " active", play.Run("show " + part)));
        }

        [Fact]
        public void WavesSpawnClearAndSaveUntilRandomSpawns()
        {
            var play = Menu();
            PlayerPrefs.SetInt("TutorialModCompleteKey", 1);
            StartGame(play);
            var waves = GameObject.Find("WaveManager").GetComponent<WaveManager>();
            // The spawn points are read straight from the component so the first robot can be
            // matched to one of them within 0.1.
            var points = waves.spawnPoints.Select(p => p.position).ToList();

            // Wave 1 is announced 178 to 182 frames after the start wait. A sword robot spawns 59
            // to 61 frames after that.
            Assert.InRange(Until(play, "Spaning Wave:Wave 1"), 178, 182);
            var first = GameObject.Find("SwordRobot(Clone)").transform.position;
            Assert.Contains(points, p => Vector3.Distance(p, first) < 0.1f);
            Assert.InRange(Until(play, "Spawning EnemySwordRobot"), 59, 61);
            // The wave is cleared by two HealthHit 1000 clicks 3.2 seconds apart. Wave Complete
            // then saves WaveKey 1 and shows 1 on the counter.
            play.Run("click AIHealthEnemy.HealthHit 1000", "seconds 3.2", "click AIHealthEnemy.HealthHit 1000");
            Until(play, "Wave Complete!");
            Assert.Equal("1", play.Value("WaveKey"));
            Assert.Equal("1", play.Value("WaveCounterText.text"));

            // Wave 2 plays EnableWave on the wave HUD and brings a rifle robot 119 to 121 frames
            // after its announcement. Once both hits land, the HUD plays DisableWave.
            Assert.InRange(Until(play, "Spaning Wave:Wave 2"), 178, 182);
            Assert.Equal("EnableWave", play.Value("WaveHUD.Animation.clipName"));
            Assert.InRange(Until(play, "Spawning EnemyRifleRobot"), 119, 121);
            play.Run("click AIHealthEnemy.HealthHit 1000", "seconds 3.2", "click AIHealthEnemy.HealthHit 1000");
            Assert.Equal("DisableWave", play.Value("WaveHUD.Animation.clipName"));
            Until(play, "Wave Complete!");
            Assert.Equal("2", play.Value("WaveKey"));

            Until(play, "Spaning Wave:Wave 3");
            // One hit two frames after wave 3 is announced is enough to complete it.
            play.Run("frames 2", "click AIHealthEnemy.HealthHit 1000");
            Until(play, "Wave Complete!");
            Assert.Equal("3", play.Value("WaveKey"));
            Assert.Equal("3", play.Value("WaveCounterText.text"));

            // After wave 3 no wave is announced. One enemy is tracked after 3.5 seconds and two
            // after five more, so enemies keep appearing without waves.
            string after = play.Run("seconds 3.5");
            Assert.DoesNotContain("Spaning Wave", after);
            Assert.Single(waves.allEnemyForCheck_Obj);
            play.Run("seconds 5");
            Assert.Equal(2, waves.allEnemyForCheck_Obj.Count);

            play.Run("click HUD.GetMainMenu_Btn");
            Until(play, "scene MainMenu");
            // Back in the main menu the counter still shows the saved count of 3.
            Assert.Equal("3", play.Value("WaveCounterText.text"));
        }

        [Fact]
        public void CompletedTutorialKeyStartsStraightOnTheWaves()
        {
            var play = Menu();
            // Here the auto fire setting takes effect because the tutorial is skipped, whereas the
            // first test read True with the tutorial running.
            play.Run("click Setting.ChangeَAutoFireToggle false");
            PlayerPrefs.SetInt("TutorialModCompleteKey", 1);
            StartGame(play);

            Assert.Contains("TutorialModManager inactive", play.Run("show TutorialModManager"));
            Assert.Contains("WaveManager active", play.Run("show WaveManager"));
            Assert.All(TutorialParts.Append("MiniMap"), part => Assert.Contains(part + " active", play.Run("show " + part)));
            Assert.Equal("False", play.Value("CharacterAutoFire.autoFire"));
            Assert.Contains("Spaning Wave:Wave 1", play.Run("seconds 3.5"));
            Assert.Contains("TutorialModHUD inactive", play.Run("show TutorialModHUD"));
        }

        [Fact]
        public void SavedWaveKeyIsResumed()
        {
            var play = Menu();
            PlayerPrefs.SetInt("TutorialModCompleteKey", 1);
            // With WaveKey at 1, the start announces Wave 2 within 3.5 seconds and never Wave 1,
            // and the counter shows 1.
            PlayerPrefs.SetInt("WaveKey", 1);
            StartGame(play);

            string output = play.Run("seconds 3.5");
            Assert.Contains("Spaning Wave:Wave 2", output);
            Assert.DoesNotContain("Wave 1", output);
            Assert.Equal("1", play.Value("WaveCounterText.text"));
        }
    }
}
