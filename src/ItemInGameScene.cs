/*
 * Asset listing named prefabs for the game scene: characters, which also carry a placement
 * position and rotation, and one list for each weapon kind.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ItemInGameScene/peroperties")]
public class ItemInGameScene : ScriptableObject
{
    public CharacterItemGameScene[] characterItemsGameScene;
    public WeaponsRifleItemGameScene[] weaponsRifleItemGameScene;
    public WeaponsUziItemGameScene[] weaponsUziItemGameScene;
    public WeaponsPistalItemGameScene[] weaponsPistalItemGameScene;
    public WeaponsSwordItemGameScene[]weaponsSwordItemsGameScene;
    public WeaponsFemaleSwordItemGameScene[] weaponsFemaleSwordItemsGameScene;

}
/// <summary>
/// Serializable, so that arrays of these entries can be edited inside the asset in the Inspector.
/// </summary>
[System.Serializable]
public class CharacterItemGameScene
{
    public string name;
    public GameObject object_Obj;
    public Vector3 posInGameScene;
    public Vector3 rotInGameScene;
}

/// <summary>
/// The weapon entry types share the same two fields, with one class per weapon kind.
/// </summary>
[System.Serializable]
public class WeaponsRifleItemGameScene
{
    public string name;
    public GameObject object_Obj;
}
[System.Serializable]
public class WeaponsUziItemGameScene
{
    public string name;
    public GameObject object_Obj;
}
[System.Serializable]
public class WeaponsPistalItemGameScene
{
    public string name;
    public GameObject object_Obj;
}
[System.Serializable]
public class WeaponsSwordItemGameScene
{
    public string name;
    public GameObject object_Obj;
}
[System.Serializable]
public class WeaponsFemaleSwordItemGameScene
{
    public string name;
    public GameObject object_Obj;
}
