/*
 * Copies the jump flag and the movement script's attack flag into the Animator's Jump and Attack
 * bools each frame. AIRifleController keeps calling this after death.
 */
using UnityEngine;

public class AIEnemyRifleAnimation : MonoBehaviour
{
    [Header("[- AIMovementEnemyRifle.cs -]")]
    public AIMovementEnemyRifle aIMovementEnemyRifle;
    [Header("[- AIEnemyJump.cs -]")]
    public AIEnemyJump aiEnemyJump;
    [HideInInspector]
    public Animator _animator;

    public void StartFunction() 
    { 
        _animator = GetComponent<Animator>();
    }

    public void UpdateFunction() 
    { 
        _animator.SetBool("Jump", aiEnemyJump.isJump);

        AIMovmentAnimation();
    }

    private void AIMovmentAnimation() 
    { 
        _animator.SetBool("Attack", aIMovementEnemyRifle.isCheckAttack);
    }
}
