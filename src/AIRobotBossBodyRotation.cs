/*
 * Turns the boss body toward the target while the attack component's isCheckAttack is set, and
 * otherwise eases its local rotation back to identity. It stops updating once the boss is dead.
 * The target is copied from the attack component in StartFunction, so it relies on the attack
 * setup having run, as the controller orders it.
 */
using UnityEngine;

public class AIRobotBossBodyRotation : MonoBehaviour
{
    public AIRobotBossAttack aIRobotBossAttack;

    Transform target;
    Transform _transform;

    public float turnSmooth = 4.0f;


    public AIHealthEnemy aiHealthEnemy;

    // Use this for initialization
    public void StartFunction()
    {
        _transform = GetComponent<Transform>();
        target = aIRobotBossAttack.target;
    }
	
	// Update is called once per frame
	public void UpdateFunction()
    {
        if (aiHealthEnemy.isDead)
        {
            return;
        }

        FaceTarget();
	}

    void FaceTarget()
    {
        if (aIRobotBossAttack.isCheckAttack)
        {

            // Uses the full direction, so unlike the sword enemy the body also pitches toward a
            // target above or below it.
            Quaternion desiredRotation = Quaternion.LookRotation(target.transform.position - _transform.position, Vector3.up);
            _transform.rotation = Quaternion.Slerp(_transform.rotation, desiredRotation, turnSmooth * Time.deltaTime);

        }
        else
        {
            ResetRotation();
        }
    }

    void ResetRotation()
    {
        Quaternion desiredResetRotation = Quaternion.Euler(Vector3.zero);
        _transform.localRotation = Quaternion.Slerp(_transform.localRotation, desiredResetRotation, turnSmooth * Time.deltaTime);
    }
}
