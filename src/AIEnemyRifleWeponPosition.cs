/*
 * Snaps the rifle to one of three anchor transforms every frame. It uses its own Update, so it
 * keeps running after death. The checks run in order and later ones overwrite earlier ones:
 * attacking picks the shoot anchor over the run anchor, and reloading or being dead overrides both
 * with the reload anchor.
 */
using UnityEngine;

public class AIEnemyRifleWeponPosition : MonoBehaviour
{
    [Header("[- AIMovementEnemyRifle.cs -]")]
    public AIMovementEnemyRifle aIMovementEnemyRifle;
    [Header("[- AIEnemyRifleReload.cs -]")]
    public AIEnemyRifleReload aIEnemyRifleReload;
    [Header("[- AIHealthEnemy.cs -]")]
    public AIHealthEnemy aIHealthEnemy;
    [Header("[- References -]")]
    public Transform weaponRifle;
    public Transform runWeaponPos;
    public Transform shootWeaponPos;
    public Transform reloadWeaponPos;

    #region - MonoBehaviour -

    private void Update() 
    { 
        WeaponPos();
    }
    #endregion



    private void WeaponPos() 
    { 
        if(aIMovementEnemyRifle.isCheckAttack == false) 
        {
            weaponRifle.transform.position = runWeaponPos.transform.position;
            weaponRifle.transform.rotation = runWeaponPos.transform.rotation;
        }

        if(aIMovementEnemyRifle.isCheckAttack == true) 
        { 
            weaponRifle.transform.position = shootWeaponPos.transform.position;
            weaponRifle.transform.rotation = shootWeaponPos.transform.rotation;
        }


        // For example, attacking while reloading ends at reloadWeaponPos, because this check runs
        // last.
        if(aIEnemyRifleReload.isCheckReload == true || aIHealthEnemy.isDead == true) 
        { 
            weaponRifle.transform.position = reloadWeaponPos.transform.position;
            weaponRifle.transform.rotation = reloadWeaponPos.transform.rotation;
        }
    }
}
