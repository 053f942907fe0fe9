/*
 * Aims a boss hand at the GameController's target while the attack component reports
 * isCheckAttack, and otherwise eases it back to its rest local rotation. It uses Unity's own Start
 * and Update, so it runs on its own, outside AIRobotBossController. It keeps running after death,
 * when DisabledGuns clears isCheckAttack and the hand returns to rest.
 */
using UnityEngine;

public class AIRobotBossHandRotation : MonoBehaviour
{
    // References
    public AIRobotBossAttack aIRobotBossAttack;
    public GameController gameController;
    public Transform target;
    Transform _transform;

    public float turnSmooth = 6.0f;

    // Use this for initialization
    void Start ()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        target = gameController.targetEnemy;

        _transform = GetComponent<Transform>();

    }
	
	// Update is called once per frame
	public void Update ()
    {
        HandRotation();
	}

    void HandRotation()
    {
        if (aIRobotBossAttack.isCheckAttack == true)
        {

            Quaternion desiredRotation = Quaternion.LookRotation(target.position - _transform.position);
            // With turnSmooth 6 at 60 fps the hand covers about 10% of the remaining angle per
            // frame.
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
