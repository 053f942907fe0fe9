/*
 * Builds the player for the game scene from saved choices and passes input polling on each frame.
 * Awake resets time scale and spawns the saved character prefab. It then lets the tutorial manager
 * switch tutorial or wave objects, derives the player type from the same character key and caches
 * scene objects by name. LoadAllItemsFunction must run after player_Obj and playerType are set: it
 * instantiates the weapons for that type, parents them under the character's anchors, records them
 * in its CharacterInvectory and copies bullet-hole effects onto each firearm. Update only forwards
 * to InputManager, so the input fields refresh each frame this component is enabled.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public enum PlayerType {MaleCharacter, FemaleCharacter}

    /// <summary>
    /// Defaults to MaleCharacter (enum value 0) unless FindActivePlayerFunction matches a saved
    /// key.
    /// </summary>
    public PlayerType playerType;
    public InputManager inputManager;
    public TutorialModAndWaveManager tutorialModAndWaveManager;
    public ItemInGameScene ItemInGameScene;
    public WaveManager waveManager;
    public HUD hud;
    public Crosshair crosshairScript;
    public ReloadBoxes[] reloadBoxes;
    public Camera mainCamera;
    public GameObject HUD_Obj, player_Obj;
    public Transform targetLook, targetEnemy;
    public Light directionLight;
    public RefrenceToBulletHolse refrenceToBulletHolse;
    /// <summary>
    /// Set by CreatUziItem from the left-hand Uzi child; on the male path it stays null.
    /// </summary>
    private FemaleLeftWeapoPeroperties femaleLeftWeapoPeroperties;
    public FemaleWeaponPosLeftHand femaleWeaponPosLeftHand;

    #region Start + Update
    private void Awake()
    {
        // Time.timeScale persists across scene loads, so this undoes the 0 the pause menu leaves
        // when the scene is reloaded.
        Time.timeScale = 1;

        // Runs before FindActivePlayerFunction; it indexes by CharacterKey directly and does not
        // need playerType.
        LoadCharacter();
        tutorialModAndWaveManager.CheckForTutorialModCompleteFunction();
        FindActivePlayerFunction();
        // GameObject.Find matches the exact name and returns null if nothing has it, so the
        // GetComponent chain would then throw NullReferenceException.
        inputManager = GameObject.Find("InputManager").GetComponent<InputManager>();   
        targetEnemy = GameObject.Find("TargetEnemy").GetComponent<Transform>();
        HUD_Obj = GameObject.Find("HUD");
        
    }

    private void Update()
    {
        inputManager.UpdateFunction();
    }
    #endregion

    #region Character
        private void FindActivePlayerFunction() 
        {
            // Keys 1 and 2 select the types. No default is given here, so an unset key reads 0,
            // matches neither branch, and playerType keeps its Inspector value.
            if(PlayerPrefs.GetInt("CharacterKey") == 1)
            playerType = PlayerType.MaleCharacter;

            if(PlayerPrefs.GetInt("CharacterKey") == 2)
                playerType = PlayerType.FemaleCharacter;
        }
    #endregion

    #region LoadCharacter
    private void LoadCharacter()
    {
        // Saved keys are 1-based, so CharacterKey 2 gives index 1. An unsaved key reads 1, the
        // starter item, as in SaveAndLoadManager.
        int currentChar = PlayerPrefs.GetInt("CharacterKey", 1) - 1;
        // The index is not range-checked: a saved key of 0, or one above the list length, throws
        // an out-of-range exception.
        GameObject charObj = ItemInGameScene.characterItemsGameScene[currentChar].object_Obj;
        Vector3 posChar = ItemInGameScene.characterItemsGameScene[currentChar].posInGameScene;
        Quaternion rotChar = Quaternion.Euler(ItemInGameScene.characterItemsGameScene[currentChar].rotInGameScene);
        player_Obj = Instantiate(charObj, posChar, rotChar);
        // GetComponent returns null when the prefab lacks this component; the field is only
        // dereferenced on the female path of LoadAllItemsFunction.
        femaleWeaponPosLeftHand = player_Obj.GetComponent<FemaleWeaponPosLeftHand>();
    }
    #endregion
   
    #region Load All Item
    /// <summary>
    /// Needs player_Obj and playerType from Awake, because each Creat method looks up anchors and
    /// inventory on player_Obj. HUD and every reload box are started after the weapons exist, so
    /// they see an inventory that is already assigned.
    /// </summary>
    public void LoadAllItemsFunction()
    {
        if(playerType == PlayerType.MaleCharacter) 
        {
            CreatRifleItem();
            CreatPistalItem();
            CreatMaleSwordItem();
        }

        else if(playerType == PlayerType.FemaleCharacter) 
        {
            CreatUziItem();
            CreatFemaleSwordItem();
            femaleWeaponPosLeftHand.StartFunction();
        }

        hud.StartFunction();

        foreach(var v in reloadBoxes)
        {
            v.StartFunction();
        }
    }
    #endregion

    #region Rifle
    private void CreatRifleItem()
    {
        int currentRifle = PlayerPrefs.GetInt("RifleKey", 1) - 1;
        GameObject currentRifle_Obj = ItemInGameScene.weaponsRifleItemGameScene[currentRifle].object_Obj;
        // Properties are read from the prefab asset, not from the spawned copy.
        WeaponProperties _weaponProp = currentRifle_Obj.GetComponent<Weapon>()._properties;

        GameObject body = Instantiate(currentRifle_Obj, transform.position, Quaternion.identity);
        // Assigning parent keeps the world position, so the spawn point at this controller is
        // replaced at once by the idle local pose below.
        body.transform.parent = player_Obj.GetComponent<WeaponPosition>().rifleWeapon_Parent;
        body.transform.localPosition = _weaponProp.idleWeapon_pos;
        Quaternion rot = Quaternion.Euler(_weaponProp.idleWeapon_rot);
        body.transform.localRotation = rot;
        player_Obj.GetComponent<CharacterInvectory>().rifleWeaponObj = body;
        BulletHolseRefrenceToWeapons(body);
    }
    #endregion

    #region Uzi
    private void CreatUziItem()
    {
        int currentUzi = PlayerPrefs.GetInt("UziKey", 1) - 1;
        // The prefab is a container: child 0 is the right-hand gun carrying Weapon, and child 1 is
        // the left-hand gun carrying FemaleLeftWeapoPeroperties.
        GameObject UziMain_Obj = Instantiate(ItemInGameScene.weaponsUziItemGameScene[currentUzi].object_Obj, transform.position, Quaternion.identity);
        WeaponProperties _weaponProp = UziMain_Obj.transform.GetChild(0).
                                    GetComponent<Weapon>()._properties;
        
        GameObject body = UziMain_Obj.transform.GetChild(0).gameObject;
        GameObject leftHandUzi = UziMain_Obj.transform.GetChild(1).gameObject;

        femaleLeftWeapoPeroperties = leftHandUzi.GetComponent<FemaleLeftWeapoPeroperties>();

        body.transform.parent = player_Obj.GetComponent<WeaponPosition>().rifleWeapon_Parent;
        leftHandUzi.transform.parent = player_Obj.GetComponent<WeaponPosition>().rifleWeapon_Parent;

        body.transform.localPosition = _weaponProp.idleWeapon_pos;
        Quaternion rot = Quaternion.Euler(_weaponProp.idleWeapon_rot);
        body.transform.localRotation = rot;

        leftHandUzi.transform.localPosition = femaleLeftWeapoPeroperties._properties.idleWeapon_pos;
        Quaternion leftRot = Quaternion.Euler(femaleLeftWeapoPeroperties._properties.idleWeapon_rot);
        leftHandUzi.transform.localRotation = leftRot;

        player_Obj.GetComponent<CharacterInvectory>().rifleWeaponObj = body;
        // The one right-hand Uzi fills both the rifle slot and the pistol slot, which matches HUD
        // hiding the pistol slot button for the female character.
        player_Obj.GetComponent<CharacterInvectory>().pistalWeaponObj = body;

        femaleWeaponPosLeftHand.activeTwoUzi_Obj = leftHandUzi;

        // Slot 1 of the right gun's muzzleFlash array is pointed at the left gun's particle, so
        // one Weapon component drives both flashes; the array needs at least two entries.
        body.GetComponent<Weapon>().muzzleFlash[1] =                                 
                                        femaleLeftWeapoPeroperties.fireParticle; 

        // Destroying the container earlier would take both guns with it. Once they are reparented
        // they are no longer its children, so they survive.
        Destroy(UziMain_Obj);
        BulletHolseRefrenceToWeapons(body);
    }
    #endregion

    #region Pistal
    private void CreatPistalItem()
    {
        int currentPisatal = PlayerPrefs.GetInt("PistalKey", 1) - 1;
        GameObject currentPistal_Obj = ItemInGameScene.weaponsPistalItemGameScene[currentPisatal].object_Obj;
        WeaponProperties _weaponProp = currentPistal_Obj.GetComponent<Weapon>()._properties;

        GameObject body = Instantiate(currentPistal_Obj, transform.position, Quaternion.identity);
        body.transform.parent = player_Obj.GetComponent<WeaponPosition>().pistalWeapon_Parent;
        // Uses the Defult pose rather than the idle pose the rifle uses.
        body.transform.localPosition = _weaponProp.DefultWeapon_pos;
        Quaternion rot = Quaternion.Euler(_weaponProp.DefultWeapon_rot);
        body.transform.localRotation = rot;
        player_Obj.GetComponent<CharacterInvectory>().pistalWeaponObj = body;
        BulletHolseRefrenceToWeapons(body);
    }
    #endregion

    #region MaleSword
    private void CreatMaleSwordItem()
    {
        int currentMaleSwordIndex = PlayerPrefs.GetInt("MaleSwordKey", 1) - 1;
        GameObject currentMaleSword_Obj = ItemInGameScene.weaponsSwordItemsGameScene[currentMaleSwordIndex].object_Obj;
        // Swords read SwordAttack properties instead of Weapon, and BulletHolseRefrenceToWeapons
        // is not called for them.
        WeaponProperties _weaponProp = currentMaleSword_Obj.GetComponent<SwordAttack>()._properties;


        GameObject body = Instantiate(currentMaleSword_Obj, transform.position, Quaternion.identity);
        body.transform.parent = player_Obj.GetComponent<WeaponPosition>().swordWeapon_Parent;
        body.transform.localPosition = _weaponProp.DefultWeapon_pos;
        Quaternion rot = Quaternion.Euler(_weaponProp.DefultWeapon_rot);
        body.transform.localRotation = rot;

        player_Obj.GetComponent<CharacterInvectory>().swordWeaponObj = body;
    }
    #endregion

    #region FemaleSword
     private void CreatFemaleSwordItem()
    {
        int currentFemaleSword = PlayerPrefs.GetInt("FemaleSwordKey", 1) - 1;
        GameObject currentFemaleSword_Obj = ItemInGameScene.weaponsFemaleSwordItemsGameScene[currentFemaleSword].object_Obj;
        // Same container pattern as the Uzi. Children 0 and 1 are reparented under the sword
        // anchor before the container is destroyed, and only child 0 goes into the inventory.
        WeaponProperties _weaponProp = currentFemaleSword_Obj.transform.GetChild(0).
                                        GetComponent<SwordAttack>()._properties;

        GameObject Fsword = Instantiate(currentFemaleSword_Obj, transform.position, Quaternion.identity);
        GameObject body = Fsword.transform.GetChild(0).gameObject;
        GameObject leftHandSword = Fsword.transform.GetChild(1).gameObject;
       
        body.transform.parent = player_Obj.GetComponent<WeaponPosition>().swordWeapon_Parent;
        leftHandSword.transform.parent = player_Obj.GetComponent<WeaponPosition>().swordWeapon_Parent;

        body.transform.localPosition = _weaponProp.DefultWeapon_pos;
        Quaternion rot = Quaternion.Euler(_weaponProp.DefultWeapon_rot);
        body.transform.localRotation = rot;

        // The left blade reads its pose from its own SwordAttack on the spawned copy, while the
        // right blade's pose was read from the prefab.
        leftHandSword.transform.localPosition = leftHandSword.GetComponent<SwordAttack>()._properties.DefultWeapon_pos;
        Quaternion leftRot = Quaternion.Euler(leftHandSword.GetComponent<SwordAttack>()._properties.DefultWeapon_rot);
        leftHandSword.transform.localRotation = leftRot;

        player_Obj.GetComponent<CharacterInvectory>().swordWeaponObj = body;

        
        Destroy(Fsword);
    }
    #endregion

    #region Refrebce
    /// <summary>
    /// Takes the bullet-hole source from whichever player controller matches playerType; for one
    /// character, every call reads the same component.
    /// </summary>
    private void BulletHolseRefrenceToWeapons(GameObject _gameObject)
    {
        if(playerType == PlayerType.MaleCharacter)
        refrenceToBulletHolse = player_Obj.GetComponent<PlayerController>().refrenceToBulletHolse;

        else if(playerType == PlayerType.FemaleCharacter)
        refrenceToBulletHolse = player_Obj.GetComponent<PlayerControllerFemale>().refrenceToBulletHolse;

        // The target must carry Weapon, otherwise the lines below throw NullReferenceException.
        Weapon _weapon = _gameObject.GetComponent<Weapon>();

        _weapon.bulletHolesClass.impackDirt = refrenceToBulletHolse.impackDirt;
        _weapon.bulletHolesClass.impackIron = refrenceToBulletHolse.impackIron;
        
        // Copies exactly five entries, so both source arrays and both pre-sized target arrays need
        // a length of at least five or this throws IndexOutOfRangeException.
        for(int i = 0; i < 5; i++) 
        {
            _weapon.bulletHolesClass.groundBulletHoles[i] = refrenceToBulletHolse.groundBulletHolse[i];
            _weapon.bulletHolesClass.ironBulletHoles[i] = refrenceToBulletHolse.ironBulletHolse[i];
        }
    }
    #endregion
}
