/*
 * Tracks the rifle enemy's ammo and runs the reload. When the count reaches zero it raises
 * isCheckReload. An animation event later refills the count to the value held at start and clears
 * the flag.
 */
using UnityEngine;

public class AIEnemyRifleReload : MonoBehaviour
{
    [Header("[- AIEnemyRifleAnimation.cs -]")]
    public AIEnemyRifleAnimation aIEnemyRifleAnimation;
    [Header("[- AIAudioEnemyRifle.cs -]")]
    public AIAudioEnemyRifle aIAudioEnemyRifle;
    [Header("[- References -]")]
    public Transform reloadWeaponParent;
    public GameObject weapon_Obj;
    public string reloadTriggerName;
    public int currentAmmo;
    private int fullAmmo;
    public bool isCheckReload;


    public void StartFunction() 
    { 
        fullAmmo = currentAmmo;
    }

    public void UpdateFunction() 
    { 
        // Lifts a negative count to 0 and leaves other counts unchanged; for example, -1 becomes
        // 0.
        currentAmmo = Mathf.Clamp(currentAmmo, 0, currentAmmo);     
    }

    public void AIRifleRealodFunction() 
    { 
        if(currentAmmo <= 0) 
        { 
            isCheckReload = true;
        }
        
        // Movement stops calling attack while reloading, so this block normally runs only in the
        // frame the ammo ran out.
        if(isCheckReload ) 
        { 
            aIAudioEnemyRifle.ReloadSoundFunction();
            aIEnemyRifleAnimation._animator.SetTrigger(reloadTriggerName);
            weapon_Obj.transform.parent = reloadWeaponParent.transform;
        }
    }
    // Animation Event In Reload Animation
    public void AIRifleReloadEvent()
    {
        currentAmmo = fullAmmo;
        isCheckReload = false;
    }
}
