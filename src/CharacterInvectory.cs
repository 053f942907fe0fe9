using UnityEngine;

/// <summary>
/// The player's weapons. The game controller creates them from the saved items, and this keeps
/// which one is in hand.
/// </summary>
public class CharacterInvectory : MonoBehaviour
{
    /// <summary>
    /// The values are the Animator's WeaponType.
    /// </summary>
    public enum WeaponStatus { Rifle = 1, Pistal = 2, Sword = 3 }
    public WeaponStatus weaponStatus;

    [Header("[- GameController.cs -]")]
    public GameController gameController;
    [Header("[- Weapons -]")]
    public GameObject rifleWeaponObj;
    public GameObject pistalWeaponObj;
    public GameObject swordWeaponObj;
    public Weapon activeWeapon;
    [HideInInspector]
    public WeaponProperties firstWeapon, secondWeapon;

    /// <summary>
    /// Must run before the other parts' StartFunction, which read the weapon objects set here.
    /// </summary>
    public void StartFunction()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        // Fills rifleWeaponObj, pistalWeaponObj and swordWeaponObj. The female's twin Uzi fill
        // both gun slots.
        gameController.LoadAllItemsFunction();

        firstWeapon = rifleWeaponObj.GetComponent<Weapon>()._properties;
        secondWeapon = pistalWeaponObj.GetComponent<Weapon>()._properties;

        // The game starts with the rifle in hand.
        weaponStatus = WeaponStatus.Rifle;
        activeWeapon = rifleWeaponObj.GetComponent<Weapon>();
        GetComponent<Animator>().SetInteger("WeaponType", (int)weaponStatus);
    }
}
