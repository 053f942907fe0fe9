/*
 * Decides, once the rifle enemy is within stopping distance, whether it has a clear line to the
 * target and then fires, turns toward it, or goes back to moving. Each call casts a line from
 * linecastPos_Obj to the target on playerLayer. A Player or Shiled hit marks the movement script
 * as attacking, spends ammo at fireRate, spawns a timed bullet, flashes the muzzle and plays the
 * shot sound. The reload script then checks the ammo count.
 */
using UnityEngine;

public class AIAttackEnemyRifle : MonoBehaviour
{
    public float fireRate = 0.2f;

    public float smoothRotation = 5f;
    public float timeDestroyBullet = 1f;

    public LayerMask playerLayer;
    [Header("[- GameController.cs -]")]
    public GameController gameController;
    [Header("[- AIMovementEnemyRifle.cs -]")]
    public AIMovementEnemyRifle aIMovementEnemyRifle;
    [Header("[- AIAudioEnemyRifle.cs -]")]
    public AIAudioEnemyRifle aIAudioEnemyRifleScript;
    [Header("[- AIEnemyRifleReload.cs -]")]
    public AIEnemyRifleReload aIEnemyRifleReload;
    [Header("[- References -]")]
    public GameObject bullet_Obj;

    public GameObject shootPoint_Obj;

    public GameObject linecastPos_Obj;
    public ParticleSystem[] muzzleFlash;

    private GameObject enemyRifleBulletParent;
    private float nextShoot;
    private Transform tr;

    public void StartFunction() 
    { 
        tr = GetComponent<Transform>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        // Each enemy instance creates its own parent object, which keeps its spawned bullets
        // grouped in the hierarchy.
        enemyRifleBulletParent = new GameObject("EnemyRifleBullet [Parent]");
    }

    public void AIAttackFunction()
    {
        Debug.DrawLine(linecastPos_Obj.transform.position, gameController.targetEnemy.transform.position, Color.red);

        RaycastHit hit;

        // If the line hits nothing on the mask, isCheckAttack keeps its previous value and only
        // the reload check below runs.
        if (Physics.Linecast(linecastPos_Obj.transform.position, gameController.targetEnemy.transform.position, out hit, playerLayer))
        {
            if (hit.collider.gameObject.CompareTag("Player") || hit.collider.gameObject.CompareTag("Shiled"))
            {
                aIMovementEnemyRifle.isCheckAttack = true;
                AIFireFunction();
                FaceTarget();
            }
            else if (hit.collider.gameObject.CompareTag("Bullet"))
            {
                // If find bullet
                return;
            }
            else
            {
                // Any other first hit blocks the shot, so the enemy keeps closing in and
                // isCheckAttack is cleared.
                aIMovementEnemyRifle.MovmentAIFunction();
            }
        }
        // The bullet branch returns early, so this check is skipped when the line hit a bullet.
        aIEnemyRifleReload.AIRifleRealodFunction();
    }

    private void AIFireFunction()
    {
        if (Time.time >= nextShoot && aIMovementEnemyRifle.isCheckAttack == true)
        {
            // With fireRate 0.2, a shot at Time.time 10.0 allows the next one at 10.2, so at most
            // five shots per second.
            nextShoot = fireRate + Time.time;
            aIEnemyRifleReload.currentAmmo--;

            CreatBullet();
            BulletEffect();
            aIAudioEnemyRifleScript.ShootSoundFunction();
        }
    }

    private void FaceTarget()
    {
        Vector3 dirction = (gameController.targetEnemy.position - tr.transform.position).normalized;
        Quaternion lookOnLook = Quaternion.LookRotation(new Vector3(dirction.x, 0, dirction.z));
        tr.transform.rotation = Quaternion.Slerp(tr.transform.rotation, lookOnLook, smoothRotation * Time.deltaTime);
    }

    private void BulletEffect()
    {
        for (int i = 0; i < muzzleFlash.Length; i++)
        {
            muzzleFlash[i].Play();
        }
    }

    private void CreatBullet()
    {
        var bulletClone = Instantiate(bullet_Obj, shootPoint_Obj.transform.position, shootPoint_Obj.transform.rotation);
        bulletClone.SetActive(true);
        bulletClone.transform.parent = enemyRifleBulletParent.transform;
        Destroy(bulletClone, timeDestroyBullet);
    }
}
