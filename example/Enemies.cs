// The enemy prefabs of the game scene (sword robot, rifle robot, drone, boss), each built new per call and wired as the editor would.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Four public builders share one pattern: Root makes the active root with an Animator and a
    /// NavMeshAgent, the private helpers hang common children under it, and components go on the
    /// root or on children. Every cross-reference between them is set by plain field assignment,
    /// and Kit.Prefab turns the finished root into the returned asset. Each call builds a fresh
    /// hierarchy, so two calls give two independent prefabs.
    /// </summary>
    public static class Enemies
    {
        /// <summary>
        /// Stopping distance 2, 100 health, a score of 25 and a health bar 2.4 m up. The body box
        /// of 1 x 2 x 1 is centred at y 1, so it spans y 0 to 2 and x, z −0.5 to 0.5 around the
        /// root.
        /// </summary>
        public static GameObject SwordRobot()
        {
            var go = Root("SwordRobot", "Enemy", 2);
            var h = Health(go, 100, 25, 2.4f, new Vector3(1, 2, 1), new Vector3(0, 1, 0));
            var an = go.Add<AICharacterSwordAnimation>();
            var mv = go.Add<AIMovementEnemySword>();
            var at = go.Add<AIAttackEnemySword>();
            var j = Jump(go);
            var c = go.Add<AIEnemySwordController>();
            // The controller holds all five sibling components; the animation and movement
            // components below each get only some of them, and the sword's collider component is
            // wired further down.
            c.aICharacterSwordAnimation = an; c.aIMovementEnemySword = mv; c.aIAttackEnemySword = at; c.aIHealthEnemy = h; c.aiEnemyJump = j;
            an.aIMovementEnemySword = mv; an.aiEnemyJump = j;
            mv.aIAttackEnemySword = at; mv.aIHealthEnemy = h;
            // Inside the body box, which its linecast skips; the distance to the player is measured from here.
            mv.lineCast_Obj = Kit.Obj("LineCast", go, new Vector3(0, 1.5f, 0.4f));
            mv.radarPoint_Obj = Radar(go);
            // Reaches 0.4..2 m ahead: at the 2 m stopping distance it overlaps the player's box.
            var sword = Kit.Obj("Sword", go, new Vector3(0.2f, 1.2f, 1.2f));
            // A trigger, so the blade overlaps the player's box instead of pushing it. It is
            // switched off here, and nothing in this builder turns it back on.
            sword.Box(new Vector3(0.6f, 0.4f, 1.6f), trigger: true).enabled = false;
            var sc = sword.Add<AISwordCollider>();
            sc.aIAttackEnemySword = at;
            // The same sight mask all four enemies use; see Kit.SightMask.
            at.playerLayer = Kit.SightMask;
            at.aICharacterSwordAnimation = an; at.aIMovementEnemySword = mv; at.aISwordCollider = sc;
            // 10 damage per hit and an attack delay of 2, whose unit is decided inside
            // AIAttackEnemySword.
            at.powerHit = 10;
            at.attackDelay = 2;
            return Kit.Prefab(go);
        }

        /// <summary>
        /// Stops at 10, five times the sword robot's 2. It has 100 health, a score of 35, and the
        /// same body box and bar height as the sword robot.
        /// </summary>
        public static GameObject RifleRobot()
        {
            var go = Root("RifleRobot", "Enemy", 10);
            // Child 0 is the bullet template: the tutorial makes its clone's bullets harmless through GetChild(0).
            var bullet = BulletTemplate(go, 5);
            var h = Health(go, 100, 35, 2.4f, new Vector3(1, 2, 1), new Vector3(0, 1, 0));
            var audio = go.Add<AudioSource>();
            var mv = go.Add<AIMovementEnemyRifle>();
            var at = go.Add<AIAttackEnemyRifle>();
            var an = go.Add<AIEnemyRifleAnimation>();
            var snd = go.Add<AIAudioEnemyRifle>();
            var ik = go.Add<AIAimIK>();
            var rl = go.Add<AIEnemyRifleReload>();
            var j = Jump(go);
            var wp = go.Add<AIEnemyRifleWeponPosition>();
            var vis = go.Add<BecameVisible>();
            var c = go.Add<AIRifleController>();

            // The chest bone (GetBoneTransform finds it by name) holds the shooting pose, so the IK aims the gun.
            var chest = Kit.Obj("Chest", go, new Vector3(0, 1.3f, 0));
            // Given to the reload component as reloadWeaponParent below; it sits left of the body,
            // 1.1 m up and 0.3 m ahead.
            var hand = Kit.Obj("ReloadParent", go, new Vector3(-0.3f, 1.1f, 0.3f));
            var rifle = Kit.Obj("Rifle", go, new Vector3(0.3f, 1, 0.3f));
            var shootPoint = Kit.Obj("ShootPoint", rifle, new Vector3(0, 0, 0.8f));
            wp.weaponRifle = rifle.transform;
            // The run pose copies the rifle's local position (0.3, 1, 0.3) but tilts 30° about x.
            // As a sibling of the rifle under the root, its local values share the rifle's frame.
            wp.runWeaponPos = Kit.Obj("RunWeaponPos", go, rifle.transform.localPosition).transform;
            wp.runWeaponPos.localRotation = Quaternion.Euler(30, 0, 0);
            // Under the chest, so in root space it lies at (0.25, 1.4, 0.5): chest y 1.3 plus 0.1.
            wp.shootWeaponPos = Kit.Obj("ShootWeaponPos", chest, new Vector3(0.25f, 0.1f, 0.5f)).transform;
            wp.reloadWeaponPos = Kit.Obj("ReloadWeaponPos", hand, new Vector3(0, 0, 0.2f)).transform;
            // Under the hand, so in root space it lies at (−0.3, 1.1, 0.5), turned 45° about x and
            // −60° about y.
            wp.reloadWeaponPos.localRotation = Quaternion.Euler(45, -60, 0);
            wp.aIMovementEnemyRifle = mv; wp.aIEnemyRifleReload = rl; wp.aIHealthEnemy = h;

            c.aIMovementEnemyRifle = mv; c.aIAttackEnemyRifle = at; c.aIEnemyRifleAnimation = an; c.aIAudioEnemyRifle = snd;
            c.aIAimIK = ik; c.aIHealthEnemy = h; c.aIEnemyRifleReload = rl; c.aiEnemyJump = j;
            // The look-at component lives on ShootPoint itself, 0.8 m ahead of the rifle; the
            // controller reaches it through this field.
            c.aIRifleShootPointLookAt = shootPoint.Add<AIRifleShootPointLookAt>();
            mv.aIHealthEnemy = h; mv.aIAttackEnemyRifle = at; mv.aIEnemyRifleReload = rl;
            mv.radarPoint_Obj = Radar(go);
            at.fireRate = 0.2f;
            at.playerLayer = Kit.SightMask;
            at.aIMovementEnemyRifle = mv; at.aIAudioEnemyRifleScript = snd; at.aIEnemyRifleReload = rl;
            at.bullet_Obj = bullet;
            at.shootPoint_Obj = shootPoint;
            // At 1.5 m up and 0.3 m ahead it lies within the body box (y 0 to 2, z −0.5 to 0.5),
            // like the sword robot's LineCast.
            at.linecastPos_Obj = Kit.Obj("LinecastPos", go, new Vector3(0, 1.5f, 0.3f));
            // A one-element array whose flash is parented to the shoot point, so it moves with the
            // rifle.
            at.muzzleFlash = new[] { Kit.Particle("MuzzleFlash", shootPoint) };
            an.aIMovementEnemyRifle = mv; an.aiEnemyJump = j;
            snd.aIMovementEnemyRifle = mv; snd.aIAttackEnemyRifle = at; snd.aIEnemyRifleReload = rl;
            // One clip object is both the AudioSource's default clip and the shoot clip the audio
            // component holds.
            audio.clip = snd.shootClip = Kit.Clip("RifleRobotShoot");
            snd.reloadClip = Kit.Clip("RifleRobotReload");
            ik.aIMovementEnemyRifle = mv; ik.aIEnemyRifleReload = rl;
            rl.aIEnemyRifleAnimation = an; rl.aIAudioEnemyRifle = snd;
            rl.reloadWeaponParent = hand.transform;
            rl.weapon_Obj = rifle;
            rl.reloadTriggerName = "Reload";
            // Starts with 10 rounds loaded.
            rl.currentAmmo = 10;
            vis.aIHealthEnemy = h;
            // The visibility component gets the robot's own root.
            vis.enemyRifle_Obj = go;
            return Kit.Prefab(go);
        }

        /// <summary>
        /// Stops at 8, with 60 health and a score of 40. Its health bar sits 3.8 m up, above the
        /// GFX at 3 m.
        /// </summary>
        public static GameObject Drone()
        {
            var go = Root("Drone", "Enemy", 8);
            // Created first, like the rifle robot's template, with 10 damage per bullet, twice the
            // rifle's 5.
            var bullet = BulletTemplate(go, 10);
            // The root stays on the ground plane (the agent keeps y); the body box sits around the raised GFX.
            var h = Health(go, 60, 40, 3.8f, new Vector3(1, 0.6f, 1), new Vector3(0, 3, 0));
            var audio = go.Add<AudioSource>();
            var mv = go.Add<EnemyAirMovment>();
            var at = go.Add<EnemyAirAttack>();
            var die = go.Add<EnemyAirDieEffect>();
            var look = go.Add<LookAtShootPoint>();
            var c = go.Add<EnemyAirController>();
            c.enemyAirMovment = mv; c.aIHealthEnemy = h; c.enemyAirAttack = at; c.enemyAirDieEffect = die;
            mv.enemyAirAttack = at; mv.aIHealthEnemy = h;
            mv.radarPoint_Obj = Radar(go);

            // GFX at y 3 is the centre of the body box, which spans y 2.7 to 3.3. The eyes and
            // both shoot points hang under it, so they move with it.
            var gfx = Kit.Obj("GFX", go, new Vector3(0, 3, 0));
            at.attackBreak = 3;
            at.playerLayer = Kit.SightMask;
            at.enemyAirMovment = mv;
            // As on the rifle robot, one clip object serves as the AudioSource's default clip and
            // as the attack's shootClip.
            audio.clip = at.shootClip = Kit.Clip("DroneShoot");
            at.bullet_Obj = bullet;
            at.GFXTransform = gfx.transform;
            at.eyes = Kit.Obj("Eyes", gfx, new Vector3(0, 0, 0.3f)).transform;
            // Both components hold one array instance, so an element swapped through one field
            // shows through the other. The two points mirror at x ±0.4, 0.2 m below and 0.5 m
            // ahead of the GFX.
            look.shootPointsTr = at.shootPoints = new[]
            {
                Kit.Obj("ShootPointLeft", gfx, new Vector3(-0.4f, -0.2f, 0.5f)).transform,
                Kit.Obj("ShootPointRight", gfx, new Vector3(0.4f, -0.2f, 0.5f)).transform,
            };
            die.aIHealthEnemy = h;
            // Created inactive under the root and stored as its GameObject.
            die.deadParticle_Obj = Kit.Particle("DroneExplosion", go, false).gameObject;
            die.enemyAirGFX = gfx.transform;
            return Kit.Prefab(go);
        }

        /// <summary>
        /// Stops at 12, with 200 health and a score of 100. Health gets no box, so _boxCollider
        /// stays unset; the two body parts below carry mesh colliders instead.
        /// </summary>
        public static GameObject RobotBoss()
        {
            // Tagged EnemyRobotBoss, so AIHealthEnemy switches off its mesh colliders on death.
            var go = Root("RobotBoss", "EnemyRobotBoss", 12);
            // Root leaves agent speed at its default; the boss is the one builder that sets it.
            go.GetComponent<NavMeshAgent>().speed = 2.5f;
            var h = Health(go, 200, 100, 3.6f);
            var walkAudio = go.Add<AudioSource>();
            var mv = go.Add<AIRobotBossMovment>();
            var at = go.Add<AIRobotBossAttack>();
            var an = go.Add<AIRobotBossAnimations>();
            var snd = go.Add<AIRobotBossSoundEffects>();
            var j = Jump(go);
            var c = go.Add<AIRobotBossController>();
            c.aIRobotBossMovment = mv; c.aIRobotBossAttack = at; c.aIHealthEnemy = h; c.aIRobotBossAnimations = an; c.aiEnemyJump = j;
            // Tagged Enemy without a collider: the wave manager's search for Enemy finds the boss until it is removed.
            var radar = Radar(go);
            radar.tag = "Enemy";
            mv.aIRobotBossAttack = at; mv.aiHealthEnemy = h; mv.radarPoint_Obj = radar;
            an.aIRobotBossAttack = at; an.aiEnemyJump = j;

            // Parts at 1 m and 2.5 m up, each on the enemy layer with the EnemyRobotBoss tag, and
            // each forwarding to the same h.
            var baseBody = Part("BaseBody", go, 1, h);
            var body = Part("Body", go, 2.5f, h);
            // The body's own collider stays on at death: it must meet the ground to stop its fall.
            h._meshColliders = new[] { baseBody.GetComponent<MeshCollider>() };
            // Kinematic and free of gravity while alive; the fall component below receives this
            // rigidbody and the body's mesh collider.
            var rb = body.Add<Rigidbody>();
            rb.isKinematic = true;
            rb.useGravity = false;
            var fall = body.Add<AIRobotBossDisableBodyCollider>();
            // These match the tags GameScene gives its Ground (Dirt) and its IronWall
            // (IronGround).
            fall.envirmentTag = new[] { "Dirt", "IronGround" };
            fall.aiHealthEnemy = h;
            fall._meshCollider = body.GetComponent<MeshCollider>();
            fall._rigidbody = rb;
            // A chained assignment: one rotation component is both the controller's field and the
            // local turn.
            var turn = c.aIRobotBossBodyRotation = body.Add<AIRobotBossBodyRotation>();
            turn.aIRobotBossAttack = at; turn.aiHealthEnemy = h;

            // The guns sit on the hand, outside the body's box, so their shots do not start inside it.
            var hand = Kit.Obj("Hand", body, new Vector3(1.1f, 0, 0.2f));
            hand.Add<AIRobotBossHandRotation>().aIRobotBossAttack = at;
            // In root space the hand is at (1.1, 2.5, 0.2). The mini gun sits 0.5 m ahead of the
            // hand, and the launcher 0.3 m above it and 0.4 m ahead.
            var miniGun = Kit.Obj("MiniGun", hand, new Vector3(0, 0, 0.5f));
            var launcher = Kit.Obj("RocketLauncher", hand, new Vector3(0, 0.3f, 0.4f));
            at.aIRobotBossMovment = mv; at.aIHealthEnemy = h; at.aIRobotBossSoundEffects = snd;
            at.body_Obj = body;
            at.baseBody_Obj = baseBody;
            at.eyes = Kit.Obj("Eyes", body, new Vector3(0, 0.2f, 0.3f)).transform;
            // Index 0 is the mini gun blast and index 1 the rocket launcher's; both hang on the
            // hand and start active.
            at.blastParticles = new[] { Kit.Particle("MiniGunBlast", hand).gameObject, Kit.Particle("RocketLauncherBlast", hand).gameObject };
            at.playerLayer = Kit.SightMask;
            at.fireRate_RocketLauncher = 1.5f;
            at.miniGun_Obj = miniGun;
            // Each gun's shoot point lies 1 m forward of its gun, with its flash particle parented
            // to it.
            at.shootPoint_MiniGun = Kit.Obj("MiniGunShootPoint", miniGun, Vector3.forward).transform;
            at.miniGunShootEffects_Particle = Kit.Particle("MiniGunFlash", at.shootPoint_MiniGun.gameObject);
            // A second bullet template under the boss root, with 5 damage per bullet; rockets use
            // their own object below.
            at.miniGunBullet_Obj = BulletTemplate(go, 5);
            at.rocketLauncherGun_Obj = launcher;
            at.shootPoint_RocketLauncher = Kit.Obj("RocketShootPoint", launcher, Vector3.forward).transform;
            at.rocketLauncherShootEffects_Particle = Kit.Particle("RocketLauncherFlash", at.shootPoint_RocketLauncher.gameObject);

            // Inactive and under the boss root; the same object is the attack's rocket template
            // and the local rocket.
            var rocket = at.rocketLauncherBullet_Obj = Kit.Obj("Rocket", go, active: false);
            rocket.Add<Rigidbody>().useGravity = false;
            rocket.Box(Vector3.one * 0.3f, trigger: true);
            var r = rocket.Add<AIBossBulletRocket>();
            r.aIRobotBossMovment = mv; r.aIRobotBossSoundEffects = snd; r.aIRobotBossAttack = at;
            // Separate active prefabs: the code neither activates their clones nor should touch the boss's own objects.
            r.blastParticle = Kit.Prefab(Kit.Particle("RocketBlast").gameObject);
            // Built with no parent and made a prefab. Its AudioSource clip is the same object as
            // the sound component's explosionClip. explosionAudioSource below is a separate source
            // under the boss.
            var explosion = Kit.Obj("ExplosionSound");
            explosion.Add<AudioSource>().clip = snd.explosionClip = Kit.Clip("BossExplosion");
            snd.audioExplosion_Obj = Kit.Prefab(explosion);
            snd.explosionAudioSource = Kit.Obj("ExplosionAudio", go).Add<AudioSource>();
            snd.destroyTimer = 2;
            snd.aIRobotBossAttack = at;
            snd.walkAudioSource = walkAudio;
            // The boss's hierarchy ends up with three audio sources: walking on the root, this one
            // on the hand, and ExplosionAudio under the root.
            snd.handAudioSource = hand.Add<AudioSource>();
            snd.walkingClip = Kit.Clip("BossWalking");
            snd.destroyHandClip = Kit.Clip("BossDestroyHand");
            snd.shootSoundEffect_MiniGun = Kit.Clip("BossMiniGun");
            snd.shootSoundEffect_RocketLauncher = Kit.Clip("BossRocketLauncher");
            return Kit.Prefab(go);
        }

        /// <summary>
        /// Creates an active root at the world origin on the enemy layer with the given tag. It
        /// then adds an Animator and a NavMeshAgent; stopping distance is the only agent value set
        /// here.
        /// </summary>
        static GameObject Root(string name, string tag, float stoppingDistance)
        {
            var go = Kit.Obj(name, tag: tag, layer: Kit.EnemyLayer);
            go.Add<Animator>();
            go.Add<NavMeshAgent>().stoppingDistance = stoppingDistance;
            return go;
        }

        /// <summary>Score, health with its bar, the spawn particle (played by the tutorial, copied on death) and the body box if any.</summary>
        static AIHealthEnemy Health(GameObject go, float health, int score, float barHeight, Vector3? box = null, Vector3 center = default)
        {
            var h = go.Add<AIHealthEnemy>();
            (h.enemyAddScore = go.Add<EnemyAddScore>()).enemyScore = score;
            h.currentHealth = health;
            h.spawnParticle_Obj = Kit.Particle("SpawnParticle", go).gameObject;
            // The bar canvas is placed barHeight up the root's y axis, for example 2.4 m on the
            // sword and rifle robots.
            var bar = Kit.Obj("EnemyHealthBarCanvas", go, new Vector3(0, barHeight, 0));
            h._canvasGroup = bar.Add<CanvasGroup>();
            h.healthBar_Image = Kit.UIImage("EnemyHealthBar", bar);
            // With box null, as for the boss, no BoxCollider is added and _boxCollider keeps its
            // default. center defaults to the zero vector.
            if (box != null) h._boxCollider = go.Box(box.Value, center);
            return h;
        }

        /// <summary>Switched on by the movement's StartFunction.</summary>
        static GameObject Radar(GameObject go) => Kit.Obj("RadarPoint", go, new Vector3(0, 5, 0), active: false);

        /// <summary>isJump when the ground met on the line ahead and down lies jumpDistance or more away (a drop).</summary>
        static AIEnemyJump Jump(GameObject go)
        {
            var j = go.Add<AIEnemyJump>();
            // The check point lies 2 m ahead of and 2 m below the root, under the ground's top for
            // a root standing on it.
            j.linecastJump_Tr = Kit.Obj("JumpCheck", go, new Vector3(0, -2, 2)).transform;
            j.jumpDistance = 1;
            return j;
        }

        /// <summary>Inactive template; each clone gets one push of bulletSpeed * 0.0004 = 20 m/s.</summary>
        static GameObject BulletTemplate(GameObject go, int powerHit)
        {
            // Tagged Bullet, inactive, and under the enemy's root. Gravity is off and the 0.2 m
            // box is a trigger, so it overlaps instead of bouncing.
            var b = Kit.Obj("Bullet", go, tag: "Bullet", active: false);
            var bullet = b.Add<Bullet>();
            bullet.bulletSpeed = 50000;
            bullet.powerHit = powerHit;
            b.Add<Rigidbody>().useGravity = false;
            b.Box(Vector3.one * 0.2f, trigger: true);
            return b;
        }

        /// <summary>A boss part the player's shots and sword hit (tag EnemyRobotBoss), passing the damage on.</summary>
        static GameObject Part(string name, GameObject go, float height, AIHealthEnemy h)
        {
            // Placed height metres up the root. Its AIGetHealth points at the boss's one
            // AIHealthEnemy, so damage on either part reaches the same health.
            var part = Kit.Obj(name, go, new Vector3(0, height, 0), "EnemyRobotBoss", Kit.EnemyLayer);
            part.Add<MeshCollider>();
            part.Add<AIGetHealth>().aIHealthEnemy = h;
            return part;
        }
    }
}
