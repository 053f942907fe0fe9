/*
 * Chooses between moving and attacking for the robot boss each frame. It compares the distance to
 * the GameController's target with the NavMeshAgent's stopping distance. Inside that range it
 * hands control to the attack component. Otherwise, or when the attack's linecast is blocked,
 * CanMoveFunction clears isCheckAttack and paths toward the target. Once the boss is dead it only
 * destroys the rocket launcher, with its blast effect.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIRobotBossMovment : MonoBehaviour
{

    public GameController gameController;
    public AIRobotBossAttack aIRobotBossAttack;

    public AIHealthEnemy aiHealthEnemy;

    public GameObject radarPoint_Obj;

    [HideInInspector]
    public Transform _transform;

    NavMeshAgent _navMeshAgent;

    public Transform target;

    float distance;

    // Use this for initialization
    public void StartFunction()
    {
        radarPoint_Obj.SetActive(true);

        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        target = gameController.targetEnemy;

        _navMeshAgent = GetComponent<NavMeshAgent>();
        _transform = GetComponent<Transform>();
    }

    // Update is called once per frame
    public void UpdateFunction()
    {

        if (aiHealthEnemy.isDead)
        {
            // After Destroy completes the reference compares equal to null, so the blast plays
            // once.
            if (aIRobotBossAttack.rocketLauncherGun_Obj != null)
            {
                aIRobotBossAttack.blastParticles[aIRobotBossAttack.indexActiveGun].GetComponent<ParticleSystem>().Play();

                Destroy(aIRobotBossAttack.rocketLauncherGun_Obj);

            }

            return;

        }

        // Measured from the root transform. At exactly stopping distance the boss attacks, whereas
        // the sword enemy keeps moving.
        distance = Vector3.Distance(target.position, _transform.position);

        if (distance <= _navMeshAgent.stoppingDistance)
        {
            aIRobotBossAttack.CanAttackFunction();
        }
        else
        {
            CanMoveFunction();
        }

    }
    /// <summary>
    /// Can Move Logic
    /// </summary>
    public void CanMoveFunction()
    {
        // Clearing isCheckAttack also sends the body and hand rotations back to rest while the
        // boss moves.
        aIRobotBossAttack.isCheckAttack = false;
        _navMeshAgent.SetDestination(gameController.targetEnemy.position);
    }

    
}
