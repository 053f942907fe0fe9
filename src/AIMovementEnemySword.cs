/*
 * Decides each frame whether a living sword enemy chases or attacks. It compares the distance from
 * lineCast_Obj to the GameController's target with the NavMeshAgent's stopping distance. At or
 * beyond that distance, MovmentAIFunction sets isCheckRun and a path to the target. Inside it,
 * control passes to the attack component, which clears isCheckRun when it has line of sight.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIMovementEnemySword : MonoBehaviour
{
    public GameController gameController;

    public AIAttackEnemySword aIAttackEnemySword;

    public AIHealthEnemy aIHealthEnemy;

    public GameObject lineCast_Obj, radarPoint_Obj;

    [SerializeField]
    //---------------------
    float distance;
    //---------------------

    Transform tr;

    [HideInInspector]
    public NavMeshAgent navMeshAgent;

    public bool isCheckRun;

    /// <summary>
    /// Awake
    /// </summary>
    public void StartFunction()
    {
        tr = GetComponent<Transform>();

        navMeshAgent = GetComponent<NavMeshAgent>();

        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();

        radarPoint_Obj.SetActive(true);
    }

    /// <summary>
    /// Update
    /// </summary>
    public void UpdateFunction()
    {
        // A dead enemy stops deciding; the health script has already disabled its agent.
        if (aIHealthEnemy.isDead == true)
        {
            return;
        }

        distance = Vector3.Distance(gameController.targetEnemy.transform.position, lineCast_Obj.transform.position);

        // Distance is measured from lineCast_Obj, the same point the attack linecast starts from.
        // At exactly stopping distance the enemy still moves.
        if (distance >= navMeshAgent.stoppingDistance)
        {
            MovmentAIFunction();
        }
        else
        {
            aIAttackEnemySword.AttackFunction();
        }

    }

    public void MovmentAIFunction()
    {
        isCheckRun = true;

        navMeshAgent.SetDestination(gameController.targetEnemy.transform.position);
    }

}
