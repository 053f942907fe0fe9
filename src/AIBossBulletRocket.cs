/*
 * Drives a boss rocket. It starts from rest and gets a push along its forward axis. On touching
 * anything except the boss it plays the explosion sound, spawns a blast effect and removes itself.
 * Hitting the Player or Shiled also deals gunDamage to the player's CharacterHealth, which Start
 * looks up once through the boss movement script's GameController.
 */
using UnityEngine;

public class AIBossBulletRocket : MonoBehaviour
{
    public float speed = 30000.0f;
    public float destroyTimer = 5.0f;
    public int gunDamage = 20;

    [Header("[- AIRobotBossMovment.cs -]")]
    public AIRobotBossMovment aIRobotBossMovment;
    [Header("[- CharacterHealth.cs -]")]
    private CharacterHealth activePlayerHealth;
    [Header("[- AIRobotBossSoundEffect -]")]
    public AIRobotBossSoundEffects aIRobotBossSoundEffects;
    [Header("[- AIRobotBossAttack.cs -]")]
    public AIRobotBossAttack aIRobotBossAttack;
    [Header("[- References -]")]
    public GameObject blastParticle;

    private Rigidbody _rigidbody;
    private Transform lastBulletPos;
    private GameObject lastBullet_Obj;


    #region - MonoBehaviour -

    private void Start()
    {
        activePlayerHealth = aIRobotBossMovment.gameController.player_Obj.GetComponent<CharacterHealth>();
        _rigidbody = GetComponent<Rigidbody>();
        // Caps the rocket's lifetime at destroyTimer seconds if it never touches anything.
        Destroy(gameObject, destroyTimer);
    }

    private void FixedUpdate()
    {
        // Force is added only while the body is at rest, so normally just once. With a 0.02 s
        // step, 30000 × 0.02 gives a force of 600.
        if (_rigidbody.velocity.Equals(Vector3.zero))
        {
            _rigidbody.AddForce(transform.forward * speed * Time.fixedDeltaTime);
        }
    }

    private void OnTriggerEnter(Collider otherEnter)
    {
        if (otherEnter.gameObject.CompareTag("Player") || otherEnter.gameObject.CompareTag("Shiled"))
        {
            CheckLastBulletPos();
            // Play Explosion Particle.
            BlastParticleFunction();

            activePlayerHealth.PlayerHit(gunDamage);
            Destroy(gameObject);
        }
        else
        {
            // The boss's own colliders are skipped, so touching the boss never detonates or
            // removes the rocket.
            if(!otherEnter.gameObject.CompareTag("EnemyRobotBoss")) 
            { 
                CheckLastBulletPos();
                // Play Explosion Particle.
                BlastParticleFunction();
                Destroy(gameObject);
            }
        }
    }
    #endregion

    private void CheckLastBulletPos()
    {
        // Sound plays at the most recently spawned rocket, not always at this one; at this one once
        // that rocket is gone.
        lastBulletPos = aIRobotBossAttack.bulletCloneRocket != null ? aIRobotBossAttack.bulletCloneRocket.transform : transform;

        aIRobotBossSoundEffects.ExplosionPlayAudioFunction(lastBulletPos);
    }

    private void BlastParticleFunction()
    {
        var particle = Instantiate(blastParticle, transform.position, Quaternion.identity);
        particle.GetComponent<ParticleSystem>().Play();
        // The effect object is removed after 8 seconds, whether or not it has finished playing.
        Destroy(particle, 8f);
    }
}
