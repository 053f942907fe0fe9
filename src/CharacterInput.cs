using UnityEngine;

/// <summary>
/// Turns the InputManager's inputs into the player's actions: aim, fire, reload, weapon switch,
/// inventory and the sword combo. PlayerController calls StartFunction after the inventory has
/// created the weapons.
/// </summary>
public class CharacterInput : MonoBehaviour
{
    [Header("[- GameController.cs -]")]
    public GameController gameController;
    [Header("[- References -]")]
    public CharacterStatus characterStatus;
    public CharacterInvectory characterInvectory;
    public CharacterAnimation characterAnimation;
    public WeaponPosition weaponPosition;
    public CharacterAutoFire characterAutoFire;
    public ComboAttack comboAttack;

    /// <summary>
    /// The last weapon key pressed, 1 to 3, the same numbers as WeaponStatus.
    /// </summary>
    public int lastInputIndext;

    private Animator _animator;
    private InputManager inputManager;
    private float nextFire;

    public void StartFunction()
    {
        _animator = GetComponent<Animator>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        inputManager = gameController.inputManager;
        lastInputIndext = (int)characterInvectory.weaponStatus;
        comboAttack.StartFunction();
    }

    public void UpdateFunction()
    {
        AimFunction();
        FireFunction();
        ReloadFunction();
        SwichWeaponFunction();
        AmmoHUDFunction();
        InventoryFunction();
        comboAttack.AttackSwordButton();
    }

    bool IsSwordInHand()
    {
        return characterInvectory.weaponStatus == CharacterInvectory.WeaponStatus.Sword;
    }

    private void AimFunction()
    {
        // Held Mouse1 aims a gun. A reload, the shield or a switch in progress drops the aim.
        bool aim = inputManager.rightMouseButton && !IsSwordInHand() && !characterStatus.isReloading
            && !characterStatus.isDefend && characterAnimation.isCheckSwiching;

        if (aim != characterStatus.isAiming)
        {
            characterStatus.isAiming = aim;
            weaponPosition.WeaponPosFunction();
        }
    }

    private void FireFunction()
    {
        if (IsSwordInHand())
        {
            return;
        }

        Weapon activeWeapon = characterInvectory.activeWeapon;
        // Auto fire shoots only while aiming, when the crosshair lies on an enemy.
        bool autoFire = characterAutoFire.isCheckAutoFire && characterStatus.isAiming;
        activeWeapon.isShoot = (inputManager.leftMouseButton || autoFire) && !characterStatus.isReloading;

        // One shot per fireRate seconds while the trigger is held.
        if (activeWeapon.isShoot && Time.time >= nextFire)
        {
            nextFire = Time.time + activeWeapon.fireRate;
            activeWeapon.Shoot();
        }
    }

    private void ReloadFunction()
    {
        if (inputManager.r_Button && !IsSwordInHand())
        {
            characterInvectory.activeWeapon.ReloadAnimationFunction();
        }
    }

    /// <summary>
    /// A key starts the switch; weaponStatus keeps the weapon being put away until the switch
    /// animation's NormalWeponsPosEvent has holstered it and set isCheckSwiching again. Only then
    /// is the new weapon taken.
    /// </summary>
    private void SwichWeaponFunction()
    {
        if (!characterAnimation.isCheckSwiching)
        {
            return;
        }

        int inputIndex = lastInputIndext;
        if (inputManager.alpha1) inputIndex = 1;
        if (inputManager.alpha2) inputIndex = 2;
        if (inputManager.alpha3) inputIndex = 3;

        if (inputIndex != lastInputIndext)
        {
            lastInputIndext = inputIndex;
            // Sets the back-switch value from the weapon still in hand.
            characterAnimation.CheckAnimFunction();
            characterAnimation.isCheckSwiching = false;
        }
        else if ((int)characterInvectory.weaponStatus != lastInputIndext)
        {
            TakeWeaponFunction();
        }
    }

    private void TakeWeaponFunction()
    {
        // The gun put away stops shooting, so its light goes out.
        characterInvectory.activeWeapon.isShoot = false;
        characterInvectory.weaponStatus = (CharacterInvectory.WeaponStatus)lastInputIndext;
        _animator.SetInteger("WeaponType", lastInputIndext);

        // The sword has no Weapon, so the last gun stays active for the HUD.
        switch (characterInvectory.weaponStatus)
        {
            case CharacterInvectory.WeaponStatus.Rifle:
                characterInvectory.activeWeapon = characterInvectory.rifleWeaponObj.GetComponent<Weapon>();
                break;
            case CharacterInvectory.WeaponStatus.Pistal:
                characterInvectory.activeWeapon = characterInvectory.pistalWeaponObj.GetComponent<Weapon>();
                break;
        }
        weaponPosition.WeaponPosFunction();
    }

    private void AmmoHUDFunction()
    {
        // Every gun writes to the same two HUD texts, so they are kept on the gun in hand.
        Weapon activeWeapon = characterInvectory.activeWeapon;
        activeWeapon.currentAmmo_Text.text = activeWeapon.currentAmmo.ToString();
        activeWeapon.totalAmmo_Text.text = activeWeapon.totalAmmo.ToString();
    }

    private void InventoryFunction()
    {
        if (inputManager.i_ButtonDown)
        {
            gameController.hud.isCheckOpenInventory = !gameController.hud.isCheckOpenInventory;
        }
    }
}
