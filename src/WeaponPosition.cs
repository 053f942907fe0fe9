/*
 * Places the player's rifle and pistol objects. WeaponPosFunction applies the aim or idle offsets
 * from the weapon properties for the weapon type set on the animator, and NormalWeponsPosEvent
 * returns a weapon to its holster parent. StartFunction must run first, since both methods use the
 * animator, objects and properties it caches from the inventory.
 */
using UnityEngine;

public class WeaponPosition : MonoBehaviour
{
    public CharacterInput characterInput;
    public CharacterInvectory characterInvectory;
    public CharacterAnimation characterAnimation;
    GameObject rifleWeaponObj;
    GameObject pistalWeaponObj;
    public Transform rifleWeapon_Parent;
    public Transform pistalWeapon_Parent;
    public Transform swordWeapon_Parent;
    WeaponProperties firstWeapon;
    WeaponProperties secondWeapon;
    public CharacterStatus characterStatus;
    Animator _animator;
    bool isAiming;

    public void StartFunction()
    {
        _animator = GetComponent<Animator>();
        rifleWeaponObj = characterInvectory.rifleWeaponObj;
        pistalWeaponObj = characterInvectory.pistalWeaponObj;
        firstWeapon = characterInvectory.firstWeapon;
        secondWeapon = characterInvectory.secondWeapon;
    }

    public void WeaponPosFunction()
    {
        // The aiming flag is read through characterInput's status, not through this class's
        // characterStatus field.
        isAiming = characterInput.characterStatus.isAiming;


        // WeaponType 1 selects the rifle pose and 2 the pistol pose; any other value leaves both
        // objects untouched.
        if (_animator.GetInteger("WeaponType") == 1 && isAiming)
        {
            characterInvectory.rifleWeaponObj.transform.localPosition = firstWeapon.aimWeapon_pos;
            characterInvectory.rifleWeaponObj.transform.localRotation = Quaternion.Euler(firstWeapon.aimWeapon_rot);
        }
        if (_animator.GetInteger("WeaponType") == 1 && !isAiming)
        {
            characterInvectory.rifleWeaponObj.transform.localPosition = firstWeapon.idleWeapon_pos;
            characterInvectory.rifleWeaponObj.transform.localRotation = Quaternion.Euler(firstWeapon.idleWeapon_rot);
        }
        if (_animator.GetInteger("WeaponType") == 2 && isAiming)
        {
            characterInvectory.pistalWeaponObj.transform.localPosition = secondWeapon.aimWeapon_pos;
            characterInvectory.pistalWeaponObj.transform.localRotation = Quaternion.Euler(secondWeapon.aimWeapon_rot);
        }
        if (_animator.GetInteger("WeaponType") == 2 && !isAiming)
        {
            characterInvectory.pistalWeaponObj.transform.localPosition = secondWeapon.idleWeapon_pos;
            characterInvectory.pistalWeaponObj.transform.localRotation = Quaternion.Euler(secondWeapon.idleWeapon_rot);
        }
    }

    public void NormalWeponsPosEvent()
    {
        // A weapon is holstered only when lastInputIndext differs from its slot while the
        // inventory still reports that weapon type. For example, with weaponStatus Rifle and
        // lastInputIndext 2, the rifle is reparented to rifleWeapon_Parent with its default
        // offsets.
        if (characterInput.lastInputIndext != 1 && characterInvectory.weaponStatus == CharacterInvectory.WeaponStatus.Rifle)
        {
            rifleWeaponObj.transform.parent = rifleWeapon_Parent;
            rifleWeaponObj.transform.localPosition = firstWeapon.DefultWeapon_pos;
            rifleWeaponObj.transform.localRotation = Quaternion.Euler(firstWeapon.DefultWeapon_rot);
        }
        if (characterInput.lastInputIndext != 2 && characterInvectory.weaponStatus == CharacterInvectory.WeaponStatus.Pistal)
        {
            pistalWeaponObj.transform.parent = pistalWeapon_Parent;
            pistalWeaponObj.transform.localPosition = secondWeapon.DefultWeapon_pos;
            pistalWeaponObj.transform.localRotation = Quaternion.Euler(secondWeapon.DefultWeapon_rot);
        }
        
        // The switching flag is set after every call, whether or not a weapon moved.
        characterAnimation.isCheckSwiching = true;
    }
}
