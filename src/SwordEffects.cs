/*
 * Plays the sword's slash particle from an animation event. Start caches the particle object from
 * the SwordAttack on the inventory's sword weapon, which needs a CharacterInvectory on this same
 * object. VFXSwordEvent then plays that object's ParticleSystem.
 */
using UnityEngine;

public class SwordEffects : MonoBehaviour
{
    [Header("[- CharacterInvectory.cs -]")]
    public CharacterInvectory characterInvectory;
    [Header("[- References -]")]
    public GameObject particleSword_Obj;

    private void Start()
    {
        characterInvectory = GetComponent<CharacterInvectory>();

        ReferenceToAllSlashSword();
    }

    private void ReferenceToAllSlashSword()
    {
        particleSword_Obj = characterInvectory.swordWeaponObj.GetComponent<SwordAttack>().slashSword_Obj;
    }

    // Animation Event In Attack Sword Animation
    public void VFXSwordEvent()
    {
        particleSword_Obj.GetComponent<ParticleSystem>().Play();
    }
}
