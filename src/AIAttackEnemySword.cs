/*
 * Drives a sword enemy's close-range behaviour. Each frame, once the target is inside stopping
 * distance, the movement component calls AttackFunction. That method linecasts toward the target
 * and either turns to face it or falls back to chasing. The attack pattern is held in the
 * animator's "Attack" integer: RandomAttackEvent resets it to 0, waits attackDelay seconds, then
 * picks 1 to 3. CheckColliderSwordEvent arms the sword collider so AISwordCollider can deal
 * powerHit. StartFunction must run first, because it caches the transform and finds the
 * GameController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIAttackEnemySword : MonoBehaviour
{
    public LayerMask playerLayer;

    public GameController gameController;

    public AICharacterSwordAnimation aICharacterSwordAnimation;
    public AIMovementEnemySword aIMovementEnemySword;
    public AISwordCollider aISwordCollider;

    Transform tr;

    public int powerHit = 10;
    public float attackDelay = 2.0f;
    public float smoothRotation = 5.0f;

    //Awake
    public void StartFunction()
    {
        // Starts on attack pattern 1. This needs the animation component's StartFunction to have
        // cached _animator already, and the controller's Awake order makes sure of that.
        aICharacterSwordAnimation._animator.SetInteger("Attack", 1);

        tr = GetComponent<Transform>();

        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
    }

    //Update
    public void AttackFunction()
    {
     
        Debug.DrawLine(aIMovementEnemySword.lineCast_Obj.transform.position, gameController.targetEnemy.transform.position, Color.red);

        RaycastHit hit;

        //Draw Hit
        if (Physics.Linecast(aIMovementEnemySword.lineCast_Obj.transform.position, gameController.targetEnemy.transform.position, out hit, playerLayer))
        {
            // Only an unobstructed hit on the player or its "Shiled" tag stops the run. The cast
            // is limited to playerLayer, so colliders on other layers are ignored.
            if (hit.collider.gameObject.CompareTag("Player") || hit.collider.gameObject.CompareTag("Shiled"))
            {
                aIMovementEnemySword.isCheckRun = false;

                //rotate Function//
                FaceTarget();

                
            }
            else
            {
                // Some other object on playerLayer blocks the line, so the enemy keeps pathing. If
                // the linecast hits nothing, neither branch runs and the previous run state stays.
                aIMovementEnemySword.MovmentAIFunction();

            }

        }


    }

    //rotate Function//

    void FaceTarget()
    {
        Vector3 direction = (gameController.targetEnemy.position - tr.transform.position).normalized;

        // Dropping y makes the enemy only yaw, so it never tilts toward a target above or below
        // it.
        Quaternion lookRotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.z));

        // Eases a fraction of the remaining angle each frame; at 5 and 60 fps that is about 8% per
        // frame.
        tr.transform.rotation = Quaternion.Slerp(tr.transform.rotation, lookRotation, smoothRotation * Time.deltaTime);

    }

    public IEnumerator RandomAttackEvent()
    {
        
        // The blade is disarmed first so no hit can land while the next attack waits.
        aISwordCollider.swordCollider.enabled = false;

        aICharacterSwordAnimation._animator.SetInteger("Attack", 0);

        yield return new WaitForSeconds(attackDelay);
        
        // The integer Range excludes its upper bound, so the result is 1, 2 or 3.
        int random = Random.Range(1, 4);

        aICharacterSwordAnimation._animator.SetInteger("Attack", random);
        
    }

    /// <summary>
    /// Arms the blade so the next trigger contact with the player deals damage. AISwordCollider
    /// disarms it after one hit, and RandomAttackEvent disarms it between attacks.
    /// </summary>
    public void CheckColliderSwordEvent()
    {
        aISwordCollider.swordCollider.enabled = true;
    }

}
