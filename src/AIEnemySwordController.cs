/*
 * Acts as the single entry point for a sword enemy, initialising its parts in Awake and ticking
 * them in Update in a fixed order.
 */
using UnityEngine;


public class AIEnemySwordController : MonoBehaviour
{
    //References
    public AIMovementEnemySword aIMovementEnemySword;
    public AIAttackEnemySword aIAttackEnemySword;
    public AIHealthEnemy aIHealthEnemy;
    public AICharacterSwordAnimation aICharacterSwordAnimation;

    public AIEnemyJump aiEnemyJump;

    void Awake()
    {

        // The animation component goes first because attack setup writes to the Animator it
        // caches.
        aICharacterSwordAnimation.StartFunction();
        aIMovementEnemySword.StartFunction();
        aIAttackEnemySword.StartFunction();
        aIHealthEnemy.StartFunction();

        aiEnemyJump.StartFunction();

    }
    void Update()
    {

        // Attack has no tick of its own; movement calls it when the target is close enough.
        aIMovementEnemySword.UpdateFunction();
        aIHealthEnemy.UpdateFunction();
        aICharacterSwordAnimation.UpdateFunction();
        aiEnemyJump.UpdateFunction();

    }
}
