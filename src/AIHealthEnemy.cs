/*
 * Tracks an enemy's health, eases its HUD bar toward the current fraction and runs the death
 * sequence. HealthHit subtracts damage. The first hit that takes health to zero or below sets
 * isDead and awards the score. It also stops navigation, hides the bar, disables colliders by tag,
 * plays a death animation and schedules removal. Later hits return at once, so the score is
 * awarded once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class AIHealthEnemy : MonoBehaviour
{
    public EnemyAddScore enemyAddScore;

    public float currentHealth = 100f;
    [HideInInspector]
    public float maxHealth;

    public float destroyTimer = 3f;

    public GameObject spawnParticle_Obj;

    public bool isDead;

    Animator anim;

    NavMeshAgent navMeshAgent;

    int random;

    [Header("Colliders")]
    public BoxCollider _boxCollider;
    public MeshCollider[] _meshColliders;

    [Header("HUD Healthbar")]
    public CanvasGroup _canvasGroup;
    public Image healthBar_Image;
    public float DeclainHelathbarTimer = 4.0f;

    public void StartFunction()
    {
        // The inspector value of currentHealth becomes the maximum, so the bar fraction starts at
        // 1.
        maxHealth = currentHealth;
        // Picks 1 or 2, because the upper bound is excluded. It is later passed to the animator's
        // "Random" float to choose a death animation.
        random = Random.Range(1, 3);

        anim = GetComponent<Animator>();
        navMeshAgent = GetComponent<NavMeshAgent>();
        enemyAddScore = GetComponent<EnemyAddScore>();

    }

    public void UpdateFunction()
    {
        // Floors health at 0 so overkill damage cannot push the bar fraction below zero. The upper
        // bound is the value itself, so there is no cap.
        currentHealth = Mathf.Clamp(currentHealth, 0, currentHealth);

        // With factor 4 at 60 fps the bar closes about 6.7% of the gap each frame, so it drains
        // smoothly rather than jumping.
        healthBar_Image.fillAmount = Mathf.Lerp(healthBar_Image.fillAmount, currentHealth / maxHealth, DeclainHelathbarTimer * Time.deltaTime);

    }

    /// <summary>
    /// Give Damage
    /// </summary>
    public void HealthHit(int damage)
    {
        if (isDead)
        {
            return;
        }

        currentHealth -= damage;

        // For example, 100 health with hits of 30 goes 70, 40, 10, -20, and the fourth hit sets
        // isDead.
        if (currentHealth <= 0)
        {
            isDead = true;
        }
        if (isDead == true)
        {
            enemyAddScore.AddScoreFunction();

            navMeshAgent.enabled = false;

            _canvasGroup.alpha = 0;

            DisableColliderFunction();
            
            anim.SetFloat("Random" ,random);
            anim.SetTrigger("Dead"); 

            StartCoroutine(DestroyObjectFunction());
            
        }
    }
    /// <summary>
    /// Dead Logic
    /// </summary>
    void DisableColliderFunction()
    {
        // "Enemy" objects use one box collider and "EnemyRobotBoss" objects use an array of mesh
        // colliders. Objects with any other tag keep their colliders.
        if (gameObject.CompareTag("Enemy"))
        {
            _boxCollider.enabled = false;
        }
        else if (gameObject.CompareTag("EnemyRobotBoss"))
        {
            foreach (var s in _meshColliders)
            {
                s.enabled = false;
            }
        }
    }

    IEnumerator DestroyObjectFunction()
    {
        yield return new WaitForSeconds(destroyTimer);

        // After destroyTimer seconds, a particle effect spawns at the enemy's position turned -90
        // degrees on x. The effect is removed one second later, and the enemy is removed at once.
        var spawnObjectClone = Instantiate(spawnParticle_Obj, transform.position, Quaternion.identity);
        spawnObjectClone.transform.localRotation = Quaternion.Euler(-90, 0, 0);

        spawnObjectClone.GetComponent<ParticleSystem>().Play();

        Destroy(spawnObjectClone, 1f);
        Destroy(gameObject);
    }

}
