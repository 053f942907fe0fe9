/*
 * Drives every part of the rifle enemy from one place, so their start and per-frame order is fixed
 * here rather than by Unity's script order. Movement, audio, reload, shoot point and jump update
 * only while the enemy is alive. Health and animation update always, so death can be detected and
 * shown in the Animator.
 */
using UnityEngine;

public class AIRifleController : MonoBehaviour
{
    [Header("[- AIMovementEnemyRifle.cs -]")]
    public AIMovementEnemyRifle aIMovementEnemyRifle;
    [Header("[- AIAttackEnemyRifle.cs -]")]
    public AIAttackEnemyRifle aIAttackEnemyRifle;
    [Header("[- AIEnemyRifleAnimation.cs -]")]
    public AIEnemyRifleAnimation aIEnemyRifleAnimation;
    [Header("[- AIAudioEnemyRifle.cs -]")]
    public AIAudioEnemyRifle aIAudioEnemyRifle;
    [Header("[- AIAimIK.cs -]")]
    public AIAimIK aIAimIK;
    [Header("[- AIHealthEnemy.cs -]")]
    public AIHealthEnemy aIHealthEnemy;
    [Header("[- AIEnemyRifleReload.cs -]")]
    public AIEnemyRifleReload aIEnemyRifleReload;
    [Header("[- AIRifleShootPointLookAt.cs -]")]
    public AIRifleShootPointLookAt aIRifleShootPointLookAt;
    [Header("[- AIEnemyJump.cs -]")]
    public AIEnemyJump aiEnemyJump;


    #region - MonoBehaviour -

    private void Start()
    {
        aIMovementEnemyRifle.StartFunction();
        aIAttackEnemyRifle.StartFunction();
        aIEnemyRifleAnimation.StartFunction();
        aIAudioEnemyRifle.StartFunction();
        aIAimIK.StartFunction();
        aIHealthEnemy.StartFunction();
        aIEnemyRifleReload.StartFunction();
        aiEnemyJump.StartFunction();
        aIRifleShootPointLookAt.StartFunction();
    }

    private void Update()
    {
        if(aIHealthEnemy.isDead != true) 
        { 
            // Movement runs before audio, so a shot fired this frame has already set the sound
            // timer that the audio UpdateFunction checks.
            aIMovementEnemyRifle.UpdateFunction();
            aIAudioEnemyRifle.UpdateFunction();
            aIEnemyRifleReload.UpdateFunction();
            aIRifleShootPointLookAt.UpdateFunction();
            aiEnemyJump.UpdateFunction();
        }
        
        aIHealthEnemy.UpdateFunction();
        aIEnemyRifleAnimation.UpdateFunction();
    }

    private void LateUpdate() 
    { 
        if(aIHealthEnemy.isDead != true) 
        { 
            // Aiming runs in LateUpdate, after the Animator has posed the bones it rotates.
            aIAimIK.LateUpdateFunction();
        }
    }

    #endregion
}
