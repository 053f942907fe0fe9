/*
 * Defines a catalog asset holding serializable entries for characters and five weapon kinds. Each
 * entry pairs a name, id and object with a float price, an isFree flag and a store position and
 * rotation; the Uzi and female sword entries instead carry two position and rotation pairs, under
 * First and Two headers.
 */
using UnityEngine;

/// <summary>
/// Registers the asset under StorePeroperties/peroperties in the editor's Create asset menu.
/// </summary>
[CreateAssetMenu(menuName ="StorePeroperties/peroperties")]
public class StorePeroperties : ScriptableObject
{

    #region Attribute

    public CharacterItem[] characterItems;

    public WeaponsRifleItem[] weaponsRifleItem;

    public WeaponsUziItem[] weaponsUziItem;

    public WeaponsPistalItem[] weaponsPistalItem;

    public WeaponsSwordItem[] weaponsSwordItems;

    public WeaponsFemaleSwordItem[] weaponsFemaleSwordItems;

    #endregion


}





/// <summary>
/// The item classes repeat the same fields as separate types, so each array in the asset stays
/// typed to its category.
/// </summary>
[System.Serializable]
public class CharacterItem
{
    public string name;
    public int iD;
    public GameObject object_Obj;
    public float purchasePrice;
    public Vector3 posInStore;
    public Vector3 rotInStore;
    public bool isFree;

}

[System.Serializable]
public class WeaponsRifleItem
{
    public string name;
    public int iD;
    public GameObject object_Obj;
    public float purchasePrice;
    public Vector3 posInStore;
    public Vector3 rotInStore;
    public bool isFree;
}
[System.Serializable]
public class WeaponsUziItem
{
    public string name;
    public int iD;
    public GameObject object_Obj;
    public float purchasePrice;

    /// <summary>
    /// Store pose for the first model of the pair; the Two fields below hold the second.
    /// </summary>
    [Header("First Uzi")]
    public Vector3 posInStore_FirstUzi;
    public Vector3 rotInStore_FirstUzi;


    [Header("Two Uzi")]
    public Vector3 posInStore_TwoUzi;
    public Vector3 rotInStore_TwoUzi;





    public bool isFree;
}

[System.Serializable]
public class WeaponsPistalItem
{
    public string name;
    public int iD;
    public GameObject object_Obj;
    public float purchasePrice;
    public Vector3 posInStore;
    public Vector3 rotInStore;
    public bool isFree;
}
[System.Serializable]
public class WeaponsSwordItem
{
    public string name;
    public int iD;
    public GameObject object_Obj;
    public float purchasePrice;
    public Vector3 posInStore;
    public Vector3 rotInStore;
    public bool isFree;

}

[System.Serializable]
public class WeaponsFemaleSwordItem
{
    public string name;
    public int iD;
    public GameObject object_Obj;
    public float purchasePrice;


    [Header("First Sword")]
    public Vector3 posInStore_FirstSword;
    public Vector3 rotInStore_FirstSword;


    [Header("Two Sword")]
    public Vector3 posInStore_TwoSword;
    public Vector3 rotInStore_TwoSword;

    public bool isFree;

}
