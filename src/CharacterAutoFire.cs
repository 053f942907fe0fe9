/*
 * Copies the crosshair's enemy-found flag into isCheckAutoFire while autoFire is on. The crosshair
 * comes from the tagged game controller in StartFunction.
 */
using UnityEngine;

public class CharacterAutoFire : MonoBehaviour
{
    public GameController gameController;
    public CharacterInvectory characterInvectory;
    Weapon activeWeapon;
    public Crosshair _crosshair;
    public bool autoFire;
    [HideInInspector]
    public bool isCheckAutoFire;
    public void StartFunction()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        _crosshair = gameController.crosshairScript;


    }
    public void UpdateFunction()
    {
        AutoFireFunction();
    }
    void AutoFireFunction()
    {
        // When autoFire is off, the flag keeps its last value rather than being cleared.
        if (autoFire == true)
        {
            if (_crosshair.isCheckFindEnemy == true)
            {
                isCheckAutoFire = true;
            }
            else
            {
                isCheckAutoFire = false;
            }
        }
    }
}
