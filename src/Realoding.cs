using UnityEngine;

/// <summary>
/// Reload animation events. isReloading stays true from StartReloadEvent until EndReloadEvent.
/// </summary>
public class Realoding : MonoBehaviour
{
    public Weapon activeWeapon;
    public CharacterInvectory characterInvectory;
    public CharacterStatus characterStatus;

    public void StartReloadEvent()
    {
        characterStatus.isReloading = true;
        activeWeapon = characterInvectory.activeWeapon;
        activeWeapon.audioSource.PlayOneShot(activeWeapon.reloadClip);

    }
    public void EndReloadEvent()
    {
        activeWeapon = characterInvectory.activeWeapon;
        // Refills the whole gap when the reserve covers it, else loads all of the reserve. With full
        // 30, current 12 and total 50, the result is current 30 and total 32. With total 10, it is
        // current 22 and total 0.
        if (activeWeapon.totalAmmo >= activeWeapon.fullAmmo - activeWeapon.currentAmmo)
        {
            activeWeapon.totalAmmo = activeWeapon.totalAmmo - (activeWeapon.fullAmmo - activeWeapon.currentAmmo);
            activeWeapon.currentAmmo = activeWeapon.currentAmmo + (activeWeapon.fullAmmo - activeWeapon.currentAmmo);
            activeWeapon.totalAmmo_Text.text = activeWeapon.totalAmmo.ToString();
            activeWeapon.currentAmmo_Text.text = activeWeapon.currentAmmo.ToString();
        }
        else
        {
            activeWeapon.currentAmmo = activeWeapon.currentAmmo + activeWeapon.totalAmmo;
            activeWeapon.totalAmmo = 0;
            activeWeapon.totalAmmo_Text.text = activeWeapon.totalAmmo.ToString();
            activeWeapon.currentAmmo_Text.text = activeWeapon.currentAmmo.ToString();
        }
        characterStatus.isReloading = false;
    }
}
