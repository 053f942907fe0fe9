// The robots of the game scene's waves, played through the start.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Play.Run takes host commands and returns their printed output, and Value reads one named
    /// value as text, so the asserts compare strings such as "False" or "(0, 1.3, 0.3)".
    /// </summary>
    public class EnemyTests
    {
        /// <summary>The game scene on the waves, from wave index waveKey (3 and on: the random spawns).</summary>
        static Play Game(int waveKey)
        {
            var play = new Play("frames 400");
            // Both prefs are set before the scene command so they are in place when the scene
            // starts.
            PlayerPrefs.SetInt("TutorialModCompleteKey", 1);
            PlayerPrefs.SetInt("WaveKey", waveKey);
            play.Run("scene Game");
            return play;
        }

        /// <summary>The random spawns give three sword robot and drone pairs, each killed at once, then the boss.</summary>
        static Play Boss()
        {
            var play = Game(3);
            // The loop waits at most 60 one-second steps; on each step where the boss has not
            // appeared, the current enemy takes a hit of 1000.
            for (int i = 0; i < 60 && play.Run("seconds 1", "show RobotBoss(Clone)").Contains("not found"); i++)
                play.Run("click AIHealthEnemy.HealthHit 1000");
            // Straight ahead of the camera; the shield (Q) stops the minigun's bullets.
            play.Run("move RobotBoss(Clone) 2 0 11", "key Q");
            return play;
        }

        /// <summary>
        /// The invariant culture makes a '.' decimal point parse the same on any machine locale.
        /// </summary>
        static float Number(Play play, string what) => float.Parse(play.Value(what), CultureInfo.InvariantCulture);
        /// <summary>
        /// Names match exactly, so spawned copies must be asked for with their "(Clone)" suffix.
        /// </summary>
        static int Count(string name) => EngineHost.SceneObjects().Count(g => g.name == name);
        /// <summary>
        /// This relies on the show command printing "not found" for a name with no object.
        /// </summary>
        static bool Found(Play play, string name) => !play.Run("show " + name).Contains("not found");

        /// <summary>Whether the object's forward points at the player's TargetEnemy (level: turned about the vertical only).</summary>
        static bool Aims(string name, bool level = false)
        {
            var t = GameObject.Find(name).transform;
            var to = GameObject.Find("TargetEnemy").transform.position - t.position;
            if (level) to.y = 0;
            // A dot product above 0.998 means the two directions are within about 3.6 degrees; a
            // zero offset normalizes to zero, which gives a dot of 0 and so false.
            return Vector3.Dot(t.forward, to.normalized) > 0.998f;
        }

        [Fact]
        public void SwordRobotChasesStrikesAndDiesWithScore()
        {
            var play = Game(0);
            play.Run("seconds 4");
            Assert.Contains("[Run, True]", play.Value("SwordRobot(Clone).Animator.bools"));
            // Seven seconds in, the robot has reached the player, stopped running and turned level
            // to face them.
            play.Run("seconds 3", "look SwordRobot(Clone) 0 0 20", "frames 90");
            Assert.Contains("[Run, False]", play.Value("SwordRobot(Clone).Animator.bools"));
            Assert.True(Aims("SwordRobot(Clone)", true));

            play.Run("event SwordRobot(Clone) RandomAttackEvent", "seconds 1.9");
            // The Attack value stays 0 for 1.9 s after the event and has changed by 2.1 s, which
            // pins the attack's start inside that window.
            Assert.Equal("[[Attack, 0]]", play.Value("SwordRobot(Clone).Animator.ints"));
            play.Run("seconds 0.2");
            Assert.NotEqual("[[Attack, 0]]", play.Value("SwordRobot(Clone).Animator.ints"));
            play.Run("event SwordRobot(Clone) CheckColliderSwordEvent", "seconds 1");
            // One sword strike takes the player from 100 to 90, and the sword's collider is off
            // again afterwards.
            Assert.Equal("90", play.Value("MaleCharacter(Clone).CharacterHealth.currentHealth"));
            Assert.Equal("False", play.Value("Sword.BoxCollider.enabled"));

            play.Run("click AIHealthEnemy.HealthHit 40", "frames 10");
            // A hit of 40 out of 100 leaves 60, so the bar eases toward 0.6; after 10 frames it is
            // still between 0.7 and 0.95, and after 2 more seconds it has settled at 0.6.
            Assert.InRange(Number(play, "EnemyHealthBar.Image.fillAmount"), 0.7f, 0.95f);
            play.Run("seconds 2");
            Assert.InRange(Number(play, "EnemyHealthBar.Image.fillAmount"), 0.6f, 0.601f);

            // The reference is kept before the kill so the same object can be checked afterwards:
            // it still exists 2.9 s after death and is gone by 3.1 s.
            var robot = GameObject.Find("SwordRobot(Clone)");
            play.Run("click AIHealthEnemy.HealthHit 60", "frames 1");
            // The killing hit of 60 (40 + 60 = 100) awards 25, shown as text and stored under
            // GoldKey.
            Assert.Equal("+25", play.Value("AddScoreText.Text.text"));
            Assert.Equal("25", play.Value("GoldKey"));
            Assert.Equal("Dead", play.Value("SwordRobot(Clone).Animator.lastTrigger"));
            Assert.Equal("False", play.Value("SwordRobot(Clone).NavMeshAgent.enabled"));
            Assert.Equal("False", play.Value("SwordRobot(Clone).BoxCollider.enabled"));
            play.Run("seconds 2.9");
            Assert.True(robot != null);
            play.Run("seconds 0.2");
            Assert.True(robot == null);
            Assert.True(Found(play, "SpawnParticle(Clone)"));
        }

        [Fact]
        public void RifleRobotChasesShootsReloadsAndDies()
        {
            var play = Game(1);
            // Q raises the shield, as in Boss, which is why the player still has 100 health after
            // the volleys below.
            play.Run("seconds 3.5", "key Q");
            Assert.Equal("False", play.Value("RifleRobot(Clone).AIMovementEnemyRifle.isCheckAttack"));
            // The rifle's position tracks the robot's state: RunWeaponPos while chasing,
            // ShootWeaponPos while firing, and ReloadWeaponPos under ReloadParent while reloading.
            Assert.Equal(play.Value("RunWeaponPos.transform.position"), play.Value("Rifle.transform.position"));

            play.Run("seconds 2.5");
            Assert.Contains("[Attack, True]", play.Value("RifleRobot(Clone).Animator.bools"));
            // Mid-volley the ammo lies strictly between empty and full, which shows that shots
            // have been fired and bullets spawned.
            Assert.InRange(Number(play, "RifleRobot(Clone).AIEnemyRifleReload.currentAmmo"), 1, 9);
            Assert.NotEqual("0", play.Value("EnemyRifleBullet [Parent].childCount"));
            Assert.Equal(play.Value("ShootWeaponPos.transform.position"), play.Value("Rifle.transform.position"));
            play.Run("look RifleRobot(Clone) 5 0 20", "frames 1");
            Assert.True(Aims("Chest"));

            play.Run("seconds 2");
            Assert.Equal("0", play.Value("RifleRobot(Clone).AIEnemyRifleReload.currentAmmo"));
            Assert.Equal("Reload", play.Value("RifleRobot(Clone).Animator.lastTrigger"));
            Assert.Equal("RifleRobotReload", play.Value("RifleRobot(Clone).AudioSource.lastPlayed"));
            Assert.Equal("ReloadParent", play.Value("Rifle.transform.parent"));
            Assert.Equal(play.Value("ReloadWeaponPos.transform.position"), play.Value("Rifle.transform.position"));
            play.Run("seconds 1");
            // The magazine stays empty for a further second; only the reload event refills it, and
            // the 1 to 9 range allows for shots in the 30 frames that follow.
            Assert.Equal("0", play.Value("RifleRobot(Clone).AIEnemyRifleReload.currentAmmo"));
            play.Run("event RifleRobot(Clone) AIRifleReloadEvent", "frames 30");
            Assert.InRange(Number(play, "RifleRobot(Clone).AIEnemyRifleReload.currentAmmo"), 1, 9);
            Assert.Equal("False", play.Value("RifleRobot(Clone).AIEnemyRifleReload.isCheckReload"));
            Assert.Equal("100", play.Value("MaleCharacter(Clone).CharacterHealth.currentHealth"));

            // Only a dead robot goes when it leaves the view.
            var robot = GameObject.Find("RifleRobot(Clone)");
            play.Run("event RifleRobot(Clone) OnBecameInvisible", "frames 1");
            Assert.True(robot != null);
            play.Run("click AIHealthEnemy.HealthHit 100", "frames 1");
            // A rifle robot is worth 35, against 25 for a sword robot.
            Assert.Equal("+35", play.Value("AddScoreText.Text.text"));
            Assert.Equal("Dead", play.Value("RifleRobot(Clone).Animator.lastTrigger"));
            play.Run("event RifleRobot(Clone) OnBecameInvisible", "frames 1");
            Assert.True(robot == null);
        }

        [Fact]
        public void DroneFiresVolleysFromItsShootPointsAndExplodes()
        {
            var play = Game(2);
            play.Run("seconds 4");
            // The first volley comes between 4 and 5.25 s and spawns one bullet per shoot point,
            // and the next comes between 2.7 and 3.0 s later.
            Assert.Equal("0", play.Value("Drone(Clone).AudioSource.playCount"));
            play.Run("seconds 1.25");
            Assert.Equal("1", play.Value("Drone(Clone).AudioSource.playCount"));
            Assert.Equal(2, Count("Bullet(Clone)"));
            Assert.True(Aims("ShootPointLeft") && Aims("ShootPointRight"));
            play.Run("seconds 2.7");
            Assert.Equal("1", play.Value("Drone(Clone).AudioSource.playCount"));
            play.Run("seconds 0.3");
            Assert.Equal("2", play.Value("Drone(Clone).AudioSource.playCount"));

            // A hit of 60 is enough to remove the drone and leave an explosion in its place.
            play.Run("click AIHealthEnemy.HealthHit 60", "frames 1");
            Assert.False(Found(play, "Drone(Clone)"));
            Assert.True(Found(play, "DroneExplosion(Clone)"));
        }

        [Fact]
        public void BossFiresMinigunThenRocketsAndFallsOnDeath()
        {
            var play = Boss();
            // Carriage returns are stripped so the "MiniGun" line matches whatever the line
            // endings are.
            Assert.Contains("MiniGun\n", play.Run("seconds 1").Replace("\r", ""));
            Assert.Equal("True", play.Value("RobotBoss(Clone).AIRobotBossAttack.isCheckAttack"));
            Assert.Equal("BossMiniGun", play.Value("Hand.AudioSource.lastPlayed"));
            Assert.True(Aims("Body") && Aims("Hand"));

            // Five rifle shots of 25 on the body, through AIGetHealth: half health is passed.
            play.Run("look Main Camera 2 2.5 11", "hold Mouse0", "frames 25", "release Mouse0");
            Assert.Equal("75", play.Value("RobotBoss(Clone).AIHealthEnemy.currentHealth"));
            Assert.False(Found(play, "MiniGun"));
            Assert.Equal("True", play.Value("MiniGunBlast.ParticleSystem.isPlaying"));
            play.Run("seconds 1.5");
            Assert.Equal("BossRocketLauncher", play.Value("Hand.AudioSource.lastPlayed"));
            // The rocket costs the player 20 even with the shield up, and its blast lands near the
            // player's end (z below 2) rather than at the boss, which stands at z 11.
            Assert.Equal("80", play.Value("MaleCharacter(Clone).CharacterHealth.currentHealth"));
            Assert.True(GameObject.Find("RocketBlast(Clone)").transform.position.z < 2);
            Assert.Equal("1", play.Value("ExplosionAudio.AudioSource.playCount"));

            // A second burst knocks the Body loose (its parent becomes null) and removes the
            // rocket launcher.
            play.Run("hold Mouse0", "frames 25", "release Mouse0");
            Assert.Equal("null", play.Value("Body.transform.parent"));
            Assert.False(Found(play, "RocketLauncher"));
            Assert.Equal("True", play.Value("RocketLauncherBlast.ParticleSystem.isPlaying"));
            Assert.Contains("Dead", play.Run("seconds 1"));
            string ground = play.Value("Body.transform.position");
            // The position is unchanged after 0.5 s, so the fallen body has come to rest; the
            // Split relies on show printing "name = value".
            Assert.Equal(ground, play.Run("seconds 0.5", "show Body.transform.position").Trim().Split(" = ")[1]);
            play.Run("seconds 3");
            Assert.False(Found(play, "Body"));
            Assert.False(Found(play, "RobotBoss(Clone)"));
        }

        [Fact]
        public void InRangeOnlyAClearLineStartsTheAttack()
        {
            // The first random spawns: a sword robot that reaches the player, then a drone put in range behind it.
            var play = Game(3);
            play.Run("seconds 8.5", "move MaleCharacter(Clone) 0 0 0.3", "move Drone(Clone) 0.5 0 7.8", "frames 60");
            Assert.Contains("[Run, False]", play.Value("SwordRobot(Clone).Animator.bools"));
            // Blocked, the drone keeps chasing the player who stepped forward, and holds fire.
            Assert.Equal("(0, 1.3, 0.3)", play.Value("Drone(Clone).NavMeshAgent.destination"));
            Assert.Equal("0", play.Value("Drone(Clone).AudioSource.playCount"));
            // The sword robot falls and drops its collider: the drone sees the player.
            play.Run("click AIHealthEnemy.HealthHit 100", "frames 2");
            Assert.Equal("1", play.Value("Drone(Clone).AudioSource.playCount"));
            // The iron wall (z 40) between them: the drone holds fire and follows the player.
            play.Run("move MaleCharacter(Clone) 3 0 45", "move Drone(Clone) 0 0 38", "seconds 4");
            Assert.Equal("1", play.Value("Drone(Clone).AudioSource.playCount"));
            Assert.Equal("(3, 1.3, 45)", play.Value("Drone(Clone).NavMeshAgent.destination"));
        }

        [Fact]
        public void BossSwitchesToRocketsAtHalfHealthAndItsRocketsSkipIt()
        {
            var play = Boss();
            // A hit of 99 through AIHealthEnemy leaves the strategy on MiniGun; the switch comes
            // from the Body's GetHelthFunction event.
            play.Run("seconds 1", "click AIHealthEnemy.HealthHit 99", "frames 2");
            Assert.Equal("MiniGun", play.Value("RobotBoss(Clone).AIRobotBossAttack.bossStrategy"));
            Assert.True(Found(play, "MiniGun"));
            play.Run("event Body GetHelthFunction 1", "frames 2");
            Assert.Equal("RocketLauncherGun", play.Value("RobotBoss(Clone).AIRobotBossAttack.bossStrategy"));
            Assert.False(Found(play, "MiniGun"));

            // A rocket placed on the boss's body at (2, 2.5, 11) stays alive, while one placed
            // near the ground at (6, 0.1, 6) blows up away from the player, who keeps 100 health.
            play.Run("move Rocket(Clone) 2 2.5 11", "frames 3");
            Assert.True(Found(play, "Rocket(Clone)"));
            Assert.False(Found(play, "RocketBlast(Clone)"));
            play.Run("move Rocket(Clone) 6 0.1 6", "frames 3");
            Assert.False(Found(play, "Rocket(Clone)"));
            Assert.True(Found(play, "RocketBlast(Clone)"));
            Assert.Equal("100", play.Value("MaleCharacter(Clone).CharacterHealth.currentHealth"));

            // An older rocket that lands after the newest one has blown up blows up too.
            for (int i = 0; i < 200 && !Found(play, "Rocket(Clone)"); i++) play.Run("frames 1");
            // A fresh rocket is sent far off so that it lands last; each wait is capped at 200
            // frames.
            play.Run("move Rocket(Clone) 50 50 50");
            for (int i = 0; i < 200 && Count("RocketBlast(Clone)") < 2; i++) play.Run("frames 1");
            Assert.Equal(1, Count("Rocket(Clone)"));
            // Moving the held-back rocket down must raise no error and makes the third blast.
            Assert.DoesNotContain("error", play.Run("move Rocket(Clone) 6 0.1 6", "frames 3"));
            Assert.Equal(0, Count("Rocket(Clone)"));
            Assert.Equal(3, Count("RocketBlast(Clone)"));
        }

        [Fact]
        public void HitsAfterDeathDoNothing()
        {
            var play = Game(0);
            // The hits after death (100, 100 and 50) add no gold, replay no score animation and
            // leave health at 0 rather than below it.
            play.Run("seconds 4", "click AIHealthEnemy.HealthHit 100", "click AIHealthEnemy.HealthHit 100", "click AIHealthEnemy.HealthHit 50");
            Assert.Equal("25", play.Value("GoldKey"));
            Assert.Equal("1", play.Value("AddScoreText.Animation.playCount"));
            Assert.Equal("0", play.Value("SwordRobot(Clone).AIHealthEnemy.currentHealth"));
            play.Run("seconds 3.5");
            // Only one spawn effect appears, however many hits come after death.
            Assert.Equal(1, Count("SpawnParticle(Clone)"));
        }
    }
}
