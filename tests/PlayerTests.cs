// The player moving, shooting, reloading, switching, the sword, the shield and health, played through the start.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// P and F are the spawned male and female clone names. Status, Rifle and Pistal are
        /// prefixes for "show" paths into the input status and into each gun's Weapon component.
        /// </summary>
        const string P = "MaleCharacter(Clone)", F = "FemaleCharacter(Clone)", Status = "CharacterInput.characterStatus.";
        const string Rifle = "AssaultRifle(Clone).Weapon.", Pistal = "Pistal(Clone).Weapon.";
        /// <summary>
        /// Reads the Animator of the object tagged Player straight from Unity, for parameters that
        /// the show command isn't used for here.
        /// </summary>
        static Animator Anim => GameObject.FindWithTag("Player").GetComponent<Animator>();
        /// <summary>
        /// Parses a shown value with the invariant culture, so a dot always reads as the decimal
        /// point.
        /// </summary>
        static float N(Play play, string what) => float.Parse(play.Value(what), CultureInfo.InvariantCulture);

        /// <summary>The male in the tutorial; by "seconds 8" its passive sword robot stands at (1, 0, 8) in the camera's ray.</summary>
        static Play Male(string wait = "seconds 4") => new Play("frames 400", "click MenuManager.StartGame_Button", wait);

        static Play Game(params (string key, int value)[] prefs)
        {
            // Boots the menu first, so that its first-visit seeding has run before these values
            // are written over it.
            var play = new Play("frames 400");
            foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
            // The Game scene is loaded directly, skipping the menu's start button. Two frames let
            // its objects start before the first check.
            play.Run("scene Game", "frames 2");
            return play;
        }

        /// <summary>A switch key, then the switch animation's holster event.</summary>
        static void Switch(Play play, int key, string who = P) => play.Run("key Alpha" + key, "frames 1", $"event {who} NormalWeponsPosEvent", "frames 2");

        /// <summary>
        /// Raises both reload events right after the R key, so the reload completes without the
        /// animation playing out.
        /// </summary>
        static void Reload(Play play) => play.Run("key R", "frames 1", $"event {P} StartReloadEvent", $"event {P} EndReloadEvent", "frames 1");

        /// <summary>
        /// Holding fire for four seconds empties a full rifle magazine. At the 9 to 10 rounds a
        /// second checked below, thirty rounds take about three seconds.
        /// </summary>
        static void Empty(Play play) => play.Run("hold Mouse0", "seconds 4", "release Mouse0");

        /// <summary>
        /// Counts how many of the five pooled hole clones of this kind are active. The match
        /// includes a space before "active", so an "inactive" reply never counts.
        /// </summary>
        static int Holes(Play play, string kind) => Enumerable.Range(0, 5).Count(i => play.Run($"show {kind}BulletHole{i}(Clone)").Contains(" active "));

        [Fact]
        public void MovingTurnsWithTheCameraJumpsStepsAndDashes()
        {
            var play = Male();
            // Holding Vertical at 1 for 30 frames brings moveAmount to 1. It also turns the
            // character to a yaw of 90, the direction set by where the camera looks.
            play.Run("look Main Camera 11 1.6 -3", "axis Vertical 1", "frames 30");
            Assert.Equal("1", play.Value("CharacterMovment.moveAmount"));
            Assert.Equal("(0, 90, 0)", play.Value(P + ".transform.eulerAngles"));
            Assert.InRange(Anim.GetFloat("vertical"), 0.9f, 1f);
            play.Run($"event {P} WalkingSoundEvent");
            Assert.StartsWith("Footstep", play.Value(P + ".AudioSource.lastPlayed"));

            // A dash takes 30 stamina, so 90 drops to 60. The bar shows 60 / 90 = 0.6667, and the
            // dash particle plays once.
            play.Run("key F", "frames 1");
            Assert.Equal("True", play.Value(Status + "isDash"));
            Assert.Equal("60", play.Value("CharacterStamina.currentStamina"));
            Assert.Equal("0.6667", play.Value("CurrentStaminaImage.Image.fillAmount"));
            Assert.Equal("1", play.Value("DashParticle.ParticleSystem.playCount"));
            // The dash lasts under 26 frames, and by then it has carried the character to an x
            // between 7.5 and 9.
            play.Run("frames 26");
            Assert.Equal("False", play.Value(Status + "isDash"));
            Assert.InRange(N(play, P + ".transform.position.x"), 7.5f, 9f);

            // Standing still, the walking sound event plays no second footstep, and F no longer
            // starts a dash.
            play.Run("axis Vertical 0", "frames 20", $"event {P} WalkingSoundEvent", "key F", "frames 1");
            Assert.Equal("1", play.Value(P + ".AudioSource.playCount"));
            Assert.Equal("False", play.Value(Status + "isDash"));

            // While airborne the controller shrinks from height 2 to 1.8. Putting the character
            // back on the ground ends the jump and restores the height.
            play.Run("key Space", "frames 10");
            Assert.Equal("True", play.Value("CharacterMovment.isJump"));
            Assert.Equal("1.8", play.Value(P + ".CharacterController.height"));
            Assert.True(N(play, P + ".transform.position.y") > 1);
            play.Run($"move {P} 0 0 0", "frames 1");
            Assert.Equal("False", play.Value("CharacterMovment.isJump"));
            Assert.Equal("2", play.Value(P + ".CharacterController.height"));

            // With no further dashes, five seconds are enough for stamina to climb back above 60.
            play.Run("seconds 5");
            Assert.True(N(play, "CharacterStamina.currentStamina") > 60);
        }

        [Fact]
        public void AimingZoomsAndAutoFireHitsTheRobotWithEveryEffect()
        {
            var play = Male("seconds 8");
            // Holding aim for 60 frames moves the rifle to its aiming offset and shows the rifle
            // crosshair. It narrows the lens to 17 to 18 degrees and drives full look-at IK toward
            // TargetLook, with the left hand on the rifle's lHandTarget.
            play.Run("look Main Camera 1 0 5", "hold Mouse1", "frames 60");
            Assert.Equal("True", play.Value(Status + "isAiming"));
            Assert.True(Anim.GetBool("aiming"));
            Assert.Equal("(-0.05, 0.15, 0.25)", play.Value("AssaultRifle(Clone).transform.localPosition"));
            Assert.Contains(" active", play.Run("show RifleCrosshair"));
            Assert.InRange(N(play, "CM FreeLook.CinemachineFreeLook.m_Lens.FieldOfView"), 17f, 18f);
            Assert.Equal("1", play.Value(P + ".Animator.lookAtWeight"));
            Assert.Equal(play.Value("TargetLook.transform.position"), play.Value(P + ".Animator.lookAtPosition"));
            Assert.Equal(play.Value(Rifle + "lHandTarget.position"), play.Value(P + ".Animator.leftHandPosition"));
            Assert.Equal("30", play.Value(Rifle + "currentAmmo"));

            // Auto fire: the crosshair on the robot fires without Mouse0.
            play.Run("look Main Camera 1 1.6 8", "frames 4");
            // The single auto-fired round updates every place it shows up. It leaves 29 rounds in
            // the Weapon and on the HUD, takes the robot to 75 health, and plays the shot sound,
            // muzzle flash, light flash and one camera impulse.
            Assert.Equal("29", play.Value(Rifle + "currentAmmo"));
            Assert.Equal("29", play.Value("CurrentAmmoText.Text.text"));
            Assert.Equal("75", play.Value("SwordRobot(Clone).AIHealthEnemy.currentHealth"));
            Assert.Equal("AssaultRifleShoot", play.Value("AssaultRifle(Clone).AudioSource.lastPlayed"));
            Assert.Equal("1", play.Value("MuzzleFlash3.ParticleSystem.playCount"));
            Assert.Equal("True", play.Value(Rifle + "lightFlash.enabled"));
            Assert.Equal("1", play.Value(P + ".CinemachineImpulseSource.impulseCount"));
            // The recoil-hole reply is captured here, right after the shot, and only checked at
            // the end.
            string recoilHole = play.Run("show RecoilHole(Clone)");

            play.Run("release Mouse1", "frames 3");
            Assert.Equal("0", play.Value(P + ".Animator.lookAtWeight"));
            Assert.Contains(" inactive", play.Run("show RifleCrosshair"));
            // From the hip, one shot at the ground at (1, 0, 5) turns the light flash off again a
            // frame later. It leaves a dirt impact and exactly one ground hole.
            play.Run("look Main Camera 1 0 5", "frames 10", "hold Mouse0", "frames 1", "release Mouse0", "frames 1");
            Assert.Equal("False", play.Value(Rifle + "lightFlash.enabled"));
            Assert.Contains(" active", play.Run("show ImpactDirt(Clone)"));
            Assert.Equal(1, Holes(play, "Ground"));
            // A shot at (−5, 1.6, 40) lands on iron, leaving an iron impact and one iron hole. It
            // misses the robot, whose health stays at 75.
            play.Run("look Main Camera -5 1.6 40", "frames 10", "hold Mouse0", "frames 1", "release Mouse0", "frames 1");
            Assert.Contains(" active", play.Run("show ImpactIron(Clone)"));
            Assert.Equal(1, Holes(play, "Iron"));
            Assert.Equal("75", play.Value("SwordRobot(Clone).AIHealthEnemy.currentHealth"));
            play.Run("frames 30");
            // Thirty frames after aiming stops, the lens has widened back to between 30 and 40
            // degrees.
            Assert.InRange(N(play, "CM FreeLook.CinemachineFreeLook.m_Lens.FieldOfView"), 30f, 40f);
            Assert.Contains(" active", recoilHole);
        }

        [Fact]
        public void ReloadRefillsTheMagazineAndAmmoBoxRefillsTheReserveInHand()
        {
            var play = Male();
            play.Run("look Main Camera 1 0 5", "hold Mouse0", "frames 30", "release Mouse0", "hold Mouse1", "frames 3");
            // The number of rounds fired varies with frame timing, so it is read back rather than
            // assumed, and every reserve check below is derived from it.
            int fired = 30 - int.Parse(play.Value(Rifle + "currentAmmo"));
            Assert.Equal("True", play.Value(Status + "isAiming"));
            // R cancels aiming even while Mouse1 is held, starts ReloadRifle and lowers the rifle
            // to (0, 0, 0.1).
            play.Run("key R", "frames 1");
            Assert.Equal("False", play.Value(Status + "isAiming"));
            Assert.Equal("ReloadRifle", play.Value(P + ".Animator.currentState"));
            Assert.Equal("(0, 0, 0.1)", play.Value("AssaultRifle(Clone).transform.localPosition"));
            play.Run($"event {P} StartReloadEvent", "frames 2");
            Assert.Equal("True", play.Value(Status + "isReloading"));
            Assert.Equal("False", play.Value(Status + "isAiming"));
            Assert.Equal("AssaultRifleReload", play.Value("AssaultRifle(Clone).AudioSource.lastPlayed"));
            // The end event tops the magazine back up to 30 and takes the same rounds from the
            // reserve of 90. For example, 5 fired leaves 85. Because Mouse1 is still held, aiming
            // resumes.
            play.Run($"event {P} EndReloadEvent", "frames 2");
            Assert.Equal("30", play.Value(Rifle + "currentAmmo"));
            Assert.Equal((90 - fired).ToString(), play.Value(Rifle + "totalAmmo"));
            Assert.Equal("30", play.Value("CurrentAmmoText.Text.text"));
            Assert.Equal((90 - fired).ToString(), play.Value("TotalAmmoText.Text.text"));
            Assert.Equal("False", play.Value(Status + "isReloading"));
            Assert.Equal("True", play.Value(Status + "isAiming"));

            play.Run("release Mouse1");
            Switch(play, 2);
            // One pistol round is fired and then reloaded. The magazine is back at 12 and the
            // reserve drops from 36 to 35.
            play.Run("hold Mouse0", "frames 1", "release Mouse0", "key R", "frames 1");
            Assert.Equal("ReloadPistal", play.Value(P + ".Animator.currentState"));
            play.Run($"event {P} StartReloadEvent", $"event {P} EndReloadEvent", "frames 1");
            Assert.Equal("12", play.Value(Pistal + "currentAmmo"));
            Assert.Equal("35", play.Value("TotalAmmoText.Text.text"));

            // At (6, 0, 0) the ammo box is in reach and its pickup button shows. Pressing P prints
            // the pickup sound.
            play.Run($"move {P} 6 0 0", "frames 3");
            Assert.Contains(" active", play.Run("show PickupAmmoButton"));
            Assert.Contains("PickupAmmo", play.Run("key P", "frames 1"));
            // The box refills only the weapon in hand. The pistol reserve returns to 36, while the
            // rifle reserve keeps its value.
            Assert.Equal("36", play.Value(Pistal + "totalAmmo"));
            Assert.Equal("36", play.Value("TotalAmmoText.Text.text"));
            Assert.Equal((90 - fired).ToString(), play.Value(Rifle + "totalAmmo"));
            Assert.Equal("PickupAmmo", play.Value("AmmoBox.AudioSource.lastPlayed"));
            play.Run($"move {P} 0 0 0", "frames 3");
            Assert.Contains(" inactive", play.Run("show PickupAmmoButton"));
        }

        [Fact]
        public void SwitchingTakesEachWeaponAfterTheHolsterEventAndIOpensTheInventory()
        {
            var play = Male();
            // The key records index 2 and sets BackSwichWeapon to 1, but the rifle stays the
            // active weapon until the holster event arrives.
            play.Run("key Alpha2", "frames 1");
            Assert.Equal("2", play.Value("CharacterInput.lastInputIndext"));
            Assert.Equal("Rifle", play.Value("CharacterInvectory.weaponStatus"));
            Assert.Equal(1, Anim.GetFloat("BackSwichWeapon"));
            // After the event the pistol is active with WeaponType 2, the rifle moves to its back
            // offset, and the HUD shows the pistol's 12 and 36.
            play.Run($"event {P} NormalWeponsPosEvent", "frames 2");
            Assert.Equal("Pistal", play.Value("CharacterInvectory.weaponStatus"));
            Assert.Equal("Pistal(Clone)", play.Value("CharacterInvectory.activeWeapon"));
            Assert.Equal(2, Anim.GetInteger("WeaponType"));
            Assert.Equal("(-0.5, 0.2, -0.6)", play.Value("AssaultRifle(Clone).transform.localPosition"));
            Assert.Equal("(0, 0, 0.1)", play.Value("Pistal(Clone).transform.localPosition"));
            Assert.Equal("12", play.Value("CurrentAmmoText.Text.text"));
            Assert.Equal("36", play.Value("TotalAmmoText.Text.text"));
            // Aiming the pistol raises it to (0, 0.3, 0.4) and shows the bow crosshair rather than
            // the rifle one.
            play.Run("hold Mouse1", "frames 3");
            Assert.Equal("(0, 0.3, 0.4)", play.Value("Pistal(Clone).transform.localPosition"));
            Assert.Contains(" active", play.Run("show BowCrosshair"));

            play.Run("release Mouse1", "frames 1");
            // Taking the sword sets WeaponType 3 and BackSwichWeapon 2, and holsters the pistol at
            // (0, −0.35, 0).
            Switch(play, 3);
            Assert.Equal("Sword", play.Value("CharacterInvectory.weaponStatus"));
            Assert.Equal(3, Anim.GetInteger("WeaponType"));
            Assert.Equal(2, Anim.GetFloat("BackSwichWeapon"));
            Assert.Equal("(0, -0.35, 0)", play.Value("Pistal(Clone).transform.localPosition"));
            Switch(play, 1);
            Assert.Equal("Rifle", play.Value("CharacterInvectory.weaponStatus"));
            Assert.Equal("AssaultRifle(Clone)", play.Value("CharacterInvectory.activeWeapon"));
            Assert.Equal(1, Anim.GetInteger("WeaponType"));
            Assert.Equal("(0, 0, 0.1)", play.Value("AssaultRifle(Clone).transform.localPosition"));

            play.Run("key I", "frames 30");
            Assert.Equal("True", play.Value("HUD.isCheckOpenInventory"));
            Assert.Contains(" active", play.Run("show SelectedRifle"));
            Assert.InRange(N(play, "BackgroundInventory.Image.fillAmount"), 0.3f, 0.99f);
            play.Run("key I", "frames 2");
            Assert.Equal("False", play.Value("HUD.isCheckOpenInventory"));
            Assert.Contains(" inactive", play.Run("show SelectedRifle"));
        }

        [Fact]
        public void FemaleTwinUziFollowHerLeftHandEvents()
        {
            var play = Game(("CharacterKey", 2));
            // For the female character the right Uzi fills both the rifle and the pistol slot, and
            // its magazine shows 40.
            Assert.Equal("RightUzi", play.Value("CharacterInvectory.rifleWeaponObj"));
            Assert.Equal("RightUzi", play.Value("CharacterInvectory.pistalWeaponObj"));
            Assert.Equal("40", play.Value("CurrentAmmoText.Text.text"));
            play.Run("hold Mouse1", "frames 3");
            Assert.Equal("(0, 0.2, 0.35)", play.Value("LeftUzi.transform.localPosition"));
            // Aiming raises the left Uzi, and releasing aim returns it to (0, 0, 0.1). The one
            // shot is counted on the right Uzi, 40 → 39, while both guns' particles play once.
            play.Run("hold Mouse0", "frames 1", "release Mouse0", "release Mouse1", "frames 1");
            Assert.Equal("(0, 0, 0.1)", play.Value("LeftUzi.transform.localPosition"));
            Assert.Equal("39", play.Value("RightUzi.Weapon.currentAmmo"));
            Assert.Equal("1", play.Value("FireParticle.ParticleSystem.playCount"));
            Assert.Equal("1", play.Value("MuzzleFlash0.ParticleSystem.playCount"));

            // Her switch to the sword needs both the back-weapon and holster events. It moves both
            // Uzis to (0, −0.35, −0.1), with the left one under LeftHolsterParent.
            play.Run("key Alpha3", "frames 1", $"event {F} BackWeaponEvent", $"event {F} NormalWeponsPosEvent", "frames 2");
            Assert.Equal("Sword", play.Value("CharacterInvectory.weaponStatus"));
            Assert.Equal("LeftHolsterParent", play.Value("LeftUzi.transform.parent"));
            Assert.Equal("(0, -0.35, -0.1)", play.Value("LeftUzi.transform.localPosition"));
            Assert.Equal("(0, -0.35, -0.1)", play.Value("RightUzi.transform.localPosition"));
            play.Run("key Mouse0", "frames 1");
            Assert.Equal("AttackA", play.Value(F + ".Animator.currentState"));

            Switch(play, 1, F);
            // Her left-hand switch event puts the left Uzi back under LeftHandParent at (0, 0,
            // 0.1).
            play.Run($"event {F} SwichWeaponLeftHandEvent");
            Assert.Equal("Rifle", play.Value("CharacterInvectory.weaponStatus"));
            Assert.Equal("LeftHandParent", play.Value("LeftUzi.transform.parent"));
            Assert.Equal("(0, 0, 0.1)", play.Value("LeftUzi.transform.localPosition"));
            Assert.Equal("(0, 0, 0.1)", play.Value("RightUzi.transform.localPosition"));

            // In her inventory, with the Uzis out, only the rifle slot is marked.
            play.Run("key I", "frames 5");
            Assert.Contains(" active", play.Run("show SelectedRifle"));
            Assert.Contains(" inactive", play.Run("show SelectedPistal"));
        }

        [Fact]
        public void SwordComboChainsInItsWindowsAndHurtsTheRobotOncePerWindow()
        {
            var play = Male("seconds 8");
            Switch(play, 3);
            // Standing at (1, 0, 6), next to the robot, the first click starts AttackA and takes
            // 30 of the 90 stamina.
            play.Run($"move {P} 1 0 6", "key Mouse0", "frames 1");
            Assert.Equal("AttackA", play.Value(P + ".Animator.currentState"));
            Assert.Equal("60", play.Value("CharacterStamina.currentStamina"));
            // A click before the window opens queues nothing.
            play.Run("key Mouse0", "frames 1", $"event {P} ComboPossibleEvent", "frames 3");
            Assert.Equal("75", play.Value("SwordRobot(Clone).AIHealthEnemy.currentHealth"));
            Assert.Equal("False", play.Value("Katana(Clone).BoxCollider.enabled"));
            // A click inside the open window, followed by the combo event, chains into AttackB. It
            // takes stamina to 30, and the robot's health is unchanged at 75.
            play.Run("frames 5", "key Mouse0", "frames 1", $"event {P} ComboEvent");
            Assert.Equal("75", play.Value("SwordRobot(Clone).AIHealthEnemy.currentHealth"));
            Assert.Equal("AttackB", play.Value(P + ".Animator.currentState"));
            Assert.Equal("30", play.Value("CharacterStamina.currentStamina"));
            // The next window chains into AttackC, and this time the robot takes a hit: 75 → 50.
            // Stamina reaches 0.
            play.Run($"event {P} ComboPossibleEvent", "frames 3", "key Mouse0", "frames 1", $"event {P} ComboEvent");
            Assert.Equal("50", play.Value("SwordRobot(Clone).AIHealthEnemy.currentHealth"));
            Assert.Equal("AttackC", play.Value(P + ".Animator.currentState"));
            Assert.Equal("0", play.Value("CharacterStamina.currentStamina"));
            play.Run($"event {P} VFXSwordEvent");
            Assert.Equal("1", play.Value("SwordEffects.particleSword_Obj.ParticleSystem.playCount"));

            // ComboReset zeroes EmptyAttackSword. After five seconds of stamina refilling, a click
            // starts again from AttackA.
            play.Run($"event {P} ComboReset");
            Assert.Equal(0, Anim.GetInteger("EmptyAttackSword"));
            play.Run("seconds 5", "key Mouse0", "frames 1");
            Assert.Equal("AttackA", play.Value(P + ".Animator.currentState"));
        }

        [Fact]
        public void ShieldRaisedOnTheGroundStopsTheRifleRobotsBullets()
        {
            // The tutorial is marked complete and wave 1 is set before the Game scene loads, the
            // setup this test shields against a rifle robot in.
            var play = Game(("TutorialModCompleteKey", 1), ("WaveKey", 1));
            // Pressing Q in the air three frames after a jump does not raise the shield and plays
            // no sound.
            play.Run("key Space", "frames 3", "key Q", "frames 1");
            Assert.Equal("False", play.Value(Status + "isDefend"));
            Assert.Equal("0", play.Value(P + ".AudioSource.playCount"));
            // Back on the ground, Q raises the shield. It turns on the shield effect and its
            // collider and plays ShieldOn.
            play.Run($"move {P} 0 0 0", "frames 2", "key Q", "frames 1");
            Assert.Equal("True", play.Value(Status + "isDefend"));
            Assert.Equal("True", play.Value("Shield.FXVDemoMobile.isOn"));
            Assert.Equal("True", play.Value("Shield.BoxCollider.enabled"));
            Assert.Equal("ShieldOn", play.Value(P + ".AudioSource.lastPlayed"));

            // Over eight seconds the rifle robot fires more than three times, and health stays at
            // 100 behind the shield.
            play.Run("seconds 8");
            Assert.True(int.Parse(play.Value("RifleRobot(Clone).AudioSource.playCount")) > 3);
            Assert.Equal("100", play.Value("CharacterHealth.currentHealth"));
            // Lowering the shield plays ShieldOff, the second sound after ShieldOn. Two unshielded
            // seconds then cost health.
            play.Run("key Q", "frames 1");
            Assert.Equal("False", play.Value(Status + "isDefend"));
            Assert.Equal("False", play.Value("Shield.FXVDemoMobile.isOn"));
            Assert.Equal("ShieldOff", play.Value(P + ".AudioSource.lastPlayed"));
            Assert.Equal("2", play.Value(P + ".AudioSource.playCount"));
            play.Run("seconds 2");
            Assert.True(N(play, "CharacterHealth.currentHealth") < 100);
            Assert.True(N(play, "CurrentHealthImage.Image.fillAmount") < 1);
        }

        [Fact]
        public void HitsTakeHealthWhichRefillsAfterItsDelayAndDeathEndsTheGame()
        {
            var play = Male("seconds 8");
            // A robot sword hit in range costs 10 health, 100 → 90, with a bar of 0.9. The
            // hit-range image is left just under full, and the HUD animation plays once.
            play.Run($"move {P} 1 0 6.5", "frames 1", "event SwordRobot(Clone) CheckColliderSwordEvent", "frames 2");
            Assert.Equal("90", play.Value("CharacterHealth.currentHealth"));
            Assert.Equal("0.9", play.Value("CurrentHealthImage.Image.fillAmount"));
            float hitRange = N(play, "HitRangeImage.Image.fillAmount");
            Assert.InRange(hitRange, 0.9f, 0.999f);
            Assert.Equal("1", play.Value("HUD.Animation.playCount"));
            // For 4.5 seconds health stays at 90 while the hit-range image shrinks. Only after two
            // more seconds does health start to refill.
            play.Run("seconds 4.5");
            Assert.Equal("90", play.Value("CharacterHealth.currentHealth"));
            Assert.True(N(play, "HitRangeImage.Image.fillAmount") < hitRange);
            play.Run("seconds 2");
            Assert.True(N(play, "CharacterHealth.currentHealth") > 90);
            Assert.True(N(play, "CurrentHealthImage.Image.fillAmount") > 0.9f);
            // Moving the character to (−20, 0, 0) leads to "scene GameOverScene" being printed
            // within three frames.
            Assert.Contains("scene GameOverScene", play.Run($"move {P} -20 0 0", "frames 3"));
        }

        [Fact]
        public void EachGunFiresAtItsFireRateAndAnEmptyMagazineOnlyClicks()
        {
            var play = Male();
            play.Run("look Main Camera 1 0 5", "hold Mouse0", "seconds 1");
            // One second of held fire spends 9 or 10 rifle rounds.
            Assert.InRange(30 - N(play, Rifle + "currentAmmo"), 9, 10);
            play.Run("seconds 3");
            Assert.Equal("0", play.Value(Rifle + "currentAmmo"));
            Assert.Equal("0", play.Value("CurrentAmmoText.Text.text"));
            // Each round fired gives one camera impulse, so 30 impulses for 30 rounds. Firing on
            // an empty magazine only plays EmptyClick, which the unchanged count after 20 more
            // frames confirms.
            string impulses = play.Value(P + ".CinemachineImpulseSource.impulseCount");
            Assert.Equal("30", impulses);
            Assert.Equal("EmptyClick", play.Value("AssaultRifle(Clone).AudioSource.lastPlayed"));
            play.Run("frames 20");
            Assert.Equal("0", play.Value(Rifle + "currentAmmo"));
            Assert.Equal(impulses, play.Value(P + ".CinemachineImpulseSource.impulseCount"));

            play.Run("release Mouse0");
            Switch(play, 2);
            play.Run("hold Mouse0", "seconds 1", "release Mouse0");
            // The pistol fires slower, spending 3 or 4 of its 12 rounds in one second.
            Assert.InRange(12 - N(play, Pistal + "currentAmmo"), 3, 4);
        }

        [Fact]
        public void ReloadNeedsMissingRoundsAndLoadsWhatTheReserveHolds()
        {
            var play = Male();
            // With a full magazine, R starts no reload state at all.
            play.Run("key R", "frames 1");
            Assert.Equal("null", play.Value(P + ".Animator.currentState"));
            play.Run("look Main Camera 1 0 5", "hold Mouse0", "frames 30", "release Mouse0");
            // The reserve falls 90, 90 - fired, 60 - fired, 30 - fired: what the first burst left in the magazine.
            string left = play.Value(Rifle + "currentAmmo");
            Reload(play);
            Empty(play);
            Reload(play);
            Empty(play);
            Reload(play);
            Assert.Equal("30", play.Value(Rifle + "currentAmmo"));
            // As a worked example, with 5 fired, left is 25. The reserve goes 85, 55, 25, and
            // after the third reload it equals left.
            Assert.Equal(left, play.Value(Rifle + "totalAmmo"));
            Empty(play);
            Reload(play);
            // The last reload loads only what the reserve still holds, so the magazine gets left
            // rounds and the reserve reaches 0 on the Weapon and on the HUD. No reload stays open
            // afterwards.
            Assert.Equal(left, play.Value(Rifle + "currentAmmo"));
            Assert.Equal("0", play.Value(Rifle + "totalAmmo"));
            Assert.Equal("0", play.Value("TotalAmmoText.Text.text"));
            Assert.Equal("False", play.Value(Status + "isReloading"));
        }

        [Fact]
        public void EmptyStaminaRefusesDashAndSwordUntilItRefills()
        {
            var play = Male();
            // Three dashes of 30 each use all 90 stamina and set the empty flag.
            play.Run("axis Vertical 1", "key F", "frames 30", "key F", "frames 30", "key F", "frames 30");
            Assert.Equal("0", play.Value("CharacterStamina.currentStamina"));
            Assert.Equal("True", play.Value("CharacterStamina.isEmptyStamina"));
            float reach = N(play, P + ".transform.position.z");
            string dashing = play.Value(Status + "isDash");
            string at = play.Value(P + ".transform.position");
            // A fourth F neither moves the character nor plays the dash particle a fourth time.
            play.Run("key F", "frames 5");
            Assert.Equal(at, play.Value(P + ".transform.position"));
            Assert.Equal("3", play.Value("DashParticle.ParticleSystem.playCount"));

            play.Run("axis Vertical 0");
            Switch(play, 3);
            // The sword also refuses to attack on empty stamina. Four seconds of refilling let
            // AttackA start.
            play.Run("key Mouse0", "frames 1");
            Assert.Equal("null", play.Value(P + ".Animator.currentState"));
            play.Run("seconds 4", "key Mouse0", "frames 1");
            Assert.Equal("AttackA", play.Value(P + ".Animator.currentState"));
            Assert.Equal("False", dashing);
            Assert.InRange(reach, 24f, 26f);
        }

        [Fact]
        public void SwitchingWaitsForTheHolsterEventAndTheSwordNeitherAimsNorFires()
        {
            var play = Male();
            // A switch key sets isCheckSwiching. Another switch key pressed one frame later clears
            // it.
            play.Run("key Alpha1", "frames 2");
            Assert.Equal("True", play.Value("CharacterAnimation.isCheckSwiching"));
            play.Run("key Alpha2", "frames 1");
            Assert.Equal("False", play.Value("CharacterAnimation.isCheckSwiching"));
            // Before the holster event arrives, Alpha3 neither replaces index 2 nor lets Mouse1
            // aim, and the rifle stays active.
            play.Run("key Alpha3", "hold Mouse1", "frames 2");
            Assert.Equal("2", play.Value("CharacterInput.lastInputIndext"));
            Assert.Equal("False", play.Value(Status + "isAiming"));
            Assert.Equal("Rifle", play.Value("CharacterInvectory.weaponStatus"));

            play.Run("release Mouse1", $"event {P} NormalWeponsPosEvent", "frames 2");
            Switch(play, 3);
            // With the sword out, held aim and fire give only a sword attack. R does nothing: the
            // pistol magazine stays at 12.
            play.Run("hold Mouse1", "hold Mouse0", "frames 10", "key R", "frames 1", "release Mouse0", "release Mouse1");
            Assert.Equal("Sword", play.Value("CharacterInvectory.weaponStatus"));
            Assert.Equal("False", play.Value(Status + "isAiming"));
            Assert.Equal("12", play.Value(Pistal + "currentAmmo"));
            Assert.Equal("AttackA", play.Value(P + ".Animator.currentState"));
        }
    }
}
