/*
 * Drives the player's components from one place. Start finds TargetLook and calls each component's
 * StartFunction in a fixed order, with movement first so its scene references exist before the
 * others start. Update then calls the per-frame UpdateFunction of a subset, in order. The order
 * decides which values each component sees that frame: movement writes its direction and grounded
 * fields before animation, input, IK and the rest run. Inventory, audio, weapon position and
 * camera shaking get setup here but no per-frame call.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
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
    public CMShaking cMShaking;
    public CharacterDash characterDash;
    public CharacterStamina characterStamina;
    public CharacterAutoFire characterAutoFire;
    public RefrenceToBulletHolse refrenceToBulletHolse;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up by object name, so the scene needs an object called TargetLook.
        targetLook = GameObject.Find("TargetLook").GetComponent<Transform>();

        characterMovment.StartFunction();
        characterAnimation.StartFunction();
        characterInvectory.StartFunction();
        characterInput.StartFunction();
        characterIK.StartFunction();
        characterAudio.StartFunction();
        weaponPosition.StartFunction();
        cMShaking.StartFunction();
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
        characterDash.UpdateFunction();
        characterStamina.UpdateFunction();
        characterAutoFire.UpdateFunction();
    }
}
