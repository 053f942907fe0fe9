/*
 * Shared asset of character flags, such as aiming and reloading, that other components read and
 * set.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Character/status")]
public class CharacterStatus : ScriptableObject
{
    public bool isAiming;
    public bool isAimingMove;
    public bool isDefend;
    public bool isDash;
    public bool isReloading;
    public bool isGround;
}
