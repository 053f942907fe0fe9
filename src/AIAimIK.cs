/*
 * Turns the enemy's chest bone toward the GameController's current target, so the upper body aims
 * while the rifle enemy attacks. AIRifleController calls StartFunction once and LateUpdateFunction
 * each frame while the enemy is alive.
 */
using UnityEngine;

public class AIAimIK : MonoBehaviour
{
    public GameController gameController;
    public AIMovementEnemyRifle aIMovementEnemyRifle;
    public AIEnemyRifleReload aIEnemyRifleReload;
    [Header("[- References -]")]
    [SerializeField]
    private Transform target;
    public Vector3 offset;
    private Animator anim;
    private Transform chest;

    public void StartFunction()
    {
        anim = GetComponent<Animator>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        chest = anim.GetBoneTransform(HumanBodyBones.Chest);
    }

    public void LateUpdateFunction()
    {
        if (!aIEnemyRifleReload.isCheckReload && aIMovementEnemyRifle.isCheckAttack == true)
        {
            target = gameController.targetEnemy;

            chest.LookAt(target);
            // The offset is applied after LookAt and in the bone's own axes, on top of the pose
            // the Animator just produced.
            chest.rotation = chest.rotation * Quaternion.Euler(offset);
        }
    }
}
