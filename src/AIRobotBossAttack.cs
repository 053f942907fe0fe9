/*
 * Runs the robot boss's ranged attack. Movement calls CanAttackFunction when the target is inside
 * stopping distance. A linecast from eyes to the target on playerLayer then checks whether the
 * player or shield is visible. If so, it sets isCheckAttack and fires the current strategy's
 * weapon; if not, movement resumes. Each weapon keeps its own next-shot time, so its fire rate
 * does not depend on frame rate. UpdateFunction maps the strategy to indexActiveGun, and
 * DisabledGuns switches to rockets at half health and breaks the body apart on death.
 * isCheckAttack is shared with the body and hand rotation scripts, which aim only while it is
 * true.
 */
using UnityEngine;

public class AIRobotBossAttack : MonoBehaviour
{
    //FireRate
    public float fireRate_MiniGun = 0.3f;
    public float fireRate_RocketLauncher = 0.3f;

    [HideInInspector]
    public Transform target;

    public enum BossStrategy
    {
        MiniGun,
        RocketLauncherGun
    };

    public BossStrategy bossStrategy;

    //References
    [HideInInspector]
    public GameObject bulletCloneRocket;

    public bool isCheckAttack;

    public AIRobotBossMovment aIRobotBossMovment;
    public AIHealthEnemy aIHealthEnemy;
    public AIRobotBossSoundEffects aIRobotBossSoundEffects;

    CharacterHealth characterHealth;

    public GameObject body_Obj, baseBody_Obj;

    public Transform eyes;

    public GameObject[] blastParticles;

    public LayerMask playerLayer;

    [Header("Mini Gun")]
    public ParticleSystem miniGunShootEffects_Particle;
    public Transform shootPoint_MiniGun;
    public GameObject miniGunBullet_Obj, miniGun_Obj;

    float nextShoot_MiniGun;

    [Header("Rocket Launcher")]
    public ParticleSystem rocketLauncherShootEffects_Particle;
    public GameObject rocketLauncherGun_Obj;
    public Transform shootPoint_RocketLauncher;
    public GameObject rocketLauncherBullet_Obj;

    float nextShoot_RocketLauncher;

    [HideInInspector]
    public int indexActiveGun;

    // Use this for initialization
    public void StartFunction()
    {
        //References
        characterHealth = GameObject.FindWithTag("Player").GetComponent<CharacterHealth>();

        // The boss starts with the minigun; DisabledGuns makes the switch to rockets.
        bossStrategy = BossStrategy.MiniGun;

        // Copies the movement component's target, so movement's StartFunction must run first, as
        // the controller orders it.
        target = aIRobotBossMovment.target;
    }

    // Update is called once per frame
    public void UpdateFunction()
    {
        if (bossStrategy == BossStrategy.MiniGun)
        {
            // indexActiveGun picks which blastParticles entry plays when a gun is destroyed: 0 for
            // the minigun, 1 for the rocket launcher.
            indexActiveGun = 0;   
        }
        if (bossStrategy == BossStrategy.RocketLauncherGun)
        {
            indexActiveGun = 1;
        }
        DisabledGuns();
    }

    public void CanAttackFunction()
    {
        ShootGunFunction();
        
    }

    void ShootGunFunction()
    {
        Debug.DrawLine(eyes.position, target.position, Color.red);

        RaycastHit hit;

        // A hit on anything not tagged "Player" or "Shiled" means the view is blocked, so the boss
        // moves. No hit at all leaves isCheckAttack as it was.
        if (Physics.Linecast(eyes.position, target.position, out hit, playerLayer))
        {
            if (hit.collider.gameObject.CompareTag("Player") || hit.collider.gameObject.CompareTag("Shiled"))
            {
                isCheckAttack = true;

                CheckStrategyForShoot();

            }
            else
            {
                aIRobotBossMovment.CanMoveFunction();
            }

        }

    }

    void CheckStrategyForShoot()
    {
        if (bossStrategy == BossStrategy.MiniGun)
        {
            CreatMiniGunBulletBullet();
            
        }
        else if (bossStrategy == BossStrategy.RocketLauncherGun)
        {
            CreatRocketLauncherBullet();
        }
    }

    void CreatRocketLauncherBullet()
    {
        // Cooldown: with a fire rate of 0.3, a shot at time 10.0 sets the next shot to 10.3, and
        // calls before then do nothing.
        if (Time.time >= nextShoot_RocketLauncher && isCheckAttack == true)
        {
            nextShoot_RocketLauncher = fireRate_RocketLauncher + Time.time;

            aIRobotBossSoundEffects.PlayShootSoundEffect_RocketLauncher();

            // The sound plays even without a shoot point; only the effect and projectile need one.
            if (shootPoint_RocketLauncher != null)
            {
                rocketLauncherShootEffects_Particle.Play();

                // Stored in a public field, which holds the most recent rocket.
                bulletCloneRocket = Instantiate(rocketLauncherBullet_Obj, shootPoint_RocketLauncher.position, shootPoint_RocketLauncher.rotation);

                // Activated explicitly, so the prefab can be kept inactive.
                bulletCloneRocket.SetActive(true);
                
            }
        }
    }

    void CreatMiniGunBulletBullet()
    {

        if (Time.time >= nextShoot_MiniGun && isCheckAttack == true)
        {
            nextShoot_MiniGun = fireRate_MiniGun + Time.time;

            aIRobotBossSoundEffects.PlayShootSoundEffect_MiniGun();

            if (shootPoint_MiniGun != null)
            {
                miniGunShootEffects_Particle.Play();

                var bulletClone = Instantiate(miniGunBullet_Obj, shootPoint_MiniGun.position, shootPoint_MiniGun.rotation);

                bulletClone.SetActive(true);

                print("MiniGun");

            }

        }
    }

    void DisabledGuns()
    {

        // For example, with maxHealth 200 the strategy becomes rockets at 100 or below. Nothing
        // switches it back.
        if (aIHealthEnemy.currentHealth <= aIHealthEnemy.maxHealth / 2)
        {
            bossStrategy = BossStrategy.RocketLauncherGun;

            // After Destroy, the Unity object compares equal to null, so this explosion and sound
            // happen once.
            if(miniGun_Obj != null)
            {
                aIRobotBossSoundEffects.destroyHandSoundFunction();
                blastParticles[indexActiveGun].GetComponent<ParticleSystem>().Play();

                Destroy(miniGun_Obj);

            }
        }

        // On death, while the rocket launcher still exists, the boss stops attacking, plays the
        // blast and detaches the body. The movement script destroys the launcher on the frame it
        // sees isDead, but Destroy finishes only after the current update, so this block still
        // runs that frame.
        if (aIHealthEnemy.isDead && rocketLauncherGun_Obj != null)
        {
            isCheckAttack = false;

            aIRobotBossSoundEffects.destroyHandSoundFunction();

            blastParticles[indexActiveGun].GetComponent<ParticleSystem>().Play();

            body_Obj.transform.parent = null;
            // A MeshCollider must be convex to work with a non-kinematic Rigidbody, which the body
            // becomes here so it falls under gravity.
            body_Obj.GetComponent<MeshCollider>().convex = true;
            baseBody_Obj.GetComponent<MeshCollider>().enabled = false;
            body_Obj.GetComponent<Rigidbody>().isKinematic = false;
            body_Obj.GetComponent<Rigidbody>().useGravity = true;

            Destroy(miniGun_Obj);

        }
    }
}
