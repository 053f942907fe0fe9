/*
 * Moves the flying enemy toward the target with its NavMeshAgent until within stopping distance,
 * then hands over to EnemyAirAttack each frame. StartFunction reads the target from the
 * GameController once and keeps it, so a later change of targetEnemy is not followed.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyAirMovment : MonoBehaviour
{
    [Header("[- GameController.cs -]")]
    public GameController gameController;
    [Header("[- EnemyAirAttack.cs -]")]
    public EnemyAirAttack enemyAirAttack;
    [Header("[- AIHealthEnemy.cs -]")]
    public AIHealthEnemy aIHealthEnemy;
    [Header("[- References -]")]
    public GameObject radarPoint_Obj;
    public Transform target;
    private NavMeshAgent _navMeshAgent;
    [HideInInspector]
    public Transform _transform;
    private float distance;

    public void StartFunction()
    {
        _transform = GetComponent<Transform>();
        _navMeshAgent = GetComponent<NavMeshAgent>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        // Target is the Player
        target = gameController.targetEnemy;

        radarPoint_Obj.SetActive(true);
    }

    public void UpdateFunction()
    {
        if (aIHealthEnemy.isDead) { return; }

        distance = Vector3.Distance(_transform.position, target.position);

        // With stoppingDistance 15, a target 20 away is chased and one 15 away is attacked. The
        // attack can still call MoveFunction when its line is blocked.
        if (distance <= _navMeshAgent.stoppingDistance)
        {
            // attack
            enemyAirAttack.CanAttackFunction();
        }
        else
        {
            MoveFunction();
        }
    }

    public void MoveFunction()
    {
        _navMeshAgent.SetDestination(target.position);
    }
}
