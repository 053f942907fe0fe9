/*
 * Copies the movement component's isCheckRun and the jump component's isJump into the Animator's
 * "Run" and "Jump" bools every frame. StartFunction caches the Animator that other scripts reach
 * through _animator, so it must run before them.
 */
using UnityEngine;

public class AICharacterSwordAnimation : MonoBehaviour
{
    public AIMovementEnemySword aIMovementEnemySword;
    public AIEnemyJump aiEnemyJump;

    [HideInInspector]
    public Animator _animator;

    /// <summary>
    /// Awake
    /// </summary>
    public void StartFunction()
    {
        _animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Update
    /// </summary>
    public void UpdateFunction()
    {

        _animator.SetBool("Run", aIMovementEnemySword.isCheckRun);

        _animator.SetBool("Jump", aiEnemyJump.isJump);
    }
}
