/*
 * Runs the same setup and per-frame scheme as PlayerController for the female character. Start
 * finds TargetLook and calls each component's StartFunction, with camera shaking set up before
 * movement here. Update calls movement first, so its direction and grounded fields are ready for
 * animation, input, IK, health and the rest. It adds a per-frame FemaleWeaponPosLeftHand update,
 * which has no StartFunction call. Inventory, audio, weapon position and camera shaking get only
 * setup.
 */
using UnityEngine;

/// <summary>ゴリラ女性</summary>
public class PlayerControllerFemale : MonoBehaviour
{
    public Transform targetLook;
    public CharacterMovment characterMovment;
    public CharacterAnimation characterAnimation;
    public CharacterInput characterInput;
    public CharacterInvectory characterInvectory;
    public CharacterIK characterIK;
    public CharacterAudio characterAudio;
    public WeaponPosition weaponPosition;
    public CharacterHealth characterHealth;
    public FemaleWeaponPosLeftHand femaleWeaponPosLeftHand;
    public CMShaking cMShaking;
    public CharacterDash characterDash;
    public CharacterStamina characterStamina;
    public CharacterAutoFire characterAutoFire;
    public RefrenceToBulletHolse refrenceToBulletHolse;
    // Start is called before the first frame update
    void Start()
    {
        targetLook = GameObject.Find("TargetLook").GetComponent<Transform>();
            
        cMShaking.StartFunction();
        characterMovment.StartFunction();
        characterAnimation.StartFunction();
        characterInvectory.StartFunction();
        characterInput.StartFunction();
        characterIK.StartFunction();
        characterAudio.StartFunction();
        weaponPosition.StartFunction();
        characterHealth.StartFunction();
        characterDash.StartFuction();
        characterStamina.StartFunction();
        characterAutoFire.StartFunction();
    }
    // Update is called once per frame
    void Update()
    {
        characterMovment.UpdateFunction();
        characterAnimation.UpdateFunction();
        characterInput.UpdateFunction();
        characterIK.UpdateFunction();
        characterHealth.UpdateFunction();
        // Runs after health and before dash each frame.
        femaleWeaponPosLeftHand.UpdateFunction();
        characterDash.UpdateFunction();
        characterStamina.UpdateFunction();
        characterAutoFire.UpdateFunction();
    }
}
