// The game scene's player prefabs (male, female) and weapon prefabs, listed in the ItemInGameScene asset.
using Cinemachine;
using UnityEngine;

namespace Example
{
    public static class Players
    {
        /// <summary>Builds the prefabs; the saved keys (1-based) pick the entries.</summary>
        public static ItemInGameScene Items(CharacterStatus status)
        {
            // The arguments are idle position, aim position, default position and default
            // rotation. The rifle rests turned 45° about z.
            var rifle = Pose("RifleProperties", new Vector3(0, 0, 0.1f), new Vector3(-0.05f, 0.15f, 0.25f), new Vector3(-0.5f, 0.2f, -0.6f), new Vector3(0, 0, 45));
            var pistal = Pose("PistalProperties", new Vector3(0, 0, 0.1f), new Vector3(0, 0.3f, 0.4f), new Vector3(0, -0.35f, 0), new Vector3(90, 0, 0));
            var uzi = Pose("UziProperties", new Vector3(0, 0, 0.1f), new Vector3(0, 0.2f, 0.35f), new Vector3(0, -0.35f, -0.1f), new Vector3(90, 0, 0));
            // The left Uzi has the same values as the right one but its own asset, so each side's
            // pose can be changed alone.
            var leftUzi = Pose("LeftUziProperties", new Vector3(0, 0, 0.1f), new Vector3(0, 0.2f, 0.35f), new Vector3(0, -0.35f, -0.1f), new Vector3(90, 0, 0));
            var sword = Pose("SwordProperties", Vector3.zero, Vector3.zero, Vector3.zero, new Vector3(0, 0, -30));
            // The left sword differs from the right only by a 0.4 x offset and the mirrored tilt,
            // 30° against -30°.
            var leftSword = Pose("LeftSwordProperties", Vector3.zero, Vector3.zero, new Vector3(0.4f, 0, 0), new Vector3(0, 0, 30));

            var items = Kit.Asset<ItemInGameScene>("ItemInGameScene");
            items.characterItemsGameScene = new[]
            {
                new CharacterItemGameScene { name = "MaleCharacter", object_Obj = Player("MaleCharacter", false, status) },
                new CharacterItemGameScene { name = "FemaleCharacter", object_Obj = Player("FemaleCharacter", true, status) },
            };
            items.weaponsRifleItemGameScene = new[]
            {
                new WeaponsRifleItemGameScene { name = "AssaultRifle", object_Obj = Kit.Prefab(Gun("AssaultRifle", null, rifle, status, 25, 0.1f, 30, 90, 6)) },
                new WeaponsRifleItemGameScene { name = "HeavyRifle", object_Obj = Kit.Prefab(Gun("HeavyRifle", null, rifle, status, 35, 0.15f, 25, 75, 6)) },
            };
            items.weaponsPistalItemGameScene = new[]
            {
                new WeaponsPistalItemGameScene { name = "Pistal", object_Obj = Kit.Prefab(Gun("Pistal", null, pistal, status, 15, 0.3f, 12, 36, 1)) },
                new WeaponsPistalItemGameScene { name = "Revolver", object_Obj = Kit.Prefab(Gun("Revolver", null, pistal, status, 30, 0.5f, 6, 24, 1)) },
            };
            items.weaponsUziItemGameScene = new[]
            {
                new WeaponsUziItemGameScene { name = "TwinUzi", object_Obj = Uzi("TwinUzi", uzi, leftUzi, status, 12) },
                new WeaponsUziItemGameScene { name = "GoldUzi", object_Obj = Uzi("GoldUzi", uzi, leftUzi, status, 16) },
            };
            items.weaponsSwordItemsGameScene = new[]
            {
                new WeaponsSwordItemGameScene { name = "Katana", object_Obj = Kit.Prefab(Sword("Katana", null, sword, 25)) },
                new WeaponsSwordItemGameScene { name = "GreatSword", object_Obj = Kit.Prefab(Sword("GreatSword", null, sword, 40)) },
            };
            items.weaponsFemaleSwordItemsGameScene = new[]
            {
                new WeaponsFemaleSwordItemGameScene { name = "TwinBlades", object_Obj = TwinSwords("TwinBlades", sword, leftSword, 20) },
                new WeaponsFemaleSwordItemGameScene { name = "TwinSabers", object_Obj = TwinSwords("TwinSabers", sword, leftSword, 30) },
            };
            return items;
        }

        /// <summary>
        /// Creates a named WeaponProperties asset and stores the four pose vectors on it.
        /// </summary>
        static WeaponProperties Pose(string name, Vector3 idlePos, Vector3 aimPos, Vector3 defultPos, Vector3 defultRot)
        {
            var p = Kit.Asset<WeaponProperties>(name);
            p.idleWeapon_pos = idlePos;
            p.aimWeapon_pos = aimPos;
            p.DefultWeapon_pos = defultPos;
            p.DefultWeapon_rot = defultRot;
            return p;
        }

        /// <summary>A player root (tag Player, player layer) with every part wired to its neighbours.</summary>
        static GameObject Player(string name, bool female, CharacterStatus status)
        {
            // The CharacterController is centred at y = 1 with height 2, so the capsule runs from
            // the root's origin up to 2 m, 0.4 m wide on each side.
            var root = Kit.Obj(name, null, Vector3.zero, "Player", Kit.PlayerLayer);
            var controller = root.Add<CharacterController>();
            controller.center = new Vector3(0, 1, 0);
            controller.radius = 0.4f;
            controller.height = 2;
            var anim = root.Add<Animator>();
            root.Add<AudioSource>();
            root.Add<CinemachineImpulseSource>();

            Kit.Obj("TargetEnemy", root, new Vector3(0, 1.3f, 0));
            Kit.Obj("TargetCamera", root, new Vector3(0, 1.6f, 0));
            // Reaches below groundDistance (2), so DistanceGroundFunction can tell a high fall from standing.
            var feet = Kit.Obj("FeetPos", root, new Vector3(0, -3, 0)).transform;
            // The radar object starts inactive and is handed to the movement component.
            var radar = Kit.Obj("RadarViewAngle", root, new Vector3(0, 0.1f, 0), active: false);
            var rifleParent = Kit.Obj("RifleParent", root, new Vector3(0.3f, 1.3f, 0.3f)).transform;
            var pistalParent = Kit.Obj("PistalParent", root, new Vector3(0.3f, 0.95f, 0.1f)).transform;
            var swordParent = Kit.Obj("SwordParent", root, new Vector3(0, 1.4f, -0.2f)).transform;
            // The game-over camera starts inactive and is handed to the health component.
            var gameOverCamera = Kit.Obj("GameOverCamera", root, new Vector3(0, 2.5f, -3), active: false);

            // Every gameplay component is added to the root. Each one gets its references
            // explicitly below instead of searching for the others.
            var movment = root.Add<CharacterMovment>();
            var animation = root.Add<CharacterAnimation>();
            var input = root.Add<CharacterInput>();
            var invectory = root.Add<CharacterInvectory>();
            var ik = root.Add<CharacterIK>();
            var audio = root.Add<CharacterAudio>();
            var weaponPosition = root.Add<WeaponPosition>();
            var health = root.Add<CharacterHealth>();
            var shaking = root.Add<CMShaking>();
            var dash = root.Add<CharacterDash>();
            var stamina = root.Add<CharacterStamina>();
            var autoFire = root.Add<CharacterAutoFire>();
            var holes = root.Add<RefrenceToBulletHolse>();
            var combo = root.Add<ComboAttack>();
            var reload = root.Add<Realoding>();

            movment.characterAnimation = animation;
            movment.characterStatus = status;
            movment.radarViewAngle_Obj = radar;
            movment.feetPos = feet;
            // The controller's starting centre, radius and height are copied so the movement
            // component holds both the normal and the jump shapes.
            movment.centerNormal = controller.center;
            movment.radiusNormal = controller.radius;
            movment.heightNormal = controller.height;
            // Legs tucked: a shorter box that keeps its bottom at the feet.
            movment.centerJump = new Vector3(0, 0.9f, 0);
            // Check of the jump shape: the bottom is 0.9 - 1.8 / 2 = 0, the same as the normal 1 -
            // 2 / 2 = 0. Only the top drops, from 2 to 1.8.
            movment.radiusJump = 0.35f;
            movment.heightJump = 1.8f;

            animation._animator = anim;
            animation.characterInput = input;
            animation.characterInvectory = invectory;
            animation.characterMovment = movment;
            animation.characterStatus = status;

            input.characterStatus = status;
            input.characterInvectory = invectory;
            input.characterAnimation = animation;
            input.weaponPosition = weaponPosition;
            input.characterAutoFire = autoFire;
            input.comboAttack = combo;

            ik.characterInvectory = invectory;
            ik.characterStatus = status;

            // The three footstep clips go into one array on the audio component.
            audio.walkClip = new[] { Kit.Clip("FootstepA"), Kit.Clip("FootstepB"), Kit.Clip("FootstepC") };

            weaponPosition.characterInput = input;
            weaponPosition.characterInvectory = invectory;
            weaponPosition.characterAnimation = animation;
            weaponPosition.characterStatus = status;
            weaponPosition.rifleWeapon_Parent = rifleParent;
            weaponPosition.pistalWeapon_Parent = pistalParent;
            weaponPosition.swordWeapon_Parent = swordParent;

            health.characterStatus = status;
            health.gameOverCamera_Obj = gameOverCamera;

            dash.characterStamina = stamina;
            dash.characterStatus = status;
            dash.dashParticle = Kit.Particle("DashParticle", root);
            // The dash particle is a child of the root, and the dash speed is set to 20.
            dash.dashSpeed = 20;

            // Stamina starts at 90.
            stamina.currentStamina = 90;
            autoFire.characterInvectory = invectory;

            // Inactive templates: Weapon clones them at the hit point and activates the clones.
            var holeSet = Kit.Obj("BulletHoleTemplates", root);
            holes.impackDirt = Kit.Particle("ImpactDirt", holeSet, false).gameObject;
            holes.impackIron = Kit.Particle("ImpactIron", holeSet, false).gameObject;
            // Five holes of each kind, matching the five-slot arrays each Weapon gets for them.
            holes.groundBulletHolse = new GameObject[5];
            holes.ironBulletHolse = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                holes.groundBulletHolse[i] = Kit.Obj("GroundBulletHole" + i, holeSet, active: false);
                holes.ironBulletHolse[i] = Kit.Obj("IronBulletHole" + i, holeSet, active: false);
            }

            combo.anim = anim;
            combo.characterMovment = movment;
            combo.characterInvectory = invectory;
            combo.characterStamina = stamina;
            combo.characterStatus = status;

            reload.characterInvectory = invectory;
            reload.characterStatus = status;

            // It stays null for the male player, whose PlayerController has no left-hand field
            // set.
            FemaleWeaponPosLeftHand leftHand = null;
            if (female)
            {
                leftHand = root.Add<FemaleWeaponPosLeftHand>();
                leftHand.anim = anim;
                leftHand.characterStatus = status;
                leftHand.leftHand_Parent = Kit.Obj("LeftHandParent", root, new Vector3(-0.3f, 1.3f, 0.3f)).transform;
                // A one-element array holding the single left holster point.
                leftHand.defultePos_Parent = new[] { Kit.Obj("LeftHolsterParent", root, new Vector3(-0.3f, 0.95f, 0.1f)).transform };
            }

            // The controller before SwordEffects: its Start creates the sword that SwordEffects.Start reads.
            if (female)
            {
                // Same wiring as the male branch, plus the left-hand component that exists only on
                // the female player.
                var pc = root.Add<PlayerControllerFemale>();
                pc.characterMovment = movment; pc.characterAnimation = animation; pc.characterInput = input;
                pc.characterInvectory = invectory; pc.characterIK = ik; pc.characterAudio = audio;
                pc.weaponPosition = weaponPosition; pc.characterHealth = health; pc.femaleWeaponPosLeftHand = leftHand;
                pc.cMShaking = shaking; pc.characterDash = dash; pc.characterStamina = stamina;
                pc.characterAutoFire = autoFire; pc.refrenceToBulletHolse = holes;
            }
            else
            {
                var pc = root.Add<PlayerController>();
                pc.characterMovment = movment; pc.characterAnimation = animation; pc.characterInput = input;
                pc.characterInvectory = invectory; pc.characterIK = ik; pc.characterAudio = audio;
                pc.weaponPosition = weaponPosition; pc.characterHealth = health;
                pc.cMShaking = shaking; pc.characterDash = dash; pc.characterStamina = stamina;
                pc.characterAutoFire = autoFire; pc.refrenceToBulletHolse = holes;
            }
            // combo gets the SwordEffects created here, after the controller.
            combo.swordEffects = root.Add<SwordEffects>();

            // The shield: off after ShieldEnergy.Start; while on, its box 0.5 m around the body meets bullets (0.4 m a step) first.
            var shieldObj = Kit.Obj("Shield", root, Vector3.zero, "Shiled", Kit.PlayerLayer);
            // The trigger box is 1.8 wide and 2.4 tall from y = 0. That is 0.9 - 0.4 = 0.5 m past
            // the 0.4 m body radius on each side, and 0.4 m above the 2 m body.
            shieldObj.Box(new Vector3(1.8f, 2.4f, 1.8f), new Vector3(0, 1.2f, 0), true);
            var shield = root.Add<ShieldEnergy>();
            shield.fXVDemoMobileScript = shieldObj.Add<FXV.FXVDemoMobile>();
            shield.characterInput = input;
            shield.weaponPositionScript = weaponPosition;
            shield.characterStatus = status;
            // The order is on first, then off.
            shield.soundEffect = new[] { Kit.Clip("ShieldOn"), Kit.Clip("ShieldOff") };

            return Kit.Prefab(root);
        }

        /// <summary>A hitscan gun: shot point with its muzzle flashes, left-hand target, light, hit effect.</summary>
        static GameObject Gun(string name, GameObject parent, WeaponProperties pose, CharacterStatus status,
            int powerHit, float fireRate, int magazine, int reserve, int flashes)
        {
            // Builds an unparented gun when parent is null. The caller makes it a prefab itself or
            // puts it under a root that is one.
            var go = Kit.Obj(name, parent);
            go.Add<AudioSource>();
            var weapon = go.Add<Weapon>();
            weapon._properties = pose;
            weapon.characterStatus = status;
            weapon.powerHit = powerHit;
            weapon.fireRate = fireRate;
            // The magazine fills currentAmmo and the reserve fills totalAmmo; for example, the
            // rifle starts with 30 loaded and 90 spare.
            weapon.currentAmmo = magazine;
            weapon.totalAmmo = reserve;
            weapon.rifleRealoadAnimName = "ReloadRifle";
            weapon.pistalReloadAnimName = "ReloadPistal";
            // The shot point is 0.6 m forward. The flashes and the light are children of it, so
            // they sit at the muzzle.
            var shot = Kit.Obj("ShotPoint", go, new Vector3(0, 0.05f, 0.6f));
            weapon.shotPoint = shot.transform;
            weapon.lHandTarget = Kit.Obj("LHandTarget", go, new Vector3(0, -0.05f, 0.35f)).transform;
            weapon.muzzleFlash = new ParticleSystem[flashes];
            // Creates exactly `flashes` particle systems, named MuzzleFlash0 upward.
            for (int i = 0; i < flashes; i++) weapon.muzzleFlash[i] = Kit.Particle("MuzzleFlash" + i, shot);
            weapon.lightFlash = Kit.Obj("LightFlash", shot).Add<Light>();
            // The light is created disabled.
            weapon.lightFlash.enabled = false;
            // GameController copies the player's impacts and 5 holes of each kind into these.
            weapon.bulletHolesClass = new Weapon.BulletHoles
            {
                groundBulletHoles = new GameObject[5],
                ironBulletHoles = new GameObject[5],
                recoilHoles = Kit.Prefab(Kit.Particle("RecoilHole").gameObject),
            };
            // The clip names come from the weapon name, so AssaultRifle gets AssaultRifleShoot and
            // AssaultRifleReload. EmptyClick is shared by every gun.
            weapon.shootClip = Kit.Clip(name + "Shoot");
            weapon.reloadClip = Kit.Clip(name + "Reload");
            weapon.emptyClip = Kit.Clip("EmptyClick");
            return go;
        }

        /// <summary>Twin Uzi: child 0 the right gun (Weapon), child 1 the left gun, whose fire fills muzzle slot 1.</summary>
        static GameObject Uzi(string name, WeaponProperties rightPose, WeaponProperties leftPose, CharacterStatus status, int powerHit)
        {
            // Only the right gun is built through Gun, as a child of the root, with a 0.08 rate,
            // 40 + 120 ammo and 2 flashes. The left child has no Weapon, only its pose and a fire
            // particle.
            var root = Kit.Obj(name);
            Gun("RightUzi", root, rightPose, status, powerHit, 0.08f, 40, 120, 2);
            var left = Kit.Obj("LeftUzi", root).Add<FemaleLeftWeapoPeroperties>();
            left._properties = leftPose;
            left.fireParticle = Kit.Particle("FireParticle", left.gameObject, true);
            return Kit.Prefab(root);
        }

        /// <summary>A sword: its reach box is a trigger, on only in the combo windows; the kinematic body lets it meet robots.</summary>
        static GameObject Sword(string name, GameObject parent, WeaponProperties pose, int damage)
        {
            // The sword is a child of parent, or unparented when parent is null; Items turns it
            // into a prefab.
            var go = Kit.Obj(name, parent);
            var attack = go.Add<SwordAttack>();
            attack._properties = pose;
            attack.powerDamage = damage;
            attack.slashSword_Obj = Kit.Particle("SlashSword", go).gameObject;
            // World boxes ignore rotation, so the swing's reach (2.5 m, past a sword robot's stopping distance) is a box around the blade, clear of the ground.
            go.Box(new Vector3(5, 2, 5), Vector3.zero, true).enabled = false;
            // A kinematic body without gravity is not moved by physics. It stays where its parents
            // put it, and still lets the trigger report contacts.
            var body = go.Add<Rigidbody>();
            body.isKinematic = true;
            body.useGravity = false;
            return go;
        }

        /// <summary>The female's pair: child 0 the right sword (the one in the inventory), child 1 the left.</summary>
        static GameObject TwinSwords(string name, WeaponProperties rightPose, WeaponProperties leftPose, int damage)
        {
            // Both swords get the same damage, and each has its own reach box and body built by
            // Sword.
            var root = Kit.Obj(name);
            Sword("RightSword", root, rightPose, damage);
            Sword("LeftSword", root, leftPose, damage);
            return Kit.Prefab(root);
        }
    }
}
