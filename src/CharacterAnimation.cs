/*
 * Feeds character state into the Animator on each UpdateFunction call. The aiming and jump flags
 * pass straight through. The blend values come from the smoothed move amount, or from the raw
 * input axes while aiming or defending. CheckAnimFunction separately sets the weapon-switch
 * parameter from the last input index and the held weapon.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour
{
    public GameController gameController;
    public CharacterInput characterInput;
    public CharacterInvectory characterInvectory;
    public Animator _animator;
    public CharacterMovment characterMovment;
    public CharacterStatus characterStatus;

    public bool isCheckSwiching = true;
    public bool isCheckJump;
    public void StartFunction()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
    }
    public void UpdateFunction()
    {
        _animator.SetBool("aiming", characterStatus.isAiming);
        _animator.SetBool("aiming move", characterStatus.isAimingMove);
        _animator.SetBool("isJump", isCheckJump);
        if (!characterStatus.isAiming && !characterStatus.isDefend)
        {
            AnimationNormal();
        }
        else
        {
            AnimationAiming();
        }
    }
    void AnimationNormal()
    {
        // The damped SetFloat eases the parameter toward its target over 0.15 seconds instead of
        // jumping there.
        _animator.SetFloat("vertical", characterMovment.moveAmount, 0.15f, Time.deltaTime);
    }
    void AnimationAiming()
    {
        float moveZ = gameController.inputManager.axisVertical;
        float moveX = gameController.inputManager.axisHorizontal;

        _animator.SetFloat("vertical", moveZ, 0.15f, Time.deltaTime);
        _animator.SetFloat("horizontal", moveX, .15f, Time.deltaTime);
    }
    public void CheckAnimFunction()
    {
        // Both checks can run, but the weapon status matches at most one of them, so at most one
        // value is written per call.
        if (characterInput.lastInputIndext != 1)
        {
            if (characterInvectory.weaponStatus == CharacterInvectory.WeaponStatus.Rifle)
            {
                _animator.SetFloat("BackSwichWeapon", 1);
            }
        }
        if (characterInput.lastInputIndext != 2)
        {
            if (characterInvectory.weaponStatus == CharacterInvectory.WeaponStatus.Pistal)
            {
                _animator.SetFloat("BackSwichWeapon", 2);
            }
        }
    }
}
