/*
 * Runs a three-step sword combo with a step counter and a window flag that animation events drive.
 * A mouse press with the sword out plays AttackA and sets step 1. While the window is open, one
 * more press raises the step, and ComboEvent then plays AttackB for step 2 or AttackC for step 3.
 * Each attack costs stamina, and ComboReset returns everything to zero. StartFunction must run
 * before the events, since they use the sword script it finds on the inventory's sword object.
 */
using UnityEngine;

public class ComboAttack : MonoBehaviour
{
    public GameController gameController;
    public CharacterMovment characterMovment;
    public CharacterInvectory characterInvectory;
    public CharacterStamina characterStamina;
    public SwordAttack swordAttackScript;
    public SwordEffects swordEffects;
    public CharacterStatus characterStatus;
    public Animator anim;
    bool comboPossible;
    int comboStep;
    public bool debugAttack;

    public void StartFunction()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        swordAttackScript = characterInvectory.swordWeaponObj.GetComponent<SwordAttack>();
    }

    public void AttackSwordButton()
    {
        // Attacks are refused on empty stamina unless debugAttack is set, while defending, or
        // until endJump reports the jump finished.
        if (!debugAttack && characterStamina.isEmptyStamina)
        {
            return;
        }
        if(characterStatus.isDefend)
        {
            return;
        }
        if (!characterMovment.endJump)
        {
            return;
        }
        bool isClickMouseKey = gameController.inputManager.leftMouseButtonDown;
        if (anim.GetInteger("WeaponType") == (int)CharacterInvectory.WeaponStatus.Sword && isClickMouseKey)
        {
            anim.SetInteger("EmptyAttackSword", 1);
            if (comboStep == 0)
            {
                anim.Play("AttackA");
                comboStep = 1;
                characterStamina.DeclineStamina();
                return;
            }
            if (comboStep != 0)
            {
                // Each open window admits one press, and further presses wait for the next
                // ComboPossibleEvent.
                if (comboPossible)
                {
                    comboPossible = false;
                    comboStep += 1;
                }
            }
        }
    }

    public void ComboPossibleEvent()
    {
        comboPossible = true;
        swordAttackScript.ActiveColliderSwordEvent();
    }
    public void ComboEvent()
    {
        // The hitbox opened in ComboPossibleEvent closes here, before any next attack is chosen.
        swordAttackScript.DisableColliderSwordEvent();
        if (anim.GetInteger("WeaponType") == (int)CharacterInvectory.WeaponStatus.Sword)
        {
            if (comboStep == 2)
            {
                anim.Play("AttackB");
                characterStamina.DeclineStamina();
            }
            if (comboStep == 3)
            {
                anim.Play("AttackC");
                characterStamina.DeclineStamina();
            }
        }
    }
    public void ComboReset()
    {
        anim.SetInteger("EmptyAttackSword", 0);
        comboPossible = false;
        comboStep = 0;
    }
}
