/*
 * Chooses each frame between chasing the GameController's target and handing over to the attack
 * script, based on distance and the NavMeshAgent's stopping distance. The animation, audio, aim
 * and weapon scripts read isCheckAttack. It is cleared here whenever the enemy moves and set by
 * the attack script when it has a clear shot.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIMovementEnemyRifle : MonoBehaviour
{
    [Header("[- GameController.cs -]")]
    public GameController gameController;
    [Header("[- AIHealthEnemy.cs -]")]
    public AIHealthEnemy aIHealthEnemy;
    [Header("[- AIAttackEnemyRifle.cs -]")]
    public AIAttackEnemyRifle aIAttackEnemyRifle;
    [Header("[- AIEnemyRifleReload.cs -]")]
    public AIEnemyRifleReload aIEnemyRifleReload;
    [Header("[- References -]")]
    public GameObject radarPoint_Obj;
    [HideInInspector]
    public NavMeshAgent navMeshAgent;
    private Transform tr;
    public float distance;
    public bool isCheckAttack;


    public void StartFunction()
    {
        tr = GetComponent<Transform>();
        navMeshAgent = GetComponent<NavMeshAgent>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();

        radarPoint_Obj.SetActive(true);
    }

    public void UpdateFunction()
    {
        if (aIHealthEnemy.isDead == true) { return; }

        // No decision is made while reloading, which also stops attack and its reload call from
        // repeating.
        if (aIEnemyRifleReload.isCheckReload == true) { return; }
        //Calculate The Distance Between two GameObject
        distance = Vector3.Distance(gameController.targetEnemy.transform.position, tr.transform.position);

        // With stoppingDistance 10, a target 12 away is chased and a target 8 away is attacked.
        if (distance >= navMeshAgent.stoppingDistance)
        {
            MovmentAIFunction();
        }
        else
        {
            aIAttackEnemyRifle.AIAttackFunction();
        }
    }

    public void MovmentAIFunction()
    {
        isCheckAttack = false;
        // Move
        navMeshAgent.SetDestination(gameController.targetEnemy.transform.position);
    }
}
