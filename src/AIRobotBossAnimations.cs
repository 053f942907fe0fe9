/*
 * Mirrors the boss attack script's isCheckAttack and the jump script's isJump into the Animator's
 * Attack and Jump bools on each UpdateFunction call.
 */
using UnityEngine;

public class AIRobotBossAnimations : MonoBehaviour
{
    [Header("[- AIRobotBossAttack.cs -]")]
    public AIRobotBossAttack aIRobotBossAttack;
    [Header("[- AIEnemyJump.cs -]")]
    public AIEnemyJump aiEnemyJump;
    private Animator _animator;


    public void StartFunction() 
    { 
        _animator = GetComponent<Animator>();
    }

    public void UpdateFunction() 
    { 
        _animator.SetBool("Attack", aIRobotBossAttack.isCheckAttack);
        _animator.SetBool("Jump", aiEnemyJump.isJump);
    }
}
