using UnityEngine;

/// <summary>
/// While aiming a gun the character looks at the game controller's targetLook and its left hand
/// holds the active weapon's lHandTarget. The Animator applies IK only in OnAnimatorIK.
/// </summary>
public class CharacterIK : MonoBehaviour
{
    [Header("[- GameController.cs -]")]
    public GameController gameController;
    [Header("[- References -]")]
    public CharacterInvectory characterInvectory;
    public CharacterStatus characterStatus;
    private Animator _animator;
    private float ikWeight;

    public void StartFunction()
    {
        _animator = GetComponent<Animator>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
    }

    public void UpdateFunction()
    {
        // Full weight only while aiming a gun; otherwise the animation alone poses the body.
        bool isGun = characterInvectory.weaponStatus != CharacterInvectory.WeaponStatus.Sword;
        ikWeight = characterStatus.isAiming && isGun ? 1 : 0;
    }

    private void OnAnimatorIK(int layerIndex)
    {
        _animator.SetLookAtWeight(ikWeight);
        _animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, ikWeight);
        _animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, ikWeight);
        if (ikWeight == 0)
        {
            return;
        }

        Transform lHandTarget = characterInvectory.activeWeapon.lHandTarget;
        _animator.SetLookAtPosition(gameController.targetLook.position);
        _animator.SetIKPosition(AvatarIKGoal.LeftHand, lHandTarget.position);
        _animator.SetIKRotation(AvatarIKGoal.LeftHand, lHandTarget.rotation);
    }
}
