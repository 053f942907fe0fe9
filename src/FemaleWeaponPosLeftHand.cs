/*
 * Keeps the female character's Uzi object posed to match the animation state. Each update applies
 * the aim or idle offsets from the weapon properties, and two animation events move the object
 * between the left hand and a holster parent. StartFunction must run first, because it fetches
 * those properties and the input manager.
 */
using UnityEngine;

public class FemaleWeaponPosLeftHand : MonoBehaviour
{
    public GameController gameController;
    public InputManager inputManagerScript;
    public CharacterStatus characterStatus;

    public GameObject activeTwoUzi_Obj;
    WeaponProperties twoUzi_weaponProperties;
    
    WeaponProperties twoSword_WeaponProperties;

    public Animator anim;

    public Transform leftHand_Parent;
    /// <summary>
    /// BackWeaponEvent reparents the weapon to element 0 of this array.
    /// </summary>
    public Transform[] defultePos_Parent;

    public void StartFunction()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        inputManagerScript = gameController.inputManager;
        // The properties come from a component on the Uzi object itself, so that object must be
        // assigned before StartFunction runs.
        twoUzi_weaponProperties = activeTwoUzi_Obj.GetComponent<FemaleLeftWeapoPeroperties>()._properties;
    }

    public void UpdateFunction()
    {
        WeaponPositionAimingFunction();
    }

    void WeaponPositionAimingFunction()
    {
        // The aim pose while aiming; otherwise, with the Uzis in hand (WeaponType 1), the idle pose.
        // Holstered, the pose set by the back event is kept.
        if (characterStatus.isAiming)
        {
            activeTwoUzi_Obj.transform.localPosition = twoUzi_weaponProperties.aimWeapon_pos;
            activeTwoUzi_Obj.transform.localRotation = Quaternion.Euler(twoUzi_weaponProperties.aimWeapon_rot);
        }
        else if (anim.GetInteger("WeaponType") == 1)
        {
            activeTwoUzi_Obj.transform.localPosition = twoUzi_weaponProperties.idleWeapon_pos;
            activeTwoUzi_Obj.transform.localRotation = Quaternion.Euler(twoUzi_weaponProperties.idleWeapon_rot);
        }
    }      
    public void SwichWeaponLeftHandEvent()
    {
        // Acts only with WeaponType 1; any other type leaves the object where it is.
        if(anim.GetInteger("WeaponType") == 1)
        {
            // Reparenting comes first, so the local offsets that follow are relative to the hand
            // and not to the old parent.
            activeTwoUzi_Obj.transform.parent = leftHand_Parent.transform;
            activeTwoUzi_Obj.transform.localPosition = twoUzi_weaponProperties.idleWeapon_pos;
            activeTwoUzi_Obj.transform.localRotation = Quaternion.Euler(twoUzi_weaponProperties.idleWeapon_rot);
        }
    }
    
    public void BackWeaponEvent()
    {
        if (anim.GetInteger("WeaponType") == 1)
        {
            activeTwoUzi_Obj.transform.parent = defultePos_Parent[0];
            activeTwoUzi_Obj.transform.localPosition = twoUzi_weaponProperties.DefultWeapon_pos;
            activeTwoUzi_Obj.transform.localRotation = Quaternion.Euler(twoUzi_weaponProperties.DefultWeapon_rot);
        }
    }
}
