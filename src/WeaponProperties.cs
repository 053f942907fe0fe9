using UnityEngine;

/// <summary>
/// Weapon pose asset: the weapon's local position and rotation in the hand when idle and when
/// aiming, and on its holster (DefultWeapon).
/// </summary>
[CreateAssetMenu(menuName = "Weapon/properties")]
public class WeaponProperties : ScriptableObject
{
    public Vector3 idleWeapon_pos;
    public Vector3 idleWeapon_rot;
    public Vector3 aimWeapon_pos;
    public Vector3 aimWeapon_rot;
    public Vector3 DefultWeapon_pos;
    public Vector3 DefultWeapon_rot;
}
