/*
 * Acts as an ammo box that refills the active weapon's reserve. When the player enters the trigger
 * the pickup button appears, and it hides again when the player leaves. While the player is
 * inside, pressing the input manager's p button sets the rifle or pistol total back to its stored
 * value, then updates the ammo text and plays a sound. StartFunction is not called here, so other
 * code must call it before Update relies on gameController.
 */
using UnityEngine;

public class ReloadBoxes : MonoBehaviour
{
    [Header("Reference")]
    public GameController gameController;
    public CharacterInvectory characterInvectory;

    public GameObject pickupButton_Obj;

    public int weaponRifleTutoalAmmo, weaponPistalTutoalAmmo;
    public bool isAmmoBoxZone;

    Transform _transform;

    public AudioSource audioSource;

    public AudioClip pickupAmmoSound;

    public void StartFunction()
    {

        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();

        characterInvectory = gameController.player_Obj.GetComponent<CharacterInvectory>();

        // Each weapon's totalAmmo is captured at setup as the refill target, so a refill restores
        // the amount it had then.
        weaponRifleTutoalAmmo = characterInvectory.rifleWeaponObj.GetComponent<Weapon>().totalAmmo;

        weaponPistalTutoalAmmo = characterInvectory.pistalWeaponObj.GetComponent<Weapon>().totalAmmo;
        
        _transform = GetComponent<Transform>();

        pickupButton_Obj.SetActive(false);

    }

    private void Update()
    {
        PickupAmmoFunction();
    }

    private void OnTriggerEnter(Collider otherEnter)
    {
        if (otherEnter.gameObject.CompareTag("Player"))
        {
            isAmmoBoxZone = true;

            pickupButton_Obj.SetActive(isAmmoBoxZone);
        }
    }

    private void OnTriggerExit(Collider otherExit)
    {
        if (otherExit.gameObject.CompareTag("Player"))
        {
            isAmmoBoxZone = false;

            pickupButton_Obj.SetActive(isAmmoBoxZone);
        }
    }

    void PickupAmmoFunction()
    {
        // The button is checked every frame, but a press only counts while the player is in the
        // zone.
        if (gameController.inputManager.p_ButtonDown && isAmmoBoxZone == true)
        {
            var activeWeapon = characterInvectory.activeWeapon;

            switch (characterInvectory.weaponStatus)
            {
                case CharacterInvectory.WeaponStatus.Rifle:

                    // If the reserve is already full, the method returns before the sound, so
                    // nothing plays.
                    if (activeWeapon.totalAmmo == weaponRifleTutoalAmmo)
                    {
                        return;
                    }

                    activeWeapon.totalAmmo = weaponRifleTutoalAmmo;
                    activeWeapon.totalAmmo_Text.text = activeWeapon.totalAmmo.ToString();

                    print("PickupAmmo");

                    break;

                case CharacterInvectory.WeaponStatus.Pistal:

                    if (activeWeapon.totalAmmo == weaponPistalTutoalAmmo)
                    {
                        return;
                    }

                    activeWeapon.totalAmmo = weaponPistalTutoalAmmo;
                    activeWeapon.totalAmmo_Text.text = activeWeapon.totalAmmo.ToString();

                    print("PickupAmmo");

                    break;
            }
            // Runs after a refill, and also when the weapon status matches neither case, when the
            // sound plays with no refill.
            audioSource.PlayOneShot(pickupAmmoSound);
        }
    }
}
