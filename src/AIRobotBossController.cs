/*
 * Initialises and ticks every boss part from one place. Start order matters: movement fetches the
 * target, attack copies it from movement, and body rotation copies it from attack. Each frame,
 * movement decides before attack updates its strategy and gun state, and the other parts follow.
 */
using UnityEngine;

public class AIRobotBossController : MonoBehaviour
{

    //References
    public AIRobotBossMovment aIRobotBossMovment;
    public AIRobotBossAttack aIRobotBossAttack;
    public AIHealthEnemy aIHealthEnemy;
    public AIRobotBossAnimations aIRobotBossAnimations;
    public AIRobotBossBodyRotation aIRobotBossBodyRotation;

    public AIEnemyJump aiEnemyJump;


    // Use this for initialization
    void Start ()
    {

        aIRobotBossMovment.StartFunction();
        aIRobotBossAttack.StartFunction();
        aIHealthEnemy.StartFunction();
        aIRobotBossAnimations.StartFunction();
        aIRobotBossBodyRotation.StartFunction();
        aiEnemyJump.StartFunction();
    }
	
	// Update is called once per frame
	void Update ()
    {
        aIRobotBossMovment.UpdateFunction();
        aIRobotBossAttack.UpdateFunction();
        aIHealthEnemy.UpdateFunction();
        aIRobotBossAnimations.UpdateFunction();
        aIRobotBossBodyRotation.UpdateFunction();
        aiEnemyJump.UpdateFunction();
    }
}
