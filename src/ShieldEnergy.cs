/*
 * Toggles the player's shield with the q button, only while grounded. Each press stops aiming and
 * calls the weapon-position and shield-effect toggles. It then plays a sound and flips isDefend
 * and isAimingMove together. Start calls the effect toggle once, caches the audio source and finds
 * the GameController by tag, which Update reads every frame.
 */
using UnityEngine;

public class ShieldEnergy : MonoBehaviour
{
    public GameController gameController;
    public CharacterInput characterInput;
    public FXV.FXVDemoMobile fXVDemoMobileScript;
    public WeaponPosition weaponPositionScript;
    public CharacterStatus characterStatus;
    AudioSource audioSource;
    public AudioClip[] soundEffect;

    void Start()
    {
        fXVDemoMobileScript.TurnOnOff();
        audioSource = GetComponent<AudioSource>();
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
    }

    void Update()
    {
        OpenShiled();
    }

    //Open Shiled..................+............
    void OpenShiled()
    {
        // Presses while airborne are ignored entirely, so neither the shield state nor its effect
        // can change mid-jump.
        if (!characterStatus.isGround)
        {
            return;
        }

        if (gameController.inputManager.q_Button)
        {
            characterInput.characterStatus.isAiming = false;
            weaponPositionScript.WeaponPosFunction();
            fXVDemoMobileScript.TurnOnOff();
            // The sound is chosen before isDefend flips below, so it reflects the state being
            // left, not the one being entered.
            SoundEffectShield();

            if (!characterStatus.isDefend)
            {
                characterStatus.isDefend = true;
                characterStatus.isAimingMove = true;
            }
            else
            {
                characterStatus.isDefend = false;
                characterStatus.isAimingMove = false;
            }
        }
    }

    //Sound Effect................+............
    public void SoundEffectShield()
    {
        // Clip 0 plays when the shield is going up (isDefend still false) and clip 1 when it is
        // coming down, so soundEffect needs at least two entries.
        if (!characterStatus.isDefend)
        {
            audioSource.clip = soundEffect[0];
            audioSource.PlayOneShot(audioSource.clip);
        }
        else
        {
            audioSource.clip = soundEffect[1];
            audioSource.PlayOneShot(audioSource.clip);
        }
    }
}
